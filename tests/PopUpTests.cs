using System;
using AlneZo;
using GoogleMobileAds.Api;
using PhoenixDatabaseKey;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The game's pop-up and what its buttons start: rating, more games, menus and purchases.
/// </summary>
public class PopUpTests
{
    static CustomPopUpScript NewPopUp(PlayerManagment.SceneNames scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Host.Scene(scene, platform);
        Host.Build<CommonScript>();
        return Host.PopUp();
    }

    static void AssertShown(CustomPopUpScript popUp, string title, string message, params string[] buttons)
    {
        Assert.True(popUp.GameCustomPopupPanel.activeSelf);
        Assert.Equal(title, popUp.TitleText.text);
        Assert.Equal(message, popUp.PopUpText.text);
        GameObject[] shown = Array.FindAll(popUp.PopUpButtons, b => b.activeSelf);
        Assert.Equal(buttons, Array.ConvertAll(shown, Host.Label));
    }

    [Fact]
    public void CustomPopUpShowsTheOneOrTwoButtonLayoutWithTheSetTexts()
    {
        CustomPopUpScript popUp = NewPopUp(PlayerManagment.SceneNames.ReadyScene);
        CustomPopUpScript.CustomPopUpTitle = "Title";
        CustomPopUpScript.CustomPopUpMsg = "Message";
        CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.OneButton;
        CustomPopUpScript.CustomPopUpButtonText0 = "OK";
        popUp.CustomPopUp();
        AssertShown(popUp, "Title", "Message", "OK");
        Assert.True(popUp.PopUpButtons[0].activeSelf);

        CustomPopUpScript.CustomPopUpTitle = string.Empty;
        CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.TwoButton;
        CustomPopUpScript.CustomPopUpButtonText1 = "Yes";
        CustomPopUpScript.CustomPopUpButtonText2 = "No";
        popUp.CustomPopUp();
        Assert.False(popUp.TitleText.gameObject.activeSelf);
        Assert.Equal(new[] { false, true, true }, Array.ConvertAll(popUp.PopUpButtons, b => b.activeSelf));
        Assert.Equal("No", Host.Label(popUp.PopUpButtons[2]));

        PlayerManagment.NativeType = PlayerManagment.NativePopType.RatingButton;
        popUp.CustomPopUpClose();
        Assert.False(popUp.GameCustomPopupPanel.activeSelf);
        Assert.Equal(PlayerManagment.NativePopType.None, PlayerManagment.NativeType);
    }

    [Fact]
    public void EachClickEventRunsItsJobOnlyForItsButtonsAndAnUnknownOneOnlyCloses()
    {
        CustomPopUpScript popUp = NewPopUp(PlayerManagment.SceneNames.ReadyScene, RuntimePlatform.Android);
        PlayerManagment.IsOneTimePermissionLoad = false;
        Host.Build<PhoenixAndroidPermission>();

        Host.Click(popUp, "More_Games", "NO");
        Assert.Empty(Application.openedURLs);
        Host.Click(popUp, "More_Games", "YES");
        Assert.Equal(new[] { PlayerManagment.PlayStoreHomepage }, Application.openedURLs);

        DatabaseScript.SetData(DatabaseKey.KHardPopUpVersion, string.Empty);
        Host.Click(popUp, "versionHard", "NO");
        Assert.Equal(string.Empty, DatabaseScript.GetData(DatabaseKey.KHardPopUpVersion));
        Host.Click(popUp, "versionHard", "Later");
        Assert.Equal(PlayerManagment.VersionAndroid, DatabaseScript.GetData(DatabaseKey.KHardPopUpVersion));

        PlayerManagment.GameInterstitialTime = string.Empty;
        Host.Click(popUp, "Start_Interstitial_Time", "OK");
        Assert.InRange(long.Parse(PlayerManagment.GameInterstitialTime), DateTime.Now.AddMinutes(-1).Ticks, DateTime.Now.Ticks);

        Host.Click(popUp, "Android_Permission", "OK");
        AndroidJavaObject intent = AndroidJavaObject.made.Find(o => o.className == "android.content.Intent");
        Assert.Equal("android.settings.APPLICATION_DETAILS_SETTINGS", intent.arguments[0]);
        Assert.Contains(AndroidJavaObject.made, o => o.calls.Exists(c => c.member == "startActivity" && c.args[0] == intent));

        int made = AndroidJavaObject.made.Count;
        PlayerManagment.NativeType = PlayerManagment.NativePopType.Internet;
        Host.Click(popUp, "Unknown", "YES");
        Assert.Equal(PlayerManagment.NativePopType.None, PlayerManagment.NativeType);
        Assert.Single(Application.openedURLs);
        Assert.Equal(made, AndroidJavaObject.made.Count);
    }

    [Fact]
    public void RateUsOfflineOpensTheInternetPopUpAndOnlineTheRatingOneWhoseClickStoresTheVersion()
    {
        CustomPopUpScript popUp = NewPopUp(PlayerManagment.SceneNames.ReadyScene);
        PlayerManagment.IsOneTimeRatingLoad = false;
        PhoenixNativeSystem native = Host.Build<PhoenixNativeSystem>();

        Application.internetReachability = NetworkReachability.NotReachable;
        native.RateUsButton();
        AssertShown(popUp, PlayerManagment.Internettitle, PlayerManagment.InternetMessage, PlayerManagment.InternetButtonContent);
        Assert.Equal(PlayerManagment.NativePopType.Internet, PlayerManagment.NativeType);

        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        native.RateUsButton();
        AssertShown(popUp, PlayerManagment.RatingTitle, PlayerManagment.RatingMessage, PlayerManagment.RatingRateNowButtonContent, PlayerManagment.RatingLaterButtonContent);
        DatabaseScript.SetData(DatabaseKey.KRateUsVersion, string.Empty);
        popUp.CustomPopUpButtonClick("NO");
        Assert.Equal(Application.version, DatabaseScript.GetData(DatabaseKey.KRateUsVersion));
    }

    [Fact]
    public void MoreGamesOpensItsPopUpEvenOffline()
    {
        CustomPopUpScript popUp = NewPopUp(PlayerManagment.SceneNames.SceneSelection);
        PlayerManagment.IsOneTimeRatingLoad = false;
        Application.internetReachability = NetworkReachability.NotReachable;
        Host.Build<PhoenixNativeSystem>().MoreGamesButton();
        AssertShown(popUp, PlayerManagment.MoreGamesTitle, PlayerManagment.MoreGamesMessage, PlayerManagment.MoreGamesButtonContent, PlayerManagment.MoreGamesNoButtonContent);
        Assert.Equal("More_Games", CustomPopUpScript.CustomPopUpButtonClickEvent);
    }

    [Fact]
    public void TheCompulsoryRatingWaitsForTheIntervalSinceInstallAndUpdate()
    {
        CustomPopUpScript popUp = NewPopUp(PlayerManagment.SceneNames.ReadyScene);
        PlayerManagment.IsOneTimeRatingLoad = false;
        PhoenixNativeSystem native = Host.Build<PhoenixNativeSystem>();
        PlayerManagment.RateCompulsoryTimeSec = string.Empty;
        DatabaseScript.SetData(DatabaseKey.KRateUsVersion, string.Empty);
        DatabaseScript.SetData(DatabaseKey.KAppUpdatedTime, string.Empty);
        DatabaseScript.SetData(DatabaseKey.KAppInstalledTime, string.Empty);

        Assert.True(native.NotPlayingUntilRateUs());
        Assert.NotEqual(string.Empty, DatabaseScript.GetData(DatabaseKey.KAppInstalledTime));
        Assert.Equal(CommonMonoBehaviour.RemoveAdsPopupIntervalTimeInSeconds, PlayerManagment.RateCompulsoryTimeSec);

        string longAgo = DateTime.Now.AddDays(-2).Ticks.ToString();
        DatabaseScript.SetData(DatabaseKey.KAppInstalledTime, longAgo);
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.True(native.NotPlayingUntilRateUs());
        Assert.False(popUp.GameCustomPopupPanel.activeSelf);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        DatabaseScript.SetData(DatabaseKey.KAppUpdatedTime, DateTime.Now.Ticks.ToString());
        Assert.True(native.NotPlayingUntilRateUs());
        DatabaseScript.SetData(DatabaseKey.KAppUpdatedTime, longAgo);
        DatabaseScript.SetData(DatabaseKey.KRateUsVersion, Application.version);
        Assert.True(native.NotPlayingUntilRateUs());

        DatabaseScript.SetData(DatabaseKey.KRateUsVersion, "0.9");
        Assert.False(native.NotPlayingUntilRateUs());
        Assert.Equal(PlayerManagment.NativePopType.CompulsoryRating, PlayerManagment.NativeType);
        AssertShown(popUp, PlayerManagment.RatingTitle, PlayerManagment.RatingMessage, PlayerManagment.RatingRateNowButtonContent, PlayerManagment.RatingLaterButtonContent);
    }

    [Fact]
    public void RatingIsAskedAgainOnlyWithoutAPurchaseForANewVersionAfterTheInstallDay()
    {
        Host.Scene(PlayerManagment.SceneNames.ReadyScene);
        PlayerManagment.IsOneTimeRatingLoad = false;
        PhoenixNativeSystem native = Host.Build<PhoenixNativeSystem>();
        DatabaseScript.SetData(DatabaseKey.KIsFirstPurchaseDone, "bought");
        DatabaseScript.SetData(DatabaseKey.KRateUsVersion, string.Empty);
        Assert.False(native.IsRateUsAgain(true));

        DatabaseScript.SetData(DatabaseKey.KIsFirstPurchaseDone, string.Empty);
        Assert.True(native.IsRateUsAgain(true));
        DatabaseScript.SetData(DatabaseKey.KAppInstalledDate, DateTime.Now.ToString(CommonMonoBehaviour.DateFormat));
        Assert.False(native.IsRateUsAgain(false));
        DatabaseScript.SetData(DatabaseKey.KAppInstalledDate, DateTime.Now.AddDays(-1).ToString(CommonMonoBehaviour.DateFormat));
        Assert.True(native.IsRateUsAgain(false));

        DatabaseScript.SetData(DatabaseKey.KRateUsVersion, Application.version);
        Assert.False(native.IsRateUsAgain(true));
    }

    [Fact]
    public void HomeLoadsTheSceneSelectionAndResetReloadsTheSceneWithItsMakeUpCleared()
    {
        CustomPopUpScript popUp = NewPopUp(PlayerManagment.SceneNames.MakeUpScene);
        MakeUpScreen screen = new MakeUpScreen(Color.red, Color.red);
        Sprite lip = screen.Lips.LipsTickImage.sprite;
        lip.texture.SetPixel(1, 1, Color.red);
        Host.Build<UIMenuHandler>();

        Host.Click(popUp, "Reset_Screen", "NO");
        Assert.False(PlayerManagment.IsMakeUpReset);
        Host.Click(popUp, "Reset_Screen", "YES");
        Assert.True(PlayerManagment.IsMakeUpReset);
        Assert.Equal("MakeUpScene", SceneManager.GetActiveScene().name);
        MakeUpScreen.Build<LipsTickDraw>("Lips", l => l.LipsTickImage = MakeUpScreen.ImageObject("Lip", lip));
        Assert.Equal(Color.clear, lip.texture.GetPixel(1, 1));

        Host.Click(popUp, "Home_Screen", "NO");
        Assert.Equal("MakeUpScene", SceneManager.GetActiveScene().name);
        Host.Click(popUp, "Home_Screen", "YES");
        Assert.Equal("SceneSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheResetFlagFollowsTheActiveScene()
    {
        Host.Scene(PlayerManagment.SceneNames.SpaScene);
        PlayerManagment.IsSpaReset = PlayerManagment.IsDressUpReset = false;
        UIMenuHandler menu = Host.Build<UIMenuHandler>();
        menu.ResetButtonDone();
        Assert.True(PlayerManagment.IsSpaReset);
        Assert.False(PlayerManagment.IsDressUpReset);
        SceneManager.LoadScene("DressUpScene");
        menu.ResetButtonDone();
        Assert.True(PlayerManagment.IsDressUpReset);
        Assert.False(PlayerManagment.IsMakeUpReset);
    }

    static CustomPopUpScript StoreScreen(RuntimePlatform platform, bool paid)
    {
        CustomPopUpScript popUp = NewPopUp(PlayerManagment.SceneNames.ReadyScene, platform);
        Host.Ads();
        Host.Build<PhoenixIAPSystem>();
        PlayerManagment.IsOneTimeIAP = false;
        Host.Build<PhoenixIAPManager>();
        GoogleAdsScript.ShowBanner(AdPosition.Bottom);
        Host.Frames(1);
        DatabaseScript.SetData(DatabaseKey.KIsFirstPurchaseDone, string.Empty);
        PlayerManagment.IAPPurchaseProductID = string.Empty;
        Billing.Store.SetPaid(paid);
        return popUp;
    }

    static void AssertAdsRemoved(bool removed, string product)
    {
        Billing.Store.SetPaid(false);
        Assert.Equal(product, PlayerManagment.IAPPurchaseProductID);
        Assert.Equal(PlayerManagment.TypeOfPurchase.RemoveAds, PlayerManagment.IAPCurrentTypeOfPurchase);
        Assert.Equal(!removed, PlayerManagment.IsAdsShow);
        Assert.Equal(!removed, BannerView.Shown != null);
        Assert.Equal(removed ? product : string.Empty, DatabaseScript.GetData(DatabaseKey.KIsFirstPurchaseDone));
    }

    [Fact]
    public void RemoveAdLeavesAdsOnUnpaidAndRemovesThemWhenTheStorePays()
    {
        Host.Click(StoreScreen(RuntimePlatform.Android, false), "Remove_Ad", "YES");
        AssertAdsRemoved(false, PlayerManagment.RemoveAdsAndroidPurchaseKey);

        Host.Click(StoreScreen(RuntimePlatform.Android, true), "Remove_Ad", "YES");
        AssertAdsRemoved(true, PlayerManagment.RemoveAdsAndroidPurchaseKey);
    }

    [Fact]
    public void TheHomeScreenRemoveAdsPopUpBuysThroughThePurchaseSystem()
    {
        Host.Click(StoreScreen(RuntimePlatform.IPhonePlayer, false), "Home_Remove_Ad", "NO");
        AssertAdsRemoved(false, string.Empty);

        CommonScript.Instance.HomeScreenRemovePopUpDone();
        AssertAdsRemoved(false, PlayerManagment.RemoveAdsiOSPurchaseKey);

        Host.Click(StoreScreen(RuntimePlatform.IPhonePlayer, true), "Home_Remove_Ad", "YES");
        AssertAdsRemoved(true, PlayerManagment.RemoveAdsiOSPurchaseKey);
    }
}
