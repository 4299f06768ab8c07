/*
 * Stores the UI element's anchored position and world rotation in public fields when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryTool : MonoBehaviour
{
	public Vector3 OrignalPos;
	public Quaternion OrignalRotation;
	// Use this for initialization
	void Start () {
        OrignalPos = GetComponent<RectTransform>().anchoredPosition;
        OrignalRotation = transform.rotation;
    }
}
