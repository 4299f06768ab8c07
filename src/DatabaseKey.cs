namespace PhoenixDatabaseKey
{
    /// <summary>
    /// Keys of the values the game keeps in PlayerPrefs.
    /// </summary>
    public enum DatabaseKey
    {
        KLocalNotiAndroidId,
        KLocalNotiAndroidWeekId,
        KHardPopUpVersion,
        KRateUsVersion,
        KIsFirstPurchaseDone,
        KAppInstalledDate,
        KAppInstalledTime,
        KAppUpdatedTime
    }
}
