using UnityEngine;

/// <summary>
/// One object that ResoluationWiseSet scales, places, or both.
/// </summary>
[System.Serializable]
public class ResetObj
{
    public GameObject gameObj;
    public bool IsScaleSet;
    public bool IsPosSet;
}
