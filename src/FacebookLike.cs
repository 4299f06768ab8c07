/*
 * On Android, a button handler opens one of two Facebook links from PlayerManagment, depending on
 * whether an installed application's process name matches the Facebook app's package. The package
 * check walks the PackageManager's installed-application list through Unity's Java bridge. A
 * second handler plays the shared button sound through SoundManager.
 */
using UnityEngine;
using AlneZo;

public class FacebookLike : MonoBehaviour
{
    public void FaceookButton()
    {
        // On any other platform the button does nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            // A match opens FbAppAndroidId, presumably meant for the installed app, and no match
            // falls back to FacebookPageLink.
            if(checkPackageAppIsPresent("com.facebook.katana")){
                Application.OpenURL(PlayerManagment.FbAppAndroidId);
            }else{            
                Application.OpenURL(PlayerManagment.FacebookPageLink);
            }
        }
    }

    internal static bool checkPackageAppIsPresent(string package) {

        if (Application.platform == RuntimePlatform.Android)
        {
            // Reaches the current Android activity through UnityPlayer's static field to get its
            // PackageManager.
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject pm = currentActivity.Call<AndroidJavaObject>("getPackageManager");
            // Flag 0 asks for no extra metadata; the result is a Java List that is read through
            // its size and get methods.
            AndroidJavaObject installedApps = pm.Call<AndroidJavaObject>("getInstalledApplications", 0);
            int size = installedApps.Call<int>("size");
            for(int i=0;i<size;i++)
            {
               AndroidJavaObject ApplicationInfo = installedApps.Call<AndroidJavaObject>("get",i);
               // Matches on processName rather than on a package field, and returns on the first
               // equal entry.
               string pack = ApplicationInfo.Get<string>("processName");
               if(pack.CompareTo(package)==0)
               {
                    return true;
               }
            }
           
        }

        // Reached on non-Android platforms and when no installed entry matches.
        return false;
    
    }

    public void ButtonClickSound()
    {
        // Without a SoundManager instance the click stays silent.
        if (SoundManager.Instance == null)
        {
            return;
        }
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonSound, true);
    }
}
