/*
 * Plays the jump sound for Player1 while the CharacterController is grounded. It triggers on the
 * release frame in Normal mode and on the press frame in Atomic mode.
 */
using System;
using UnityEngine;

[Serializable]
public class SaltoOKPlayer1 : MonoBehaviour
{
    /// <summary>
    /// This runs in LateUpdate, after the Update calls that set this frame's NewCon flags.
    /// </summary>
    public virtual void LateUpdate()
    {
        if ((PlayerPrefs.GetString("Controls") == "Normal") && NewCon.actionup && player1.isGrounded)
            saltoAudio.Play();
        if ((PlayerPrefs.GetString("Controls") == "Atomic") && NewCon.actiondown && player1.isGrounded)
            saltoAudio.Play();
    }

    public void Main()
    {
    }

    public CharacterController player1;
    public AudioSource saltoAudio;
    public NewConPlayer1 NewCon;
}
