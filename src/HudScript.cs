/*
 * Publishes the most recently awakened instance through static Instance, so other scripts can show
 * or hide HudPanel.
 */
using UnityEngine;

public class HudScript : MonoBehaviour
{
    public static HudScript Instance;
    public GameObject HudPanel;

    // Use this for initialization
    void Awake ()
    {
        Instance = this;
    }

    public void HudActivated()
    {
        HudPanel.SetActive(true);
    }

    public void HudDeactivated()
    {
        HudPanel.SetActive(false);
    }
}
