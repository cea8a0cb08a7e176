/*
 * Maps the Player2 button to forward movement and jumping on CharacterMotorPlayer2, the same way
 * as the Player1 controller. Each Update reads NewConPlayer2, applies the "Normal" or inverted
 * "Atomic" mapping from PlayerPrefs, and writes the result to the motor found in Awake.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterMotorPlayer2))]
[AddComponentMenu("Character/FPS Input Controller")]
public class FPSInputControllerOneButtonPlayer2 : MonoBehaviour
{
    public FPSInputControllerOneButtonPlayer2()
    {
        player1 = true;
    }

    public virtual void Awake()
    {
        motor = GetComponent<CharacterMotorPlayer2>();
    }

    public virtual void Update()
    {
        // This vector is built before Freno is refreshed, so it carries the previous frame's
        // button state. An unrecognised Controls value leaves Freno and Salto as they were.
        var vector = new Vector3(0f, 0f, Freno);
        if (PlayerPrefs.GetString("Controls") == "Normal")
        {
            if (NewCon.action) Freno = 1;
            if (!NewCon.action) Freno = 0;
        }

        if (PlayerPrefs.GetString("Controls") == "Atomic")
        {
            if (NewCon.action) Freno = 0;
            if (!NewCon.action) Freno = 1;
        }

        // With a 0-or-1 z component the magnitude is 1, and dividing, clamping and squaring each
        // leave it at 1. The vector comes out unchanged.
        if (vector != Vector3.zero)
        {
            var magnitude = vector.magnitude;
            vector /= magnitude;
            magnitude = Mathf.Min(1f, magnitude);
            magnitude *= magnitude;
            vector *= magnitude;
        }

        if (PlayerPrefs.GetString("Controls") == "Normal")
        {
            // In Normal mode a jump is requested from the release frame until the next press. In
            // Atomic mode Salto simply follows the held button. Salto is a static field shared by
            // all instances.
            if (NewCon.actionup) Salto = true;
            if (NewCon.actiondown) Salto = false;
        }

        if (PlayerPrefs.GetString("Controls") == "Atomic")
        {
            if (NewCon.action) Salto = true;
            if (!NewCon.action) Salto = false;
        }

        // The vector is local forward, and rotating it by the transform gives the world direction.
        motor.inputMoveDirection = (transform.rotation*vector);
        motor.inputJump = Salto;
    }

    public void Main()
    {
    }

    CharacterMotorPlayer2 motor;
    int Freno;
    public static bool Salto;
    public NewConPlayer2 NewCon;
    public bool player1;
}
