/*
 * Plays the Animator of a pimple-tagged collider while this pimple-tagged tool overlaps it.
 */
using UnityEngine;

public class PimpleRemoverTool : MonoBehaviour
{
    public static PimpleRemoverTool Instance;

    public GameObject[] pimpleImg;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The Animator is enabled again on every physics step of contact; OnTriggerExit disables it,
    /// so the animation stops advancing once the tool leaves.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (gameObject.tag == TagHolder.PimpleTag && other.gameObject.tag == TagHolder.PimpleTag)
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (gameObject.tag == TagHolder.PimpleTag && other.gameObject.tag == TagHolder.PimpleTag)
        {
            other.gameObject.GetComponent<Animator>().enabled=false;
        }
    }

}
