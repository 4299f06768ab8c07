/*
 * Captures what the main camera draws into a sprite, shows it in a preview panel, and shares
 * through NativeSharehandler. Screenshot turns off tap-to-close, starts the native capture, hides
 * the close buttons and promo, stops the menu animator, then starts CRCaptureScreenshot. The
 * coroutine renders Camera.main into a temporary RenderTexture and copies it into
 * CapturedScreenshot. It then shows the sprite, disables zoom, switches PinchZoomPan's canvas to
 * ScreenSpaceCamera and restores the hidden UI. After that, CloseSSDelay re-enables tap-to-close
 * 1.5 seconds later. CloseSSPanel re-enables zoom and, in ReadyScene, shows the banner and returns
 * the canvas to overlay mode, then calls PhoenixAds.AlternativeInterstitialAds(false).
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using UnityEngine.UI;
using AlneZo;

public class ScreenShotAndShare : MonoBehaviour
{
    public static ScreenShotAndShare Instance;
    public Image ScreenShotImage;
    public GameObject ScreenShotPanel;
    public GameObject[] CloseOtherBtn;
    public GameObject MenuPanel;
    public GameObject TapClosePanel;
    public GameObject PhoenixPromo;

    private void Awake()
    {
        Instance = this;
    }

    public void Screenshot()
    {
        // Tap-to-close stays off until 1.5 seconds after the capture ends, so a tap during the
        // capture cannot close the panel.
        TapClosePanel.GetComponent<Button>().enabled = false;
        NativeSharehandler.Instance.CaptureScreenShot();
        StartCoroutine(CRCaptureScreenshot());

        MenuPanel.GetComponent<Animator>().enabled = false;
        for(int i=0;i<CloseOtherBtn.Length;i++)
        {
            // Setting alpha to 0 hides the buttons in the capture while leaving their objects
            // active; the coroutine sets them back to 255.
            CloseOtherBtn[i].GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }

        if (PhoenixPromo != null)
        {
            PhoenixPromo.SetActive(false);
        }
    }

    public Texture2D CapturedScreenshot { get; private set; }

    IEnumerator CRCaptureScreenshot()
    {

        // The coroutine waits for this frame's rendering to finish before redrawing the camera
        // into its own target.
        yield return new WaitForEndOfFrame();

        RenderTexture tempRT = RenderTexture.GetTemporary(Screen.width, Screen.height);

        // Camera.main must exist. Screen Space - Overlay canvases are not drawn into a camera's
        // target texture.
        Camera.main.targetTexture = tempRT;
        Camera.main.Render();

        yield return null;

        Camera.main.targetTexture = null;

        yield return null;

        // ReadPixels copies from RenderTexture.active, so tempRT must be active here; it is set
        // back to null right after.
        RenderTexture.active = tempRT;

        // The last capture's sprite is destroyed; a new one is made below.
        if (ScreenShotImage.sprite != null && ScreenShotImage.sprite.texture == CapturedScreenshot)
            Destroy(ScreenShotImage.sprite);

        // The texture is reused while the screen keeps its size, and made again when the size changes.
        if (CapturedScreenshot == null || CapturedScreenshot.width != tempRT.width || CapturedScreenshot.height != tempRT.height)
            CapturedScreenshot = new Texture2D(tempRT.width, tempRT.height, TextureFormat.RGB24, false);

        CapturedScreenshot.ReadPixels(new Rect(0f, 0f, tempRT.width, tempRT.height), 0, 0);
        CapturedScreenshot.Apply();
        RenderTexture.active = null;

        // A temporary texture from GetTemporary must be returned with ReleaseTemporary once its
        // pixels are copied.
        RenderTexture.ReleaseTemporary(tempRT);

        Texture2D texture = CapturedScreenshot;
        // A new sprite is made for each capture; the last one was destroyed above.
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        ScreenShotImage.sprite = sprite;
        ScreenShotPanel.SetActive(true);

        PlayerManagment.isZoomEnable = false;

        CommonScript.Instance.ResetButtonClickPress();

        if (PinchZoomPan.Instance)
        {
            PinchZoomPan.Instance.canvas.renderMode = RenderMode.ScreenSpaceCamera;
        }

        for (int i = 0; i < CloseOtherBtn.Length; i++)
        {
            CloseOtherBtn[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }

        if (PhoenixPromo != null)
        {
            PhoenixPromo.SetActive(true);
        }

        MenuPanel.GetComponent<Animator>().enabled = true;

        StartCoroutine(CloseSSDelay());
    }


    public void TaptoShare()
    {
		ShareButton();
	  }

    public void ShareButton()
    {
        // Sharing is skipped only in the Windows editor; other platforms, including other editors,
        // still call Share.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            NativeSharehandler.Instance.Share();
        }
    }

    public void CloseSSPanel()
    {
        ScreenShotPanel.SetActive(false);
        PlayerManagment.isZoomEnable = true;

        // Matches only when the active scene's name equals the enum member name exactly.
        if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.ReadyScene.ToString())
        {
            PhoenixAds.Instance.ShowBanner();
            PinchZoomPan.Instance.canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        }

        PhoenixAds.Instance.AlternativeInterstitialAds(false);
    }

   IEnumerator CloseSSDelay()
    {
        // This delay starts when the capture finishes, not when Screenshot is called.
        yield return new WaitForSeconds(1.5f);
        TapClosePanel.GetComponent<Button>().enabled = true;
    }
   }
