using UnityEngine;

/// <summary>
/// The number of the active menu; the menu scene always starts on PlayMenu's.
/// </summary>
[System.Serializable]
public class CurrentMenu : MonoBehaviour
{
    public static int number = 2;

    public virtual void Awake()
    {
        number = 2;
    }
}
