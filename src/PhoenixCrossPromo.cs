using UnityEngine;

public class PhoenixCrossPromo : MonoBehaviour
{
    public static PhoenixCrossPromo Instance;

    public GameObject CrossPromoPanel;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the promo panel while PhoenixCrossPromoData.crossList holds a game.
    /// </summary>
    public void ShowCrossPromoUI()
    {
        CrossPromoPanel.SetActive(PhoenixCrossPromoData.crossList.Count > 0);
    }
}
