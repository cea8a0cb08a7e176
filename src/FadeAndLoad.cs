using UnityEngine;

/// <summary>
/// The level's finish: impatto turns 1 when the runner passes through it.
/// </summary>
[System.Serializable]
public class FadeAndLoad : MonoBehaviour
{
    public int impatto;

    public virtual void OnTriggerEnter()
    {
        impatto = 1;
    }
}
