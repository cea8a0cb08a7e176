using System;
using UnityEngine;

/// <summary>
/// Player2's motor: CharacterMotor's rules with statics and settings of its own, so that
/// BoostPlayer2 and GravityJumpPlayer2 never touch the other racer.
/// </summary>
[Serializable]
[AddComponentMenu("Character/Character Motor Player2")]
public class CharacterMotorPlayer2 : CharacterMotor
{
    public new static float acceleration1 = 10f;
    public static float gravity1 = 150f;

    public new charactermotorplayer2Jumping jumping = new charactermotorplayer2Jumping();
    public new charactermotorplayer2Sliding sliding = new charactermotorplayer2Sliding();
    public charactermotorplayer2MovingPlatform movingPlatform = new charactermotorplayer2MovingPlatform();

    public override void FixedUpdate()
    {
        Move(acceleration1, gravity1, jumping.enabled, jumping.baseHeight, jumping.extraHeight, ref jumping.jumping, ref jumping.holdingJumpButton, ref jumping.lastStartTime, ref jumping.lastButtonDownTime, ref jumping.jumpDir);
    }
}
