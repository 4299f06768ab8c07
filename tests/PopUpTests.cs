using System;
using AlneZo;
using GoogleMobileAds.Api;
using PhoenixDatabaseKey;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static PlayerManagment;
using static PhoenixDatabaseKey.DatabaseKey;

// The game's pop-up and what its buttons start: rating, more games, menus and purchases.
public class PopUpTests
{
	static CustomPopUpScript NewPopUp(SceneNames scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Host.Scene(scene, platform);
		Host.Build<CommonScript>();
		return Host.PopUp();
	}

	static PhoenixNativeSystem Native()
	{
		IsOneTimeRatingLoad = false;
		return Host.Build<PhoenixNativeSystem>();
	}

	static void Store(DatabaseKey key, string value)
	{
		DatabaseScript.SetData(key, value);
	}

	static void AssertShown(CustomPopUpScript popUp, string title, string message, params string[] buttons)
	{
		Assert.True(popUp.GameCustomPopupPanel.activeSelf);
		Assert.Equal((title, message), (popUp.TitleText.text, popUp.PopUpText.text));
		Assert.Equal(buttons, Array.ConvertAll(Array.FindAll(popUp.PopUpButtons, b => b.activeSelf), Host.Label));
	}

	[Fact]
	public void CustomPopUpShowsTheOneOrTwoButtonLayoutWithTheSetTextsAndCloses()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.ReadyScene);
		CustomPopUpScript.CustomPopUpTitle = "Title";
		CustomPopUpScript.CustomPopUpMsg = "Message";
		CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.OneButton;
		CustomPopUpScript.CustomPopUpButtonText0 = "OK";
		popUp.CustomPopUp();
		AssertShown(popUp, "Title", "Message", "OK");

		CustomPopUpScript.CustomPopUpTitle = string.Empty;
		CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.TwoButton;
		CustomPopUpScript.CustomPopUpButtonText1 = "Yes";
		CustomPopUpScript.CustomPopUpButtonText2 = "No";
		popUp.CustomPopUp();
		AssertShown(popUp, "Title", "Message", "Yes", "No");
		Assert.False(popUp.TitleText.gameObject.activeSelf);

		NativeType = NativePopType.RatingButton;
		popUp.CustomPopUpClose();
		Assert.False(popUp.GameCustomPopupPanel.activeSelf);
		Assert.Equal(NativePopType.None, NativeType);
	}

	[Fact]
	public void EachClickEventRunsItsJobOnlyForItsButtonsAndAnUnknownOneOnlyCloses()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.ReadyScene, RuntimePlatform.Android);
		IsOneTimePermissionLoad = false;
		Host.Build<PhoenixAndroidPermission>();
		Host.Click(popUp, "More_Games", "NO");
		Host.Click(popUp, "More_Games", "YES");
		Assert.Equal(new[] { PlayStoreHomepage }, Application.openedURLs);

		Store(KHardPopUpVersion, string.Empty);
		Host.Click(popUp, "versionHard", "NO");
		Assert.Equal(string.Empty, DatabaseScript.GetData(KHardPopUpVersion));
		Host.Click(popUp, "versionHard", "Later");
		Assert.Equal(VersionAndroid, DatabaseScript.GetData(KHardPopUpVersion));

		GameInterstitialTime = string.Empty;
		Host.Click(popUp, "Start_Interstitial_Time", "OK");
		Assert.InRange(long.Parse(GameInterstitialTime), DateTime.Now.AddMinutes(-1).Ticks, DateTime.Now.Ticks);

		Host.Click(popUp, "Android_Permission", "OK");
		AndroidJavaObject intent = AndroidJavaObject.made.Find(o => o.className == "android.content.Intent");
		Assert.Equal("android.settings.APPLICATION_DETAILS_SETTINGS", intent.arguments[0]);
		Assert.Contains(AndroidJavaObject.made, o => o.calls.Exists(c => c.member == "startActivity" && c.args[0] == intent));

		int made = AndroidJavaObject.made.Count;
		NativeType = NativePopType.Internet;
		Host.Click(popUp, "Unknown", "YES");
		Assert.Equal(NativePopType.None, NativeType);
		Assert.Equal((1, made), (Application.openedURLs.Count, AndroidJavaObject.made.Count));
	}

	[Fact]
	public void RateUsOfflineOpensTheInternetPopUpAndOnlineTheRatingOneWhoseClickStoresTheVersion()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.ReadyScene);
		PhoenixNativeSystem native = Native();
		Application.internetReachability = NetworkReachability.NotReachable;
		native.RateUsButton();
		AssertShown(popUp, Internettitle, InternetMessage, InternetButtonContent);
		Assert.Equal(NativePopType.Internet, NativeType);

		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		native.RateUsButton();
		AssertShown(popUp, RatingTitle, RatingMessage, RatingRateNowButtonContent, RatingLaterButtonContent);
		Store(KRateUsVersion, string.Empty);
		popUp.CustomPopUpButtonClick("NO");
		Assert.Equal(Application.version, DatabaseScript.GetData(KRateUsVersion));
	}

	[Fact]
	public void MoreGamesOpensItsPopUpEvenOffline()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.SceneSelection);
		Application.internetReachability = NetworkReachability.NotReachable;
		Native().MoreGamesButton();
		AssertShown(popUp, MoreGamesTitle, MoreGamesMessage, MoreGamesButtonContent, MoreGamesNoButtonContent);
		Assert.Equal("More_Games", CustomPopUpScript.CustomPopUpButtonClickEvent);
	}

	[Fact]
	public void TheCompulsoryRatingWaitsForTheIntervalSinceInstallAndUpdate()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.ReadyScene);
		PhoenixNativeSystem native = Native();
		RateCompulsoryTimeSec = string.Empty;
		Store(KRateUsVersion, string.Empty);
		Store(KAppUpdatedTime, string.Empty);
		Store(KAppInstalledTime, string.Empty);
		Assert.True(native.NotPlayingUntilRateUs());
		Assert.NotEqual(string.Empty, DatabaseScript.GetData(KAppInstalledTime));
		Assert.Equal(CommonMonoBehaviour.RemoveAdsPopupIntervalTimeInSeconds, RateCompulsoryTimeSec);

		string longAgo = DateTime.Now.AddDays(-2).Ticks.ToString();
		Store(KAppInstalledTime, longAgo);
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.True(native.NotPlayingUntilRateUs());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Store(KAppUpdatedTime, DateTime.Now.Ticks.ToString());
		Assert.True(native.NotPlayingUntilRateUs());
		Store(KAppUpdatedTime, longAgo);
		Store(KRateUsVersion, Application.version);
		Assert.True(native.NotPlayingUntilRateUs());
		Assert.False(popUp.GameCustomPopupPanel.activeSelf);

		Store(KRateUsVersion, "0.9");
		Assert.False(native.NotPlayingUntilRateUs());
		Assert.Equal(NativePopType.CompulsoryRating, NativeType);
		AssertShown(popUp, RatingTitle, RatingMessage, RatingRateNowButtonContent, RatingLaterButtonContent);
	}

	[Fact]
	public void RatingIsAskedAgainOnlyWithoutAPurchaseForANewVersionAfterTheInstallDay()
	{
		Host.Scene(SceneNames.ReadyScene);
		PhoenixNativeSystem native = Native();
		Store(KIsFirstPurchaseDone, "bought");
		Store(KRateUsVersion, string.Empty);
		Assert.False(native.IsRateUsAgain(true));
		Store(KIsFirstPurchaseDone, string.Empty);
		Assert.True(native.IsRateUsAgain(true));
		Store(KAppInstalledDate, DateTime.Now.ToString(CommonMonoBehaviour.DateFormat));
		Assert.False(native.IsRateUsAgain(false));
		Store(KAppInstalledDate, DateTime.Now.AddDays(-1).ToString(CommonMonoBehaviour.DateFormat));
		Assert.True(native.IsRateUsAgain(false));
		Store(KRateUsVersion, Application.version);
		Assert.False(native.IsRateUsAgain(true));
	}

	[Fact]
	public void HomeLoadsTheSceneSelectionAndResetReloadsTheSceneWithItsMakeUpCleared()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.MakeUpScene);
		Sprite lip = new MakeUpScreen(Color.red, Color.red).Lips.LipsTickImage.sprite;
		lip.texture.SetPixel(1, 1, Color.red);
		Host.Build<UIMenuHandler>();
		Host.Click(popUp, "Reset_Screen", "NO");
		Assert.False(IsMakeUpReset);
		Host.Click(popUp, "Reset_Screen", "YES");
		Assert.True(IsMakeUpReset);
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
		Host.Scene(SceneNames.SpaScene);
		IsSpaReset = IsDressUpReset = false;
		UIMenuHandler menu = Host.Build<UIMenuHandler>();
		menu.ResetButtonDone();
		Assert.True(IsSpaReset && !IsDressUpReset);
		SceneManager.LoadScene("DressUpScene");
		menu.ResetButtonDone();
		Assert.True(IsDressUpReset && !IsMakeUpReset);
	}

	// Buys on a screen with a banner shown, the store paying or not, and checks the outcome.
	static void AssertPurchase(RuntimePlatform platform, bool paid, Action<CustomPopUpScript> buy, string product)
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.ReadyScene, platform);
		Host.Ads();
		Host.Build<PhoenixIAPSystem>();
		IsOneTimeIAP = false;
		Host.Build<PhoenixIAPManager>();
		GoogleAdsScript.ShowBanner(AdPosition.Bottom);
		Host.Frames(1);
		Store(KIsFirstPurchaseDone, string.Empty);
		IAPPurchaseProductID = string.Empty;
		Billing.Store.SetPaid(paid);
		buy(popUp);
		Billing.Store.SetPaid(false);
		Assert.Equal(product, IAPPurchaseProductID);
		Assert.Equal(!paid, IsAdsShow);
		Assert.Equal(!paid, BannerView.Shown != null);
		Assert.Equal(paid ? product : string.Empty, DatabaseScript.GetData(KIsFirstPurchaseDone));
	}

	[Fact]
	public void RemoveAdLeavesAdsOnUnpaidAndRemovesThemWhenTheStorePays()
	{
		foreach (bool paid in new[] { false, true })
		{
			AssertPurchase(RuntimePlatform.Android, paid, p => Host.Click(p, "Remove_Ad", "YES"), RemoveAdsAndroidPurchaseKey);
			Assert.Equal(TypeOfPurchase.RemoveAds, IAPCurrentTypeOfPurchase);
		}
		AssertPurchase(RuntimePlatform.Android, false, p => Host.Click(p, "Remove_Ad", "NO"), string.Empty);
	}

	[Fact]
	public void TheHomeScreenRemoveAdsPopUpBuysThroughThePurchaseSystem()
	{
		IAPCurrentTypeOfPurchase = TypeOfPurchase.CoinBuy;
		AssertPurchase(RuntimePlatform.IPhonePlayer, false, p => CommonScript.Instance.HomeScreenRemovePopUpDone(), RemoveAdsiOSPurchaseKey);
		Assert.Equal(TypeOfPurchase.RemoveAds, IAPCurrentTypeOfPurchase);
		AssertPurchase(RuntimePlatform.IPhonePlayer, true, p => Host.Click(p, "Home_Remove_Ad", "YES"), RemoveAdsiOSPurchaseKey);
	}
}
