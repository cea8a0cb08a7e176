using UnityEngine;
using System;

[System.Serializable]
public class DATE  : MonoBehaviour
{
    public virtual void Start ()
    {
        string h = DateTime.Now.ToString("hh:mm:ss");
        string testo = DateTime.Now.ToString("MM/dd/yyyy");

        int currentMonth = DateTime.Now.Month;
        int currentday = DateTime.Now.Day;
        int currentyear = DateTime.Now.Year;

        Debug.Log(h + " - " + testo);
    }
}
