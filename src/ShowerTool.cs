/*
 * Enables the Animator on a Player-tagged collider while it stays inside this trigger and disables
 * it on exit. A Responed tag on this object blocks only the enabling.
 */
using UnityEngine;

public class ShowerTool : MonoBehaviour
{
    private void OnTriggerStay(Collider other)
    {
        if (gameObject.tag =="Responed")
        {
            return;
        }
        if (other.gameObject.tag == "Player" && !other.gameObject.GetComponent<Animator>().enabled)
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<Animator>().enabled = false;
        }
    }
}
