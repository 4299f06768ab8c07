/*
 * Publishes itself as static Instance in Awake, so other scripts can reach EyeClose and EyeCover.
 */
using UnityEngine;

public class InventoryObject : MonoBehaviour {
    public static InventoryObject Instance;
    public GameObject EyeClose;
    public GameObject EyeCover;

    // Use this for initialization
    void Awake ()
    {
        Instance = this;
    }
}
