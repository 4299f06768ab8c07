using UnityEngine;

/// <summary>
/// State of the marketing task that decides whether a closed or tapped interstitial is reported.
/// </summary>
public static class MarketingScript
{
    /// <summary>Raw PlayerPrefs keys, read through DatabaseScript.GetDataWithoutKey.</summary>
    public const string KInterstitialCount = "KInterstitialCount";
    public const string KMTodayAPI = "KMTodayAPI";

    internal const string ClickPackage = "com.example.marketingclick";

    public static int MarketInterCount = 0;
    public static bool TodayTaskAvailable = false;
    public static bool IsTaskErrorCorrection = false;
    public static bool IsImpression = false;
    public static string ImpressionUTC = string.Empty;

    /// <summary>
    /// Whether the marketing click app is installed; always false off Android.
    /// </summary>
    public static bool checkClickPackageAppIsPresent()
    {
        return FacebookLike.checkPackageAppIsPresent(ClickPackage);
    }

    /// <summary>
    /// Counts one impression in the count stored under KInterstitialCount.
    /// </summary>
    public static void ImpressionShow()
    {
        string t_count = PlayerPrefs.GetString(KInterstitialCount);
        int t_value = t_count == string.Empty ? 0 : System.Convert.ToInt32(t_count);
        PlayerPrefs.SetString(KInterstitialCount, (t_value + 1).ToString());
    }
}
