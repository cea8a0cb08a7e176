using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]
public class FPSInputControllerOneButton : MonoBehaviour
{
	CharacterMotor motor;
	
	int Freno= 0;
	
	public static bool Salto;
	public NewCon NewCon;
	
	// Use this for initialization
	public virtual void Awake()
	{
		motor = GetComponent<CharacterMotor>();
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		// Built from last frame's Freno, so input read below takes effect one frame later.
		Vector3 directionVector = new Vector3(0, 0, Freno);
		// Normal moves while the button is held; Atomic inverts it and moves while released. Any
		// other stored value leaves Freno unchanged.
		if (PlayerPrefs.GetString("Controls") == "Normal")
		{
			if (NewCon.action)
				Freno = 1;
			
			if (!NewCon.action)
				Freno = 0;
		}
		if (PlayerPrefs.GetString("Controls") == "Atomic")
		{
			if (NewCon.action)
				Freno = 0;
			
			if (!NewCon.action)
				Freno = 1;
		}
		
		// Freno is 0 or 1, so the vector is (0,0,0) or (0,0,1) and this scaling leaves it
		// unchanged.
		if (directionVector != Vector3.zero)
		{
			// Get the length of the directon vector and then normalize it
			// Dividing by the length is cheaper than normalizing when we already have the length anyway
			float directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			
			// Make sure the length is no bigger than 1
			directionLength = Mathf.Min(1, directionLength);
			
			// Make the input vector more sensitive towards the extremes and less sensitive in the middle
			// This makes it easier to control slow speeds when using analog sticks
			directionLength = directionLength * directionLength;
			
			// Multiply the normalized direction vector by the modified length
			directionVector = directionVector * directionLength;
		}
		
		if (PlayerPrefs.GetString("Controls") == "Normal")
		{
			// Normal jumps from button release to the next press; if both flags are set in one
			// frame, actiondown wins since it is checked last.
			if (NewCon.actionup)
				Salto = true;
			
			if (NewCon.actiondown)
				Salto = false;
		}
		
		if (PlayerPrefs.GetString("Controls") == "Atomic")
		{
			// Atomic jumps while the button is held, the same moment forward movement stops.
			if (NewCon.action)
				Salto = true;
			
			if (!NewCon.action)
				Salto = false;
		}
		
		// Apply the direction to the CharacterMotor
		motor.inputMoveDirection = transform.rotation * directionVector;
		// Salto is static, so its value is shared by every instance.
		motor.inputJump = Salto;
	}
	
	public virtual void Main(){}
}
