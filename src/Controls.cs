using UnityEngine;

[System.Serializable]
public class Controls : MonoBehaviour
{
    public bool Normal = true;
    public static bool NormalAtomic = true;


    public virtual void Awake()
    {
        // Copies the inspector value into a static, and into PlayerPrefs "Controls", which every
        // control script reads.
        NormalAtomic= Normal;
        PlayerPrefs.SetString("Controls", Normal ? "Normal" : "Atomic");
         // Keeps this object alive across level loads so the setting persists.
         UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
    }


    public virtual void Main(){}
}
