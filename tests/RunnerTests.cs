/*
 * Checks how runners answer their buttons in level 1 and in the two-racer GARA scene: running,
 * braking and jumping on release, landing with a roll, the swapped Atomic controls, the start
 * boost, the cannon, the dive and the return past the finish. Level sets the Controls pref before
 * any frame runs.
 */
using UnityEngine;
using Xunit;

public class RunnerTests
{
    static CharacterController Level(string controls)
    {
        Game.Start("LIVELLO 1");
        PlayerPrefs.SetString("Controls", controls);
        return Game.Find("Giocatore").GetComponent<CharacterController>();
    }

    [Fact]
    public void HoldingActionRunsAndReleasingBrakesJumpsAndLands()
    {
        CharacterController runner = Level("Normal");
        Game.Hold("Action", 2);
        float speed = runner.velocity.z;
        Assert.True(speed > 25 && runner.transform.position.z > 30);
        Engine.Run(0.2f);
        // 0.2 s after the release, the runner is slower and above 2 units high, playing the jump
        // but not yet the roll, which comes on landing.
        Assert.True(runner.velocity.z < speed && runner.transform.position.y > 2);
        Assert.True(Game.Printed("Modello plays salto"));
        Assert.False(Game.Printed("Modello plays capriola"));
        Engine.Run(1);
        Assert.True(runner.isGrounded);
        Assert.True(Game.Printed("Modello plays capriola") && Game.Printed("sound: Atterraggio"));
        Assert.Equal(Quaternion.identity, Game.Find("Modello").transform.rotation);
    }

    [Fact]
    public void AtomicControlsRunWhileReleasedAndJumpWhileHeld()
    {
        // With Atomic controls the runner runs with no button held, and it jumps once Action is
        // pressed.
        CharacterController runner = Level("Atomic");
        Engine.Run(1);
        float speed = runner.velocity.z;
        Assert.True(speed > 10 && runner.isGrounded);
        Input.SetButton("Action", true);
        Engine.Run(0.2f);
        Assert.True(runner.velocity.z < speed && runner.transform.position.y > 2);
    }

    [Fact]
    public void OnlyASlowRunnerOnTheGroundIsBoosted()
    {
        CharacterController runner = Level("Normal");
        Input.SetButton("Action", true);
        Engine.Run(0.06f);
        // The acceleration is 100 while the runner is grounded and slow, drops to 10 once speed
        // reaches 10, and stays 10 in the air.
        Assert.Equal(100, CharacterMotor.acceleration1);
        Engine.Run(0.5f);
        Assert.True(runner.velocity.z >= 10);
        Assert.Equal(10, CharacterMotor.acceleration1);
        Input.SetButton("Action", false);
        Engine.Run(0.06f);
        Assert.False(runner.isGrounded);
        Assert.Equal(10, CharacterMotor.acceleration1);
    }

    [Fact]
    public void TheCannonShootsTheRunnerOnAndALevelLoadedAgainStartsWithoutAShot()
    {
        CharacterController runner = Level("Normal");
        // Placed at z = 224, the runner must be in the cannon and past z = 250 within 0.3 s.
        // Reloading the level clears Cannon.inacannon.
        runner.transform.position = new Vector3(0, 1, 224);
        Engine.Run(0.3f);
        Assert.True(Cannon.inacannon && runner.transform.position.z > 250);
        Assert.True(Game.Printed("sound: Cannone"));
        Level("Normal");
        Engine.Run(0.02f);
        Assert.False(Cannon.inacannon);
    }

    [Fact]
    public void EachRacerAnswersItsOwnButtonAndDivesWhenItIsHeldInTheAir()
    {
        Game.Start("GARA");
        PlayerPrefs.SetString("Controls", "Normal");
        CharacterController one = Game.Find("Giocatore1").GetComponent<CharacterController>();
        CharacterController two = Game.Find("Giocatore2").GetComponent<CharacterController>();
        Game.Hold("Player1", 1);
        Assert.True(one.transform.position.z > 5);
        Assert.Equal(0, two.transform.position.z);
        Engine.Run(0.1f);
        Assert.False(one.isGrounded);
        Input.SetButton("Player1", true);
        Engine.Run(0.04f);
        // Holding Player1 in the air sets that racer's gravity to 30000, a dive that lands it
        // within 0.06 s. Racer two keeps 150 and emits no particles.
        Assert.Equal(30000, CharacterMotorPlayer1.gravity1);
        Assert.Equal(150, CharacterMotorPlayer2.gravity1);
        Assert.True(one.GetComponent<ParticleEmitter>().emit);
        Assert.False(two.GetComponent<ParticleEmitter>().emit);
        Engine.Run(0.06f);
        Assert.True(one.isGrounded);
        Input.SetButton("Player1", false);
        Input.SetButton("Player2", true);
        Engine.Run(0.06f);
        Assert.Equal(100, CharacterMotorPlayer2.acceleration1);
        Assert.Equal(10, CharacterMotorPlayer1.acceleration1);
        Engine.Run(1);
        Assert.True(two.transform.position.z > 5);

        // Past the finish a racer goes back to the start, with its trail drawn empty in that frame.
        TrailRenderer trail = one.GetComponent<TrailRenderer>();
        // At z = 1001 the trail time must read 0 in the frame of the reset and 20 again one frame
        // later.
        one.transform.position = new Vector3(-2, 1, 1001);
        Engine.Step();
        Assert.True(one.transform.position.z < 5);
        Assert.Equal(0, trail.time);
        Engine.Step();
        Assert.Equal(20, trail.time);
    }
}
