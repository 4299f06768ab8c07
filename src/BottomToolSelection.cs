/*
 * Shows one inventory side panel for the chosen bottom tool and scrolls it into view.
 * ToolSelection saves the index in PlayerManagment and sets that panel's scrollbar to 0. A
 * coroutine then hides every panel, shows the chosen one and sets PlayerManagment.IsScrollLerp.
 * Update uses that flag to move the scrollbar value to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BottomToolSelection : MonoBehaviour
{
	public static BottomToolSelection Instance;

	public GameObject[] InventoryPanelSelection;

	public Scrollbar[] InventoryPanelScroll;

	private Scrollbar scrollbarSidePanel;
	public int itemIndex = -1;

	internal static bool IsScrollDelay = true;

	void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		scrollbarSidePanel = InventoryPanelScroll[0];
		ToolSelection(PlayerManagment.DressUpButtonSelectedIndex);
	}

	void Update()
	{
		if (PlayerManagment.IsScrollLerp)
		{
			scrollbarSidePanel.value = Mathf.MoveTowards(scrollbarSidePanel.value, 1f, Time.deltaTime * 3);
			// At 3 units per second, a scrollbar at 0 reaches the cutoff in about a third of a
			// second. The flag is then cleared.
			if (scrollbarSidePanel.value >= 0.99999)
				PlayerManagment.IsScrollLerp = false;
		}
	}

	public void ToolSelection(int toolIndex)
	{
		// itemIndex starts at -1, so the call from Start always runs. Picking the same tool again
		// does nothing.
		if (itemIndex == toolIndex)
			return;

		itemIndex = toolIndex;
		PlayerManagment.DressUpButtonSelectedIndex = toolIndex;
		PlayerManagment.IsScrollLerp = false;
		scrollbarSidePanel = InventoryPanelScroll[toolIndex];
		scrollbarSidePanel.value = 0;
		StartCoroutine(SideItemOpen());
	}

	IEnumerator SideItemOpen()
	{
		// Yields once before the panels are switched, so the swap happens after the current call.
		yield return new WaitForSeconds(.0f);
		for (int i = 0; i < InventoryPanelSelection.Length; i++)
		{
			if (InventoryPanelSelection[i].activeSelf)
			{
				InventoryPanelSelection[i].SetActive(false);
			}
		}
		InventoryPanelSelection[itemIndex].SetActive(true);
		PlayerManagment.IsScrollLerp = true;
	}
}
