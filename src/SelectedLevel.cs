/*
 * Holds the chosen level number in a static field that LevelMenu sets to 1 or 2.
 */
using UnityEngine;

[System.Serializable]
public class SelectedLevel  : MonoBehaviour
{
    public static int Level;
}
