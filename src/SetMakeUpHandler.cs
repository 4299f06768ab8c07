/*
 * Puts the inspector-assigned makeup sprites on a face's images at start. When LensIndex is not
 * -1, both eyes also get the matching ArrayManager lens sprite; otherwise the lens images stay as
 * they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMakeUpHandler : MonoBehaviour
{
    public Image Chicks;
    public Image Lip;
    public Image EyeLiner;
    public Image EyeBack;
    public Image RLens;
    public Image LLens;
    public Sprite ChickSprite;
    public Sprite LipSprite;
    public Sprite eyelinerSprite;
    public Sprite eyebackSprite;

    void Start()
    {
        Chicks.sprite = ChickSprite;
        Lip.sprite = LipSprite;
        EyeLiner.sprite = eyelinerSprite;
        EyeBack.sprite = eyebackSprite;

        if (PlayerManagment.LensIndex != -1)
        {
            LLens.sprite = RLens.sprite = ArrayManager.Instance.LensArray[PlayerManagment.LensIndex];
        }
    }
}
