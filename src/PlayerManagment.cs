/*
 * Holds state shared by the whole process in static fields on a MonoBehaviour that has no methods.
 * Static fields keep their values when scenes load, so other scripts read and write them as shared
 * settings. The IsOneTime flags let components such as PhoenixNotification and PhoenixNativeSystem
 * claim their Instance only once. Many strings are copied from CommonMonoBehaviour values when the
 * type first initializes. Others start empty and are filled or replaced later. The enums name the
 * scenes, the purchase kinds and the popup kinds that are set in NativeType before a native
 * request.
 */
using Monetization;
using AlneZo;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerManagment : MonoBehaviour
{

    static internal bool IsPlay = true;

    static internal bool IsScrollLerp = false;
    static internal bool IsBottomScroll = false;
    static internal bool IsLensScroll = false;
    static internal int LensIndex = -1;

    static internal bool IsItemChange = false;
    static internal bool IsJeans = false;
    static internal bool IsMakeUpscroll = false;
    static internal bool IsPreviousSceneLoad = false;

    static internal int MakeUpSelectedIndex = 0;
    static internal int DressUpSelectedIndex = 0;
    static internal int SpaSelectedIndex = 0;
    static internal int DressUpButtonSelectedIndex = 0;

    static internal bool isOneTimeButtonPressed = false;

    /// <summary>
    /// Once a component's Awake sets one of these flags, it stays true for the rest of the process.
    /// PhoenixNotification checks IsOneTimeNotification and PhoenixNativeSystem checks
    /// IsOneTimeRatingLoad.
    /// </summary>
    static internal bool IsOneTimeCommon = false;
    static internal bool IsOneTimeSound = false;
    static internal bool IsOneTimeNotification = false;
    static internal bool IsOneTimeAdsLoad = false;
    static internal bool IsOneTimeGameServiceSetting = false;
    static internal bool IsOneTimeRatingLoad = false;
    static internal bool IsOneTimeIAP = false;
    static internal bool IsAPILoad = false;
    static internal bool IsArrayManager = false;
    static internal bool IsOneTimeMarketingLoad = false;
    static internal bool IsOneTimePermissionLoad = false;
    static internal bool IsGameOneTimeOpen = false;

    static internal int braceletIndx = -1;
    static internal int dressIndx = 3;
    static internal int earringIndx = -1;
    static internal int hairIndx = 0;
    static internal int jeansIndx = 0;
    static internal int necklessIndx = -1;
    static internal int purseIndx = -1;
    static internal int shoesIndx = -1;
    static internal int topIndx = 0;

    /// <summary>
    /// PinchZoomPan ignores MouseDown and touch input while this is false. ScreenShotAndShare
    /// clears it while a capture is shown and sets it again when the panel closes.
    /// </summary>
    static internal bool isZoomEnable = true;

    static internal bool IsDressUpReset = false;
    static public bool IsSpaReset = false;
    static public bool IsMakeUpReset = false;

    /// <summary>
    /// Each field is set once from its CommonMonoBehaviour value; assigning the field later changes
    /// only this copy.
    /// </summary>
    static internal string GameName = CommonMonoBehaviour.AppName;
    static internal string BundleId = CommonMonoBehaviour.AppPackageName;

    static internal string RemoveAdsAndroidPurchaseKey = CommonMonoBehaviour.RemoveAdsPurchaseKey;
    static internal string RemoveAdsiOSPurchaseKey = CommonMonoBehaviour.RemoveAdsiOSPurchaseKey;

    static internal string IosAppId = CommonMonoBehaviour.IosAppId;

    static internal string OurAPIGetLink = CommonMonoBehaviour.OurAPIGetLink;

    static internal bool IsOurStoreLoad = false;
    static internal string APIOurStoreLink = string.Empty;

    static internal int OurStoreItemLength = 0;
    /// <summary>
    /// A single shared list instance, so adding or clearing items is seen by every reader.
    /// </summary>
    static internal List<MoreGameDetails> moreList = new List<MoreGameDetails>();

    /// <summary>
    /// While this stays empty, PhoenixNotification schedules nothing on pause.
    /// </summary>
    static internal string LocalNotiLeaveMsg = string.Empty;

    static internal bool IsAdsShow = true;
    static internal bool IsBannerShow = true;

    //Admin Settings
    static internal bool IsAdminAdsShow = true;

    static internal string AdblockTimeInSec = string.Empty;
    static internal bool isAdsAlreadyRequesting = false;

    //Admin addRefreshtime
    static internal string MinimumInterstitialShowInSec = string.Empty;

    static internal string GameStartTime = string.Empty;


    static internal string GameInterstitialTime = string.Empty;

    static internal string InterstitialInterval = CommonMonoBehaviour.InterstitialIntervalTimeInSeconds;

    static internal string RemoveAdsPopupShowInSec = CommonMonoBehaviour.RemoveAdsPopupIntervalTimeInSeconds;

    static internal int GamePlayLastInterstitialLoad = 0;
    static internal int InterstitialCounter = 0;
    static internal string InterCloseSkipPopUp = CommonMonoBehaviour.InterstitialCloseSkipPopUpTime;

    static internal bool isGameOpenFirstTime = false;

    static internal bool isSceneChange = false;

    static internal string PageInterstitialDelay = CommonMonoBehaviour.PageInterstitialAdsDelayTime;

    static internal bool isOneTimeSplashAdsShow = false;

    //Android Key
    static internal string AdsAndroidBannerId = CommonMonoBehaviour.AdsAndroidBannerId;
    static internal string p_AdsAndroidTestBannerId = CommonMonoBehaviour.p_AdsAndroidTestBannerId;

    static internal string AdsAndroidInterstitialId = CommonMonoBehaviour.AdsAndroidInterstitialId;
    static internal string p_AdsAndroidTestInterstitialId = CommonMonoBehaviour.p_AdsAndroidTestInterstitialId;

    //Ios Key
    static internal string AdsiOSBannerId = CommonMonoBehaviour.AdsiOSBannerId;
    static internal string p_AdsiOSTestBannerId = CommonMonoBehaviour.p_AdsiOSTestBannerId;

    static internal string AdsiOSInterstitialId = CommonMonoBehaviour.AdsiOSInterstitialId;
    static internal string p_AdsiOSTestInterstitialId = CommonMonoBehaviour.p_AdsiOSTestInterstitialId;


    static internal string IAPPurchaseProductID = string.Empty;
    static internal int IAPCurrentCoinBuyIndex = 0;
    /// <summary>
    /// Starts as CoinBuy; each purchase flow sets this, together with the product id and coin index
    /// above.
    /// </summary>
    static internal TypeOfPurchase IAPCurrentTypeOfPurchase = TypeOfPurchase.CoinBuy;

    public enum TypeOfPurchase
    {
        CoinBuy,
        RemoveAds,
        UnlockAllObject
    }

    static internal string RemoveAdsPrice = string.Empty;

    /// <summary>
    /// ScreenShotAndShare compares SceneNames.ReadyScene.ToString() with the active scene's name.
    /// Each member name must match its scene name exactly, or that comparison fails.
    /// </summary>
    public enum SceneNames
    {
        SplashScene,
        SpaScene,
        MakeUpScene,
        DressUpScene,
        ReadyScene,
        SceneSelection
    }

    static internal string PhoenixAdblockColor = CommonMonoBehaviour.PhoenixAdblockColour;
    static internal string shareMsgAndroid = string.Empty;
    static internal string shareMsgiOS = string.Empty;

    static internal string FbAppiOSId = CommonMonoBehaviour.FacebookAppId;
    static internal string FbAppAndroidId = CommonMonoBehaviour.FacebookAndroidAppId;
    static internal string FacebookPageLink = CommonMonoBehaviour.FacebookPageLink;
    static internal string PlayStoreHomepage = CommonMonoBehaviour.PlayStoreHomepage;
    static internal string AppStoreHomepage = CommonMonoBehaviour.AppStoreHomepage;

    static internal bool isLongPress = false;

    //PopUp
    static internal string RatingTitle = CommonMonoBehaviour.RatingTitle;
    static internal string RatingMessage = CommonMonoBehaviour.RatingMessage;
    static internal string RatingRateNowButtonContent = CommonMonoBehaviour.RatingRateNowButtonContent;
    static internal string RatingLaterButtonContent = CommonMonoBehaviour.RatingLaterButtonContent;

    /// <summary>
    /// PhoenixNativeSystem replaces an empty value with RemoveAdsPopupIntervalTimeInSeconds before
    /// comparing it with elapsed seconds.
    /// </summary>
    static internal string RateCompulsoryTimeSec = CommonMonoBehaviour.RatingCompulsoryTime;

    /// <summary>
    /// Set immediately before MobileNativeRequest.NativeRequest, which takes no arguments; None is
    /// the starting value.
    /// </summary>
    static internal NativePopType NativeType = NativePopType.None;

    static internal string GoHomeTitle = CommonMonoBehaviour.GoHomePopUpTitle;
    static internal string GoHomeMessage = CommonMonoBehaviour.GoHomePopUpMessage;
    static internal string GoHomeButtonContent = CommonMonoBehaviour.GoHomePopUpButtonContent;
    static internal string GoHomeNoButtonContent = CommonMonoBehaviour.GoHomePopUpNoButtonContent;

	static internal string ResetPageTitle = CommonMonoBehaviour.ResetPageTitle;
	static internal string ResetPageMessage = CommonMonoBehaviour.ResetPageMessage;
	/// <summary>
	/// The reset page popup reuses the go-home button texts, and MoreGamesNoButtonContent reuses
	/// the go-home "no" text.
	/// </summary>
	static internal string ResetPageButtonContent = CommonMonoBehaviour.GoHomePopUpButtonContent;
    static internal string ResetPageNoButtonContent = CommonMonoBehaviour.GoHomePopUpNoButtonContent;

    static internal bool isRemovePopUpShow = false;

    static internal string HomeRemoveAdsTitle = CommonMonoBehaviour.HomeRemoveAdsTitle;
    static internal string HomeRemoveAdsMessage = CommonMonoBehaviour.HomeRemoveAdsMessage;
    static internal string HomeRemoveAdsButtonContent = CommonMonoBehaviour.HomeRemoveAdsButtonContent;
    static internal string HomeRemoveAdsNoButtonContent = CommonMonoBehaviour.HomeRemoveAdsNoButtonContent;

    static internal string MoreGamesTitle = CommonMonoBehaviour.MoreGamesTitle;
    static internal string MoreGamesMessage = CommonMonoBehaviour.MoreGamesMessage;
    static internal string MoreGamesButtonContent = CommonMonoBehaviour.MoreGamesButtonContent;
    static internal string MoreGamesNoButtonContent = CommonMonoBehaviour.GoHomePopUpNoButtonContent;

    //Internet
    static internal string Internettitle = CommonMonoBehaviour.InternetTitle;
    static internal string InternetMessage = CommonMonoBehaviour.InternetMessage;
    static internal string InternetButtonContent = CommonMonoBehaviour.InternetButtonContent;

    //Hard Update
    static internal string HardiOS = CommonMonoBehaviour.HardiOS;
    static internal string HardAndroid = CommonMonoBehaviour.HardiOS;
    static internal string VersioniOS = CommonMonoBehaviour.VersioniOS;
    static internal string VersionAndroid = CommonMonoBehaviour.VersioniOS;
    static internal string HardUpdateTitle = CommonMonoBehaviour.HardUpdateTitle;
    static internal string HardiOSMsg = CommonMonoBehaviour.HardiOSMsg;
    static internal string HardAndroidMsg = CommonMonoBehaviour.HardiOSMsg;
    static internal string HardUpdateForceButtonContent = CommonMonoBehaviour.HardUpdateForceButtonContent;
    static internal string HardUpdateButtonContent = CommonMonoBehaviour.HardUpdateForceButtonContent;
    static internal string HardUpdateNoButtonContent = CommonMonoBehaviour.HardUpdateNoButtonContent;

    //OneImp
    static internal string OneImpTitle = CommonMonoBehaviour.OneImpTitle;
    /// <summary>
    /// OneImpMessage and ClickFailedImpMessage start empty, unlike the other popup messages, which
    /// are copied from CommonMonoBehaviour.
    /// </summary>
    static internal string OneImpMessage = string.Empty;
    static internal string OneImpButtonContent = CommonMonoBehaviour.OneImpButtonContent;

    //success Impression
    static internal string SuccessImpTitle = CommonMonoBehaviour.OneImpTitle;
    static internal string SuccessImpMessage = CommonMonoBehaviour.SuccessImpMessage;
    static internal string SuccessImpButtonContent = CommonMonoBehaviour.OneImpButtonContent;

    //failed Impression
    static internal string FailedImpTitle = CommonMonoBehaviour.FailedImpTitle;
    static internal string FailedImpMessage = CommonMonoBehaviour.FailedImpMessage;
    /// <summary>
    /// The success, failed, complete and click-failed popups all share OneImpButtonContent as their
    /// button text.
    /// </summary>
    static internal string FailedImpButtonContent = CommonMonoBehaviour.OneImpButtonContent;

    //Complete Impression
    static internal string CompleteImpTitle = CommonMonoBehaviour.CompleteImpTitle;
    static internal string CompleteImpMessage = CommonMonoBehaviour.CompleteImpMessage;
    static internal string CompleteImpButtonContent = CommonMonoBehaviour.OneImpButtonContent;

    //Permission
    static internal string PermissionTitle = CommonMonoBehaviour.PermissionTitle;
    static internal string PermissionMessage = CommonMonoBehaviour.PermissionMessage;
    static internal string PermissionButtonContent = CommonMonoBehaviour.PermissionButtonContent;

    //ClickFailedImpression
    static internal string ClickFailedImpTitle = CommonMonoBehaviour.FailedImpTitle;
    static internal string ClickFailedImpMessage = string.Empty;
    static internal string ClickFailedImpButtonContent = CommonMonoBehaviour.OneImpButtonContent;

    /// <summary>
    /// Kinds of native popup stored in NativeType. PhoenixNativeSystem sets CompulsoryRating,
    /// RatingButton and MoreGamesShow, and None is the starting value.
    /// </summary>
    public enum NativePopType
    {
        CompulsoryRating,
        StoreRatingButton,
        RatingButton,
        GoHome,
        ResetPage,
        HomeRemoveAds,
        MoreGamesShow,
        Internet,
        VersionHard,
        VersionSoft,
        None,
        OneImp,
        CompleteImp,
        SuccessImp,
        FailedImp,
        Permission,
        ClickFailed
    }
}
