using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Decides when ads show, and sits beside GoogleAdsScript, which talks to the ad SDK. The first
/// copy lives across scenes and requests the first interstitial.
/// </summary>
public class PhoenixAds : MonoBehaviour
{
    public static PhoenixAds Instance;

    public bool IsTest;

    public enum AdsType
    {
        Banner,
        Interstitial
    }

    void Awake()
    {
        if (!PlayerManagment.IsOneTimeAdsLoad)
        {
            PlayerManagment.IsOneTimeAdsLoad = true;

            Instance = this;

            DontDestroyOnLoad(gameObject);

            if (IsAdsOn())
            {
                GoogleAdsScript.RequestInterstitial();
            }
        }
    }

    bool IsAdsOn()
    {
        return PlayerManagment.IsAdsShow && PlayerManagment.IsAdminAdsShow;
    }

    public string CurrentAdsId(AdsType type)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (type == AdsType.Banner)
                return IsTest ? PlayerManagment.p_AdsAndroidTestBannerId : PlayerManagment.AdsAndroidBannerId;
            return IsTest ? PlayerManagment.p_AdsAndroidTestInterstitialId : PlayerManagment.AdsAndroidInterstitialId;
        }
        if (type == AdsType.Banner)
            return IsTest ? PlayerManagment.p_AdsiOSTestBannerId : PlayerManagment.AdsiOSBannerId;
        return IsTest ? PlayerManagment.p_AdsiOSTestInterstitialId : PlayerManagment.AdsiOSInterstitialId;
    }

    public void ShowBanner()
    {
        if (IsAdsOn() && PlayerManagment.IsBannerShow)
        {
            GoogleAdsScript.ShowBanner(AdPosition.Bottom);
        }
    }

    /// <summary>
    /// Shows an interstitial once InterstitialInterval seconds have passed since the last one
    /// closed; isSkipWait shows it without that wait.
    /// </summary>
    public void AlternativeInterstitialAds(bool isSkipWait)
    {
        if (!IsAdsOn())
        {
            return;
        }
        if (isSkipWait || PlayerManagment.GameInterstitialTime == string.Empty
            || DateTime.Now.Subtract(new DateTime(Convert.ToInt64(PlayerManagment.GameInterstitialTime))).TotalSeconds >= Convert.ToDouble(PlayerManagment.InterstitialInterval))
        {
            GoogleAdsScript.ShowInterstitialAds();
        }
    }

    /// <summary>
    /// The wait for the next interstitial counts from now.
    /// </summary>
    public void InterstitialAdsClose()
    {
        PlayerManagment.GameInterstitialTime = DateTime.Now.Ticks.ToString();
    }

    /// <summary>
    /// A tapped ad has ended too.
    /// </summary>
    public void InterstitialAdsClick()
    {
        InterstitialAdsClose();
    }
}
