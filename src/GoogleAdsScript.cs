/*
 * Static AdMob wrapper that holds one banner and one interstitial in static fields shared by the
 * whole app. RequestInterstitial creates and loads an interstitial, and its callbacks set the load
 * and request flags that keep duplicate loads out and gate ShowInterstitialAds. Ad SDK callbacks
 * only set static flags when an ad closes or the user leaves the app through an ad. This
 * component's Update picks those flags up on a later frame and reports clicks and closes to
 * PhoenixAds. Reports are gated by MarketingScript conditions and stored counters, and each close
 * immediately requests the next interstitial.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using AlneZo;

public class GoogleAdsScript : MonoBehaviour
{

    /// <summary>
    /// Only one banner exists at a time; ShowBanner destroys and replaces it.
    /// </summary>
    public static BannerView bannerView;
    public static InterstitialAd interstitial;
    /// <summary>
    /// Set by the close and leave-application callbacks and cleared by Update once it has handled
    /// them.
    /// </summary>
    static bool isAdMobInterstitialClosed;
    public static bool isAdMobInterstitialClick;
    /// <summary>
    /// True from a successful load until the ad closes or a load fails; both RequestInterstitial
    /// and ShowInterstitialAds check it.
    /// </summary>
    public static bool IsInterstitialLoad;
    /// <summary>
    /// True while a load is in flight, so repeated calls cannot start a second load.
    /// </summary>
    static bool IsInterstitialRequesting;

    public static AdRequest CreateAdRequest()
    {
        // Test mode adds test devices and sample targeting; otherwise an empty request is built.
        if (PhoenixAds.Instance.IsTest)
        {
            return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
        }
        else
        {
            return new AdRequest.Builder().Build();
        }
    }

    void Update()
    {
        // The click branch runs first and clears the close flag itself, so the close branch below
        // is skipped that frame. HandleInterstitialClosed sets the flag again later, so the close
        // is still reported on a later frame.
        if (isAdMobInterstitialClick)
        {

            if (isAdMobInterstitialClosed)
            {
                if (PhoenixAdblock.Instance.PhoenixAdblockPanel.activeSelf)
                {
                    PhoenixAdblock.Instance.PhoenixAdblockPanel.SetActive(false);
                }
                isAdMobInterstitialClosed = false;
                // Under the marketing condition an empty stored count reports nothing. A count of
                // "0" reports only if the stored date equals today as yyyy-MM-dd. Otherwise the
                // count must reach MarketInterCount + 1; for example, MarketInterCount 3 needs a
                // count of 4. Outside the condition the click is always reported.
                if (MarketingScript.checkClickPackageAppIsPresent() && MarketingScript.TodayTaskAvailable)
                {
                    string ft = DatabaseScript.GetDataWithoutKey(MarketingScript.KInterstitialCount);
                    if (ft != string.Empty)
                    {
                        if (ft == "0")
                        {
                            ft = DatabaseScript.GetDataWithoutKey(MarketingScript.KMTodayAPI);
                            if (ft == System.DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                PhoenixAds.Instance.InterstitialAdsClick();
                            }
                        }
                        else if (Convert.ToInt32(ft) >= (Convert.ToUInt32(MarketingScript.MarketInterCount) + 1))
                        {
                            PhoenixAds.Instance.InterstitialAdsClick();
                        }
                    }
                }
                else
                {
                    PhoenixAds.Instance.InterstitialAdsClick();
                }
            }
            isAdMobInterstitialClick = false;
        }
        if (isAdMobInterstitialClosed)
        {

            if (MarketingScript.checkClickPackageAppIsPresent() && MarketingScript.TodayTaskAvailable)
            {
                // ImpressionShow runs on every close under the marketing condition, before the
                // same counter and date gate used for clicks decides whether the close is
                // reported.
                MarketingScript.ImpressionShow();
                string ft = DatabaseScript.GetDataWithoutKey(MarketingScript.KInterstitialCount);
                if (ft != string.Empty)
                {
                    if (ft == "0")
                    {
                        ft = DatabaseScript.GetDataWithoutKey(MarketingScript.KMTodayAPI);
                        if (ft == System.DateTime.Now.ToString("yyyy-MM-dd"))
                        {
                            PhoenixAds.Instance.InterstitialAdsClose();
                        }
                    }
                    else if (Convert.ToInt32(ft) >= (Convert.ToUInt32(MarketingScript.MarketInterCount) + 1))
                    {
                        PhoenixAds.Instance.InterstitialAdsClose();
                    }
                }
            }
            else
            {
                PhoenixAds.Instance.InterstitialAdsClose();
            }
            isAdMobInterstitialClosed = false;

        }
    }

    /// <summary>
    /// The static reference stays set after Destroy.
    /// </summary>
    public static void DestroyInterstitialAds()
    {
        if (interstitial != null)
            interstitial.Destroy();
    }



    public static void RequestInterstitial()
    {
        // Only the load, failure and close handlers clear these flags, so a load that never
        // reports back keeps blocking new requests.
        if (IsInterstitialLoad)
        {
            return;
        }
        if (IsInterstitialRequesting)
        {
            return;
        }
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        // The ad unit ID comes from PhoenixAds for the interstitial type.
        interstitial = new InterstitialAd(PhoenixAds.Instance.CurrentAdsId(PhoenixAds.AdsType.Interstitial));
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        interstitial.LoadAd(CreateAdRequest());
        IsInterstitialRequesting = true;
    }

    public static void ShowInterstitialAds()
    {
        // Shows only when the load flag and the SDK's IsLoaded both agree, and resets the tool
        // position before showing.
        if (IsInterstitialLoad)
        {
            if (interstitial != null)
            {
                if (interstitial.IsLoaded())
                {
                    CommonScript.Instance.ToolResetPosition();
                    interstitial.Show();
                }
            }
        }


    }

    public static void DestroyBannerAd()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    public static void ShowBanner(AdPosition pos)
    {
        // With no network the call returns early and any current banner stays as it is.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(PhoenixAds.Instance.CurrentAdsId(PhoenixAds.AdsType.Banner), AdSize.Banner, pos);
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        bannerView.LoadAd(GoogleAdsScript.CreateAdRequest());
    }



    /// <summary>
    /// The banner stays hidden until its load succeeds.
    /// </summary>
    public static void HandleAdLoaded(object sender, EventArgs args)
    {
        bannerView.Show();
    }

    public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public static void HandleAdOpened(object sender, EventArgs args)
    {
    }

    public static void HandleAdClosed(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Leaving the app from the banner sets the same flags as an interstitial click, so Update
    /// reports it through PhoenixAds in the same way.
    /// </summary>
    public static void HandleAdLeftApplication(object sender, EventArgs args)
    {
        isAdMobInterstitialClosed = true;
        isAdMobInterstitialClick = true;
    }

    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        IsInterstitialLoad = true;
        IsInterstitialRequesting = false;
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        IsInterstitialLoad = false;
        IsInterstitialRequesting = false;
    }

    public static void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // The load flag is cleared before RequestInterstitial so that its guard lets the next load
        // start at once.
        IsInterstitialLoad = false;
        isAdMobInterstitialClosed = true;
        RequestInterstitial();
    }

    public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        isAdMobInterstitialClick = true;
        isAdMobInterstitialClosed = true;
        // This flag is set just before it is tested, so an impression time is recorded whenever
        // none is marked yet. The time is the local time in ticks, stored as a string.
        MarketingScript.IsTaskErrorCorrection = true;
        if (!MarketingScript.IsImpression && MarketingScript.IsTaskErrorCorrection)
        {
            MarketingScript.ImpressionUTC = System.DateTime.Now.Ticks.ToString();
            MarketingScript.IsImpression = true;
        }
    }

}
