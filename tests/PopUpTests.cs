/*
 * Drives the game's pop-up panel and the components that open it: the native system for rating and
 * more games, the menu handler for home and reset, and the purchase system for removing ads. Each
 * test loads a scene through Host, sets shared static state, calls a button method or a click
 * event, and then checks several things. These are the panel's title, message and visible button
 * labels, values stored through DatabaseScript, URLs the application opened and Android Java
 * objects that were created. Static fields are read when the pop-up is shown, so tests set them
 * before calling CustomPopUp or a button method.
 */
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
	/// <summary>
	/// Loads the scene on the given platform and builds CommonScript before taking the host's
	/// pop-up. The Linux player default keeps the Android and iPhone branches out unless a test
	/// asks for them.
	/// </summary>
	static CustomPopUpScript NewPopUp(SceneNames scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Host.Scene(scene, platform);
		Host.Build<CommonScript>();
		return Host.PopUp();
	}

	/// <summary>
	/// Static flags outlive a test, so the one-time rating flag is cleared before each build to
	/// keep one test's load from affecting the next.
	/// </summary>
	static PhoenixNativeSystem Native()
	{
		IsOneTimeRatingLoad = false;
		return Host.Build<PhoenixNativeSystem>();
	}

	static void Store(DatabaseKey key, string value)
	{
		DatabaseScript.SetData(key, value);
	}

	/// <summary>
	/// Button labels are compared in the order PopUpButtons holds them, keeping only active
	/// buttons, so callers list the expected labels in that order.
	/// </summary>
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

		// With an empty title the text keeps the earlier "Title" and only its object is hidden, as
		// the check after the show confirms.
		CustomPopUpScript.CustomPopUpTitle = string.Empty;
		CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.TwoButton;
		CustomPopUpScript.CustomPopUpButtonText1 = "Yes";
		CustomPopUpScript.CustomPopUpButtonText2 = "No";
		popUp.CustomPopUp();
		AssertShown(popUp, "Title", "Message", "Yes", "No");
		Assert.False(popUp.TitleText.gameObject.activeSelf);

		// Closing resets NativeType to None from whatever value it held.
		NativeType = NativePopType.RatingButton;
		popUp.CustomPopUpClose();
		Assert.False(popUp.GameCustomPopupPanel.activeSelf);
		Assert.Equal(NativePopType.None, NativeType);
	}

	[Fact]
	public void EachClickEventRunsItsJobOnlyForItsButtonsAndAnUnknownOneOnlyCloses()
	{
		// The Android platform is needed here so that the permission click builds and starts an
		// Android intent.
		CustomPopUpScript popUp = NewPopUp(SceneNames.ReadyScene, RuntimePlatform.Android);
		IsOneTimePermissionLoad = false;
		Host.Build<PhoenixAndroidPermission>();
		// "NO" opens nothing. Only "YES" adds the store homepage, so exactly one URL is recorded.
		Host.Click(popUp, "More_Games", "NO");
		Host.Click(popUp, "More_Games", "YES");
		Assert.Equal(new[] { PlayStoreHomepage }, Application.openedURLs);

		// The stored value starts empty, so the checks show that only "Later" writes the Android
		// version and "NO" leaves the value untouched.
		Store(KHardPopUpVersion, string.Empty);
		Host.Click(popUp, "versionHard", "NO");
		Assert.Equal(string.Empty, DatabaseScript.GetData(KHardPopUpVersion));
		Host.Click(popUp, "versionHard", "Later");
		Assert.Equal(VersionAndroid, DatabaseScript.GetData(KHardPopUpVersion));

		// The interstitial time is stored as DateTime ticks, so parsing it must give a moment
		// within the last minute.
		GameInterstitialTime = string.Empty;
		Host.Click(popUp, "Start_Interstitial_Time", "OK");
		Assert.InRange(long.Parse(GameInterstitialTime), DateTime.Now.AddMinutes(-1).Ticks, DateTime.Now.Ticks);

		// The same Intent object, built with the application-details settings action, must be the
		// argument of a startActivity call.
		Host.Click(popUp, "Android_Permission", "OK");
		AndroidJavaObject intent = AndroidJavaObject.made.Find(o => o.className == "android.content.Intent");
		Assert.Equal("android.settings.APPLICATION_DETAILS_SETTINGS", intent.arguments[0]);
		Assert.Contains(AndroidJavaObject.made, o => o.calls.Exists(c => c.member == "startActivity" && c.args[0] == intent));

		// Counting first shows that an unknown event creates no Java object and opens no URL,
		// doing nothing beyond resetting NativeType.
		int made = AndroidJavaObject.made.Count;
		NativeType = NativePopType.Internet;
		Host.Click(popUp, "Unknown", "YES");
		Assert.Equal(NativePopType.None, NativeType);
		Assert.Equal((1, made), (Application.openedURLs.Count, AndroidJavaObject.made.Count));
	}

	[Fact]
	public void RateUsOfflineOpensTheInternetPopUpAndOnlineTheRatingOneWhoseClickStoresTheVersionAndRateNowOpensTheStorePage()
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
		// Answering "NO" on the rating pop-up still records the current application version as
		// rated.
		Store(KRateUsVersion, string.Empty);
		popUp.CustomPopUpButtonClick("NO");
		Assert.Equal(Application.version, DatabaseScript.GetData(KRateUsVersion));
		// Across the three platforms the Linux player opens nothing, Android opens the market link
		// and iPhone opens the App Store link, while "NO" never opens anything. That leaves
		// exactly those two URLs, in that order.
		foreach (RuntimePlatform platform in new[] { RuntimePlatform.LinuxPlayer, RuntimePlatform.Android, RuntimePlatform.IPhonePlayer })
		{
			Application.platform = platform;
			Host.Click(popUp, "Lets_Upgrade", "NO");
			Host.Click(popUp, "Lets_Upgrade", "YES");
		}
		Assert.Equal(new[] { "market://details?id=" + BundleId, "itms-apps://itunes.apple.com/app/id" + IosAppId }, Application.openedURLs);
	}

	[Fact]
	public void MoreGamesOpensItsPopUpEvenOffline()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.SceneSelection);
		// Reachability is off to show that more games, unlike rating, does not fall back to the
		// internet pop-up.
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
		// With nothing stored, the first call returns true and records the install time. It also
		// copies the remove-ads interval into the compulsory rating time.
		RateCompulsoryTimeSec = string.Empty;
		Store(KRateUsVersion, string.Empty);
		Store(KAppUpdatedTime, string.Empty);
		Store(KAppInstalledTime, string.Empty);
		Assert.True(native.NotPlayingUntilRateUs());
		Assert.NotEqual(string.Empty, DatabaseScript.GetData(KAppInstalledTime));
		Assert.Equal(CommonMonoBehaviour.RemoveAdsPopupIntervalTimeInSeconds, RateCompulsoryTimeSec);

		// Each of the following cases returns true with the panel still hidden: installed two days
		// ago but offline, updated just now, and this version already rated.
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

		// An older rated version, combined with an install and update two days back while online,
		// is the case that returns false and shows the compulsory rating pop-up.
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
		// A recorded purchase blocks the question outright. Without one, passing true asks again,
		// while false depends on the install date: today gives false and yesterday gives true. A
		// stored current version blocks it even with true.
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
	public void HomeAndResetAskFirstAndAResetClearsTheMakeUpAndLensForTheReloadOnly()
	{
		CustomPopUpScript popUp = NewPopUp(SceneNames.MakeUpScene);
		UIMenuHandler menu = Host.Build<UIMenuHandler>();
		MakeUpScreen screen = new MakeUpScreen(Color.red, Color.red);
		// The two textures are kept so their pixels can still be read after the scene reloads and
		// the screen is rebuilt from the previous one.
		Texture2D lip = screen.Lips.LipsTickImage.sprite.texture, cheeks = screen.Chicks.ChicksImage.sprite.texture;
		lip.SetPixel(1, 1, Color.red);
		cheeks.SetPixel(1, 1, Color.red);
		screen.Lens.ChangeImageTool(1);
		menu.ResetButton();
		AssertShown(popUp, "Reset", ResetPageMessage, "Yes", "No");
		popUp.CustomPopUpButtonClick("NO");
		Assert.False(IsMakeUpReset);
		menu.ResetButton();
		// "YES" reloads MakeUpScene, so the pop-up and the menu are fetched again from the new
		// scene. After the reload the lip and cheek pixels are clear, and neither lens is active
		// until a lens is picked again.
		popUp.CustomPopUpButtonClick("YES");
		Assert.Equal("MakeUpScene", SceneManager.GetActiveScene().name);
		popUp = Host.PopUp();
		menu = Host.Build<UIMenuHandler>();
		screen = new MakeUpScreen(Color.red, Color.red, screen);
		Assert.Equal(new[] { Color.clear, Color.clear }, new[] { lip.GetPixel(1, 1), cheeks.GetPixel(1, 1) });
		Assert.False(screen.Lens.RLens.gameObject.activeSelf || screen.Lens.LLens.gameObject.activeSelf);
		screen.Lens.ChangeImageTool(1);
		Assert.True(screen.Lens.RLens.gameObject.activeSelf);
		lip.SetPixel(1, 1, Color.red);

		// Going home with "YES" sets no reset flag. Coming back to MakeUpScene therefore keeps the
		// red lip pixel and lens 1 on both eyes.
		menu.HomeButton();
		AssertShown(popUp, "Home", GoHomeMessage, "Yes", "No");
		popUp.CustomPopUpButtonClick("NO");
		Assert.Equal("MakeUpScene", SceneManager.GetActiveScene().name);
		menu.HomeButton();
		popUp.CustomPopUpButtonClick("YES");
		Assert.Equal("SceneSelection", SceneManager.GetActiveScene().name);
		SceneManager.LoadScene("MakeUpScene");
		screen = new MakeUpScreen(Color.red, Color.red, screen);
		Assert.Equal(Color.red, lip.GetPixel(1, 1));
		Assert.Equal(new[] { "Lens 1", "Lens 1" }, new[] { screen.Lens.RLens.sprite.name, screen.Lens.LLens.sprite.name });
	}

	[Fact]
	public void TheResetFlagFollowsTheActiveScene()
	{
		Host.Scene(SceneNames.SpaScene);
		IsSpaReset = IsDressUpReset = false;
		UIMenuHandler menu = Host.Build<UIMenuHandler>();
		// The flag set depends on the active scene: only the spa flag in SpaScene, then only the
		// dress-up flag after DressUpScene loads, leaving the make-up flag false.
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
		// The one-time purchase flag is cleared so that this build of the manager runs its setup
		// again.
		IsOneTimeIAP = false;
		Host.Build<PhoenixIAPManager>();
		GoogleAdsScript.ShowBanner(AdPosition.Bottom);
		// One frame passes so the bottom banner counts as shown before the purchase starts.
		Host.Frames(1);
		Store(KIsFirstPurchaseDone, string.Empty);
		IAPPurchaseProductID = string.Empty;
		// The store is set to pay only for the purchase call and then set back, so later calls
		// start unpaid.
		Billing.Store.SetPaid(paid);
		buy(popUp);
		Billing.Store.SetPaid(false);
		// The product ID is recorded whether or not the store pays. Only a paid purchase hides ads
		// and the banner and stores the product under the first-purchase key.
		Assert.Equal(product, IAPPurchaseProductID);
		Assert.Equal(!paid, IsAdsShow);
		Assert.Equal(!paid, BannerView.Shown != null);
		Assert.Equal(paid ? product : string.Empty, DatabaseScript.GetData(KIsFirstPurchaseDone));
	}

	/// <summary>
	/// Opens the remove-ads pop-up through the purchase system's instance, checks its "Buy"/"No"
	/// layout and then presses the given button.
	/// </summary>
	static Action<CustomPopUpScript> RemoveAdsButton(string button) => p =>
	{
		PhoenixIAPSystem.Instance.RemoveAdsButton();
		AssertShown(p, "Remove ads", HomeRemoveAdsMessage, "Buy", "No");
		p.CustomPopUpButtonClick(button);
	};

	[Fact]
	public void RemoveAdsAsksTheStoreFromEitherPopUpAndRemovesAdsOnlyWhenItPays()
	{
		// The purchase type starts as a coin purchase, so the check after a "YES" shows that it
		// switched to remove-ads. A "NO" requests no product on either platform.
		IAPCurrentTypeOfPurchase = TypeOfPurchase.CoinBuy;
		AssertPurchase(RuntimePlatform.Android, true, p => Host.Click(p, "Remove_Ad", "YES"), RemoveAdsAndroidPurchaseKey);
		Assert.Equal(TypeOfPurchase.RemoveAds, IAPCurrentTypeOfPurchase);
		AssertPurchase(RuntimePlatform.Android, false, p => Host.Click(p, "Remove_Ad", "NO"), string.Empty);
		IAPCurrentTypeOfPurchase = TypeOfPurchase.CoinBuy;
		AssertPurchase(RuntimePlatform.IPhonePlayer, false, RemoveAdsButton("YES"), RemoveAdsiOSPurchaseKey);
		Assert.Equal(TypeOfPurchase.RemoveAds, IAPCurrentTypeOfPurchase);
		AssertPurchase(RuntimePlatform.IPhonePlayer, false, RemoveAdsButton("NO"), string.Empty);
	}
}
