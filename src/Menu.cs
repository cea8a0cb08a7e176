/*
 * Component whose per-frame Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Menu  : MonoBehaviour
{
    public virtual void Update ()
    {
    }
}
