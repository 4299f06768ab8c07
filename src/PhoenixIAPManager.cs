using AlneZo;
using PhoenixDatabaseKey;
using UnityEngine;

/// <summary>
/// Buys PlayerManagment.IAPPurchaseProductID from the store; the first copy lives across scenes.
/// </summary>
public class PhoenixIAPManager : MonoBehaviour
{
    public static PhoenixIAPManager Instance;

    void Awake()
    {
        if (!PlayerManagment.IsOneTimeIAP)
        {
            PlayerManagment.IsOneTimeIAP = true;

            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// Unpaid, nothing changes. A paid RemoveAds turns the ads off and takes the banner down.
    /// </summary>
    public void PurchaseItem()
    {
        if (!Billing.Store.Buy(PlayerManagment.IAPPurchaseProductID))
        {
            return;
        }
        if (PlayerManagment.IAPCurrentTypeOfPurchase == PlayerManagment.TypeOfPurchase.RemoveAds)
        {
            DatabaseScript.SetData(DatabaseKey.KIsFirstPurchaseDone, PlayerManagment.IAPPurchaseProductID, true);
            PlayerManagment.IsAdsShow = false;
            GoogleAdsScript.DestroyBannerAd();
        }
    }
}
