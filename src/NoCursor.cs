/*
 * Hides the system mouse cursor once, when the component starts.
 */
using UnityEngine;

[System.Serializable]
public class NoCursor  : MonoBehaviour
{
    public virtual void Start ()
    {
        Screen.showCursor = false;
    }
}
