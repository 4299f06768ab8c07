/*
 * While this powder-tagged object stays in a trigger with another powder-tagged one, raises that
 * object's Image grey level by 1 per physics call, up to 255. From the default of 225 this takes
 * 30 calls.
 */
using System;
using UnityEngine;

public class PowderTool : MonoBehaviour
{
    public static PowderTool Instance;

    public GameObject body;

    public int dollcolor = 225;

    private void Awake()
    {
        Instance = this;
    }

    void OnTriggerStay(Collider other)
    {
        if (gameObject.tag == TagHolder.PowderTag && other.gameObject.tag == TagHolder.PowderTag && dollcolor!= 255)
        {

            dollcolor++;
            byte t_TempDollColor = Convert.ToByte(dollcolor);
            other.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color32(t_TempDollColor, t_TempDollColor, t_TempDollColor, 255);

        }

    }
}
