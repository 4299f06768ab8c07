using UnityEngine;

public enum AndroidPermission
{
    WRITE_EXTERNAL_STORAGE
}

/// <summary>
/// Asks Android for a permission and opens this app's settings page; the first copy lives across
/// scenes. Off Android both do nothing.
/// </summary>
public class PhoenixAndroidPermission : MonoBehaviour
{
    public static PhoenixAndroidPermission Instance;

    // PackageManager.PERMISSION_GRANTED
    const int PermissionGranted = 0;

    void Awake()
    {
        if (!PlayerManagment.IsOneTimePermissionLoad)
        {
            PlayerManagment.IsOneTimePermissionLoad = true;

            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// Returns true when the permission was missing and a request is now under way.
    /// </summary>
    public bool RequestPermission(AndroidPermission permission)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        string t_permission = "android.permission." + permission;
        AndroidJavaObject activity = CurrentActivity();
        if (activity.Call<int>("checkSelfPermission", t_permission) == PermissionGranted)
        {
            return false;
        }
        activity.Call("requestPermissions", new string[] { t_permission }, 0);
        return true;
    }

    public void AndroidPermissionPage()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        using (AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri"))
        {
            AndroidJavaObject uri = uriClass.CallStatic<AndroidJavaObject>("parse", "package:" + PlayerManagment.BundleId);
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", "android.settings.APPLICATION_DETAILS_SETTINGS", uri);
            CurrentActivity().Call("startActivity", intent);
        }
    }

    static AndroidJavaObject CurrentActivity()
    {
        using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return unity.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
