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
		
		bool jz = true;
		if (giocatore.isGrounded)
		{
			if(involo == jz)
			{
				if (!(giocatore.velocity.z<0)) 
				{	
					animation.Play(hr.name);
					AudioCapriola.Play();
				}
			}
			if (!animation.isPlaying)
			{
				transform.rotation = Quaternion.identity;
				int in1 = 0;
				Vector3 temp = transform.position; 
				temp.x = in1; transform.position = temp;
			}
			involo=false;
		}
		if(!giocatore.isGrounded)
		{
			
			involo=true;
			
			transform.rotation = Quaternion.identity;
			int i = 0;
			Vector3 r = transform.position; 
			r.x = i; transform.position = r;
		}
		
	}
}
