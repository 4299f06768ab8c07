/*
 * Tests CommonScript, the per-scene helper, along with FacebookLike and PhoenixNotification, each
 * in a fresh scene set up by Host.Scene. Effects are read back from the stubs' records:
 * AudioSource.played, Application.openedURLs, AndroidJavaObject.made, MobileNativeShare.Shared and
 * NotificationManager.Scheduled, plus DatabaseScript values. Changing Application.platform partway
 * through a test checks each platform branch against the same script.
 */
using System;
using System.Linq;
using AlneZo;
using Assets.SimpleAndroidNotifications;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static PlayerManagment;
using static PlayerManagment.SceneNames;
using static PhoenixDatabaseKey.DatabaseKey;

public class CommonScriptTests
{
	static CommonScript NewCommon(SceneNames scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Host.Scene(scene, platform);
		return Host.Build<CommonScript>();
	}

	[Fact]
	public void ButtonClickSoundPlaysTheButtonSound()
	{
		CommonScript common = NewCommon(ReadyScene);
		IsOneTimeSound = false;
		SoundManager sound = Host.Build<SoundManager>(s => s.buttonSound = new AudioClip());
		AudioSource source = sound.gameObject.AddComponent<AudioSource>();
		common.ButtonClickSound();
		// Exactly one play is recorded: the button sound at 1.
		Assert.Equal((sound.buttonSound, 1f), source.played.Single());
	}

	[Fact]
	public void TheOnePressGuardHoldsUntilTheNextSceneStarts()
	{
		CommonScript common = NewCommon(ReadyScene);
		// A fresh CommonScript starts with the guard off. It stays on after SetButtonClickEnable
		// until a new scene's CommonScript starts off again.
		Assert.False(common.IsButtonClickEnable());
		common.SetButtonClickEnable();
		Assert.True(common.IsButtonClickEnable());
		Assert.False(NewCommon(SpaScene).IsButtonClickEnable());
	}

	[Fact]
	public void ToolResetPositionPutsTheToolsOfTheSpaOrTheMakeUpSceneBack()
	{
		CommonScript common = NewCommon(SpaScene);
		SpaMaskScript mask = Host.Build<SpaMaskScript>(m => m.Brush = MakeUpScreen.Tool("Mask brush"));
		// One frame runs the mask script's start before its brush is moved.
		Host.Frames(1);
		mask.Brush.transform.localPosition = new Vector3(40, 50);
		mask.Brush.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, 30) };
		common.ToolResetPosition();
		Assert.Equal((new Vector3(), new Quaternion()), (mask.Brush.transform.localPosition, mask.Brush.transform.rotation));

		common = NewCommon(MakeUpScene);
		// In MakeUpScene the reset also ends the lip and blush long presses, returns the liner
		// brush and turns horizontal list scrolling back on.
		MakeUpScreen screen = new MakeUpScreen(Color.red, Color.red);
		screen.Lips.LongPress(0);
		screen.Chicks.LongPress(0);
		screen.Liner.LinerBrush.transform.localPosition = new Vector3(6, 6);
		common.ToolResetPosition();
		Assert.False(screen.Lips.IsActiveLipsTick || screen.Chicks.IsActiveChicksBrush);
		Assert.Equal(new Vector3(), screen.Liner.LinerBrush.transform.localPosition);
		Assert.True(screen.List.horizontal);
	}

	[Fact]
	public void VersionHardPopUpDoneStoresThePlatformsVersion()
	{
		CommonScript common = NewCommon(ReadyScene, RuntimePlatform.IPhonePlayer);
		VersionAndroid = "2.0";
		DatabaseScript.SetData(KHardPopUpVersion, string.Empty);
		// On iPhone the iOS version is stored, and on Android the Android version is stored.
		common.VersionHardPopUpDone();
		Assert.Equal(VersioniOS, DatabaseScript.GetData(KHardPopUpVersion));
		Application.platform = RuntimePlatform.Android;
		common.VersionHardPopUpDone();
		Assert.Equal("2.0", DatabaseScript.GetData(KHardPopUpVersion));
		// VersionAndroid is static, so it is reset to keep later tests from seeing 2.0.
		VersionAndroid = VersioniOS;
	}

	[Fact]
	public void MoreGamesOpensTheStorePageOnIosAndAndroidOnly()
	{
		CommonScript common = NewCommon(SceneSelection, RuntimePlatform.IPhonePlayer);
		common.HomeScreenMoreGamesPopUpDone();
		Application.platform = RuntimePlatform.Android;
		common.HomeScreenMoreGamesPopUpDone();
		Application.platform = RuntimePlatform.WindowsEditor;
		common.HomeScreenMoreGamesPopUpDone();
		// The editor call opens nothing, so only the two store pages are recorded.
		Assert.Equal(new[] { AppStoreHomepage, PlayStoreHomepage }, Application.openedURLs);
	}

	[Fact]
	public void OfflineTheEditorOpensTheGamesOwnInternetPopUp()
	{
		CommonScript common = NewCommon(ReadyScene, RuntimePlatform.OSXEditor);
		CustomPopUpScript popUp = Host.PopUp();
		Assert.True(common.IsInternetConnected());
		Assert.False(popUp.GameCustomPopupPanel.activeSelf);

		// Offline in the editor, the game's own pop-up gets the internet title and button label.
		// The pending click event is cleared and no native pop-up type is set.
		Application.internetReachability = NetworkReachability.NotReachable;
		CustomPopUpScript.CustomPopUpButtonClickEvent = "More_Games";
		Assert.False(common.IsInternetConnected());
		Assert.Equal(Internettitle, popUp.TitleText.text);
		Assert.Equal(InternetButtonContent, Host.Label(popUp.PopUpButtons[0]));
		Assert.Equal(string.Empty, CustomPopUpScript.CustomPopUpButtonClickEvent);
		Assert.Equal(NativePopType.None, NativeType);
	}

	[Fact]
	public void ShareMessageSendsTheAndroidIntentOrTheIosShareAndNothingInTheEditor()
	{
		CommonScript common = NewCommon(ReadyScene, RuntimePlatform.Android);
		shareMsgAndroid = "Look at my look";
		common.ShareMessage();
		// The intent is the non-class Java object of class PEED.af. A call to PEED.ai must carry
		// the message as its second argument, and the PEED.an object receives the intent through a
		// single PEED.ao call.
		AndroidJavaObject intent = AndroidJavaObject.made.Single(o => o.className == PEED.af && !(o is AndroidJavaClass));
		Assert.Contains(intent.calls, c => c.member == PEED.ai && (string)c.args[1] == "Look at my look");
		AndroidJavaObject activity = AndroidJavaObject.made.Single(o => o.className == PEED.an);
		Assert.Equal((PEED.ao, intent), (activity.calls.Single().member, activity.calls.Single().args[0]));
		Assert.Empty(MobileNativeShare.Shared);

		// Clearing the record proves that the iOS and editor paths create no Java objects. iOS
		// shares the message with an empty path, and the editor shares nothing.
		AndroidJavaObject.made.Clear();
		Application.platform = RuntimePlatform.IPhonePlayer;
		shareMsgiOS = "My iOS look";
		common.ShareMessage();
		Application.platform = RuntimePlatform.WindowsEditor;
		common.ShareMessage();
		Assert.Equal(("My iOS look", ""), MobileNativeShare.Shared.Single());
		Assert.Empty(AndroidJavaObject.made);
	}

	[Fact]
	public void StartAllowsMultiTouchInTheReadySceneOnlyAndShowsTheBannerOnceTheApiIsLoaded()
	{
		NewCommon(ReadyScene);
		Host.Ads();
		// Host.Scene leaves IsAPILoad false, so no banner shows in ReadyScene. In DressUpScene
		// with the API loaded, multi-touch is off and the iOS banner id is used on LinuxPlayer.
		Host.Frames(2);
		Assert.True(Input.multiTouchEnabled);
		Assert.Null(BannerView.Shown);

		NewCommon(DressUpScene);
		Host.Ads();
		IsAPILoad = true;
		Host.Frames(2);
		Assert.False(Input.multiTouchEnabled);
		Assert.Equal(AdsiOSBannerId, BannerView.Shown.AdUnitId);
	}

	[Fact]
	public void TheFacebookButtonOpensTheAppWhenInstalledElseThePageOnAndroidOnly()
	{
		Host.Scene(SceneSelection, RuntimePlatform.Android);
		FacebookLike facebook = Host.Build<FacebookLike>();
		// Before the install the Android page link opens, and after it the app id opens. The
		// iPhone call opens nothing.
		facebook.FaceookButton();
		Host.Install("com.facebook.katana");
		facebook.FaceookButton();
		Application.platform = RuntimePlatform.IPhonePlayer;
		facebook.FaceookButton();
		Assert.Equal(new[] { FacebookPageLink, FbAppAndroidId }, Application.openedURLs);
	}

	[Fact]
	public void LeavingTheAppSchedulesAWeeklyNotificationPairOnAndroidWithALeaveMessageAndComingBackCancelsIt()
	{
		Host.Scene(ReadyScene, RuntimePlatform.Android);
		PhoenixNotification notification = Host.Build<PhoenixNotification>();
		DatabaseScript.SetData(KLocalNotiAndroidId, string.Empty);
		LocalNotiLeaveMsg = "Your spa day awaits";
		// On Android, pausing schedules a 1-day and a 7-day notification with the game name and
		// the leave message. Their ids are stored under the two Android keys.
		notification.gameObject.SendMessage("OnApplicationPause", true);
		Assert.Equal(new[] { TimeSpan.FromDays(1), TimeSpan.FromDays(7) }, NotificationManager.Scheduled.Select(n => n.delay));
		Assert.All(NotificationManager.Scheduled, n => Assert.Equal((GameName, "Your spa day awaits"), (n.title, n.message)));
		Assert.Equal(NotificationManager.Scheduled.Select(n => n.id.ToString()),
			new[] { DatabaseScript.GetData(KLocalNotiAndroidId), DatabaseScript.GetData(KLocalNotiAndroidWeekId) });

		// Calling again does not add a second pair. The count stays at two, even with an empty
		// message.
		notification.SetWeeklyNotification(true);
		Assert.Equal(2, NotificationManager.Scheduled.Count);
		LocalNotiLeaveMsg = string.Empty;
		notification.SetWeeklyNotification(true);
		Assert.Equal(2, NotificationManager.Scheduled.Count);

		// Resuming cancels every scheduled notification and clears the stored weekly id.
		notification.gameObject.SendMessage("OnApplicationPause", false);
		Assert.Empty(NotificationManager.Scheduled);
		Assert.Equal(string.Empty, DatabaseScript.GetData(KLocalNotiAndroidWeekId));

		// On iPhone nothing is scheduled through the Android notification manager.
		Application.platform = RuntimePlatform.IPhonePlayer;
		LocalNotiLeaveMsg = "Your spa day awaits";
		notification.SetWeeklyNotification(true);
		Assert.Empty(NotificationManager.Scheduled);
	}
}
