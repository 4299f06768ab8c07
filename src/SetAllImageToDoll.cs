/*
 * Copies the player's saved makeup and outfit choices onto a doll's UI images when the scene
 * starts. Makeup images get sprites assigned in the inspector. Lens and clothing images get
 * sprites looked up in ArrayManager arrays by the indices stored on PlayerManagment. An index of
 * -1 marks an optional item as unchosen: the lenses are then hidden, while shoes, neckless,
 * earring, bracelet and purse keep whatever sprite their image already had. The IsJeans flag
 * decides whether the dress is shown alone or the top and jeans are shown together.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetAllImageToDoll : MonoBehaviour
{
    public Image chicks;
    public Image lip;
    public Image eyeLiner;
    public Image eyeBack;
    public Image rLens;
    public Image lLens;
    [Header("-----------------------")]
    [Space]
    public Image dress;
    public Image top;
    public Image jeans;
    public Image hair;
    public Image purse;
    public Image shoes;
    public Image neckless;
    public Image earring;
    public Image bracelet;
    [Header("-----------------------")]
    [Space]
    public Sprite ChickSprite;
    public Sprite LipSprite;
    public Sprite eyelinerSprite;
    public Sprite eyebackSprite;

    void Start()
    {
        chicks.sprite = ChickSprite;
        lip.sprite = LipSprite;
        eyeLiner.sprite = eyelinerSprite;
        eyeBack.sprite = eyebackSprite;

        if(PlayerManagment.LensIndex==-1)
        {
            rLens.gameObject.SetActive(false);
            lLens.gameObject.SetActive(false);
        }
        else
        {
            // Both eyes take the same lens sprite from one index.
            lLens.sprite = rLens.sprite = ArrayManager.Instance.LensArray[PlayerManagment.LensIndex];
        }
        
        // Dress, top and jeans are unchecked and all get a sprite, including the ones that the
        // IsJeans switch below hides.
        dress.sprite = ArrayManager.Instance.dressArray[PlayerManagment.dressIndx];
        top.sprite = ArrayManager.Instance.topArray[PlayerManagment.topIndx];
        jeans.sprite = ArrayManager.Instance.jeansArray[PlayerManagment.jeansIndx];
        

        hair.sprite = ArrayManager.Instance.hairArray[PlayerManagment.hairIndx];

        if (PlayerManagment.shoesIndx != -1)
        {
            shoes.sprite = ArrayManager.Instance.shoesArray[PlayerManagment.shoesIndx];
        }

        if (PlayerManagment.necklessIndx != -1)
        {
            neckless.sprite = ArrayManager.Instance.necklessArray[PlayerManagment.necklessIndx];
        }

        if (PlayerManagment.earringIndx != -1)
        {
            earring.sprite = ArrayManager.Instance.earringArray[PlayerManagment.earringIndx];
        }

        if (PlayerManagment.braceletIndx != -1)
        {
            bracelet.sprite = ArrayManager.Instance.braceletArray[PlayerManagment.braceletIndx];
        }

        if (PlayerManagment.purseIndx != -1)
        {
            purse.sprite = ArrayManager.Instance.purseArray[PlayerManagment.purseIndx];
        }

        // Both sets of images are switched explicitly, so only one outfit style shows whatever
        // their starting state was.
        if (!PlayerManagment.IsJeans)
        {
            dress.gameObject.SetActive(true);
            top.gameObject.SetActive(false);
            jeans.gameObject.SetActive(false);
        }
        else
        {
            dress.gameObject.SetActive(false);
            top.gameObject.SetActive(true);
            jeans.gameObject.SetActive(true);
        }
        // Called only after every image has its sprite and visibility.
        PhoenixCrossPromo.Instance.ShowCrossPromoUI();
    }
}
