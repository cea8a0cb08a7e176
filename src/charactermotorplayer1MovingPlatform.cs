/*
 * Holds moving-platform settings and tracking data. Only enabled and the transfer mode (default
 * PermaTransfer) are serialized. The rest are [NonSerialized], so they are not saved and start at
 * their default values.
 */
using System;

[Serializable]
public class charactermotorplayer1MovingPlatform
{
	public bool enabled = true;

	public player1movementtransferOnJump player1movementtransfer = player1movementtransferOnJump.PermaTransfer;

	[NonSerialized]
	public UnityEngine.Transform hitPlatform;

	[NonSerialized]
	public UnityEngine.Transform activePlatform;
	[NonSerialized]
	public UnityEngine.Vector3 activeLocalPoint;
	[NonSerialized]
	public UnityEngine.Vector3 activeGlobalPoint;
	[NonSerialized]
	public UnityEngine.Quaternion activeLocalRotation;
	[NonSerialized]
	public UnityEngine.Quaternion activeGlobalRotation;
	[NonSerialized]
	public UnityEngine.Matrix4x4 lastMatrix;
	[NonSerialized]
	public UnityEngine.Vector3 platformVelocity;
	[NonSerialized]
	public bool newPlatform;
}
