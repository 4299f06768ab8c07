/*
 * Shows the chosen contact lens on both eyes and animates the lens picker's scrollbar. Awake
 * restores the lens saved in PlayerManagment.LensIndex, where -1 means none, unless a makeup reset
 * is pending. ChangeImageTool swaps the lens and plays effects, and ResetImage clears it.
 * OpenLensPanel starts a scroll that Update then drives through the shared
 * PlayerManagment.IsLensScroll flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LensChangeImageHandler : MonoBehaviour
{
    public static LensChangeImageHandler Instance;
    public Image RLens, LLens;

    public GameObject LensPanel;
    public Scrollbar LensScrollbar;
    /// <summary>
    /// True until the panel's scroll animation starts. Update sets it again whenever the panel is
    /// hidden, so each reopen replays the animation once.
    /// </summary>
    bool IsLensPanel = true;

    private void Awake()
    {
        Instance = this;
        if (PlayerManagment.IsMakeUpReset)
        {
            ResetImage();
        }
        else if (PlayerManagment.LensIndex != -1)
        {
            RLens.sprite = LLens.sprite = ArrayManager.Instance.LensArray[PlayerManagment.LensIndex];
        }
    }

    public void ResetImage()
    {
        RLens.gameObject.SetActive(false);
        LLens.gameObject.SetActive(false);
        PlayerManagment.LensIndex = -1;
    }

    public void OpenLensPanel()
    {
        LensPanel.SetActive(true);
        if (IsLensPanel)
        {
            IsLensPanel = false;
            StartCoroutine(LensScrollbarValue());
        }
    }

    IEnumerator LensScrollbarValue()
    {
        // A zero-second wait still resumes on a later frame, so the reset to 0 happens after the
        // panel has been activated.
        yield return new WaitForSeconds(0f);
        LensScrollbar.value = 0;
        PlayerManagment.IsLensScroll = true;
    }

    private void Update()
    {
        if (PlayerManagment.IsLensScroll)
        {
            // Each frame closes deltaTime*10 of the remaining gap to 1. At 60 fps that is about a
            // sixth, so 0 becomes about 0.167 after one frame, and the flag clears once the value
            // passes 0.99999.
            LensScrollbar.value = Mathf.Lerp(LensScrollbar.value, 1, Time.deltaTime * 10);
            if (LensScrollbar.value >= 0.99999)
            {
                PlayerManagment.IsLensScroll = false;
            }
        }

        if (!LensPanel.activeSelf)
        {
            IsLensPanel = true;
        }
    }

    public void ChangeImageTool(int imageIndex)
    {
        // Picking the lens already worn does nothing, so the effects and sound replay only on a
        // real change.
        if (PlayerManagment.LensIndex != imageIndex)
        {
            RLens.gameObject.SetActive(true);
            LLens.gameObject.SetActive(true);
            PlayerManagment.LensIndex = imageIndex;
            RLens.sprite = LLens.sprite = ArrayManager.Instance.LensArray[PlayerManagment.LensIndex];

            RLens.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            LLens.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            RLens.gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
            LLens.gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
            AlneZo.SoundManager.Instance.PlaySound(AlneZo.SoundManager.Instance.ParticleSound, true, 1f);
        }
    }
}
