/*
 * Spins this object around direction1, which is up by default, in its own local space at 10
 * degrees per second for a unit vector.
 */
using UnityEngine;

[System.Serializable]
public class Rotate  : MonoBehaviour
{
    public Vector3 direction1;

    public Rotate ()
    {
        direction1 = Vector3.up;
    }

    public virtual void Update ()
    {
        transform.Rotate(direction1 * Time.deltaTime * 10);
    }
}
