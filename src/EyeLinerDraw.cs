using UnityEngine;
using UnityEngine.UI;

public class EyeLinerDraw : MonoBehaviour
{
    public static EyeLinerDraw Instance;

    public GameObject LinerBrush;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Puts the liner back where its InventoryTool recorded it and lets the list scroll again.
    /// </summary>
    public void DeActiveLinerBrush()
    {
        LinerBrush.GetComponent<RectTransform>().anchoredPosition = LinerBrush.GetComponent<InventoryTool>().OrignalPos;
        LinerBrush.transform.rotation = LinerBrush.GetComponent<InventoryTool>().OrignalRotation;
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }
}
