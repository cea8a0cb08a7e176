/*
 * Plays the jump clip once each time the character leaves the ground, and re-arms after landing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AnimazioneSalto : MonoBehaviour {
	public CharacterController giocatore;
	public AnimationClip salto;
	private int volo = 1;
	
	void Update () {
		if(giocatore.isGrounded)
			volo = 0;
		if( !giocatore.isGrounded && !animation.isPlaying && volo==0 ) {
			animation.Play(salto.name);
			volo = 1;
		}
	}
}
