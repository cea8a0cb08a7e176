/*
 * Moves a CharacterController each physics step, reading new input and jumps only while the
 * previous move touched ground.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (CharacterController))]
public class FPSWalker : MonoBehaviour
{
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	Vector3 moveDirection= Vector3.zero;
	bool grounded= false;
	
	public virtual void  FixedUpdate (){
	    if (grounded) {
	        moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection=transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton ("Jump"))
                moveDirection.y = jumpSpeed;
	        
	    } 
	    // Gravity is applied every step, also in the air, so the fall keeps speeding up until a
	    // grounded step rebuilds the vector.
	    moveDirection.y -= gravity * Time.deltaTime;
	    CharacterController controller = GetComponent<CharacterController>();
	    CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
	    // This move's collision flags decide whether input is read next step.
	    grounded = ((flags & CollisionFlags.CollidedBelow) != 0);
	}
	
	public virtual void Main(){}
}
