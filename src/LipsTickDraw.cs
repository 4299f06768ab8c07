/*
 * Paints lipstick onto an editable lip texture by copying pixels from a pre-drawn lip sprite under
 * the pointer, and erases them back to transparent. Picking a shade with LipsTickChange or
 * LongPress records LipstickIndex and swaps the tool sprite. ActiveShadowBrush then sets the tool
 * mode, and Update follows the pointer, calling Circle and applying the texture each frame.
 * DeActiveShadowBrush returns the tool to its rest place and stops painting. Horizontal scrolling
 * of the ScrollSnapRect is locked while a tool is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LipsTickDraw : MonoBehaviour
{
    public static LipsTickDraw Instance;
    LipsTickType LST;
    public enum LipsTickType { None, LipStick, Eraser };
    public bool IsActiveLipsTick;
    public Image LipsTickImage;
    public GameObject LipStick, Eraser;
    public Sprite[] OriginalLip, Lipstick;
    public GameObject[] OriginalLipstick;

    RectTransform LipStickPos, EraserPos, LipStickEmptyPos;
    int Radius = 50;
    public int LipstickIndex = -1;
    /// <summary>
    /// Loop state for Circle, kept as fields: x and y are offsets, px/nx and py/ny are the mirrored
    /// coordinates, and d is the column height.
    /// </summary>
    int x, y, px, nx, py, ny, d;

    Vector3 LipstickStartPoint;
    public RectTransform LipstickEndAnimPos;

    private void Awake()
    {
        Instance = this;
        if (PlayerManagment.IsMakeUpReset)
        {
            ResetImage();
            // ResetImage only sets pixels, so this Apply uploads the cleared texture and the lips
            // start bare.
            LipsTickImage.sprite.texture.Apply();
        }
    }
    public void ResetImage()
    {
        // Sets every pixel to transparent. The change is not visible until Apply is called.
        Color[] c = LipsTickImage.sprite.texture.GetPixels();

        for (int i = 0; i < c.Length; i++)
        {
            c[i] = Color.clear;
        }
        LipsTickImage.sprite.texture.SetPixels(c);
    }

    void Start()
    {
        LipStickPos = LipStick.GetComponent<RectTransform>();
        EraserPos = Eraser.GetComponent<RectTransform>();
        // This is the same RectTransform as LipStickPos, so the start animation and pointer
        // tracking move one object.
        LipStickEmptyPos = LipStick.GetComponent<RectTransform>();
    }

    public void LipsTickChange(int lipIndex)
    {
        if (LipstickIndex != lipIndex)
        {
            LipstickIndex = lipIndex;
            LipStick.SetActive(true);
            LipStick.GetComponent<Image>().sprite = Lipstick[lipIndex];
            // All inventory lipsticks are shown, then only the picked one is hidden, because the
            // movable LipStick object now shows that shade.
            for (int i = 0; i < OriginalLipstick.Length; i++)
                OriginalLipstick[i].SetActive(true);
            OriginalLipstick[lipIndex].SetActive(false);
            StartCoroutine(LipstickStartAnim());
        }
    }

    IEnumerator LipstickStartAnim()
    {
        yield return new WaitForSeconds(0.01f);
        // Offsetting the pointer by half the screen gives a position relative to the centre. For
        // example, a pointer at (600,400) on a 1200x800 screen maps to (0,0).
        LipstickStartPoint = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
        LipStickEmptyPos.localPosition = LipstickStartPoint;
        LipStickEmptyPos.localEulerAngles = new Vector3(LipStickEmptyPos.localEulerAngles.x, LipStickEmptyPos.localEulerAngles.y, 90);
        while (true)
        {
            // Ends when both axes line up after rounding, or once painting starts, so dragging
            // takes over straight away.
            if ((Mathf.RoundToInt(LipStickEmptyPos.localPosition.x) == Mathf.RoundToInt(LipstickEndAnimPos.localPosition.x) && Mathf.RoundToInt(LipStickEmptyPos.localPosition.y) == Mathf.RoundToInt(LipstickEndAnimPos.localPosition.y)) || IsActiveLipsTick)
            {
                break;
            }
            else
            {
                // Each frame covers deltaTime*5 of the remaining distance and eases the 90-degree
                // tilt to upright, so the tube slides in from the tap point.
                LipStickEmptyPos.localPosition = Vector3.LerpUnclamped(LipStickEmptyPos.localPosition, LipstickEndAnimPos.localPosition, Time.deltaTime * 5);
                LipStickEmptyPos.localEulerAngles = Vector3.LerpUnclamped(LipStickEmptyPos.localEulerAngles, new Vector3(LipStickEmptyPos.localEulerAngles.x, LipStickEmptyPos.localEulerAngles.y, 0), Time.deltaTime * 7);
                yield return null;
            }
        }
    }

    public void ActiveShadowBrush(string item)
    {
        // Any other key leaves the mode unchanged but still locks horizontal scrolling below.
        if (item == CustomKey.LipAri)
        {
            IsActiveLipsTick = true;
            LST = LipsTickType.LipStick;
        }
        else if (item == CustomKey.EraserAri)
        {
            IsActiveLipsTick = true;
            LST = LipsTickType.Eraser;
        }
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }

    /// <summary>
    /// Makes the same selection as LipsTickChange but skips the slide-in animation. Painting starts
    /// at once and PlayerManagment.isLongPress is set.
    /// </summary>
    public void LongPress(int Index)
    {
        if (LipstickIndex != Index)
        {
            LipstickIndex = Index;
            LipStick.SetActive(true);
            LipStick.GetComponent<Image>().sprite = Lipstick[Index];
            for (int i = 0; i < OriginalLipstick.Length; i++)
                OriginalLipstick[i].SetActive(true);
            OriginalLipstick[Index].SetActive(false);

            PlayerManagment.isLongPress = true;
            ActiveShadowBrush(CustomKey.LipAri);
        }
    }

    public void DeActiveShadowBrush()
    {
        // A lipstick returns to the animation's end spot. An eraser returns to the position and
        // rotation stored on its InventoryTool.
        if (LST == LipsTickType.LipStick)
        {
            LipStick.GetComponent<RectTransform>().localPosition = LipstickEndAnimPos.localPosition;
            IsActiveLipsTick = false;
            LST = LipsTickType.None;
        }
        else if (LST == LipsTickType.Eraser)
        {
            Eraser.GetComponent<RectTransform>().anchoredPosition = Eraser.GetComponent<InventoryTool>().OrignalPos;
            Eraser.transform.rotation = Eraser.GetComponent<InventoryTool>().OrignalRotation;
            IsActiveLipsTick = false;
            LST = LipsTickType.None;
        }
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }

    void Update()
    {
        if (!IsActiveLipsTick) return;
        Vector2 pos = Vector2.zero;
        if (LST == LipsTickType.LipStick)
        {
            Vector3 OffsetPos = LipStick.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
            // Places the tool so that its child's anchored offset, scaled by
            // ResoluationWiseSet.Instance.scal, sits under the pointer instead of the tool's
            // pivot.
            LipStickPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - OffsetPos * ResoluationWiseSet.Instance.scal;
            pos = LipStickPos.anchoredPosition;
            Radius = 35;

            Vector2 localpos = Vector2.zero;
            // The local point found in the lip image's rect is rounded and used directly as
            // texture pixel coordinates by Circle.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(LipsTickImage.rectTransform, pos, Camera.main, out localpos);
            Circle(Mathf.RoundToInt(localpos.x), Mathf.RoundToInt(localpos.y), Radius);

            // One Apply per frame uploads all of Circle's SetPixel writes together.
            LipsTickImage.sprite.texture.Apply();
        }
        else if (LST == LipsTickType.Eraser)
        {
            EraserPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
            pos = EraserPos.anchoredPosition;
            Radius = 100;

            Vector2 localpos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(LipsTickImage.rectTransform, pos, Camera.main, out localpos);
            Circle(Mathf.RoundToInt(localpos.x), Mathf.RoundToInt(localpos.y), Radius);

            LipsTickImage.sprite.texture.Apply();
        }
    }

    void Circle(int cx, int cy, int r)
    {
        // Fills a disc by taking each column offset x from 0 to r with height d = ceil(sqrt(r*r -
        // x*x)) and writing all four mirrored quadrants. For r = 35 and x = 21, d =
        // ceil(sqrt(784)) = 28, so rows cy-28 to cy+28 are set at cx+21 and cx-21.
        for (x = 0; x <= r; x++)
        {
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            for (y = 0; y <= d; y++)
            {
                if (LST == LipsTickType.LipStick)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // Copies the same coordinates from the chosen shade's source lip texture, so
                    // painting reveals that pre-drawn lip.
                    Color c = OriginalLip[LipstickIndex].texture.GetPixel(px, py);
                    LipsTickImage.sprite.texture.SetPixel(px, py, c);
                    Color c1 = OriginalLip[LipstickIndex].texture.GetPixel(nx, py);
                    LipsTickImage.sprite.texture.SetPixel(nx, py, c1);
                    Color c2 = OriginalLip[LipstickIndex].texture.GetPixel(px, ny);
                    LipsTickImage.sprite.texture.SetPixel(px, ny, c2);
                    Color c3 = OriginalLip[LipstickIndex].texture.GetPixel(nx, ny);
                    LipsTickImage.sprite.texture.SetPixel(nx, ny, c3);
                }
                else if (LST == LipsTickType.Eraser)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    LipsTickImage.sprite.texture.SetPixel(px, py, Color.clear);
                    LipsTickImage.sprite.texture.SetPixel(nx, py, Color.clear);
                    LipsTickImage.sprite.texture.SetPixel(px, ny, Color.clear);
                    LipsTickImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
            }
        }
    }
}
