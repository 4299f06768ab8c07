/*
 * Button handlers that write a pop-up type or a purchase choice into PlayerManagment, then hand
 * off to code that reads those values.
 */
using UnityEngine;

public class PhoenixIAPSystem : MonoBehaviour
{
    public static PhoenixIAPSystem Instance;

    void Awake()
    {
        Instance = this;
    }

    public void RemoveAdsButton()
    {
        // NativeRequest switches on NativeType, so the type has to be set before the call.
        PlayerManagment.NativeType = PlayerManagment.NativePopType.HomeRemoveAds;
        AlneZo.MobileNativeRequest.NativeRequest();
    }

    /// <summary>
    /// Sets the product, purchase type and index on PlayerManagment, then buys it.
    /// </summary>
    public void PurchaseButton(PlayerManagment.TypeOfPurchase type, int index)
    {
        // Only RemoveAds picks a product id here; any other type buys whatever
        // IAPPurchaseProductID already held.
        if (type == PlayerManagment.TypeOfPurchase.RemoveAds)
        {
            if (Application.platform == RuntimePlatform.Android)
                PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsAndroidPurchaseKey;
            else
                PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsiOSPurchaseKey;
        }
        PlayerManagment.IAPCurrentTypeOfPurchase = type;
        PlayerManagment.IAPCurrentCoinBuyIndex = index;
        // PurchaseItem reads the fields set just above, and PhoenixIAPManager.Instance must
        // already exist.
        PhoenixIAPManager.Instance.PurchaseItem();
    }
}
