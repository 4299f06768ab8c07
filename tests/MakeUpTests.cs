using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The makeup screen: blush, lipstick and lenses. The painted images' corner sits at the screen's
/// centre, so Point(x, y) puts the pointer over their pixel (x, y).
/// </summary>
public class MakeUpTests
{
    static readonly Color Lipstick = new Color(0.8f, 0.1f, 0.3f, 1f);
    static readonly Color Blush = new Color(0.9f, 0.4f, 0.4f, 1f);

    static MakeUpScreen NewScreen()
    {
        Host.Scene(PlayerManagment.SceneNames.MakeUpScene);
        return new MakeUpScreen(Lipstick, Blush);
    }

    static void Point(int x, int y)
    {
        Input.mousePosition = new Vector3(Screen.width / 2 + x, Screen.height / 2 + y);
    }

    static Color Pixel(Image image, int x, int y)
    {
        return image.sprite.texture.GetPixel(x, y);
    }

    [Fact]
    public void ChoosingABlushSwapsTheBrushAndLiftsItOutOfThePalette()
    {
        ChicksDraw chicks = NewScreen().Chicks;
        chicks.ChicksChange(1);
        Assert.Same(chicks.Brush[1], chicks.ChicksBrush.GetComponent<Image>().sprite);
        Assert.Equal(new[] { true, false }, chicks.OriginalChicksBrush.Select(o => o.activeSelf));
    }

    [Fact]
    public void TheBlushBrushPaintsADiscOfRadius50AndTheEraserClearsRadius100()
    {
        MakeUpScreen screen = NewScreen();
        ChicksDraw chicks = screen.Chicks;
        chicks.ChicksChange(0);
        chicks.ActiveChicksBrush(PEED.DC);
        Assert.False(screen.List.horizontal);
        Point(100, 40);
        Host.Frames(1);
        Assert.Equal(Blush, Pixel(chicks.ChicksImage, 150, 40));
        Assert.Equal(Blush, Pixel(chicks.ChicksImage, 100, 90));
        Assert.Equal(Color.clear, Pixel(chicks.ChicksImage, 151, 40));
        Assert.Equal(Color.clear, Pixel(chicks.ChicksImage, 100, 91));

        chicks.ActiveChicksBrush(PEED.ED);
        Point(0, 40);
        Host.Frames(1);
        Assert.Equal(Color.clear, Pixel(chicks.ChicksImage, 100, 40));
        Assert.Equal(Blush, Pixel(chicks.ChicksImage, 101, 40));
    }

    [Fact]
    public void PuttingTheBlushToolsDownReturnsThemAndScrollingComesBack()
    {
        MakeUpScreen screen = NewScreen();
        ChicksDraw chicks = screen.Chicks;
        chicks.ChickEndAnimPos.localPosition = new Vector3(10, 20);
        chicks.ChicksChange(0);
        chicks.ActiveChicksBrush(PEED.DC);
        Point(100, 40);
        Host.Frames(1);
        chicks.DeActiveChicksBrush();
        Assert.Equal(new Vector3(10, 20), chicks.ChicksBrush.transform.localPosition);
        Assert.False(chicks.IsActiveChicksBrush);
        Assert.True(screen.List.horizontal);

        chicks.ActiveChicksBrush(PEED.ED);
        Host.Frames(1);
        Assert.NotEqual(Vector2.zero, chicks.Eraser.GetComponent<RectTransform>().anchoredPosition);
        chicks.DeActiveChicksBrush();
        Assert.Equal(chicks.Eraser.GetComponent<InventoryTool>().OrignalPos, (Vector3)chicks.Eraser.GetComponent<RectTransform>().anchoredPosition);
        Assert.True(screen.List.horizontal);
    }

    [Fact]
    public void LettingGoAfterALongPressPutsEveryMakeUpToolBack()
    {
        MakeUpScreen screen = NewScreen();
        screen.Chicks.LongPress(1);
        Assert.True(screen.Chicks.IsActiveChicksBrush);
        screen.Lips.LipsTickChange(0);
        screen.Lips.ActiveShadowBrush(CustomKey.LipAri);
        screen.Shadow.ShadowBrush.GetComponent<RectTransform>().anchoredPosition = new Vector2(5, 5);
        screen.Liner.LinerBrush.GetComponent<RectTransform>().anchoredPosition = new Vector2(6, 6);
        Point(100, 40);
        Host.Frames(1);
        Input.mouseButtonUp = true;
        Host.Frames(1);
        Assert.False(screen.Chicks.IsActiveChicksBrush);
        Assert.False(screen.Lips.IsActiveLipsTick);
        Assert.Equal(Vector2.zero, screen.Shadow.ShadowBrush.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(Vector2.zero, screen.Liner.LinerBrush.GetComponent<RectTransform>().anchoredPosition);
        Assert.False(PlayerManagment.isLongPress);
        Assert.True(screen.List.horizontal);
    }

    [Fact]
    public void ChoosingALipstickShowsItsStickAndLiftsItOutOfThePalette()
    {
        LipsTickDraw lips = NewScreen().Lips;
        lips.LipStick.SetActive(false);
        lips.LipsTickChange(1);
        Assert.True(lips.LipStick.activeSelf);
        Assert.Same(lips.Lipstick[1], lips.LipStick.GetComponent<Image>().sprite);
        Assert.Equal(new[] { true, false }, lips.OriginalLipstick.Select(o => o.activeSelf));
    }

    [Fact]
    public void TheLipstickPaintsADiscOfRadius35AndTheEraserClearsRadius100()
    {
        MakeUpScreen screen = NewScreen();
        LipsTickDraw lips = screen.Lips;
        lips.LipsTickChange(0);
        lips.ActiveShadowBrush(CustomKey.LipAri);
        Assert.False(screen.List.horizontal);
        Point(100, 40);
        Host.Frames(1);
        Assert.Equal(Lipstick, Pixel(lips.LipsTickImage, 135, 40));
        Assert.Equal(Lipstick, Pixel(lips.LipsTickImage, 100, 75));
        Assert.Equal(Color.clear, Pixel(lips.LipsTickImage, 136, 40));
        Assert.Equal(Color.clear, Pixel(lips.LipsTickImage, 100, 76));

        lips.ActiveShadowBrush(CustomKey.EraserAri);
        Point(0, 40);
        Host.Frames(1);
        Assert.Equal(Color.clear, Pixel(lips.LipsTickImage, 100, 40));
        Assert.Equal(Lipstick, Pixel(lips.LipsTickImage, 101, 40));

        lips.DeActiveShadowBrush();
        Assert.Equal(lips.Eraser.GetComponent<InventoryTool>().OrignalPos, (Vector3)lips.Eraser.GetComponent<RectTransform>().anchoredPosition);
        Assert.False(lips.IsActiveLipsTick);
        Assert.True(screen.List.horizontal);
    }

    [Fact]
    public void PuttingTheLipstickDownReturnsItToItsRest()
    {
        LipsTickDraw lips = NewScreen().Lips;
        lips.LipstickEndAnimPos.localPosition = new Vector3(-30, 60);
        lips.LipsTickChange(0);
        lips.ActiveShadowBrush(CustomKey.LipAri);
        Point(100, 40);
        Host.Frames(1);
        lips.DeActiveShadowBrush();
        Assert.Equal(new Vector3(-30, 60), lips.LipStick.transform.localPosition);
    }

    [Fact]
    public void AMakeUpResetClearsThePaintedTexturesAndHidesTheLenses()
    {
        MakeUpScreen screen = NewScreen();
        Sprite lip = screen.Lips.LipsTickImage.sprite, cheeks = screen.Chicks.ChicksImage.sprite;
        lip.texture.SetPixel(3, 4, Lipstick);
        cheeks.texture.SetPixel(3, 4, Blush);
        PlayerManagment.LensIndex = 1;
        PlayerManagment.IsMakeUpReset = true;

        MakeUpScreen.Build<LipsTickDraw>("Lips", l => l.LipsTickImage = MakeUpScreen.ImageObject("Lip", lip));
        MakeUpScreen.Build<ChicksDraw>("Cheeks", c => c.ChicksImage = MakeUpScreen.ImageObject("Cheeks", cheeks));
        LensChangeImageHandler lens = MakeUpScreen.Build<LensChangeImageHandler>("Lens", h =>
        {
            h.RLens = MakeUpScreen.Eye("Right");
            h.LLens = MakeUpScreen.Eye("Left");
        });

        Assert.Equal(Color.clear, lip.texture.GetPixel(3, 4));
        Assert.Equal(Color.clear, cheeks.texture.GetPixel(3, 4));
        Assert.False(lens.RLens.gameObject.activeSelf);
        Assert.False(lens.LLens.gameObject.activeSelf);
    }

    [Fact]
    public void AStoredLensIsWornWhenTheScreenOpens()
    {
        NewScreen();
        PlayerManagment.LensIndex = 1;
        LensChangeImageHandler lens = MakeUpScreen.Build<LensChangeImageHandler>("Lens", h =>
        {
            h.RLens = MakeUpScreen.Eye("Right");
            h.LLens = MakeUpScreen.Eye("Left");
        });
        Assert.Equal("Lens 1", lens.RLens.sprite.name);
        Assert.Equal("Lens 1", lens.LLens.sprite.name);
    }

    [Fact]
    public void ChangingTheLensShowsItOnBothEyesWithSparklesAndSoundOnlyOnce()
    {
        MakeUpScreen screen = NewScreen();
        screen.Lens.RLens.gameObject.SetActive(false);
        screen.Lens.ChangeImageTool(1);
        foreach (Image eye in new[] { screen.Lens.RLens, screen.Lens.LLens })
        {
            Assert.True(eye.gameObject.activeSelf);
            Assert.Equal("Lens 1", eye.sprite.name);
            Assert.True(eye.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
        }
        Assert.Equal("Sparkles", screen.Sound.played.Single().clip.name);

        screen.Lens.ChangeImageTool(1);
        Assert.Single(screen.Sound.played);
    }

    [Fact]
    public void OpeningTheLensPanelScrollsItsListToTheEnd()
    {
        LensChangeImageHandler lens = NewScreen().Lens;
        lens.LensPanel.SetActive(false);
        lens.LensScrollbar.value = 0.5f;
        lens.OpenLensPanel();
        Assert.True(lens.LensPanel.activeSelf);
        Host.Frames(1);
        Assert.Equal(0f, lens.LensScrollbar.value);
        Host.Frames(100);
        Assert.True(lens.LensScrollbar.value >= 0.99999f);
        Assert.False(PlayerManagment.IsLensScroll);
    }
}
