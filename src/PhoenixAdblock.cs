using UnityEngine;

/// <summary>
/// Holds the panel that covers the screen around an ad; GoogleAdsScript hides it on an ad click.
/// </summary>
public class PhoenixAdblock : MonoBehaviour
{
    public static PhoenixAdblock Instance;

    public GameObject PhoenixAdblockPanel;

    void Awake()
    {
        Instance = this;
    }
}
