using UnityEngine;
using UnityEngine.UI;

public class EyeShadowDraw : MonoBehaviour
{
    public static EyeShadowDraw Instance;

    public GameObject ShadowBrush;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Puts the brush back where its InventoryTool recorded it and lets the list scroll again.
    /// </summary>
    public void DeActiveShadowBrush()
    {
        ShadowBrush.GetComponent<RectTransform>().anchoredPosition = ShadowBrush.GetComponent<InventoryTool>().OrignalPos;
        ShadowBrush.transform.rotation = ShadowBrush.GetComponent<InventoryTool>().OrignalRotation;
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }
}
