/*
 * Lets a UI inventory item follow the mouse while dragged and snap back when released. Start saves
 * the element's anchored position and rotation. OnMouseDrag moves the item under the cursor at its
 * current screen depth and shows the shared InventoryObject.Instance.EyeClose object. OnMouseUp
 * restores the saved pose and hides EyeClose. Both handlers branch on the object's tag: 啟.千
 * returns at once, six other tags react, and any unmatched tag does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryToolDrag : MonoBehaviour {
	
	public Vector3 OrignalPos;
	public Quaternion OrignalRotation;
    public Sprite icon_Shower_2;
    // Use this for initialization
    void Start () {  
        // anchoredPosition is a Vector2 and is widened with z = 0, so (120, -40) is stored as
        // (120, -40, 0); OnMouseUp narrows it back.
        OrignalPos = GetComponent<RectTransform>().anchoredPosition;
        OrignalRotation = transform.rotation;
    }

    public void OnMouseDrag()
    {
        // Items with this tag cannot be dragged. A tag matching none of the branches below also
        // falls through with no effect.
        if (gameObject.tag == 啟.千)
        {
            return;
        }
        if (gameObject.tag == 啟.卆)
        {

            // WorldToScreenPoint's z is the item's depth in front of the camera. Reusing it keeps
            // that depth while x and y follow the cursor: an item 10 units away stays 10 units
            // away.
            Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            // Needs InventoryObject.Instance to be assigned by its Awake, or this line throws.
            // EyeClose stays visible until OnMouseUp hides it.
            InventoryObject.Instance.EyeClose.SetActive(true);
        }
        else if (gameObject.tag == 啟.卄)
        {

            // The sprite is swapped on every drag frame. OnMouseUp does not swap it back, so the
            // item keeps icon_Shower_2 after release.
            gameObject.GetComponent<Image>().sprite = icon_Shower_2;

            Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            InventoryObject.Instance.EyeClose.SetActive(true);
        }
        else if (gameObject.tag == 啟.升)
        {
            Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            InventoryObject.Instance.EyeClose.SetActive(true);
        }
        else if (gameObject.tag == 啟.十)
        {
            Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            InventoryObject.Instance.EyeClose.SetActive(true);
        }
        else if (gameObject.tag == 啟.卂)
        {
            Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            InventoryObject.Instance.EyeClose.SetActive(true);
        }
        else if (gameObject.tag == 啟.卅)
        {
            Vector3 screenSpace = Camera.main.WorldToScreenPoint(transform.position);
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
            InventoryObject.Instance.EyeClose.SetActive(true);
        }
    }
    public void OnMouseUp()
    {
        // Matches the drag guard, so a locked item's pose and EyeClose are left untouched on
        // release.
        if (gameObject.tag == 啟.千)
        {
            return;
        }
        else if (gameObject.tag == 啟.卆)
        {
            // Puts the item back to the pose saved in Start. Only x and y of OrignalPos are used
            // when it is assigned to anchoredPosition.
            transform.rotation = OrignalRotation;
            GetComponent<RectTransform>().anchoredPosition = OrignalPos;
            InventoryObject.Instance.EyeClose.SetActive(false);
        }
        else if (gameObject.tag == 啟.卄)
        {
            transform.rotation = OrignalRotation;
            GetComponent<RectTransform>().anchoredPosition = OrignalPos;
            
            InventoryObject.Instance.EyeClose.SetActive(false);
        }
        else if (gameObject.tag == 啟.升)
        {
            transform.rotation = OrignalRotation;
            GetComponent<RectTransform>().anchoredPosition = OrignalPos;
            InventoryObject.Instance.EyeClose.SetActive(false);
        }
        else if (gameObject.tag == 啟.十)
        {
            transform.rotation = OrignalRotation;
            GetComponent<RectTransform>().anchoredPosition = OrignalPos;
            InventoryObject.Instance.EyeClose.SetActive(false);
        }
        else if (gameObject.tag == 啟.卂)
        {
            transform.rotation = OrignalRotation;
            GetComponent<RectTransform>().anchoredPosition = OrignalPos;
            InventoryObject.Instance.EyeClose.SetActive(false);
        }
        else if (gameObject.tag == 啟.卅)
        {
            transform.rotation = OrignalRotation;
            GetComponent<RectTransform>().anchoredPosition = OrignalPos;
            InventoryObject.Instance.EyeClose.SetActive(false);
        }
    }

}
