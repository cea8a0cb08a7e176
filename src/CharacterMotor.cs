using System;
using UnityEngine;

/// <summary>
/// Drives the runner's CharacterController each physics step from inputMoveDirection and
/// inputJump, which an input controller script sets every frame.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]
[AddComponentMenu("Character/Character Motor")]
public class CharacterMotor : MonoBehaviour
{
	// Does this script currently respond to input?
	public bool canControl = true;

	// The current global direction we want the character to move in.
	[System.NonSerialized]
	public Vector3 inputMoveDirection = Vector3.zero;

	// Is the jump button held down?
	[System.NonSerialized]
	public bool inputJump = false;

	// How much the speed along the ground may change per second; Boost switches it.
	public static float acceleration1 = 10.0f;

	// The speed along the ground when inputMoveDirection has length 1.
	public float maxForwardSpeed = 1000.0f;

	public float gravity = 150.0f;
	public float maxFallSpeed = 100.0f;

	public CharacterMotorJumping jumping = new CharacterMotorJumping();
	public CharacterMotorSliding sliding = new CharacterMotorSliding();

	[System.NonSerialized]
	public Vector3 velocity = Vector3.zero;

	CharacterController controller;

	public virtual void Awake()
	{
		controller = GetComponent<CharacterController>();
	}

	public virtual void FixedUpdate()
	{
		Move(acceleration1, gravity, jumping.enabled, jumping.baseHeight, jumping.extraHeight, ref jumping.jumping, ref jumping.holdingJumpButton, ref jumping.lastStartTime, ref jumping.lastButtonDownTime, ref jumping.jumpDir);
	}

	/// <summary>
	/// One physics step with the given acceleration and gravity; the jump state is passed in so
	/// that each player's motor keeps it in its own jumping settings.
	/// </summary>
	protected void Move(float acceleration, float gravity, bool canJump, float baseHeight, float extraHeight, ref bool isJumping, ref bool holdingJumpButton, ref float lastStartTime, ref float lastButtonDownTime, ref Vector3 jumpDir)
	{
		// The speed along the ground moves toward the wanted one by at most acceleration per second
		Vector3 wanted = canControl ? inputMoveDirection * maxForwardSpeed : Vector3.zero;
		Vector3 change = new Vector3(wanted.x - velocity.x, 0, wanted.z - velocity.z);
		if (change.magnitude > acceleration * Time.deltaTime)
			change = change.normalized * acceleration * Time.deltaTime;
		velocity += change;

		velocity.y = Mathf.Max(velocity.y - gravity * Time.deltaTime, -maxFallSpeed);

		// A press is remembered for a moment, so a jump asked just before landing still happens
		if (!inputJump || !canControl)
		{
			holdingJumpButton = false;
			lastButtonDownTime = -100;
		}
		if (inputJump && lastButtonDownTime < 0 && canControl)
			lastButtonDownTime = Time.time;

		// The speed that rises baseHeight against gravity
		float jumpSpeed = Mathf.Sqrt(2 * baseHeight * gravity);
		if (controller.isGrounded && canJump && canControl && Time.time - lastButtonDownTime < 0.2f)
		{
			isJumping = true;
			holdingJumpButton = true;
			lastStartTime = Time.time;
			lastButtonDownTime = -100;
			jumpDir = Vector3.up;
			velocity.y = jumpSpeed;
		}
		// While the button stays held, gravity is cancelled for as long as it takes to rise extraHeight more
		else if (isJumping && holdingJumpButton && Time.time < lastStartTime + extraHeight / jumpSpeed)
		{
			velocity += jumpDir * gravity * Time.deltaTime;
		}

		controller.Move(velocity * Time.deltaTime);
		if (controller.isGrounded)
		{
			isJumping = false;
			velocity.y = 0;
		}
	}
}
