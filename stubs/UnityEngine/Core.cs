// Stand-in of the Unity engine: objects, components and the frame loop, written from the game's
// calls. It renders nothing; a host builds the screen in code and plays frames with Engine.PlayFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only a null reference gives false here, whereas Unity also gives false for an object
        /// that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }

        /// <summary>No renderer holds a copy of a sprite or texture, so nothing is freed.</summary>
        public static void Destroy(Object obj) { }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keptOnLoad = true;
        }

        public static GameObject Instantiate(GameObject original)
        {
            // Only the object's own components are copied and its children are left out, unlike
            // Unity, which clones the whole hierarchy.
            GameObject copy = new GameObject(original.name + "(Clone)", false);
            copy.tag = original.tag;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (Component c in original.components.Skip(1))
            {
                copy.Attach(c.Copy());
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this, routine = routine };
            Engine.Resume(co);
            return co;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Engine.now + time });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(c => c.owner == this && c.method == methodName);
        }

        internal void Message(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
        internal bool atEndOfFrame;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name = "GameObject") : this(name, true) { }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            this.active = active;
            // Every object gets a RectTransform, even outside a canvas, whereas Unity gives a
            // plain Transform.
            transform = new RectTransform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                b.awoken = b.started = false;
                Wake();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent when the flag changes, as Unity would send;
            // components that become active here get only their first Awake.
            active = value;
            Wake();
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A component without the method is skipped silently, whereas Unity by default logs an
            // error for a message that has no receiver.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                b.Message(methodName, value);
            }
        }

        void Wake()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                b.Message("Awake");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Wake();
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles { get; set; }
        public int childCount { get { return children.Count; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only the world position is kept across the change of parent, whereas Unity also
                // keeps world rotation and scale.
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // The parent's rotation and scale are ignored, so the world position is just the sum
            // of local positions up the chain.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = localEulerAngles }; }
            set { localEulerAngles = value.eulerAngles; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(float x, float y, float z)
        {
            // The step is added to localPosition as given, whereas Unity by default moves along
            // the object's own rotated axes.
            localPosition = localPosition + new Vector3(x, y, z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Here anchoredPosition is simply localPosition, and anchors and pivot play no part as
            // they do in Unity.
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    /// <summary>
    /// The host's side of the engine: plays frames and keeps what lives in the scene.
    /// </summary>
    public static class Engine
    {
        internal class Call
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly List<Coroutine> waiting = new List<Coroutine>();
        static readonly List<Action> later = new List<Action>();
        internal static double now;
        static int frameCount;

        /// <summary>
        /// Runs an action at the start of the next frame, as an outside service answers later.
        /// </summary>
        internal static void Later(Action action)
        {
            later.Add(action);
        }

        public static void PlayFrame(float deltaTime)
        {
            frameCount++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Action[] due = later.ToArray();
            later.Clear();
            foreach (Action a in due)
            {
                a();
            }
            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToArray())
            {
                b.started = true;
                b.Message("Start");
            }
            foreach (MonoBehaviour b in Live().Where(b => b.started).ToArray())
            {
                b.Message("Update");
            }
            foreach (Call c in invokes.Where(c => c.due <= now + 1e-6).ToArray())
            {
                invokes.Remove(c);
                c.owner.Message(c.method);
            }
            foreach (Coroutine co in waiting.Where(co => !co.atEndOfFrame && co.frame < frameCount && co.resumeAt <= now + 1e-6).ToArray())
            {
                waiting.Remove(co);
                Resume(co);
            }
            foreach (Coroutine co in waiting.Where(co => co.atEndOfFrame).ToArray())
            {
                waiting.Remove(co);
                Resume(co);
            }
            Input.mouseButtonUp = false;
        }

        internal static void Resume(Coroutine co)
        {
            if (!co.routine.MoveNext())
            {
                return;
            }
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.frame = frameCount;
            co.resumeAt = now + (wait == null ? 0 : wait.seconds);
            co.atEndOfFrame = co.routine.Current is WaitForEndOfFrame;
            waiting.Add(co);
        }

        internal static void Unload()
        {
            objects.RemoveAll(o => !KeptOnLoad(o));
            invokes.RemoveAll(c => !KeptOnLoad(c.owner.gameObject));
            waiting.RemoveAll(c => !KeptOnLoad(c.owner.gameObject));
        }

        static bool KeptOnLoad(GameObject go)
        {
            return go.keptOnLoad || (go.transform.parent != null && KeptOnLoad(go.transform.parent.gameObject));
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToArray().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken);
        }
    }
}
