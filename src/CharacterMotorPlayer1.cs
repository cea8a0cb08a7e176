using System;
using UnityEngine;

/// <summary>
/// Player1's motor: CharacterMotor's rules with statics and settings of its own, so that
/// BoostPlayer1 and GravityJumpPlayer1 never touch the other racer.
/// </summary>
[Serializable]
[AddComponentMenu("Character/Character Motor Player1")]
public class CharacterMotorPlayer1 : CharacterMotor
{
    public new static float acceleration1 = 10f;
    public static float gravity1 = 150f;

    public new charactermotorplayer1Jumping jumping = new charactermotorplayer1Jumping();
    public new charactermotorplayer1Sliding sliding = new charactermotorplayer1Sliding();
    public charactermotorplayer1MovingPlatform movingPlatform = new charactermotorplayer1MovingPlatform();

    public override void FixedUpdate()
    {
        Move(acceleration1, gravity1, jumping.enabled, jumping.baseHeight, jumping.extraHeight, ref jumping.jumping, ref jumping.holdingJumpButton, ref jumping.lastStartTime, ref jumping.lastButtonDownTime, ref jumping.jumpDir);
    }
}
