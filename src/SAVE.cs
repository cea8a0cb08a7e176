/*
 * Declares an empty serializable component that adds no fields or behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SAVE : MonoBehaviour {
}
