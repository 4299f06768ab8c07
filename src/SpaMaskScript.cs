using UnityEngine;

public class SpaMaskScript : MonoBehaviour
{
    public static SpaMaskScript Instance;

    public GameObject Brush;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Puts the mask brush back where its InventoryTool recorded it.
    /// </summary>
    public void DeActiveBrush()
    {
        Brush.GetComponent<RectTransform>().anchoredPosition = Brush.GetComponent<InventoryTool>().OrignalPos;
        Brush.transform.rotation = Brush.GetComponent<InventoryTool>().OrignalRotation;
    }
}
