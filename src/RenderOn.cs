/*
 * Turns this object's renderer on when it starts, making the object visible.
 */
using UnityEngine;

[System.Serializable]
public class RenderOn  : MonoBehaviour
{
    public virtual void Start ()
    {
        transform.renderer.enabled = true;
    }
}
