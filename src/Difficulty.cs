/*
 * Holds a static difficulty level, default 2, and keeps its object across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class Difficulty : MonoBehaviour
{
    public static int difficulty = 2;


    public virtual void Awake()
    {
         UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
    }


    public virtual void Main(){}
}
