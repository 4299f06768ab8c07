// Stand-in of the Unity engine: time, screen, input, platform, storage, scenes, camera, textures
// and the plain components that the game's scripts use. No renderer, device or sound card stands
// behind it: the host sets what they would report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is a fixed default that the host may change, not the device's real size
        /// as in Unity.
        /// </summary>
        public static int width { get; set; } = 1536;
        public static int height { get; set; } = 2048;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; }

        /// <summary>Set by the host for the frame in which the left button is let go.</summary>
        public static bool mouseButtonUp { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseButtonUp;
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version { get; set; } = "1.0";
        /// <summary>
        /// This path points under the system temp folder, not under an app's own data folder.
        /// </summary>
        public static string persistentDataPath { get; } = Path.Combine(Path.GetTempPath(), "persistent");

        /// <summary>The URLs that the game asked to open, for the host to read.</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static bool isEditor
        {
            get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; }
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : string.Empty; }
        /// <summary>
        /// Save writes nothing, so values live only in memory for this process, whereas Unity keeps
        /// them on disk between runs.
        /// </summary>
        public static void Save() { }
    }

    public static class ScreenCapture
    {
        /// <summary>No renderer: only the path of the last capture is kept.</summary>
        public static string lastCapturePath { get; private set; }

        public static void CaptureScreenshot(string filename)
        {
            // No file is written here, unlike Unity.
            lastCapturePath = filename;
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }

        public static Camera main
        {
            get
            {
                // The camera's enabled flag is not checked, whereas Unity returns the first
                // enabled camera tagged MainCamera.
                return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        /// <summary>
        /// Both conversions return the point unchanged, with no projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public void Render() { }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The camera, rotation and scale are ignored, and the call always succeeds.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }

    public enum TextureFormat { RGB24, ARGB32 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        int Index(int x, int y)
        {
            return Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1);
        }

        public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
        public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }
        public void Apply() { }

        /// <summary>No renderer: what is read is blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < source.height; y++)
            {
                for (int x = 0; x < source.width; x++)
                {
                    SetPixel(destX + x, destY + y, Color.clear);
                }
            }
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height)
        {
            return new RenderTexture { width = width, height = height };
        }

        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;

        /// <summary>Each clip played with the volume it was played at, for the host to read.</summary>
        public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();

        public void Play()
        {
            played.Add((clip, volume));
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add((clip, volumeScale));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Makes the scene active and drops what the last scene held, but for what was kept with
        /// DontDestroyOnLoad. The host then builds the new screen.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // The old scene is dropped at once and the new name is active immediately, whereas
            // Unity finishes a load on the next frame.
            Engine.Unload();
            active = new Scene { name = sceneName };
        }
    }
}
