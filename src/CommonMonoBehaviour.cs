/*
 * Holds only compile-time constants: app and store identifiers, ad timings, ad unit ids for each
 * platform, social and store links, and the titles, messages and button texts of the game's
 * pop-ups. None of it changes at run time. Const values are copied into each caller at compile
 * time, so a change reaches another assembly only after that assembly is rebuilt.
 */
using UnityEngine;

/// <summary>
/// The game's settings. Times are whole seconds; ids, store pages and links are neutral
/// placeholders, and the test ad ids are the ad SDK's published sample units.
/// </summary>
public class CommonMonoBehaviour : MonoBehaviour
{
    public const string AppName = "Makeup Spa Dress Up";
    public const string AppPackageName = "com.example.makeupspa";
    /// <summary>
    /// Android and iOS use separate remove-ads product keys.
    /// </summary>
    public const string RemoveAdsPurchaseKey = "com.example.makeupspa.removeads";
    public const string RemoveAdsiOSPurchaseKey = "com.example.makeupspa.ios.removeads";
    public const string IosAppId = "0000000000";
    public const string OurAPIGetLink = "https://example.com/api/games";

    /// <summary>
    /// These timings are strings, so code that uses them as numbers has to parse them first; for
    /// example, RemoveAdsPopupIntervalTimeInSeconds parses to 300 seconds, which is five minutes.
    /// </summary>
    public const string InterstitialIntervalTimeInSeconds = "60";
    public const string RemoveAdsPopupIntervalTimeInSeconds = "300";
    public const string InterstitialCloseSkipPopUpTime = "5";
    public const string PageInterstitialAdsDelayTime = "2";

    public const string AdsAndroidBannerId = "ca-app-pub-0000000000000000/0000000001";
    /// <summary>
    /// Each p_ test id pairs with the live id just above it for the same platform and ad type.
    /// </summary>
    public const string p_AdsAndroidTestBannerId = "ca-app-pub-3940256099942544/6300978111";
    public const string AdsAndroidInterstitialId = "ca-app-pub-0000000000000000/0000000002";
    public const string p_AdsAndroidTestInterstitialId = "ca-app-pub-3940256099942544/1033173712";
    public const string AdsiOSBannerId = "ca-app-pub-0000000000000000/0000000003";
    public const string p_AdsiOSTestBannerId = "ca-app-pub-3940256099942544/2934735716";
    public const string AdsiOSInterstitialId = "ca-app-pub-0000000000000000/0000000004";
    public const string p_AdsiOSTestInterstitialId = "ca-app-pub-3940256099942544/4411468910";
    public const string PhoenixAdblockColour = "#000000";

    public const string FacebookAppId = "fb://profile/0000000000";
    public const string FacebookAndroidAppId = "fb://page/0000000000";
    public const string FacebookPageLink = "https://example.com/social";
    public const string PlayStoreHomepage = "https://example.com/android-store";
    public const string AppStoreHomepage = "https://example.com/ios-store";

    public const string RatingTitle = "Rate us";
    public const string RatingMessage = "Enjoying the game? Please rate it.";
    public const string RatingRateNowButtonContent = "Rate now";
    public const string RatingLaterButtonContent = "Later";
    /// <summary>
    /// 86400 seconds is 24 hours, and the week value below is 7 × 86400 = 604800.
    /// </summary>
    public const string RatingCompulsoryTime = "86400";
    public const string LocalNotiTimeAfterWeek = "604800";
    /// <summary>
    /// In .NET format strings capital MM is the month, while lowercase mm would be read as minutes.
    /// </summary>
    public const string DateFormat = "dd/MM/yyyy";

    /// <summary>
    /// MobileNativeRequest takes its pop-up texts from PlayerManagment, not from these constants.
    /// </summary>
    public const string GoHomePopUpTitle = "Home";
    public const string GoHomePopUpMessage = "Go back to the home screen?";
    public const string GoHomePopUpButtonContent = "Yes";
    public const string GoHomePopUpNoButtonContent = "No";
    public const string ResetPageTitle = "Reset";
    public const string ResetPageMessage = "Start this look again?";
    public const string HomeRemoveAdsTitle = "Remove ads";
    public const string HomeRemoveAdsMessage = "Play without ads?";
    public const string HomeRemoveAdsButtonContent = "Buy";
    public const string HomeRemoveAdsNoButtonContent = "No";
    public const string MoreGamesTitle = "More games";
    public const string MoreGamesMessage = "See more of our games?";
    public const string MoreGamesButtonContent = "Show";
    public const string InternetTitle = "No internet";
    public const string InternetMessage = "Please check your internet connection.";
    public const string InternetButtonContent = "OK";

    public const string HardiOS = "0";
    public const string VersioniOS = "1.0";
    public const string HardUpdateTitle = "Update";
    public const string HardiOSMsg = "A new version is out. Please update.";
    public const string HardUpdateForceButtonContent = "Update";
    public const string HardUpdateNoButtonContent = "Later";

    public const string OneImpTitle = "Notice";
    public const string OneImpButtonContent = "OK";
    public const string SuccessImpMessage = "Done.";
    public const string FailedImpTitle = "Failed";
    public const string FailedImpMessage = "That did not work. Please try again.";
    public const string CompleteImpTitle = "Complete";
    public const string CompleteImpMessage = "All done for today.";
    public const string PermissionTitle = "Permission";
    public const string PermissionMessage = "Please allow storage access in the settings.";
    public const string PermissionButtonContent = "Settings";
}
