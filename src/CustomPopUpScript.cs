/*
 * A general popup set up through static fields. Callers set the title, message, button layout,
 * button texts and a click-event string, then call Instance.CustomPopUp. On a press,
 * CustomPopUpButtonClick hides the panel, resets NativeType, then matches the stored event and the
 * button's string to pick an action. The static values stay until the next caller changes them.
 */
using AlneZo;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CustomPopUpScript : MonoBehaviour
{
	[Header("*** Custom Popup ***")]
	public GameObject GameCustomPopupPanel;
	public Text PopUpText, TitleText;
	public GameObject[] PopUpButtons;

	public enum CustompopButtonType
	{
		OneButton,
		TwoButton
	}
	/// <summary>
	/// Defaults to two buttons; a caller that never sets this gets the layout left by the last
	/// popup.
	/// </summary>
	public static CustompopButtonType CustomPopupButton = CustompopButtonType.TwoButton;
	internal static string CustomPopUpTitle = string.Empty;
	internal static string CustomPopUpMsg = string.Empty;
	internal static string CustomPopUpButtonText0 = string.Empty;
	internal static string CustomPopUpButtonText1 = string.Empty;
	internal static string CustomPopUpButtonText2 = string.Empty;
	internal static string CustomPopUpButtonClickEvent = string.Empty;

	public static CustomPopUpScript Instance;

	internal static bool IsCustomPopUpOpen;

	private void Awake()
	{
		Instance = this;
	}

	public void CustomPopUp()
	{
		// Hides the title and all three buttons first, so nothing from the last popup remains.
		TitleText.gameObject.SetActive(false);
		PopUpButtons[0].SetActive(false);
		PopUpButtons[1].SetActive(false);
		PopUpButtons[2].SetActive(false);

		// An empty title keeps the title text hidden.
		if (CustomPopUpTitle != string.Empty)
		{
			TitleText.gameObject.SetActive(true);
			TitleText.text = CustomPopUpTitle;
		}

		// Buttons 1 and 2 are the two-button layout and button 0 is the single button. Label text
		// is set before the buttons are shown.
		if (CustomPopupButton == CustompopButtonType.TwoButton)
		{
			PopUpButtons[1].transform.GetChild(0).GetComponent<Text>().text = CustomPopUpButtonText1;
			PopUpButtons[2].transform.GetChild(0).GetComponent<Text>().text = CustomPopUpButtonText2;
			PopUpButtons[1].SetActive(true);
			PopUpButtons[2].SetActive(true);
		}

		else if (CustomPopupButton == CustompopButtonType.OneButton)
		{
			PopUpButtons[0].SetActive(true);
			PopUpButtons[0].transform.GetChild(0).GetComponent<Text>().text = CustomPopUpButtonText0;
		}

		PopUpText.text = CustomPopUpMsg;
		GameCustomPopupPanel.SetActive(true);
	}

	public void CustomPopUpButtonClick(string otherParam)
	{
		GameCustomPopupPanel.SetActive(false);
		PlayerManagment.NativeType = PlayerManagment.NativePopType.None;

		// Picks the store product key for the platform, sets purchase type RemoveAds with coin
		// index 0, then starts the purchase.
		if (CustomPopUpButtonClickEvent == "Remove_Ad" && otherParam == "YES")
		{
			if (Application.platform == RuntimePlatform.Android)
				PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsAndroidPurchaseKey;
			else
				PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsiOSPurchaseKey;

			PlayerManagment.IAPCurrentTypeOfPurchase = PlayerManagment.TypeOfPurchase.RemoveAds;
			PlayerManagment.IAPCurrentCoinBuyIndex = 0;
			PhoenixIAPManager.Instance.PurchaseItem();
		}

		// Each event string matches at most one of these blocks. That block runs its action only
		// for the button strings it checks.
		if (CustomPopUpButtonClickEvent == "Lets_Upgrade")
		{
			// Records the current version whichever button was pressed; Rate now also opens this
			// app's store page on Android and iOS.
			DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KRateUsVersion, UnityEngine.Application.version, true);
			if (otherParam == "YES" && Application.platform == RuntimePlatform.Android)
				Application.OpenURL("market://details?id=" + PlayerManagment.BundleId);
			else if (otherParam == "YES" && Application.platform == RuntimePlatform.IPhonePlayer)
				Application.OpenURL("itms-apps://itunes.apple.com/app/id" + PlayerManagment.IosAppId);
		}

		if (CustomPopUpButtonClickEvent == "Home_Screen" && otherParam == "YES")
		{
			UIMenuHandler.Instance.HomeButtonDone();
		}

		if (CustomPopUpButtonClickEvent == "Reset_Screen" && otherParam == "YES")
		{
			UIMenuHandler.Instance.ResetButtonDone();
		}

		if (CustomPopUpButtonClickEvent == "More_Games" && otherParam == "YES")
		{
			CommonScript.Instance.HomeScreenMoreGamesPopUpDone();
		}

		if (CustomPopUpButtonClickEvent == "Home_Remove_Ad" && otherParam == "YES")
		{
			CommonScript.Instance.HomeScreenRemovePopUpDone();
		}

		//Hard_version_Update
		if (CustomPopUpButtonClickEvent == "versionHard")
		{
			// Any of the three answers records the version, so the popup counts as handled
			// whichever button was pressed.
			if (otherParam == "YES" || otherParam == "OK" || otherParam == "Later")
			{
				CommonScript.Instance.VersionHardPopUpDone();
			}
		}

		if (CustomPopUpButtonClickEvent == "Start_Interstitial_Time" || CustomPopUpButtonClickEvent == "SaveCapchaImageTime")
		{
			// Stores the current time as a tick count in text form.
			PlayerManagment.GameInterstitialTime = System.DateTime.Now.Ticks.ToString();
		}

		// Opens the permission page whichever button was pressed.
		if (CustomPopUpButtonClickEvent == "Android_Permission")
		{
			PhoenixAndroidPermission.Instance.AndroidPermissionPage();
		}
	}

	public void CustomPopUpClose()
	{
		// Closes without running any event action.
		PlayerManagment.NativeType = PlayerManagment.NativePopType.None;
		GameCustomPopupPanel.SetActive(false);
	}

	public void ButtonClickSound()
	{
		// Needs a CommonScript instance in the same scene.
		CommonScript.Instance.ButtonClickSound();
	}
}
