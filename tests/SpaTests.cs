/*
 * Covers the spa scene's components. These are the inventory pager, dragged tools, the pimple,
 * powder and shower tools, pinch zoom and pan, and placement that follows screen width. Each test
 * builds components through Host, then either sends Unity callbacks with SendMessage or steps
 * frames with faked Input and Screen values. It then checks scroll values, transforms, image
 * colors and whether animators and colliders are on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static PlayerManagment;
using static PlayerManagment.SceneNames;

public class SpaTests
{
	[Fact]
	public void TheInventoryBuildsOneScreenWidePagePerPanelAndStepsBetweenThem()
	{
		Host.Scene(SpaScene);
		GameObject page = new GameObject("Page");
		page.AddComponent<LayoutElement>();
		GameObject tool = new GameObject("Tool");
		GameObject content = new GameObject("Content");
		GameObject scroll = new GameObject("Scroll");
		scroll.AddComponent<ScrollRect>();
		SpaInventoryTool spa = Host.Build<SpaInventoryTool>(s =>
		{
			s.SpaInventoryScrollPanel = scroll;
			s.SpaInventoryToolScrollPanel = content;
			s.SpaInventoryScrollbar = new GameObject("Bar").AddComponent<Scrollbar>();
			s.SpaInventoryScrollbar.value = 0.7f;
			// Three panels holding 2, 1 and 1 tools. After two frames there is one page per panel
			// with that many tools, each page is Screen.width wide, horizontal scrolling is off
			// and the scrollbar is moved from 0.7 back to 0.
			s.SpaInventoryMainPanel = new[] { 2, 1, 1 }.Select(n => new SpaInventoryPanel
			{
				SpaInventoryPanelPrefab = page,
				InventoryTool = Enumerable.Repeat(tool, n).ToArray()
			}).ToArray();
		});
		Host.Frames(2);
		Assert.Equal(new[] { 2, 1, 1 }, Enumerable.Range(0, content.transform.childCount).Select(i => content.transform.GetChild(i).childCount));
		Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(Screen.width, content.transform.GetChild(i).GetComponent<LayoutElement>().preferredWidth));
		Assert.False(scroll.GetComponent<ScrollRect>().horizontal);
		Assert.Equal(0f, spa.SpaInventoryScrollbar.value);

		// With three pages each step is 1/(3-1) = 0.5 and the value stays within 0 to 1. Three
		// steps forward give 0.5, 1, 1, three back give 0.5, 0, 0, and one more forward gives 0.5.
		float[] steps = new[] { 1, 1, 1, 0, 0, 0, 1 }.Select(next =>
		{
			if (next == 1) spa.NextInventoryToolItem(); else spa.PreviousInventoryToolItem();
			return spa.SpaInventoryScrollbar.value;
		}).ToArray();
		Assert.Equal(new[] { 0.5f, 1f, 1f, 0.5f, 0f, 0f, 0.5f }, steps);
	}

	[Fact]
	public void ADraggedItemFollowsThePointerWithTheEyesClosedAndGoesBackWhenLetGo()
	{
		Host.Scene(SpaScene);
		GameObject eyes = new GameObject("Eyes closed");
		eyes.SetActive(false);
		Host.Build<InventoryObject>(o => o.EyeClose = eyes);
		InventoryToolDrag sponge = Host.Build<InventoryToolDrag>(d => d.transform.localPosition = new Vector3(30, 40));
		InventoryToolDrag fixedItem = Host.Build<InventoryToolDrag>(d => d.transform.localPosition = new Vector3(30, 40));
		// Only the item tagged 啟.卆 follows the pointer and shows the closed eyes. Dragging the 啟.千
		// item leaves it in place and the eyes hidden.
		sponge.gameObject.tag = 啟.卆;
		fixedItem.gameObject.tag = 啟.千;
		Host.Frames(1);

		Input.mousePosition = new Vector3(300, 400);
		fixedItem.gameObject.SendMessage("OnMouseDrag");
		Assert.Equal(new Vector3(30, 40), fixedItem.transform.position);
		Assert.False(eyes.activeSelf);

		sponge.gameObject.SendMessage("OnMouseDrag");
		Assert.Equal(new Vector3(300, 400), sponge.transform.position);
		Assert.True(eyes.activeSelf);
		// Releasing the item that never moved keeps the eyes shown. Releasing the dragged one puts
		// it back at its start and hides them.
		fixedItem.gameObject.SendMessage("OnMouseUp");
		Assert.True(eyes.activeSelf);
		sponge.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(new Vector3(30, 40), sponge.transform.position);
		Assert.False(eyes.activeSelf);
		sponge.icon_Shower_2 = new Sprite();
		// Once the tag becomes 啟.卄, a drag swaps the item's image to icon_Shower_2.
		sponge.gameObject.AddComponent<Image>().gameObject.tag = 啟.卄;
		sponge.OnMouseDrag();
		Assert.Same(sponge.icon_Shower_2, sponge.GetComponent<Image>().sprite);
	}

	[Fact]
	public void APimpleFadesByFiveAlphaPerStayUntilItsColliderTurnsOffAndTheRemoverAnimatesItWhileTouching()
	{
		Host.Scene(SpaScene);
		GameObject pimple = new GameObject("Pimple") { tag = TagHolder.PimpleTag };
		Image image = pimple.AddComponent<Image>();
		Animator animator = pimple.AddComponent<Animator>();
		animator.enabled = false;
		BoxCollider collider = pimple.AddComponent<BoxCollider>();
		PimpleOne tool = Host.Build<PimpleOne>(p => p.p = pimple);
		PimpleRemoverTool remover = Host.Build<PimpleRemoverTool>();
		// Both tools are still untagged, so neither stay changes the colour or starts the
		// animation.
		tool.gameObject.SendMessage("OnTriggerStay", collider);
		remover.gameObject.SendMessage("OnTriggerStay", collider);
		Assert.Equal(Color.white, image.color);
		Assert.False(animator.enabled);

		// Once both tools carry the pimple tag, the remover runs the animator while touching and
		// stops it on exit.
		tool.gameObject.tag = remover.gameObject.tag = TagHolder.PimpleTag;
		remover.gameObject.SendMessage("OnTriggerStay", collider);
		Assert.True(animator.enabled);
		remover.gameObject.SendMessage("OnTriggerExit", collider);
		Assert.False(animator.enabled);
		// Alpha drops 5/255 per stay: after 50 stays 255 - 250 = 5 remains, and the 51st reaches 0
		// and turns the collider off.
		for (int i = 0; i < 50; i++)
		{
			tool.gameObject.SendMessage("OnTriggerStay", collider);
		}
		Assert.Equal(5 / 255f, image.color.a, 5);
		Assert.True(collider.enabled);
		tool.gameObject.SendMessage("OnTriggerStay", collider);
		Assert.Equal(0f, image.color.a);
		Assert.False(collider.enabled);
	}

	[Fact]
	public void PowderLightensTheTouchedImageOneStepPerStayUpToWhite()
	{
		Host.Scene(SpaScene);
		GameObject body = new GameObject("Body") { tag = TagHolder.PowderTag };
		Image image = body.AddComponent<Image>();
		image.color = Color.red;
		Collider collider = body.AddComponent<BoxCollider>();
		PowderTool powder = Host.Build<PowderTool>();
		powder.gameObject.tag = TagHolder.PowderTag;
		powder.gameObject.SendMessage("OnTriggerStay", collider);
		// The first stay sets red and green to 226/255. The 29 further stays, 1/255 each, reach
		// 255, giving white.
		Assert.Equal(226 / 255f, image.color.r, 5);
		Assert.Equal(226 / 255f, image.color.g, 5);

		for (int i = 0; i < 29; i++)
		{
			powder.gameObject.SendMessage("OnTriggerStay", collider);
		}
		Assert.Equal(Color.white, image.color);
		image.color = Color.red;
		// After reaching white, a further stay leaves a red image as it is.
		powder.gameObject.SendMessage("OnTriggerStay", collider);
		Assert.Equal(Color.red, image.color);
	}

	[Fact]
	public void TheShowerAnimatesThePlayerWhileInsideUnlessItIsTaggedResponed()
	{
		Host.Scene(SpaScene);
		GameObject player = new GameObject("Player") { tag = "Player" };
		Animator animator = player.AddComponent<Animator>();
		animator.enabled = false;
		Collider collider = player.AddComponent<BoxCollider>();
		ShowerTool shower = Host.Build<ShowerTool>();
		// The "Responed" tag stops the shower from starting the animator. Untagged, it turns the
		// animator on while inside and off on exit.
		shower.gameObject.tag = "Responed";
		shower.gameObject.SendMessage("OnTriggerStay", collider);
		Assert.False(animator.enabled);

		shower.gameObject.tag = "Untagged";
		shower.gameObject.SendMessage("OnTriggerStay", collider);
		Assert.True(animator.enabled);
		shower.gameObject.SendMessage("OnTriggerExit", collider);
		Assert.False(animator.enabled);
	}

	[Fact]
	public void BetweenMouseDownAndUpOneFingerPansAndTwoPinchScaleWithinTheClampWhileZoomIsOn()
	{
		Host.Scene(ReadyScene);
		// Built with an empty array, so the placement component scales or moves nothing in this
		// test.
		Host.Build<ResoluationWiseSet>(r => r.gameArray = new ResetObj[0]);
		RectTransform image = (RectTransform)new GameObject("Doll").transform;
		PinchZoomPan zoom = Host.Build<PinchZoomPan>(p => p.ZoomImage = image);
		Touch began = new Touch { phase = TouchPhase.Began, fingerId = 2 };
		Touch moved = new Touch { phase = TouchPhase.Moved, fingerId = 2, deltaPosition = new Vector2(10, 5) };
		Touch[] pinch = { new Touch(), new Touch { position = new Vector2(200, 0), deltaPosition = new Vector2(100, 0) } };
		// Before MouseDown, a began then moved touch leaves the position at zero.
		Input.touches = new[] { began };
		Host.Frames(1);
		Input.touches = new[] { moved };
		Host.Frames(1);
		Assert.Equal(new Vector3(0, 0), zoom.transform.localPosition);

		zoom.MouseDown();
		Input.touches = new[] { began };
		Host.Frames(1);
		Input.touches = new[] { moved };
		Host.Frames(1);
		// Finger 3 never began, so its move is ignored and only finger 2's (10, 5) pan counts.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, fingerId = 3, deltaPosition = new Vector2(50, 50) } };
		Host.Frames(1);
		Assert.Equal(new Vector3(10, 5), zoom.transform.localPosition);
		// Two touches pinch the scale up by 0.1 per frame, 1 to 1.1 in the first frame, and ten
		// more frames stop it at the 1.5 clamp.
		Input.touches = pinch;
		Host.Frames(1);
		Assert.Equal(1.1f, image.localScale.x, 4);
		Host.Frames(10);
		Assert.Equal(1.5f, image.localScale.x, 4);

		// After MouseUp the move is ignored, and after the next MouseDown clearing isZoomEnable
		// still keeps the image from panning.
		zoom.MouseUp();
		Input.touches = new[] { moved };
		Host.Frames(1);
		zoom.MouseDown();
		isZoomEnable = false;
		Host.Frames(1);
		Assert.Equal(new Vector3(10, 5), zoom.transform.localPosition);
	}

	[Fact]
	public void ObjectsAreScaledAndPlacedByTheScreenWidth()
	{
		Host.Scene(ReadyScene);
		// A width of 768 gives a factor of 0.5. Scale-only items shrink, position-only items keep
		// scale 1, and the eraser keeps its scale while its position halves to (20, 30).
		Screen.width = 768;
		RectTransform[] items = Enumerable.Range(0, 4).Select(i => (RectTransform)new GameObject("Item " + i).transform).ToArray();
		foreach (RectTransform item in items)
		{
			item.anchoredPosition = new Vector2(40, 60);
		}
		ResoluationWiseSet set = Host.Build<ResoluationWiseSet>(r =>
		{
			r.gameArray = new[]
			{
				new ResetObj { gameObj = items[0].gameObject, IsScaleSet = true },
				new ResetObj { gameObj = items[1].gameObject, IsPosSet = true },
				new ResetObj { gameObj = items[2].gameObject, IsScaleSet = true, IsPosSet = true }
			};
			r.Eraser = items[3].gameObject;
		});
		Host.Frames(1);
		Assert.Equal(0.5f, set.scal);
		Assert.Equal(new[] { 0.5f, 1f, 0.5f, 1f }, items.Select(i => i.localScale.x));
		Assert.Equal(new[] { new Vector2(40, 60), new Vector2(40, 30), new Vector2(40, 447.5f), new Vector2(20, 30) }, items.Select(i => i.anchoredPosition));
	}
}
