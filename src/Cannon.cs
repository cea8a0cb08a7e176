/*
 * Launches a character along this object's tilt for a short timed shot. A CharacterController
 * entering the trigger starts scatto, which keeps the cannon flag, and the static inacannon, up
 * for lunghezza seconds; meanwhile FixedUpdate moves that controller each physics step and eases
 * the static effect toward blur, then back to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Cannon : MonoBehaviour 
{
	public float lunghezza=0.5f;
	private GameObject player1;
	private CharacterController controller1;
	private GameObject player2;
	private CharacterController controller2;
	public float potenza=50f;
	public float angle ;
	public Vector3 axis = Vector3.zero;
	
	public static float effect;
	
	
	void  Start (){
		// A level loaded again while a shot was under way starts with no shot.
		inacannon=false;
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.GetComponent<CharacterController>() == null) return;
		controller1 = other.gameObject.GetComponent<CharacterController>();
		StartCoroutine (	scatto()	);
	}
	
	
	public static bool inacannon=false;
	
	void FixedUpdate ()
	{
		transform.rotation.ToAngleAxis( out angle, out axis );
		
		if (cannon)
		{
			// Angle is in degrees from ToAngleAxis; at 30 with potenza 50 each step moves 25 up
			// and about 43.3 forward.
			controller1.Move(new Vector3(0,potenza*Mathf.Sin(Mathf.PI * angle / 180),potenza*Mathf.Cos(Mathf.PI * angle / 180)));
			effect=Mathf.Lerp(effect, blur, timeEffect);
		}
		else effect=Mathf.Lerp(effect, 0f, timeEffect);
	}
	
	bool cannon=false;
	public IEnumerator scatto ()
	{
		cannon=true;
		inacannon=true;
		audio.Play();
		yield return new WaitForSeconds (lunghezza);
		cannon=false;
		inacannon=false;
	}
	
	
	public float blur=0.05f;
	public float timeEffect=0.1f;
	
}
