/*
 * Restores normal game speed on start by setting Time.timeScale back to 1.
 */
using UnityEngine;

[System.Serializable]
public class ResetTime  : MonoBehaviour
{
    public virtual void Start ()
    {
        Time.timeScale = 1;
    }
}
