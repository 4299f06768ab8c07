/*
 * Builds a paged inventory at startup and pages through it with a scrollbar instead of dragging.
 * Start instantiates one panel prefab per SpaInventoryMainPanel entry under the tool scroll panel
 * and fills each with its tool prefabs. It then turns off horizontal dragging on the ScrollRect,
 * so pages change only through NextInventoryToolItem and PreviousInventoryToolItem. Those two
 * methods move a page index and map it evenly onto scrollbar values from 0 to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SpaInventoryPanel
{
    public GameObject SpaInventoryPanelPrefab;
    public GameObject[] InventoryTool;
}
public class SpaInventoryTool : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance.
    /// </summary>
    public static SpaInventoryTool Instance;
    public GameObject SpaInventoryScrollPanel;
    public GameObject SpaInventoryToolScrollPanel;
    public Scrollbar SpaInventoryScrollbar;
    public SpaInventoryPanel[] SpaInventoryMainPanel;
    GameObject InventoryPanel;
    GameObject InventoryToolItem;
    /// <summary>
    /// The current page, which the paging methods keep between 0 and SpaInventoryMainPanel.Length -
    /// 1.
    /// </summary>
    int NumberOfInventoryPanel = 0;

    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        SpaInventoryMainScrollBar();
        StartCoroutine(ScrollbarLoad());
    }

    public void NextInventoryToolItem()
    {
        if (NumberOfInventoryPanel != SpaInventoryMainPanel.Length - 1)
            NumberOfInventoryPanel = NumberOfInventoryPanel + 1;

        // With 5 panels, page 2 gives 1/4 * 2 = 0.5 and the last page gives 1.
        float val = 1f / (SpaInventoryMainPanel.Length - 1) * NumberOfInventoryPanel;
        SpaInventoryScrollbar.value = val;
    }
    public void PreviousInventoryToolItem()
    {
        if (NumberOfInventoryPanel != 0)
            NumberOfInventoryPanel = NumberOfInventoryPanel - 1;


        float val = 1f / (SpaInventoryMainPanel.Length - 1) * NumberOfInventoryPanel;
        SpaInventoryScrollbar.value = val;

    }
    public void SpaInventoryMainScrollBar()
    {
        for (int i = 0; i < SpaInventoryMainPanel.Length; i++)
        {
            InventoryPanel = Instantiate(SpaInventoryMainPanel[i].SpaInventoryPanelPrefab);
            InventoryPanel.transform.parent = SpaInventoryToolScrollPanel.transform;
            InventoryPanel.transform.localScale = new Vector3(1f, 1f, 1f);

            // Each page is as wide as the screen.
            InventoryPanel.transform.GetComponent<LayoutElement>().preferredWidth = Screen.width;

            for (int j = 0; j < SpaInventoryMainPanel[i].InventoryTool.Length; j++)
            {

                InventoryToolItem = Instantiate(SpaInventoryMainPanel[i].InventoryTool[j]);
                InventoryToolItem.transform.parent = InventoryPanel.transform;
                InventoryToolItem.transform.localScale = new Vector3(1f, 1f, 1f);

            }
        }

        SpaInventoryScrollPanel.GetComponent<ScrollRect>().horizontal = false;
    }

    IEnumerator ScrollbarLoad()
    {
        // The reset to the first page happens after this short delay rather than directly in
        // Start.
        yield return new WaitForSeconds(0.01f);

        SpaInventoryScrollbar.value = 0f;
    }
}
