/*
 * An empty component: it adds no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class GUIscript  : MonoBehaviour
{
}
