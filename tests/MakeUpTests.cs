/*
 * Tests the makeup tools on a MakeUpScreen built with a lipstick and a blush colour: the blush
 * brush, lipstick, shadow, liner and lens changer. A stroke is made by moving Input.mousePosition
 * and playing one frame, and the result is read from pixels of the painted texture. After a tool
 * is used, tests check that it returns to its resting place and that the list can scroll sideways
 * again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static PlayerManagment;

// The makeup screen. The painted images' corner sits at the screen's centre, so Point(x, y) puts
// the pointer over their pixel (x, y).
public class MakeUpTests
{
	static readonly Color Lipstick = new Color(0.8f, 0.1f, 0.3f, 1f);
	static readonly Color Blush = new Color(0.9f, 0.4f, 0.4f, 1f);

	static MakeUpScreen NewScreen()
	{
		Host.Scene(SceneNames.MakeUpScene);
		return new MakeUpScreen(Lipstick, Blush);
	}

	static void PaintAt(int x, int y)
	{
		// The pointer is offset from the screen centre. One frame lets the active tool paint
		// there.
		Input.mousePosition = new Vector3(Screen.width / 2 + x, Screen.height / 2 + y);
		Host.Frames(1);
	}

	static Color[] Pixels(Image image, params (int x, int y)[] at)
	{
		return at.Select(p => image.sprite.texture.GetPixel(p.x, p.y)).ToArray();
	}

	static void AssertPutBack(GameObject tool)
	{
		// A tool counts as put back when its anchored position equals the stored OrignalPos.
		Assert.Equal(tool.GetComponent<InventoryTool>().OrignalPos, (Vector3)tool.GetComponent<RectTransform>().anchoredPosition);
	}

	[Fact]
	public void TheBlushBrushPaintsRadius50TheEraserClearsRadius100AndBothGoBack()
	{
		MakeUpScreen screen = NewScreen();
		ChicksDraw chicks = screen.Chicks;
		chicks.ChickEndAnimPos.localPosition = new Vector3(10, 20);
		// Choosing brush 1 puts Brush[1] on the brush, keeps the first original brush shown and
		// hides the second.
		chicks.ChicksChange(1);
		Assert.Same(chicks.Brush[1], chicks.ChicksBrush.GetComponent<Image>().sprite);
		Assert.Equal(new[] { true, false }, chicks.OriginalChicksBrush.Select(o => o.activeSelf));
		PaintAt(100, 20);
		// Seventy frames let the brush move to the end position's x of 10.
		Host.Frames(70);
		Assert.Equal(10, chicks.ChicksBrush.transform.localPosition.x, 0);

		chicks.ActiveChicksBrush(PEED.DC);
		Assert.False(screen.List.horizontal);
		PaintAt(100, 40);
		// Painted at (100, 40), pixels 50 away are coloured and pixels 51 away stay clear, so the
		// radius of 50 is inclusive.
		Assert.Equal(new[] { Blush, Blush, Color.clear, Color.clear }, Pixels(chicks.ChicksImage, (150, 40), (100, 90), (151, 40), (100, 91)));
		chicks.DeActiveChicksBrush();
		Assert.Equal(new Vector3(10, 20), chicks.ChicksBrush.transform.localPosition);
		Assert.True(screen.List.horizontal);

		chicks.ActiveChicksBrush(PEED.ED);
		PaintAt(0, 40);
		// The eraser at (0, 40) clears (100, 40), 100 away, and leaves (101, 40), 101 away,
		// painted.
		Assert.Equal(new[] { Color.clear, Blush }, Pixels(chicks.ChicksImage, (100, 40), (101, 40)));
		chicks.DeActiveChicksBrush();
		AssertPutBack(chicks.Eraser);
		Assert.False(chicks.IsActiveChicksBrush);
	}

	[Fact]
	public void TheLipstickPaintsRadius35TheEraserClearsRadius100AndBothGoBack()
	{
		MakeUpScreen screen = NewScreen();
		LipsTickDraw lips = screen.Lips;
		lips.LipstickEndAnimPos.localPosition = new Vector3(-30, 60);
		// The lipstick is hidden first to show that choosing one brings it back.
		lips.LipStick.SetActive(false);
		lips.LipsTickChange(1);
		Assert.True(lips.LipStick.activeSelf);
		Assert.Same(lips.Lipstick[1], lips.LipStick.GetComponent<Image>().sprite);
		Assert.Equal(new[] { true, false }, lips.OriginalLipstick.Select(o => o.activeSelf));

		lips.ActiveShadowBrush(CustomKey.LipAri);
		Assert.False(screen.List.horizontal);
		PaintAt(100, 40);
		// A radius of 35: pixels 35 away are coloured and pixels 36 away stay clear.
		Assert.Equal(new[] { Lipstick, Lipstick, Color.clear, Color.clear }, Pixels(lips.LipsTickImage, (135, 40), (100, 75), (136, 40), (100, 76)));
		lips.DeActiveShadowBrush();
		Assert.Equal(new Vector3(-30, 60), lips.LipStick.transform.localPosition);
		Assert.True(screen.List.horizontal);

		lips.ActiveShadowBrush(CustomKey.EraserAri);
		PaintAt(0, 40);
		Assert.Equal(new[] { Color.clear, Lipstick }, Pixels(lips.LipsTickImage, (100, 40), (101, 40)));
		lips.DeActiveShadowBrush();
		AssertPutBack(lips.Eraser);
		Assert.False(lips.IsActiveLipsTick);
	}

	[Fact]
	public void LettingGoAfterALongPressPutsEveryMakeUpToolBack()
	{
		MakeUpScreen screen = NewScreen();
		// Two long presses and two moved brushes are set up. A single frame with the button up
		// must put all of them back and clear isLongPress.
		screen.Chicks.LongPress(1);
		Assert.True(screen.Chicks.IsActiveChicksBrush);
		screen.Lips.LongPress(0);
		screen.Shadow.ShadowBrush.transform.localPosition = new Vector3(5, 5);
		screen.Liner.LinerBrush.transform.localPosition = new Vector3(6, 6);
		PaintAt(100, 40);
		Input.mouseButtonUp = true;
		Host.Frames(1);
		Assert.False(screen.Chicks.IsActiveChicksBrush || screen.Lips.IsActiveLipsTick || isLongPress);
		AssertPutBack(screen.Shadow.ShadowBrush);
		AssertPutBack(screen.Liner.LinerBrush);
		Assert.True(screen.List.horizontal);
	}

	[Fact]
	public void ChangingTheLensShowsItOnBothEyesWithSparklesAndSoundOnlyOnce()
	{
		MakeUpScreen screen = NewScreen();
		screen.Lens.RLens.gameObject.SetActive(false);
		screen.Lens.ChangeImageTool(1);
		// The same lens chosen twice shows it on both eyes with the child particles playing, but
		// the sparkle sound is recorded once.
		screen.Lens.ChangeImageTool(1);
		foreach (Image eye in new[] { screen.Lens.RLens, screen.Lens.LLens })
		{
			Assert.True(eye.gameObject.activeSelf);
			Assert.Equal("Lens 1", eye.sprite.name);
			Assert.True(eye.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		}
		Assert.Equal("Sparkles", screen.Sound.played.Single().clip.name);
	}

	[Fact]
	public void OpeningTheLensPanelScrollsItsListToTheEnd()
	{
		LensChangeImageHandler lens = NewScreen().Lens;
		lens.LensPanel.SetActive(false);
		lens.LensScrollbar.value = 0.5f;
		lens.OpenLensPanel();
		Assert.True(lens.LensPanel.activeSelf);
		// One frame after opening, the scrollbar is at 0. Over the next 100 frames it slides up to
		// nearly 1, and IsLensScroll clears.
		Host.Frames(1);
		Assert.Equal(0f, lens.LensScrollbar.value);
		Host.Frames(100);
		Assert.True(lens.LensScrollbar.value >= 0.99999f);
		Assert.False(IsLensScroll);
	}
}
