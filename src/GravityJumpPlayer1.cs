/*
 * Switches CharacterMotorPlayer1's static gravity between 150 and 30000 and toggles a particle
 * emitter. Each physics step, being grounded resets to normal gravity, then the "Controls"
 * preference decides when a held or released NewConPlayer1 button gives the airborne high-gravity
 * dive.
 */
using System;
using UnityEngine;

[Serializable]
public class GravityJumpPlayer1 : MonoBehaviour
{
    public virtual void FixedUpdate()
    {
        // This runs first, but the mode checks below can override it. A grounded player never
        // reaches 30000, because those branches also require not being grounded.
        if (check.isGrounded)
        {
            CharacterMotorPlayer1.gravity1 = 150f;
            effect.emit = false;
        }

        if (PlayerPrefs.GetString("Controls") == "Normal")
        {
            if (!NewCon.action)
            {
                CharacterMotorPlayer1.gravity1 = 150f;
                effect.emit = false;
            }

            // Normal: holding the button while airborne applies heavy gravity and shows the
            // effect. Atomic below does the reverse, applying it while the button is released.
            if (NewCon.action && (!check.isGrounded))
            {
                CharacterMotorPlayer1.gravity1 = 30000f;
                effect.emit = true;
            }
        }

        if (PlayerPrefs.GetString("Controls") == "Atomic")
        {
            if (NewCon.action)
            {
                CharacterMotorPlayer1.gravity1 = 150f;
                effect.emit = false;
            }

            if ((!NewCon.action) && !check.isGrounded)
            {
                CharacterMotorPlayer1.gravity1 = 30000f;
                effect.emit = true;
            }
        }
    }

    public void Main()
    {
    }

    public ParticleEmitter effect;
    public CharacterController check;
    public NewConPlayer1 NewCon;
}
