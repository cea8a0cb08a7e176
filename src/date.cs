/*
 * Logs the current local time, in 12-hour hh:mm:ss form, and the date as MM/dd/yyyy once, when the
 * component starts.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DATE  : MonoBehaviour
{
    public virtual void Start ()
    {
        string h = DateTime.Now.ToString("hh:mm:ss");
        string testo = DateTime.Now.ToString("MM/dd/yyyy");

        Debug.Log(h + " - " + testo);
    }
}
