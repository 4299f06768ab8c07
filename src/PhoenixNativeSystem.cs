/*
 * Decides when to show native popups such as rating and more games. Each request sets
 * PlayerManagment.NativeType and then calls MobileNativeRequest.NativeRequest, which takes no
 * arguments, so the popup kind travels through that static field. Awake keeps the first instance
 * across scenes through a static once-flag. NotPlayingUntilRateUs blocks play with a compulsory
 * rating popup when IsRateAfterPlayGame finds it due. IsRateAfterPlayGame measures seconds since a
 * first-run tick count it stores itself, and skips the popup if this app version is already
 * recorded as rated.
 */
using PhoenixDatabaseKey;
using AlneZo;
using System;
using UnityEngine;

public class PhoenixNativeSystem : MonoBehaviour
{
    public static PhoenixNativeSystem Instance;

    private void Awake()
    {
        if (!PlayerManagment.IsOneTimeRatingLoad)
        {
            Instance = this;
            DontDestroyOnLoad(this);
            PlayerManagment.IsOneTimeRatingLoad = true;
        }
    }

  
    public void RateUsButton()
    {
        if (!CommonScript.Instance.IsInternetConnected())
        {
            return;
        }

        PlayerManagment.NativeType = PlayerManagment.NativePopType.RatingButton;
        MobileNativeRequest.NativeRequest();
    }


    public void MoreGamesButton()
    {
        PlayerManagment.NativeType = PlayerManagment.NativePopType.MoreGamesShow;

        MobileNativeRequest.NativeRequest();
    }

    
    /// <summary>
    /// Returns false after requesting the compulsory rating when it is due and some network is
    /// reachable; true means play may go on.
    /// </summary>
    public bool NotPlayingUntilRateUs(){
        if (IsRateAfterPlayGame() && Application.internetReachability != NetworkReachability.NotReachable)
        {
            PlayerManagment.NativeType = PlayerManagment.NativePopType.CompulsoryRating;
            MobileNativeRequest.NativeRequest();

            return false;
        }
        return true;
    }


    /// <summary>
    /// True only when KIsFirstPurchaseDone is empty, the rated version differs from
    /// Application.version, and either isStore is set or KAppInstalledDate differs from today in
    /// DateFormat. Example: rated on 1.0, now 1.1, isStore false, stored date yesterday gives true;
    /// a stored date of today gives false.
    /// </summary>
    public bool IsRateUsAgain(bool isStore)
    {
        string t_isRateUsBefore = DatabaseScript.GetData(DatabaseKey.KIsFirstPurchaseDone);

        if (t_isRateUsBefore == string.Empty)
        {
            string t_RateUsVersion = DatabaseScript.GetData(DatabaseKey.KRateUsVersion);
            if (t_RateUsVersion == Application.version)
            {
                return false;
            }

            if (isStore)
            {
                return true;
            }

            t_RateUsVersion = DatabaseScript.GetData(DatabaseKey.KAppInstalledDate);

            if (t_RateUsVersion != DateTime.Now.ToString(CommonMonoBehaviour.DateFormat))
            {
                return true;
            }

            return false;
        }

        return false;
    }

    private bool IsRateAfterPlayGame()
    {
        // When the package check and the storage permission request both return true, the
        // compulsory rating is skipped.
        if (MarketingScript.checkClickPackageAppIsPresent() && PhoenixAndroidPermission.Instance.RequestPermission(AndroidPermission.WRITE_EXTERNAL_STORAGE))
        {
            return false;
        }

        // On the first call the current ticks are stored, so later calls measure elapsed time from
        // that moment.
        string t_AppInstalledTime = DatabaseScript.GetData(DatabaseKey.KAppInstalledTime);
        if (t_AppInstalledTime == string.Empty)
        {
            t_AppInstalledTime = DateTime.Now.Ticks.ToString();

            DatabaseScript.SetData(DatabaseKey.KAppInstalledTime, t_AppInstalledTime);
        }

        DateTime t_InstalledTime = new DateTime(Convert.ToInt64(t_AppInstalledTime));

        // An empty interval falls back to the remove-ads popup interval before it is parsed.
        if (PlayerManagment.RateCompulsoryTimeSec == string.Empty)
        {
            PlayerManagment.RateCompulsoryTimeSec = CommonMonoBehaviour.RemoveAdsPopupIntervalTimeInSeconds;
        }

        // Example: interval "3600" with first run stored two hours ago gives 7200 >= 3600, so the
        // version checks follow.
        if (DateTime.Now.Subtract(t_InstalledTime).TotalSeconds >= Convert.ToDouble(PlayerManagment.RateCompulsoryTimeSec))
        {
            string t_RateUsVersion = DatabaseScript.GetData(DatabaseKey.KRateUsVersion);
            if (t_RateUsVersion == Application.version)
            {
                return false;
            }

            // KAppUpdatedTime holds ticks; when it is set, the same interval must also have passed
            // since that time.
            t_RateUsVersion = DatabaseScript.GetData(DatabaseKey.KAppUpdatedTime);
            if (t_RateUsVersion == string.Empty)
            {
                // new user or new version play game after time interval.
                return true;
            }

            DateTime t_LastRateUsTime = new DateTime(Convert.ToInt64(t_RateUsVersion));

            if (DateTime.Now.Subtract(t_LastRateUsTime).TotalSeconds >= Convert.ToDouble(PlayerManagment.RateCompulsoryTimeSec))
            {
                return true;
            }

            return false;
        }

        return false;
    }
}
