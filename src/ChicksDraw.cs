/*
 * Paints a cheek layer into the displayed sprite's texture. ChicksChange or LongPress picks a
 * style: it sets CIndex and the brush sprite and hides that style's inventory icon.
 * ActiveChicksBrush switches to brush or eraser mode and locks horizontal scrolling. While a mode
 * is active, Update moves the tool to the pointer each frame and calls Circle. Circle copies a
 * disc of pixels from OriginalChicks[CIndex] in brush mode or clears them in eraser mode, and the
 * texture is then applied. DeActiveChicksBrush puts the tool back and unlocks scrolling.
 */
using AlneZo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChicksDraw : MonoBehaviour
{
	public static ChicksDraw Instance;

	public enum ChicksBrushType
	{
		None,
		ChicksBrush,
		Eraser,
	}
	/// <summary>
	/// Current drawing mode; Circle and DeActiveChicksBrush branch on it.
	/// </summary>
	ChicksBrushType cbt;
	public bool IsActiveChicksBrush;

	private int Radius = 50;
	/// <summary>
	/// Loop state for Circle, kept as fields and rewritten on each call.
	/// </summary>
	private int x;
	private int y;
	private int px;
	private int nx;
	private int py;
	private int ny;
	private int d;

	public Image ChicksImage;
	public GameObject ChicksBrush;
	public GameObject Eraser;

	public Sprite[] OriginalChicks;
	public Sprite[] Brush;
	public GameObject[] OriginalChicksBrush;
	public int CIndex = -1;

	RectTransform ChicksBrushPos;
	RectTransform EraserPos;

	RectTransform ChickEmptyPos;
	public RectTransform ChickEndAnimPos;
	Vector3 ChickStartPoint;

	void Awake()
	{
		Instance = this;

		// Clears the layer here, before any drawing starts. SetPixels has no visible effect until
		// Apply.
		if (PlayerManagment.IsMakeUpReset)
		{
			ResetImage();
			ChicksImage.sprite.texture.Apply();
		}
	}

	void Start()
	{
		ChicksBrushPos = ChicksBrush.GetComponent<RectTransform>();
		EraserPos = Eraser.GetComponent<RectTransform>();
		// Taken from ChicksBrush just like ChicksBrushPos, so ChickStartAnim moves the brush
		// itself.
		ChickEmptyPos = ChicksBrush.GetComponent<RectTransform>();
	}

	public void ResetImage()
	{
		// Makes every pixel transparent but does not call Apply; the caller must call it.
		Color[] textureColors = ChicksImage.sprite.texture.GetPixels();
		for (int i = 0; i < textureColors.Length; i++)
		{
			textureColors[i] = Color.clear;
		}
		ChicksImage.sprite.texture.SetPixels(textureColors);
	}

	public void ChicksChange(int Index)
	{
		if (CIndex != Index)
		{
			CIndex = Index;
			ChicksBrush.GetComponent<Image>().sprite = Brush[Index];

			for (int i = 0; i < OriginalChicksBrush.Length; i++)
			{
				OriginalChicksBrush[i].SetActive(true);
			}
			// Only the chosen style's icon is hidden; every other icon is shown again.
			OriginalChicksBrush[Index].SetActive(false);
			StartCoroutine(ChickStartAnim());
		}
	}

	public void ActiveChicksBrush(string item)
	{
		// Any other string leaves the mode unchanged but still turns off horizontal scrolling.
		if (item == PEED.DC)
		{
			IsActiveChicksBrush = true;
			cbt = ChicksBrushType.ChicksBrush;
		}
		else if (item == PEED.ED)
		{
			IsActiveChicksBrush = true;
			cbt = ChicksBrushType.Eraser;
		}

		ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = false;
	}

	IEnumerator ChickStartAnim()
	{
		yield return new WaitForSeconds(.01f);
		// Screen coordinates start at the bottom-left corner. Subtracting half the screen gives an
		// offset from the centre. For example, on a 1080x1920 screen a tap at (540,960) gives
		// (0,0).
		ChickStartPoint = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
		ChickEmptyPos.localPosition = ChickStartPoint;
		ChickEmptyPos.localEulerAngles = new Vector3(ChickEmptyPos.localEulerAngles.x, ChickEmptyPos.localEulerAngles.y, 1);

		// Loops while either rounded x or y still differs from the end point. It stops early
		// once the brush is activated.
		while (Mathf.RoundToInt(ChickEmptyPos.localPosition.x) != Mathf.RoundToInt(ChickEndAnimPos.localPosition.x)
			|| Mathf.RoundToInt(ChickEmptyPos.localPosition.y) != Mathf.RoundToInt(ChickEndAnimPos.localPosition.y))
		{
			if (IsActiveChicksBrush)
				break;

			// The factor deltaTime*5 is about 0.08 at 60 fps. Each frame covers roughly 8% of the
			// remaining gap, so the brush slows as it nears the end point.
			ChickEmptyPos.localPosition = Vector3.LerpUnclamped(ChickEmptyPos.localPosition, ChickEndAnimPos.localPosition, Time.deltaTime * 5);
			yield return null;
		}
	}

	/// <summary>
	/// Same as ChicksChange, but skips the start animation and turns on the brush at once. It also
	/// sets isLongPress, so releasing the mouse in Update ends the stroke.
	/// </summary>
	public void LongPress(int Index)
	{
		if (CIndex != Index)
		{
			CIndex = Index;
			ChicksBrush.GetComponent<Image>().sprite = Brush[Index];

			for (int i = 0; i < OriginalChicksBrush.Length; i++)
			{
				OriginalChicksBrush[i].SetActive(true);
			}
			OriginalChicksBrush[Index].SetActive(false);

			PlayerManagment.isLongPress = true;
			ActiveChicksBrush(PEED.DC);
		}
	}

	public void DeActiveChicksBrush()
	{
		if (cbt == ChicksBrushType.ChicksBrush)
		{
			// The brush is put back at the animation's end point. The eraser gets back the
			// position and rotation stored on its InventoryTool. With mode None, only scrolling is
			// turned back on.
			ChicksBrush.GetComponent<RectTransform>().localPosition = ChickEndAnimPos.localPosition;
			IsActiveChicksBrush = false;
			cbt = ChicksBrushType.None;
		}
		else if (cbt == ChicksBrushType.Eraser)
		{
			Eraser.GetComponent<RectTransform>().anchoredPosition = Eraser.GetComponent<InventoryTool>().OrignalPos;
			Eraser.transform.rotation = Eraser.GetComponent<InventoryTool>().OrignalRotation;
			IsActiveChicksBrush = false;
			cbt = ChicksBrushType.None;
		}
		ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
	}

	void Update()
	{
		// On release after a long press, this turns off all four drawing tools (cheek, eye shadow,
		// eye liner, lips) and clears the flag. It needs each of those singletons to exist.
		if (Input.GetMouseButtonUp(0))
			if (PlayerManagment.isLongPress)
			{
				DeActiveChicksBrush();
				EyeShadowDraw.Instance.DeActiveShadowBrush();
				EyeLinerDraw.Instance.DeActiveLinerBrush();
				LipsTickDraw.Instance.DeActiveShadowBrush();
				PlayerManagment.isLongPress = false;
			}

		if (!IsActiveChicksBrush) return;
		Vector2 objectPos = Vector2.zero;

		if (cbt == ChicksBrushType.ChicksBrush)
		{
			Vector3 tempObjectPos = ChicksBrush.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;

			// Subtracts the first child's anchored position, scaled by
			// ResoluationWiseSet.Instance.scal, from the pointer position. This offsets the brush
			// from the pointer by that child's position.
			ChicksBrushPos.localPosition = (new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition) - ((tempObjectPos) * ResoluationWiseSet.Instance.scal);
			objectPos = ChicksBrushPos.anchoredPosition;
			Radius = 50;
			Vector2 localBrushPos = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(ChicksImage.rectTransform, objectPos, Camera.main, out localBrushPos);
			// The rounded local point is used directly as the pixel centre. The brush radius is 50
			// and the eraser radius is 100.
			Circle(Mathf.RoundToInt(localBrushPos.x), Mathf.RoundToInt(localBrushPos.y), Radius);
			ChicksImage.sprite.texture.Apply();
		}
		else if (cbt == ChicksBrushType.Eraser)
		{
			EraserPos.localPosition = (new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition);
			objectPos = EraserPos.anchoredPosition;
			Radius = 100;
			Vector2 localBrushPos = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(ChicksImage.rectTransform, objectPos, Camera.main, out localBrushPos);
			Circle(Mathf.RoundToInt(localBrushPos.x), Mathf.RoundToInt(localBrushPos.y), Radius);
			ChicksImage.sprite.texture.Apply();
		}
	}

	void Circle(int cx, int cy, int r)
	{
		// Circle Algorithm
		for (x = 0; x <= r; x++)
		{
			// Fills a disc by columns: for each x offset, y runs up to ceil(sqrt(r²−x²)). For
			// example, with r=50 and x=30, d = ceil(sqrt(2500−900)) = 40. Each (x,y) is mirrored
			// into four quadrants, so points on the axes are written twice.
			d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
			for (y = 0; y <= d; y++)
			{
				if (cbt == ChicksBrushType.ChicksBrush)
				{
					// Four sides for a brush
					px = cx + x;
					nx = cx - x;
					py = cy + y;
					ny = cy - y;

					// Getting pixels from original image
					Color mycol = OriginalChicks[CIndex].texture.GetPixel(px, py);
					ChicksImage.sprite.texture.SetPixel(px, py, mycol);

					// Getting pixels from original image
					Color mycol1 = OriginalChicks[CIndex].texture.GetPixel(nx, py);
					ChicksImage.sprite.texture.SetPixel(nx, py, mycol1);

					// Getting pixels from original image
					Color mycol2 = OriginalChicks[CIndex].texture.GetPixel(px, ny);
					ChicksImage.sprite.texture.SetPixel(px, ny, mycol2);

					// Getting pixels from original image
					Color mycol3 = OriginalChicks[CIndex].texture.GetPixel(nx, ny);
					ChicksImage.sprite.texture.SetPixel(nx, ny, mycol3);
				}
				else if (cbt == ChicksBrushType.Eraser)
				{
					// Four sides for a eraser
					px = cx + x;
					nx = cx - x;
					py = cy + y;
					ny = cy - y;

					ChicksImage.sprite.texture.SetPixel(px, py, Color.clear);

					ChicksImage.sprite.texture.SetPixel(nx, py, Color.clear);

					ChicksImage.sprite.texture.SetPixel(px, ny, Color.clear);

					ChicksImage.sprite.texture.SetPixel(nx, ny, Color.clear);
				}
			}
		}
	}
}
