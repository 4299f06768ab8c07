/*
 * Scales the listed UI objects to screen width, treating 1536 pixels as the width where scal is 1,
 * and exposes scal for PinchZoomPan's zoom limits. Start calls ResizeItems once. Each entry may
 * get a uniform scale, and its Y position is either set to 895 × scal or multiplied by scal.
 * Eraser's position is multiplied by scal as well.
 */
using UnityEngine;
using UnityEngine.UI;


public class ResoluationWiseSet : MonoBehaviour
{
    public static ResoluationWiseSet Instance;

    private float referenceScal = 1f;
    private float referencePos = 895f;

    public float scal = 1f;
    public ResetObj[] gameArray;
    public GameObject Eraser;
    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ResizeItems();
    }

    public void ResizeItems()
    {
        // Example: a 768-pixel-wide screen gives scal 0.5, and a 2048-pixel-wide screen gives
        // about 1.33.
        scal = Screen.width * referenceScal / 1536;

        for (int i = 0; i < gameArray.Length; i++)
        {
            if (gameArray[i].IsScaleSet)
            {
                gameArray[i].gameObj.transform.localScale = new Vector3(scal, scal, scal);
            }

            if (gameArray[i].IsPosSet)
            {
                if (gameArray[i].IsScaleSet)
                {
                    Vector3 t_pos = gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition;

                    // Scaled entries get a Y of 895 × scal, so at scal 0.5 their Y becomes 447.5
                    // whatever it was before.
                    gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(t_pos.x, referencePos * scal, t_pos.z);

                }
                else
                {
                    Vector3 t_pos = gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition;
                    // The current Y is multiplied, so each further call to ResizeItems scales it
                    // again: at 0.5, a Y of 100 becomes 50 and then 25.
                    gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(t_pos.x, t_pos.y * scal, t_pos.z);
                }
            }
        }

        if (Eraser!=null)
        {
            var t_pos= Eraser.GetComponent<RectTransform>().anchoredPosition;
            Eraser.GetComponent<RectTransform>().anchoredPosition = t_pos * scal;
        }
    }
   
   
}
