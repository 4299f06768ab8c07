// The engine's part: builds the makeup screen from the game's own classes in code, as the scene
// would hold them. Art is blank placeholder textures made here.
using System;
using System.Linq;
using AlneZo;
using UnityEngine;
using UnityEngine.UI;

public class MakeUpScreen
{
    public readonly LipsTickDraw Lips;
    public readonly ChicksDraw Chicks;
    public readonly LensChangeImageHandler Lens;
    public readonly EyeShadowDraw Shadow;
    public readonly EyeLinerDraw Liner;
    public readonly ScrollRect List;
    public readonly AudioSource Sound;

    /// <summary>
    /// A later visit passes the earlier screen: its lip and cheeks then show the same textures, as
    /// each load of a scene shows the same texture assets.
    /// </summary>
    public MakeUpScreen(Color lipstick, Color blush, MakeUpScreen earlier = null)
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        PlayerManagment.IsArrayManager = PlayerManagment.IsOneTimeSound = false;
        Build<ArrayManager>("ArrayManager", a => a.LensArray = new[] { Blank("Lens 0", Color.clear), Blank("Lens 1", Color.clear) });
        Sound = Build<SoundManager>("SoundManager", s =>
        {
            s.buttonSound = new AudioClip { name = "Click" };
            s.ParticleSound = new AudioClip { name = "Sparkles" };
        }).gameObject.AddComponent<AudioSource>();
        Build<ResoluationWiseSet>("ResoluationWiseSet", r => r.gameArray = new ResetObj[0]);
        List = Build<ScrollSnapRect>("MakeUpList", s => s.gameObject.AddComponent<ScrollRect>()).GetComponent<ScrollRect>();
        Lips = Build<LipsTickDraw>("LipsTickDraw", l =>
        {
            l.LipsTickImage = ImageObject("Lip", earlier?.Lips.LipsTickImage.sprite ?? Blank("Lip", Color.clear));
            l.LipStick = Tool("Lipstick");
            l.Eraser = Tool("Lip eraser");
            l.OriginalLip = new[] { Blank("Lipstick 0", lipstick), Blank("Lipstick 1", lipstick) };
            l.Lipstick = new[] { Blank("Lipstick brush 0", Color.white), Blank("Lipstick brush 1", Color.white) };
            l.OriginalLipstick = new[] { new GameObject("Palette lipstick 0"), new GameObject("Palette lipstick 1") };
            l.LipstickEndAnimPos = new GameObject("Lipstick rest").GetComponent<RectTransform>();
        });
        Chicks = Build<ChicksDraw>("ChicksDraw", c =>
        {
            c.ChicksImage = ImageObject("Cheeks", earlier?.Chicks.ChicksImage.sprite ?? Blank("Cheeks", Color.clear));
            c.ChicksBrush = Tool("Blush brush");
            c.Eraser = Tool("Blush eraser");
            c.OriginalChicks = new[] { Blank("Blush 0", blush), Blank("Blush 1", blush) };
            c.Brush = new[] { Blank("Blush brush 0", Color.white), Blank("Blush brush 1", Color.white) };
            c.OriginalChicksBrush = new[] { new GameObject("Palette blush 0"), new GameObject("Palette blush 1") };
            c.ChickEndAnimPos = new GameObject("Blush rest").GetComponent<RectTransform>();
        });
        Lens = Build<LensChangeImageHandler>("LensChangeImageHandler", h =>
        {
            h.RLens = Eye("Right lens");
            h.LLens = Eye("Left lens");
            h.LensPanel = new GameObject("Lens panel");
            h.LensScrollbar = new GameObject("Lens scrollbar").AddComponent<Scrollbar>();
        });
        Shadow = Build<EyeShadowDraw>("EyeShadowDraw", e => e.ShadowBrush = Tool("Shadow brush"));
        Liner = Build<EyeLinerDraw>("EyeLinerDraw", e => e.LinerBrush = Tool("Liner brush"));
        Engine.PlayFrame(1 / 60f);
    }

    /// <summary>
    /// Adds the component to a new object and fills its fields before its Awake, as a scene does.
    /// </summary>
    public static T Build<T>(string name, Action<T> fill) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        fill(component);
        go.SetActive(true);
        return component;
    }

    /// <summary>
    /// A 200 x 100 sprite of one colour.
    /// </summary>
    public static Sprite Blank(string name, Color fill)
    {
        Texture2D texture = new Texture2D(200, 100, TextureFormat.ARGB32, false);
        texture.SetPixels(Enumerable.Repeat(fill, 200 * 100).ToArray());
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, 200, 100), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    public static Image ImageObject(string name, Sprite sprite)
    {
        Image image = new GameObject(name).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// A tool that the player picks up: its first child marks the tip.
    /// </summary>
    public static GameObject Tool(string name)
    {
        GameObject tool = ImageObject(name, null).gameObject;
        tool.AddComponent<InventoryTool>();
        new GameObject(name + " tip").transform.parent = tool.transform;
        return tool;
    }

    /// <summary>
    /// An eye's lens image, its first child holding the sparkles.
    /// </summary>
    public static Image Eye(string name)
    {
        Image eye = ImageObject(name, null);
        GameObject sparkles = new GameObject(name + " sparkles");
        sparkles.AddComponent<ParticleSystem>();
        sparkles.transform.parent = eye.transform;
        return eye;
    }
}
