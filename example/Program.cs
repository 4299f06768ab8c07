// Does the engine's part of a run, and no more: builds the makeup screen (MakeUpScreen), then
// plays frames as a user would and prints what the game's scripts computed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static readonly Color LipstickColour = new Color(0.8f, 0.1f, 0.3f, 1f);

    static void Main()
    {
        SceneManager.LoadScene(PlayerManagment.SceneNames.MakeUpScene.ToString());
        MakeUpScreen screen = new MakeUpScreen(LipstickColour, Color.red);
        LipsTickDraw lips = screen.Lips;

        // The lip image's corner sits at the screen's centre, so its pixel (x, y) is under the
        // pointer at (Screen.width / 2 + x, Screen.height / 2 + y).
        lips.LipsTickChange(0);
        Play(30, 100, 50);
        lips.ActiveShadowBrush(CustomKey.LipAri);
        for (int x = 40; x <= 160; x += 10)
        {
            Play(1, x, 50);
        }
        lips.DeActiveShadowBrush();
        Console.WriteLine($"Lip pixels in the lipstick's colour after the stroke: {LipPixels(lips)}");

        lips.ActiveShadowBrush(CustomKey.EraserAri);
        Play(1, 0, 50);
        lips.DeActiveShadowBrush();
        Console.WriteLine($"Lip pixels in the lipstick's colour after erasing: {LipPixels(lips)}");

        screen.Lens.ChangeImageTool(1);
        Console.WriteLine($"Lens on the right eye: {screen.Lens.RLens.sprite.name}; on the left eye: {screen.Lens.LLens.sprite.name}");
    }

    static void Play(int frames, int x, int y)
    {
        Input.mousePosition = new Vector3(Screen.width / 2 + x, Screen.height / 2 + y);
        for (int i = 0; i < frames; i++)
        {
            Engine.PlayFrame(1 / 60f);
        }
    }

    static int LipPixels(LipsTickDraw lips)
    {
        return lips.LipsTickImage.sprite.texture.GetPixels().Count(c => c.Equals(LipstickColour));
    }
}
