/*
 * Survives scene loads and holds a static user id, initially 1.
 */
using UnityEngine;
using System;


[System.Serializable]
public class login_script : MonoBehaviour
{

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    public static int user_id_volatile = 1;
}
