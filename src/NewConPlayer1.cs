/*
 * Polls one input button each frame and exposes held, press-frame and release-frame flags for the
 * other Player1 scripts to read. The axis name comes from the button field, which defaults to
 * "Player1".
 */
using System;
using UnityEngine;

[Serializable]
public class NewConPlayer1 : MonoBehaviour
{
    public virtual void Update()
    {
        // While Restart, Pause, Exit or Mute is held, nothing updates, so every flag keeps its
        // previous frame's value.
        if ((!Input.GetButton("Restart")) && !Input.GetButton("Pause") && !Input.GetButton("Exit") &&
            (!Input.GetButton("Mute")))
        {
            if (Input.GetButtonDown(button))
                actiondown = true;
            else
                actiondown = false;
            if (Input.GetButton(button))
            {
                action = true;
                checkdown = true;
            }
            else
            {
                action = false;
                // checkdown remembers that the button was held, so actionup is true for exactly
                // one frame after release.
                if (checkdown)
                {
                    actionup = true;
                    checkdown = false;
                }
                else
                    actionup = false;
            }
        }
    }

    public void Main()
    {
    }

    public bool actionup;
    public bool actiondown;
    public bool action;
    public bool checkdown;
    public bool menu;
    public string button = "Player1";
}
