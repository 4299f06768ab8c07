/*
 * Tests the dress-up side: BottomToolSelection's panel switching with its scrollbar slide,
 * ButtonLongPress timing, HudScript, and two dolls that dress themselves from saved static
 * indices. Doll and Wardrobe fill public fields by reflection with blank sprites named after those
 * fields. That lets each assertion tell from a sprite's name where it came from: "scene X" is the
 * doll's own image, "XArray n" is a wardrobe entry, and a bare name is one of the doll's sprite
 * fields.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static PlayerManagment;
using static PlayerManagment.SceneNames;

public class DressUpTests
{
	[Fact]
	public void ChoosingAToolShowsOnlyItsPanelOnTheNextFrameAndSlidesItsScrollbarOpen()
	{
		Host.Scene(DressUpScene);
		DressUpButtonSelectedIndex = 0;
		GameObject[] panels = { new GameObject("Dresses"), new GameObject("Hair") };
		Scrollbar[] bars = { new GameObject("Bar 0").AddComponent<Scrollbar>(), new GameObject("Bar 1").AddComponent<Scrollbar>() };
		BottomToolSelection tools = Host.Build<BottomToolSelection>(t =>
		{
			t.InventoryPanelSelection = panels;
			t.InventoryPanelScroll = bars;
		});
		// New objects start active, so both panels are still shown after one frame. The saved
		// index 0 takes effect on the second frame, and its scrollbar reaches 1 within 30 frames.
		Host.Frames(1);
		Assert.True(panels[1].activeSelf);
		Host.Frames(1);
		Assert.Equal(new[] { true, false }, panels.Select(p => p.activeSelf));
		Host.Frames(30);
		Assert.Equal(1f, bars[0].value);

		// The new scrollbar is zeroed at once, but the panels switch two frames later, mid-slide.
		// The slide reaches 1 and clears IsScrollLerp.
		tools.ToolSelection(1);
		Assert.Equal(0f, bars[1].value);
		Assert.True(panels[0].activeSelf);
		Host.Frames(2);
		Assert.Equal(new[] { false, true }, panels.Select(p => p.activeSelf));
		Assert.InRange(bars[1].value, 0.01f, 0.99f);
		Host.Frames(30);
		Assert.Equal(1f, bars[1].value);
		Assert.False(IsScrollLerp);

		// Choosing the open tool again leaves its scrollbar at 1, not restarted.
		tools.ToolSelection(1);
		Host.Frames(2);
		Assert.Equal(1f, bars[1].value);
		Assert.Equal(1, DressUpButtonSelectedIndex);
	}

	[Fact]
	public void AHoldOfHalfASecondFiresTheLongPressAndLiftingOrLeavingSoonerDoesNot()
	{
		Host.Scene(MakeUpScene);
		ButtonLongPress button = Host.Build<ButtonLongPress>();
		int presses = 0;
		button.onLongPress.AddListener(() => presses++);
		// Holds of 0.4 s ended by lifting or leaving fire nothing, and a frame after leaving does
		// not fire either.
		button.OnPointerDown(null);
		Host.Frames(1, 0.4f);
		button.OnPointerUp(null);
		button.OnPointerDown(null);
		Host.Frames(1, 0.4f);
		button.OnPointerExit(null);
		Host.Frames(1, 0.4f);
		Assert.Equal(0, presses);

		button.OnPointerDown(null);
		Host.Frames(1, 0.4f);
		Assert.Equal(0, presses);
		// After 1 s of continuous holding, exactly one press has fired, so a long press does not
		// repeat while held.
		Host.Frames(1, 0.1f);
		Host.Frames(1, 0.5f);
		Assert.Equal(1, presses);
	}

	[Fact]
	public void TheHudShowsAndHides()
	{
		Host.Scene(ReadyScene);
		HudScript hud = Host.Build<HudScript>(h => h.HudPanel = new GameObject("Hud"));
		hud.HudDeactivated();
		Assert.False(hud.HudPanel.activeSelf);
		// Instance is the hud built above.
		HudScript.Instance.HudActivated();
		Assert.True(hud.HudPanel.activeSelf);
	}

	static T Doll<T>() where T : MonoBehaviour, new()
	{
		return Host.Build<T>(d =>
		{
			foreach (FieldInfo field in typeof(T).GetFields())
			{
				// Image fields get an image whose sprite is named "scene " plus the field name.
				// Every other field is set to a blank sprite named after the field.
				field.SetValue(d, field.FieldType == typeof(Image)
					? MakeUpScreen.ImageObject(field.Name, MakeUpScreen.Blank("scene " + field.Name, Color.clear))
					: MakeUpScreen.Blank(field.Name, Color.clear));
			}
		});
	}

	static ArrayManager Wardrobe()
	{
		// The flag is cleared before the ArrayManager is built.
		IsArrayManager = false;
		return Host.Build<ArrayManager>(a =>
		{
			foreach (FieldInfo field in typeof(ArrayManager).GetFields().Where(f => f.FieldType == typeof(Sprite[])))
			{
				// Every Sprite[] field gets two entries named after the field with " 0" and " 1".
				field.SetValue(a, new[] { MakeUpScreen.Blank(field.Name + " 0", Color.clear), MakeUpScreen.Blank(field.Name + " 1", Color.clear) });
			}
		});
	}

	[Fact]
	public void TheDollWearsTheSavedLookAndTheCrossPromoFollowsItsList()
	{
		Host.Scene(ReadyScene);
		Wardrobe();
		GameObject promo = new GameObject("Promo");
		Host.Build<PhoenixCrossPromo>(p => p.CrossPromoPanel = promo);
		PhoenixCrossPromoData.crossList.Clear();
		// Lens 1 goes on both eyes. Index 1 picks entry 1 and index 0 picks entry 0. Index -1 for
		// the necklace and purse keeps the doll's scene sprites. With IsJeans false, only the
		// dress is shown.
		LensIndex = 1;
		IsJeans = false;
		dressIndx = hairIndx = shoesIndx = 1;
		topIndx = jeansIndx = earringIndx = braceletIndx = 0;
		necklessIndx = purseIndx = -1;
		SetAllImageToDoll doll = Doll<SetAllImageToDoll>();
		Host.Frames(1);
		Assert.Equal(new[] { "ChickSprite", "LipSprite", "eyelinerSprite", "eyebackSprite", "LensArray 1", "LensArray 1" },
			new[] { doll.chicks, doll.lip, doll.eyeLiner, doll.eyeBack, doll.rLens, doll.lLens }.Select(i => i.sprite.name));
		Assert.Equal(new[] { "dressArray 1", "hairArray 1", "shoesArray 1", "earringArray 0", "braceletArray 0", "scene neckless", "scene purse" },
			new[] { doll.dress, doll.hair, doll.shoes, doll.earring, doll.bracelet, doll.neckless, doll.purse }.Select(i => i.sprite.name));
		Assert.Equal(new[] { true, false, false }, new[] { doll.dress, doll.top, doll.jeans }.Select(i => i.gameObject.activeSelf));
		Assert.False(promo.activeSelf);

		// Lens -1 hides both lenses. IsJeans shows the top and jeans at index 0 and hides the
		// dress. A non-empty promo list shows the promo panel.
		LensIndex = -1;
		IsJeans = true;
		PhoenixCrossPromoData.crossList.Add(new PhoenixCrossPromoData.CrossPromoGamesList { Name = "Another game" });
		doll = Doll<SetAllImageToDoll>();
		Host.Frames(1);
		// The list is static, so it is cleared once the doll has read it.
		PhoenixCrossPromoData.crossList.Clear();
		Assert.Equal(new[] { false, true, true }, new[] { doll.dress, doll.top, doll.jeans }.Select(i => i.gameObject.activeSelf));
		Assert.Equal(new[] { "topArray 0", "jeansArray 0" }, new[] { doll.top, doll.jeans }.Select(i => i.sprite.name));
		Assert.False(doll.rLens.gameObject.activeSelf || doll.lLens.gameObject.activeSelf);
		Assert.True(promo.activeSelf);
	}

	[Fact]
	public void TheMakeUpOnlyDollTakesTheSavedMakeUpAndKeepsItsLensesWithoutOne()
	{
		Host.Scene(SceneSelection);
		Wardrobe();
		// Host.Scene set LensIndex to -1, so the right lens keeps its own scene sprite and stays
		// shown.
		SetMakeUpHandler face = Doll<SetMakeUpHandler>();
		Host.Frames(1);
		Assert.Equal(new[] { "ChickSprite", "LipSprite", "eyelinerSprite", "eyebackSprite", "scene RLens" },
			new[] { face.Chicks, face.Lip, face.EyeLiner, face.EyeBack, face.RLens }.Select(i => i.sprite.name));
		Assert.True(face.RLens.gameObject.activeSelf);

		LensIndex = 0;
		face = Doll<SetMakeUpHandler>();
		Host.Frames(1);
		// With LensIndex 0, both lenses take entry 0.
		Assert.Equal("LensArray 0", face.RLens.sprite.name);
		Assert.Equal("LensArray 0", face.LLens.sprite.name);
	}
}
