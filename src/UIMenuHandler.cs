using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMenuHandler : MonoBehaviour
{
    public static UIMenuHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Every Awake of a loaded scene has run by now, so a reset flag holds only for that scene's
    /// Awake.
    /// </summary>
    void Start()
    {
        PlayerManagment.IsSpaReset = PlayerManagment.IsMakeUpReset = PlayerManagment.IsDressUpReset = false;
    }

    public void HomeButton()
    {
        PlayerManagment.NativeType = PlayerManagment.NativePopType.GoHome;
        AlneZo.MobileNativeRequest.NativeRequest();
    }

    public void ResetButton()
    {
        PlayerManagment.NativeType = PlayerManagment.NativePopType.ResetPage;
        AlneZo.MobileNativeRequest.NativeRequest();
    }

    public void HomeButtonDone()
    {
        SceneManager.LoadScene(PlayerManagment.SceneNames.SceneSelection.ToString());
    }

    /// <summary>
    /// Loads the active scene again with its reset flag set, so that its scripts clear in Awake;
    /// Start clears the flag again.
    /// </summary>
    public void ResetButtonDone()
    {
        string t_scene = SceneManager.GetActiveScene().name;
        if (t_scene == PlayerManagment.SceneNames.SpaScene.ToString())
        {
            PlayerManagment.IsSpaReset = true;
        }
        else if (t_scene == PlayerManagment.SceneNames.MakeUpScene.ToString())
        {
            PlayerManagment.IsMakeUpReset = true;
        }
        else if (t_scene == PlayerManagment.SceneNames.DressUpScene.ToString())
        {
            PlayerManagment.IsDressUpReset = true;
        }
        SceneManager.LoadScene(t_scene);
    }
}
