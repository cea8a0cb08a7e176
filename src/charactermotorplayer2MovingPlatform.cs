/*
 * Holds the moving-platform settings and runtime state for Player2's motor: an enabled switch, a
 * jump-transfer mode that defaults to PermaTransfer, and transforms, points, rotations and
 * velocity. The NonSerialized fields are excluded from Unity serialization, so they are not saved
 * and start at their defaults.
 */
using System;
using UnityEngine;

[Serializable]
public class charactermotorplayer2MovingPlatform
{
    public charactermotorplayer2MovingPlatform()
    {
        enabled = true;
        player2movementtransfer = player2movementtransferOnJump.PermaTransfer;
    }

    public bool enabled;
    public player2movementtransferOnJump player2movementtransfer;
    [NonSerialized] public Transform hitPlatform;
    [NonSerialized] public Transform activePlatform;
    [NonSerialized] public Vector3 activeLocalPoint;
    [NonSerialized] public Vector3 activeGlobalPoint;
    [NonSerialized] public Quaternion activeLocalRotation;
    [NonSerialized] public Quaternion activeGlobalRotation;
    [NonSerialized] public Matrix4x4 lastMatrix;
    [NonSerialized] public Vector3 platformVelocity;
    [NonSerialized] public bool newPlatform;
}
