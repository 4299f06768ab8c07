/*
 * Tests the ad scripts (PhoenixAds driving GoogleAdsScript) and the screenshot panel against the
 * stubbed engine. Each test starts a fresh ready scene through NewAds and then plays frames with
 * Host.Frames, because banners, interstitials and panel effects only appear on later frames.
 * Results are read from shared statics: GoogleAdsScript's banner and interstitial fields,
 * BannerView.Shown, GameInterstitialTime and PlayerPrefs. Within a test the order of calls
 * matters, since each step builds on the ad state the earlier steps left behind.
 */
using System;
using System.Linq;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static PlayerManagment;
using static PlayerManagment.SceneNames;

public class AdsTests
{
	/// <summary>
	/// Loads ReadyScene on the given platform and builds a CommonScript. Host.Ads then destroys any
	/// banner, clears the load and show flags, empties GameInterstitialTime and attaches a
	/// GoogleAdsScript to a new PhoenixAds. With the default LinuxPlayer the tests expect the iOS
	/// ad ids.
	/// </summary>
	static PhoenixAds NewAds(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, bool isTest = false)
	{
		Host.Scene(ReadyScene, platform);
		Host.Build<CommonScript>();
		return Host.Ads(isTest);
	}

	[Fact]
	public void TestRequestsCarryTheTestTargetingAndPlainOnesNone()
	{
		PhoenixAds ads = NewAds(isTest: true);
		AdRequest request = GoogleAdsScript.CreateAdRequest();
		// With IsTest on, the request lists the simulator and one device, and it carries the
		// keyword, gender, birthday, child flag and background extra. Once IsTest is off, the
		// devices list is empty and the gender is null.
		Assert.Equal(new[] { AdRequest.TestDeviceSimulator, "0123456789ABCDEF0123456789ABCDEF" }, request.TestDevices);
		Assert.Equal(new[] { "game" }, request.Keywords);
		Assert.Equal(Gender.Male, request.Gender);
		Assert.Equal(new DateTime(1985, 1, 1), request.Birthday);
		Assert.False(request.TagForChildDirectedTreatment);
		Assert.Equal("9B30FF", request.Extras["color_bg"]);

		ads.IsTest = false;
		request = GoogleAdsScript.CreateAdRequest();
		Assert.Empty(request.TestDevices);
		Assert.Null(request.Gender);
	}

	[Fact]
	public void ABannerShowsOnceLoadedOnlineAndNothingIsRequestedOffline()
	{
		NewAds(RuntimePlatform.Android);
		// ShowBanner only requests the banner. Nothing is shown until one frame has played.
		GoogleAdsScript.ShowBanner(AdPosition.Bottom);
		Assert.Null(BannerView.Shown);
		Host.Frames(1);
		Assert.Same(GoogleAdsScript.bannerView, BannerView.Shown);
		Assert.Equal(AdsAndroidBannerId, BannerView.Shown.AdUnitId);

		BannerView shown = BannerView.Shown;
		// Offline, a second ShowBanner asks for nothing. The earlier banner object stays both
		// stored and shown.
		Application.internetReachability = NetworkReachability.NotReachable;
		GoogleAdsScript.ShowBanner(AdPosition.Top);
		Host.Frames(1);
		Assert.Same(shown, GoogleAdsScript.bannerView);
		Assert.Same(shown, BannerView.Shown);
	}

	[Fact]
	public void AnInterstitialLoadsShowsClosesAndIsRequestedAgain()
	{
		NewAds();
		Assert.False(GoogleAdsScript.IsInterstitialLoad);
		Host.Frames(1);
		Assert.True(GoogleAdsScript.IsInterstitialLoad);
		InterstitialAd first = GoogleAdsScript.interstitial;
		Assert.Equal(AdsiOSInterstitialId, first.AdUnitId);

		GoogleAdsScript.ShowInterstitialAds();
		Assert.True(first.IsShowing);
		Host.Frames(1);
		// The time stays empty on the first frame after showing. It is written only when the close
		// is handled a frame later, and at that point a new interstitial replaces the shown one.
		Assert.Equal(string.Empty, GameInterstitialTime);
		Host.Frames(1);
		Assert.False(first.IsShowing);
		Assert.NotEqual(string.Empty, GameInterstitialTime);
		Assert.NotSame(first, GoogleAdsScript.interstitial);
		// The replacement interstitial finishes loading one frame after it is requested.
		Host.Frames(1);
		Assert.True(GoogleAdsScript.interstitial.IsLoaded());
	}

	[Fact]
	public void ATappedInterstitialReportsOneClickThenOneClose()
	{
		NewAds();
		// An adblock panel is built so the test can check that the close hides it.
		PhoenixAdblock adblock = Host.Build<PhoenixAdblock>(a => a.PhoenixAdblockPanel = new GameObject("Adblock"));
		Host.Frames(1);
		MarketingScript.IsImpression = false;
		GoogleAdsScript.ShowInterstitialAds();
		GoogleAdsScript.interstitial.Tap();
		Assert.True(MarketingScript.IsImpression);
		Host.Frames(1);
		Assert.NotEqual(string.Empty, GameInterstitialTime);
		Assert.False(adblock.PhoenixAdblockPanel.activeSelf);

		// Clearing the time between frames shows when it is written. It is written again on the
		// next frame, but not on the two frames after that, so the report stops.
		GameInterstitialTime = string.Empty;
		Host.Frames(1);
		Assert.NotEqual(string.Empty, GameInterstitialTime);
		GameInterstitialTime = string.Empty;
		Host.Frames(2);
		Assert.Equal(string.Empty, GameInterstitialTime);
	}

	[Fact]
	public void WithTheMarketingTaskACloseIsReportedOnlyPastTheCountOrOnTheDayOfAZeroCount()
	{
		NewAds(RuntimePlatform.Android);
		// Host.Install makes the stubbed Java package check report ClickPackage as installed.
		Host.Install(MarketingScript.ClickPackage);
		MarketingScript.TodayTaskAvailable = true;
		MarketingScript.MarketInterCount = 3;
		PlayerPrefs.SetString(MarketingScript.KMTodayAPI, DateTime.Now.ToString("yyyy-MM-dd"));
		try
		{
			// Each case gives the stored count before the close, the count expected after it, and
			// whether the close is reported with MarketInterCount 3. 2 becomes 3 and is not past
			// the count. 3 becomes 4 and is reported. -1 becomes 0 and is reported because
			// KMTodayAPI holds today's date.
			foreach ((string before, string after, bool reported) in new[] { ("2", "3", false), ("3", "4", true), ("-1", "0", true) })
			{
				PlayerPrefs.SetString(MarketingScript.KInterstitialCount, before);
				GameInterstitialTime = string.Empty;
				GoogleAdsScript.HandleInterstitialClosed(null, EventArgs.Empty);
				Host.Frames(1);
				Assert.Equal(after, PlayerPrefs.GetString(MarketingScript.KInterstitialCount));
				Assert.Equal(reported, GameInterstitialTime != string.Empty);
			}
		}
		finally
		{
			// TodayTaskAvailable is static, so it is reset even if an assertion fails.
			MarketingScript.TodayTaskAvailable = false;
		}
	}

	[Fact]
	public void PhoenixAdsPicksThePlatformsIdsAndShowsOnlyWhatItsSettingsAllow()
	{
		PhoenixAds ads = NewAds(RuntimePlatform.Android, isTest: true);
		// Android with IsTest picks the Android test ids. An iPhone without IsTest picks the iOS
		// interstitial id.
		Assert.Equal(p_AdsAndroidTestBannerId, ads.CurrentAdsId(PhoenixAds.AdsType.Banner));
		Assert.Equal(p_AdsAndroidTestInterstitialId, ads.CurrentAdsId(PhoenixAds.AdsType.Interstitial));
		Application.platform = RuntimePlatform.IPhonePlayer;
		ads.IsTest = false;
		Assert.Equal(AdsiOSInterstitialId, ads.CurrentAdsId(PhoenixAds.AdsType.Interstitial));

		// No banner appears if either IsBannerShow or IsAdminAdsShow is false. With both true, the
		// banner is placed at the bottom.
		IsBannerShow = false;
		ads.ShowBanner();
		IsBannerShow = true;
		IsAdminAdsShow = false;
		ads.ShowBanner();
		Host.Frames(1);
		Assert.Null(BannerView.Shown);
		IsAdminAdsShow = true;
		ads.ShowBanner();
		Host.Frames(1);
		Assert.Equal(AdPosition.Bottom, BannerView.Shown.Position);

		// A time of now blocks AlternativeInterstitialAds(false), while true shows the ad anyway.
		// A time 61 seconds old lets false show it too.
		GameInterstitialTime = DateTime.Now.Ticks.ToString();
		ads.AlternativeInterstitialAds(false);
		Assert.False(GoogleAdsScript.interstitial.IsShowing);
		ads.AlternativeInterstitialAds(true);
		Assert.True(GoogleAdsScript.interstitial.IsShowing);
		// Three frames give two for the shown ad to close and one for the next ad to load, as in
		// the interstitial test above.
		Host.Frames(3);
		GameInterstitialTime = DateTime.Now.AddSeconds(-61).Ticks.ToString();
		ads.AlternativeInterstitialAds(false);
		Assert.True(GoogleAdsScript.interstitial.IsShowing);
	}

	/// <summary>
	/// Builds the scripts ScreenShotAndShare works with: a share handler, ResoluationWiseSet with
	/// no objects and PinchZoomPan with a canvas. It then fills the panel's objects, with the
	/// screenshot panel starting hidden.
	/// </summary>
	static ScreenShotAndShare ScreenShotPanel()
	{
		Host.Build<NativeSharehandler>();
		Host.Build<ResoluationWiseSet>(r => r.gameArray = new ResetObj[0]);
		Host.Build<PinchZoomPan>(p => p.canvas = new GameObject("Canvas").AddComponent<Canvas>());
		return Host.Build<ScreenShotAndShare>(s =>
		{
			s.ScreenShotImage = MakeUpScreen.ImageObject("Shot", null);
			s.ScreenShotPanel = new GameObject("Shot panel");
			s.ScreenShotPanel.SetActive(false);
			s.CloseOtherBtn = new[] { MakeUpScreen.ImageObject("Close", null).gameObject };
			s.MenuPanel = new GameObject("Menu");
			s.MenuPanel.AddComponent<Animator>();
			s.TapClosePanel = new GameObject("Tap to close");
			s.TapClosePanel.AddComponent<Button>();
			s.PhoenixPromo = new GameObject("Promo");
		});
	}

	[Fact]
	public void AScreenshotShowsAScreenSizedCaptureAndTheTapToCloseWaitsASecondAndAHalf()
	{
		NewAds();
		ScreenShotAndShare shot = ScreenShotPanel();
		Host.Frames(1);
		(bool, bool, float, bool) state() => (shot.TapClosePanel.GetComponent<Button>().enabled, shot.MenuPanel.GetComponent<Animator>().enabled,
			shot.CloseOtherBtn[0].GetComponent<Image>().color.a, shot.PhoenixPromo.activeSelf);
		shot.Screenshot();
		// Right after Screenshot everything is hidden or disabled. Three frames later the menu,
		// close button and promo are back and the panel is shown, but tap-to-close stays disabled.
		Assert.Equal((false, false, 0f, false), state());
		Host.Frames(3);
		Assert.Equal((false, true, 1f, true), state());
		Assert.True(shot.ScreenShotPanel.activeSelf);
		Assert.False(isZoomEnable);
		Assert.Equal(RenderMode.ScreenSpaceCamera, PinchZoomPan.Instance.canvas.renderMode);
		// After the three frames, tap-to-close is still off at 1.4 s and comes on 0.1 s later.
		Host.Frames(1, 1.4f);
		Assert.False(shot.TapClosePanel.GetComponent<Button>().enabled);
		Host.Frames(1, 0.1f);
		Assert.True(shot.TapClosePanel.GetComponent<Button>().enabled);
		// The capture follows the current screen size, so after this change it must be 768 by
		// 2048.
		Screen.width = 768;
		shot.Screenshot();
		Host.Frames(3);
		Assert.Equal((Screen.width, Screen.height), (shot.ScreenShotImage.sprite.texture.width, shot.ScreenShotImage.sprite.texture.height));
	}

	[Fact]
	public void TapToShareSharesTheCaptureWithTheMessageExceptInTheWindowsEditor()
	{
		NewAds(RuntimePlatform.Android);
		ScreenShotAndShare shot = ScreenShotPanel();
		shareMsgAndroid = "My makeover";
		shot.Screenshot();
		shot.TaptoShare();
		// The Windows editor shares nothing, so the single entry comes from the Android call.
		Application.platform = RuntimePlatform.WindowsEditor;
		shot.TaptoShare();
		Assert.Equal(("My makeover", ScreenCapture.lastCapturePath), MobileNativeShare.Shared.Single());
		Assert.StartsWith(Application.persistentDataPath, ScreenCapture.lastCapturePath);
	}

	[Fact]
	public void ClosingTheScreenshotTurnsZoomBackOnWithTheBannerInTheReadySceneAndOffersAnInterstitial()
	{
		NewAds();
		ScreenShotAndShare shot = ScreenShotPanel();
		Host.Frames(1);
		shot.ScreenShotPanel.SetActive(true);
		isZoomEnable = false;
		// In ReadyScene, closing shows an interstitial at once. The banner appears only after
		// frames have played.
		shot.CloseSSPanel();
		Assert.False(shot.ScreenShotPanel.activeSelf);
		Assert.True(isZoomEnable);
		Assert.Equal(RenderMode.ScreenSpaceOverlay, PinchZoomPan.Instance.canvas.renderMode);
		Assert.True(GoogleAdsScript.interstitial.IsShowing);
		Host.Frames(3);
		Assert.NotNull(BannerView.Shown);

		// With the banner destroyed and DressUpScene loaded, closing the panel leaves the banner
		// off.
		GoogleAdsScript.DestroyBannerAd();
		UnityEngine.SceneManagement.SceneManager.LoadScene("DressUpScene");
		shot.CloseSSPanel();
		Host.Frames(1);
		Assert.Null(BannerView.Shown);
	}
}
