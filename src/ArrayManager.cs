using UnityEngine;

/// <summary>
/// The sprites the doll can wear; the first copy lives across scenes.
/// </summary>
public class ArrayManager : MonoBehaviour
{
    public static ArrayManager Instance;

    public Sprite[] LensArray;
    public Sprite[] dressArray;
    public Sprite[] topArray;
    public Sprite[] jeansArray;
    public Sprite[] hairArray;
    public Sprite[] shoesArray;
    public Sprite[] necklessArray;
    public Sprite[] earringArray;
    public Sprite[] braceletArray;
    public Sprite[] purseArray;

    void Awake()
    {
        if (!PlayerManagment.IsArrayManager)
        {
            PlayerManagment.IsArrayManager = true;

            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
    }
}
