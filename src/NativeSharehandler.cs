using System.IO;
using UnityEngine;

/// <summary>
/// Captures the screen to a file and shares it with the platform's share message.
/// </summary>
public class NativeSharehandler : MonoBehaviour
{
    public static NativeSharehandler Instance;

    string ScreenShotPath;

    void Awake()
    {
        Instance = this;
    }

    public void CaptureScreenShot()
    {
        ScreenShotPath = Path.Combine(Application.persistentDataPath, "ScreenShot.png");
        ScreenCapture.CaptureScreenshot(ScreenShotPath);
    }

    public void Share()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            MobileNativeShare.ShareText(PlayerManagment.shareMsgAndroid, ScreenShotPath);
        }
        else
        {
            MobileNativeShare.ShareText(PlayerManagment.shareMsgiOS, ScreenShotPath);
        }
    }
}
