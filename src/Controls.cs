using UnityEngine;

[System.Serializable]
public class Controls : MonoBehaviour
{
    public bool Normal = true;
    public static bool NormalAtomic = true;


    public virtual void Awake()
    {
        // Copies the inspector value into a static so other scripts can read it without a
        // reference.
        NormalAtomic= Normal;
         // Keeps this object alive across level loads so the setting persists.
         UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
    }


    public virtual void Main(){}
}
