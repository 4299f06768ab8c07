// The engine's part in the tests: fresh scenes, frames, and the screens the scripts expect.
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static PlayerManagment;
using static PlayerManagment.SceneNames;

// The engine and the game keep static state, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	/// <summary>
	/// Loads the scene and plays three zero-time frames. It then resets the stub records and the
	/// game statics the tests depend on: Linux platform, online, a 1536 by 2048 screen, no touches,
	/// zoom on and no lens. A camera tagged MainCamera is made for every scene.
	/// </summary>
	public static void Scene(SceneNames scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		SceneManager.LoadScene(scene.ToString());
		Frames(3, 0);
		Application.platform = platform;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.openedURLs.Clear();
		AndroidJavaObject.Answer = null;
		AndroidJavaObject.made.Clear();
		MobileNativeShare.Shared.Clear();
		NotificationManager.Scheduled.Clear();
		Screen.width = 1536;
		Screen.height = 2048;
		Input.touches = new Touch[0];
		Input.mouseButtonUp = false;
		IsMakeUpReset = isLongPress = IsAPILoad = false;
		isZoomEnable = true;
		LensIndex = -1;
		NativeType = NativePopType.None;
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
	}

	/// <summary>
	/// Each frame advances time by deltaTime, which defaults to 1/60 s. A count of zero plays
	/// nothing.
	/// </summary>
	public static void Frames(int count, float deltaTime = 1 / 60f)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.PlayFrame(deltaTime);
		}
	}

	public static T Build<T>(Action<T> fill = null) where T : Component, new()
	{
		// The object is named after the type. A null fill becomes a no-op.
		return MakeUpScreen.Build<T>(typeof(T).Name, fill ?? (c => { }));
	}

	public static CustomPopUpScript PopUp()
	{
		return Build<CustomPopUpScript>(p =>
		{
			p.GameCustomPopupPanel = new GameObject("Panel");
			p.GameCustomPopupPanel.SetActive(false);
			p.TitleText = new GameObject("Title").AddComponent<Text>();
			p.PopUpText = new GameObject("Message").AddComponent<Text>();
			// Each of the three buttons holds a single Text child, and Label reads it as child 0.
			p.PopUpButtons = Enumerable.Range(0, 3).Select(i =>
			{
				GameObject button = new GameObject("Button " + i);
				new GameObject("Label").AddComponent<Text>().transform.parent = button.transform;
				return button;
			}).ToArray();
		});
	}

	public static string Label(GameObject button)
	{
		return button.transform.GetChild(0).GetComponent<Text>().text;
	}

	public static void Click(CustomPopUpScript popUp, string clickEvent, string button)
	{
		// Sets the pending event, opens the panel, clicks, and asserts that the click closed the
		// panel.
		CustomPopUpScript.CustomPopUpButtonClickEvent = clickEvent;
		popUp.GameCustomPopupPanel.SetActive(true);
		popUp.CustomPopUpButtonClick(button);
		Xunit.Assert.False(popUp.GameCustomPopupPanel.activeSelf);
	}

	public static PhoenixAds Ads(bool isTest = false)
	{
		GoogleAdsScript.DestroyBannerAd();
		GoogleAdsScript.IsInterstitialLoad = false;
		IsOneTimeAdsLoad = false;
		IsAdsShow = IsBannerShow = IsAdminAdsShow = true;
		GameInterstitialTime = string.Empty;
		return Build<PhoenixAds>(a =>
		{
			a.IsTest = isTest;
			a.gameObject.AddComponent<GoogleAdsScript>();
		});
	}

	public static void Install(string package)
	{
		// Every Java call answers: size gives 1, processName gives the package, and any other
		// member gives null. So the package looks installed.
		AndroidJavaObject.Answer = (o, member, args) => member == "size" ? 1 : member == "processName" ? package : null;
	}
}
