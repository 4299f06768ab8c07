/*
 * Shared scene helpers reached through a singleton. Awake clears the one-time button flag in
 * PlayerManagment. Start turns on multi-touch only in the ready scene and shows a banner once the
 * API is loaded. The rest covers the click sound, resetting tools in the spa and makeup scenes,
 * actions run when popups finish, the internet check and text sharing.
 */
using AlneZo;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CommonScript : MonoBehaviour
{
	public static CommonScript Instance;

	private void Awake()
	{
		Instance = this;

		// Awake runs for each new instance, so the flag is cleared again in every scene that has
		// this component.
		ResetButtonClickPress();
	}

	void Start()
	{
		if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.ReadyScene.ToString())
		{
			Input.multiTouchEnabled = true;
		}
		else
		{
			Input.multiTouchEnabled = false;
		}

		if (PlayerManagment.IsAPILoad)
		{
			PhoenixAds.Instance.ShowBanner();
		}
	}

	public void ButtonClickSound()
	{
		// With no SoundManager present, the click sound is skipped without error.
		if (SoundManager.Instance == null) { return; }

		SoundManager.Instance.PlaySound(SoundManager.Instance.buttonSound, true, 1.0f);
	}

	public bool IsButtonClickEnable()
	{
		// Stays true from SetButtonClickEnable until ResetButtonClickPress or the next Awake.
		return PlayerManagment.isOneTimeButtonPressed;
	}

	public void SetButtonClickEnable()
	{
		PlayerManagment.isOneTimeButtonPressed = true;
	}

	public void ResetButtonClickPress()
	{
		PlayerManagment.isOneTimeButtonPressed = false;
	}

	#region reset-tools
	public void ToolResetPosition()
	{
		// The active scene's name is compared with the enum name. Any other scene does nothing.
		if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.SpaScene.ToString())
		{
			SpaMaskScript.Instance.DeActiveBrush();
		}

		else if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.MakeUpScene.ToString())
		{
			EyeLinerDraw.Instance.DeActiveLinerBrush();
			EyeShadowDraw.Instance.DeActiveShadowBrush();
			ChicksDraw.Instance.DeActiveChicksBrush();
			LipsTickDraw.Instance.DeActiveShadowBrush();
		}
	}
	#endregion

	#region Home_More_Games
	public void HomeScreenRemovePopUpDone()
	{
		PhoenixIAPSystem.Instance.PurchaseButton(PlayerManagment.TypeOfPurchase.RemoveAds, 0);
	}

	public void VersionHardPopUpDone()
	{
		// Every non-Android platform, editor included, saves the iOS version value.
		if (Application.platform == RuntimePlatform.Android)
		{
			DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersionAndroid, true);
		}
		else
		{
			DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersioniOS, true);
		}
	}

	public void HomeScreenMoreGamesPopUpDone()
	{
		// Platforms other than iPhone and Android do nothing.
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				Application.OpenURL(PlayerManagment.AppStoreHomepage);
				break;
			case RuntimePlatform.Android:
				Application.OpenURL(PlayerManagment.PlayStoreHomepage);
				break;
		}
	}
	#endregion

	#region Internet_Reachability
	public bool IsInternetConnected()
	{
		// Only NotReachable counts as offline. In the editor it shows the in-game popup with one
		// button and an empty click event, so pressing it only closes the popup. On devices it
		// requests a native popup instead. Both paths return false.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
			{
				CustomPopUpScript.CustomPopUpTitle = PlayerManagment.Internettitle;
				CustomPopUpScript.CustomPopUpMsg = PlayerManagment.InternetMessage;
				CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.OneButton;
				CustomPopUpScript.CustomPopUpButtonText0 = PlayerManagment.InternetButtonContent;
				CustomPopUpScript.CustomPopUpButtonClickEvent = string.Empty;

				CustomPopUpScript.Instance.CustomPopUp();
			}
			else
			{
				PlayerManagment.NativeType = PlayerManagment.NativePopType.Internet;
				AlneZo.MobileNativeRequest.NativeRequest();
			}

			return false;
		}

		return true;
	}
	#endregion

	#region Social_Media_Share
	public void ShareMessage()
	{
		// Nothing happens in the editor. Android builds and starts an intent through JNI; every
		// other platform uses MobileNativeShare with the iOS message.
		if (!Application.isEditor)
		{
			if (Application.platform == RuntimePlatform.Android)
			{

				using (AndroidJavaClass intentClass = new AndroidJavaClass(PEED.af))
				using (AndroidJavaObject intentObject = new AndroidJavaObject(PEED.af))
				{
					// The Java calls are made for their effect on intentObject. Their return
					// values are disposed right away to free the local references.
					using (AndroidJavaObject sendIntent = intentObject.Call<AndroidJavaObject>(PEED.ag, intentClass.GetStatic<string>(PEED.ah)))
					{
					}
					using (AndroidJavaObject jo = intentObject.Call<AndroidJavaObject>(PEED.ai, intentClass.GetStatic<string>(PEED.aj), PlayerManagment.shareMsgAndroid))
					{
					}
					using (AndroidJavaObject jo = intentObject.Call<AndroidJavaObject>(PEED.ak, PEED.al))
					{
					}

					// Gets the current activity and passes it the configured intent.
					using (AndroidJavaClass unity = new AndroidJavaClass(PEED.am))
					using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>(PEED.an))
					{
						currentActivity.Call(PEED.ao, intentObject);
					}
				}
			}
			else
			{
				MobileNativeShare.ShareText(PlayerManagment.shareMsgiOS, "");
			}
		}
	}
	#endregion
}
