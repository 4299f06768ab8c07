using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMenuHandler : MonoBehaviour
{
    public static UIMenuHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    public void HomeButtonDone()
    {
        SceneManager.LoadScene(PlayerManagment.SceneNames.SceneSelection.ToString());
    }

    /// <summary>
    /// Loads the active scene again with its reset flag set, so that its scripts clear in Awake.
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
