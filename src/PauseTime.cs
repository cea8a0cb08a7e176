using UnityEngine;

/// <summary>
/// The button "Pause" stops time, and pressing it again lets it run.
/// </summary>
[System.Serializable]
public class PauseTime : MonoBehaviour
{
    public static bool paused;

    public virtual void Start()
    {
        paused = false;
    }

    public virtual void Update()
    {
        if (Input.GetButtonDown("Pause"))
        {
            paused = !paused;
            Time.timeScale = paused ? 0 : 1;
        }
    }
}
