/*
 * While this pimple-tagged trigger stays in contact, lowers the alpha of p's Image by 5 each
 * physics call. After 51 calls it reaches 0, the collider is disabled and the counter is reset to
 * 255.
 */
using System;
using UnityEngine;

public class PimpleOne : MonoBehaviour
{
    public GameObject p;

    float Palpha = 255;

    void OnTriggerStay(Collider other)
    {
        if (gameObject.tag == TagHolder.PimpleTag && p.tag == TagHolder.PimpleTag)
        {

            Palpha -= 5;
            byte t_TempColorA = Convert.ToByte(Palpha);
            p.GetComponent<UnityEngine.UI.Image>().color = new Color32(255, 255, 255, t_TempColorA);

            if (p.GetComponent<UnityEngine.UI.Image>().color.a < 0.01f)
            {
                p.GetComponent<BoxCollider>().enabled = false;
                Palpha = 255;
            }
        }
    }
}
