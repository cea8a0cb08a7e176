/*
 * Holds the second player's jump settings and state. Because jumping is [NonSerialized], it is not
 * saved, and lastButtonDownTime starts at -100.
 */
using System;

[Serializable]
public class charactermotorplayer2Jumping
{
	public bool enabled = true;

	public float baseHeight = 1.0f;
	public float extraHeight = 4.1f;
	public float perpAmount;
	public float steepPerpAmount = 0.5f;

	[NonSerialized]
	public bool jumping;
	
	public bool holdingJumpButton;

	public float lastStartTime;
	public float lastButtonDownTime = -100;
	public UnityEngine.Vector3 jumpDir = UnityEngine.Vector3.up;
}
