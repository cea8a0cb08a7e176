using UnityEngine;

/// <summary>
/// A dot: the runner that enters it adds one to the run's dots and lights ColorScore.
/// </summary>
[System.Serializable]
public class NewScore : MonoBehaviour
{
    public static int bonusPoints;

    public virtual void Start()
    {
        bonusPoints = 0;
    }

    public virtual void OnTriggerEnter()
    {
        bonusPoints = bonusPoints + 1;
        ColorScore.bonus = true;
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
