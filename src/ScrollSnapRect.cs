using UnityEngine;

/// <summary>
/// Sits on the makeup list's ScrollRect; the drawing tools turn its horizontal scrolling off while
/// a tool is held.
/// </summary>
public class ScrollSnapRect : MonoBehaviour
{
    public static ScrollSnapRect Instance;

    void Awake()
    {
        Instance = this;
    }
}
