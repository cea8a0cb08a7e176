using System.Linq;
using UnityEngine;
using Xunit;

public class RunEndTests
{
    static CharacterController Level(string difficulty)
    {
        Game.Start("LIVELLO 1");
        PlayerPrefs.SetString("Controls", "Normal");
        PlayerPrefs.SetString("Difficulty", difficulty);
        PlayerPrefs.SetString("GlobalUrl", "http://www.scores-server.example/");
        return Game.Find("Giocatore").GetComponent<CharacterController>();
    }

    [Fact]
    public void TheDeathBarEndsTheRunNotCompleteAndOnlyANewBestOfItsLevelAndDifficultyIsSaved()
    {
        Level("Lento");
        // This best is far above anything one run scores, so the run must not replace it and no
        // "best!" is printed.
        PlayerPrefs.SetInt("score1-1", 100000);
        Game.Hold("Action", 6);
        Assert.True(Death.dead);
        Assert.Equal("0", Game.Server.Sessions.Last()["isLevelComplete"]);
        Assert.True(Game.Printed("button \"" + LoadAndScore_mysql.punteggio + " pts\""));
        Assert.Equal(100000, PlayerPrefs.GetInt("score1-1"));
        Assert.False(Game.Printed("best!"));

        // Level calls Game.Start, which opens a new prefs file. So score1-1 reads 0 here, and the
        // Forte run saves its best under score1-2.
        Level("Forte");
        Game.Hold("Action", 6);
        Assert.Equal(LoadAndScore_mysql.punteggio, PlayerPrefs.GetInt("score1-2"));
        Assert.Equal(0, PlayerPrefs.GetInt("score1-1"));
        Assert.True(Game.Printed("best!"));
    }

    [Fact]
    public void PauseStopsTimeAndRestartWaitsUntilItIsResumed()
    {
        CharacterController runner = Level("Lento");
        Engine.Run(0.1f);
        Game.Hold("Pause", 0.02f);
        Assert.True(PauseTime.paused);
        Game.Hold("Action", 1);
        // While paused, holding Action must not move the runner and Restart must not load. After a
        // second Pause, timeScale is back to 1 and Restart loads scene 10.
        Assert.Equal(0, runner.transform.position.z);
        Game.Hold("Restart", 0.1f);
        Assert.False(Game.Printed("LOADING"));
        Game.Hold("Pause", 0.02f);
        Assert.Equal(1, Time.timeScale);
        Game.Hold("Restart", 0.1f);
        Assert.True(Game.Printed("scene 10 \"LOADING\" loaded"));
    }

    [Fact]
    public void EachDotCountsOnceAndGoesAndTheCountStartsAgainEachRun()
    {
        CharacterController runner = Level("Lento");
        Game.Hold("Action", 3);
        // The test counts one dot per 20 units of z. A runner at z = 47 has passed 2 of the 14,
        // leaving 12 tagged Puntini, and at 10 points each gives 20 bonus points.
        int passed = (int) (runner.transform.position.z / 20);
        Assert.True(passed >= 2);
        Assert.Equal(passed, NewScore.bonusPoints);
        Assert.Equal(14 - passed, GameObject.FindGameObjectsWithTag("Puntini").Length);
        Assert.True(ColorScore.bonus);
        Assert.Equal(passed * 10, Valori.puntiBonus);

        Level("Lento");
        Engine.Run(0.1f);
        Assert.Equal(0, NewScore.bonusPoints);
    }

    [Fact]
    public void GoldCountsTheStepsAboveBoomSpeedAndIsSaved()
    {
        Level("Lento");
        SonicBoom boom = Game.Find("Giocatore").GetComponent<SonicBoom>();
        // A boomSpeed of 20 is reached within the two-second hold, so the boom sound plays and
        // gold climbs past 10.
        boom.boomSpeed = 20;
        Game.Hold("Action", 2);
        Assert.True(Game.Printed("sound: Boom"));
        Assert.True(SonicBoom.gold > 10);
        Assert.Equal(((SonicBoomPlayer1) boom).gold, SonicBoom.gold);
        Game.Hold("Action", 4);
        string gold = Game.Find("Gold").GetComponent<TextMesh>().text;
        Assert.Equal(gold, PlayerPrefs.GetInt("totalGold").ToString());
        Assert.Equal(gold, PlayerPrefs.GetInt("bestGold").ToString());
        Assert.Equal(gold, Game.Server.Sessions.Last()["gold"]);
    }
}
