/*
 * Plays a flip animation and sound on landing, and keeps the object upright at x 0 while airborne
 * or idle; involo carries the airborne state between frames.
 */
using UnityEngine;

[System.Serializable]
public class Capriola : MonoBehaviour 
{	
	
	public CharacterController giocatore;
	
	public AnimationClip hr;
	public AudioSource AudioCapriola;
	private bool involo;

	
	
	void Update()
	{
		
		if (giocatore.isGrounded)
		{
			if(involo)
			{
				// Zero or forward z velocity counts; landing while moving backward skips the flip.
				if (!(giocatore.velocity.z<0)) 
				{	
					animation.Play(hr.name);
					AudioCapriola.Play();
				}
			}
			if (!animation.isPlaying)
			{
				transform.rotation = Quaternion.identity;
				Vector3 temp = transform.position; 
				temp.x = 0; transform.position = temp;
			}
			involo=false;
		}
		if(!giocatore.isGrounded)
		{
			
			involo=true;
			
			transform.rotation = Quaternion.identity;
			Vector3 r = transform.position; 
			r.x = 0; transform.position = r;
		}
		
	}
}
