/*
 * Holds slide settings for Player2's motor: an enabled switch, slidingSpeed 15, sidewaysControl 1
 * and speedControl 0.4. Serializable lets Unity save them as a group.
 */
using System;
using UnityEngine;

[Serializable]
public class charactermotorplayer2Sliding
{
    public charactermotorplayer2Sliding()
    {
        enabled = true;
        slidingSpeed = 15f;
        sidewaysControl = 1f;
        speedControl = 0.4f;
    }

    public bool enabled;
    public float slidingSpeed;
    public float sidewaysControl;
    public float speedControl;
}
