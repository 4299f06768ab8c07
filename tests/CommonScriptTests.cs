using System;
using System.Linq;
using AlneZo;
using Assets.SimpleAndroidNotifications;
using GoogleMobileAds.Api;
using PhoenixDatabaseKey;
using UnityEngine;
using Xunit;

/// <summary>
/// CommonScript's shared jobs, the Facebook button and the weekly notifications.
/// </summary>
public class CommonScriptTests
{
    static CommonScript NewCommon(PlayerManagment.SceneNames scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Host.Scene(scene, platform);
        return Host.Build<CommonScript>();
    }

    [Fact]
    public void ButtonClickSoundPlaysTheButtonSound()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.ReadyScene);
        PlayerManagment.IsOneTimeSound = false;
        SoundManager sound = Host.Build<SoundManager>(s => s.buttonSound = new AudioClip());
        AudioSource source = sound.gameObject.AddComponent<AudioSource>();
        common.ButtonClickSound();
        Assert.Equal((sound.buttonSound, 1f), source.played.Single());
    }

    [Fact]
    public void TheOnePressGuardHoldsUntilTheNextSceneStarts()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.ReadyScene);
        Assert.False(common.IsButtonClickEnable());
        common.SetButtonClickEnable();
        Assert.True(common.IsButtonClickEnable());
        Assert.False(NewCommon(PlayerManagment.SceneNames.SpaScene).IsButtonClickEnable());
    }

    [Fact]
    public void ToolResetPositionPutsTheSpaMaskBackInTheSpaScene()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.SpaScene);
        SpaMaskScript mask = Host.Build<SpaMaskScript>(m => m.Brush = MakeUpScreen.Tool("Mask brush"));
        Host.Frames(1);
        mask.Brush.GetComponent<RectTransform>().anchoredPosition = new Vector2(40, 50);
        mask.Brush.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, 30) };
        common.ToolResetPosition();
        Assert.Equal(Vector2.zero, mask.Brush.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(new Quaternion(), mask.Brush.transform.rotation);
    }

    [Fact]
    public void ToolResetPositionPutsEveryMakeUpToolBackInTheMakeUpScene()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.MakeUpScene);
        MakeUpScreen screen = new MakeUpScreen(Color.red, Color.red);
        screen.Lips.LipsTickChange(0);
        screen.Lips.ActiveShadowBrush(CustomKey.LipAri);
        screen.Chicks.ChicksChange(0);
        screen.Chicks.ActiveChicksBrush(PEED.DC);
        screen.Shadow.ShadowBrush.GetComponent<RectTransform>().anchoredPosition = new Vector2(5, 5);
        screen.Liner.LinerBrush.GetComponent<RectTransform>().anchoredPosition = new Vector2(6, 6);
        common.ToolResetPosition();
        Assert.False(screen.Lips.IsActiveLipsTick);
        Assert.False(screen.Chicks.IsActiveChicksBrush);
        Assert.Equal(Vector2.zero, screen.Shadow.ShadowBrush.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(Vector2.zero, screen.Liner.LinerBrush.GetComponent<RectTransform>().anchoredPosition);
        Assert.True(screen.List.horizontal);
    }

    [Fact]
    public void VersionHardPopUpDoneStoresThePlatformsVersion()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.ReadyScene, RuntimePlatform.IPhonePlayer);
        PlayerManagment.VersionAndroid = "2.0";
        DatabaseScript.SetData(DatabaseKey.KHardPopUpVersion, string.Empty);
        common.VersionHardPopUpDone();
        Assert.Equal(PlayerManagment.VersioniOS, DatabaseScript.GetData(DatabaseKey.KHardPopUpVersion));
        Application.platform = RuntimePlatform.Android;
        common.VersionHardPopUpDone();
        Assert.Equal("2.0", DatabaseScript.GetData(DatabaseKey.KHardPopUpVersion));
        PlayerManagment.VersionAndroid = PlayerManagment.VersioniOS;
    }

    [Fact]
    public void MoreGamesOpensTheStorePageOnIosAndAndroidOnly()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.SceneSelection, RuntimePlatform.IPhonePlayer);
        common.HomeScreenMoreGamesPopUpDone();
        Application.platform = RuntimePlatform.Android;
        common.HomeScreenMoreGamesPopUpDone();
        Application.platform = RuntimePlatform.WindowsEditor;
        common.HomeScreenMoreGamesPopUpDone();
        Assert.Equal(new[] { PlayerManagment.AppStoreHomepage, PlayerManagment.PlayStoreHomepage }, Application.openedURLs);
    }

    [Fact]
    public void OfflineTheEditorOpensTheGamesPopUpAndADeviceTheNativeRequest()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.ReadyScene, RuntimePlatform.OSXEditor);
        CustomPopUpScript popUp = Host.PopUp();
        Assert.True(common.IsInternetConnected());
        Assert.False(popUp.GameCustomPopupPanel.activeSelf);

        Application.internetReachability = NetworkReachability.NotReachable;
        CustomPopUpScript.CustomPopUpButtonClickEvent = "More_Games";
        Assert.False(common.IsInternetConnected());
        Assert.Equal(PlayerManagment.Internettitle, popUp.TitleText.text);
        Assert.Equal(PlayerManagment.InternetButtonContent, Host.Label(popUp.PopUpButtons[0]));
        Assert.Equal(string.Empty, CustomPopUpScript.CustomPopUpButtonClickEvent);
        Assert.Equal(PlayerManagment.NativePopType.None, PlayerManagment.NativeType);

        popUp.CustomPopUpClose();
        Application.platform = RuntimePlatform.Android;
        Assert.False(common.IsInternetConnected());
        Assert.Equal(PlayerManagment.NativePopType.Internet, PlayerManagment.NativeType);
        Assert.Equal(PlayerManagment.InternetMessage, popUp.PopUpText.text);
    }

    [Fact]
    public void ShareMessageSendsTheAndroidIntentOrTheIosShareAndNothingInTheEditor()
    {
        CommonScript common = NewCommon(PlayerManagment.SceneNames.ReadyScene, RuntimePlatform.Android);
        PlayerManagment.shareMsgAndroid = "Look at my look";
        common.ShareMessage();
        AndroidJavaObject intent = AndroidJavaObject.made.Single(o => o.className == PEED.af && !(o is AndroidJavaClass));
        Assert.Contains(intent.calls, c => c.member == PEED.ai && (string)c.args[1] == "Look at my look");
        AndroidJavaObject activity = AndroidJavaObject.made.Single(o => o.className == PEED.an);
        Assert.Equal((PEED.ao, intent), (activity.calls.Single().member, activity.calls.Single().args[0]));
        Assert.Empty(MobileNativeShare.Shared);

        AndroidJavaObject.made.Clear();
        Application.platform = RuntimePlatform.IPhonePlayer;
        PlayerManagment.shareMsgiOS = "My iOS look";
        common.ShareMessage();
        Application.platform = RuntimePlatform.WindowsEditor;
        common.ShareMessage();
        Assert.Equal(("My iOS look", ""), MobileNativeShare.Shared.Single());
        Assert.Empty(AndroidJavaObject.made);
    }

    [Fact]
    public void StartAllowsMultiTouchInTheReadySceneOnlyAndShowsTheBannerOnceTheApiIsLoaded()
    {
        NewCommon(PlayerManagment.SceneNames.ReadyScene);
        Host.Ads();
        Host.Frames(2);
        Assert.True(Input.multiTouchEnabled);
        Assert.Null(BannerView.Shown);

        NewCommon(PlayerManagment.SceneNames.DressUpScene);
        Host.Ads();
        PlayerManagment.IsAPILoad = true;
        Host.Frames(2);
        Assert.False(Input.multiTouchEnabled);
        Assert.Equal(PlayerManagment.AdsiOSBannerId, BannerView.Shown.AdUnitId);
    }

    [Fact]
    public void TheFacebookButtonOpensTheAppWhenInstalledElseThePageOnAndroidOnly()
    {
        Host.Scene(PlayerManagment.SceneNames.SceneSelection, RuntimePlatform.Android);
        FacebookLike facebook = Host.Build<FacebookLike>();
        facebook.FaceookButton();
        Host.Install("com.facebook.katana");
        facebook.FaceookButton();
        Application.platform = RuntimePlatform.IPhonePlayer;
        facebook.FaceookButton();
        Assert.Equal(new[] { PlayerManagment.FacebookPageLink, PlayerManagment.FbAppAndroidId }, Application.openedURLs);
    }

    [Fact]
    public void AWeeklyNotificationPairIsScheduledOnAndroidWithALeaveMessageAndCancelledTogether()
    {
        Host.Scene(PlayerManagment.SceneNames.ReadyScene, RuntimePlatform.Android);
        PhoenixNotification notification = Host.Build<PhoenixNotification>();
        DatabaseScript.SetData(DatabaseKey.KLocalNotiAndroidId, string.Empty);
        PlayerManagment.LocalNotiLeaveMsg = "Your spa day awaits";
        notification.SetWeeklyNotification(true);
        Assert.Equal(new[] { TimeSpan.FromDays(1), TimeSpan.FromDays(7) }, NotificationManager.Scheduled.Select(n => n.delay));
        Assert.All(NotificationManager.Scheduled, n => Assert.Equal((PlayerManagment.GameName, "Your spa day awaits"), (n.title, n.message)));
        Assert.Equal(NotificationManager.Scheduled.Select(n => n.id.ToString()),
            new[] { DatabaseScript.GetData(DatabaseKey.KLocalNotiAndroidId), DatabaseScript.GetData(DatabaseKey.KLocalNotiAndroidWeekId) });

        notification.SetWeeklyNotification(true);
        Assert.Equal(2, NotificationManager.Scheduled.Count);
        PlayerManagment.LocalNotiLeaveMsg = string.Empty;
        notification.SetWeeklyNotification(true);
        Assert.Equal(2, NotificationManager.Scheduled.Count);

        notification.SetWeeklyNotification(false);
        Assert.Empty(NotificationManager.Scheduled);
        Assert.Equal(string.Empty, DatabaseScript.GetData(DatabaseKey.KLocalNotiAndroidWeekId));

        Application.platform = RuntimePlatform.IPhonePlayer;
        PlayerManagment.LocalNotiLeaveMsg = "Your spa day awaits";
        notification.SetWeeklyNotification(true);
        Assert.Empty(NotificationManager.Scheduled);
    }
}
