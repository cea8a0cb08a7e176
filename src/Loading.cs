using UnityEngine;

/// <summary>
/// The LOADING scene's script: loads again the level that the menus chose.
/// </summary>
[System.Serializable]
public class Loading : MonoBehaviour
{
    public virtual void Start()
    {
        Application.LoadLevel(SelectedLevel.Level);
    }
}
