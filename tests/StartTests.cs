/*
 * Plays the example run script through Program.Play, as a new player with only a name saved. It
 * then checks each stage: the login id, the level and settings picked, score and dots, prefs
 * totals, the session sent to the server, and the retry after the fall.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    // The README's run: log in, pick Play, level 1 and Lento, jump the Death bar, fall off the end, retry.
    [Fact]
    public void TheReadmeRunPlaysALevelToAFallScoresItAndRetries()
    {
        // There is no Game.Start here, so the prefs file and http_proxy are set by hand before the
        // script runs.
        PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.SetString("name", "ada");
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Game.Server.Port);
        Program.Play(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "../../../../example/run.txt")), "0", 16.5f);

        string id = Game.Server.Users.Single(u => u["name"] == "ada")["id"];
        Assert.Equal(id, login_script.user_id_volatile.ToString());
        Assert.True(Game.Printed("scene 1 \"LIVELLO 1\" loaded"));
        Assert.Equal("Normal", PlayerPrefs.GetString("Controls"));
        Assert.Equal("Lento", PlayerPrefs.GetString("Difficulty"));
        // The score is the distance plus 10 per dot; for example, 330 and 8 dots give 410.
        Assert.True(Valori.distanza > 320 && NewScore.bonusPoints > 7 && Valori.punteggio == Valori.distanza + 10 * NewScore.bonusPoints);
        int points = LoadAndScore_mysql.punteggio;
        Assert.True(Game.Printed("button \"" + points + " pts\""));
        Assert.True(Game.Printed("button \"" + NewScore.bonusPoints + " dots\""));
        Assert.True(Game.Printed("Punti: " + points + " |  best!"));
        Assert.True(Game.Printed("page: kongregate.stats.submit(\"Total Distance\", " + Valori.distanza + ")"));
        Assert.Equal(Valori.distanza, PlayerPrefs.GetInt("totalDistance"));
        Assert.Equal(NewScore.bonusPoints, PlayerPrefs.GetInt("totalDots"));
        Assert.Equal(points, PlayerPrefs.GetInt("score1-1"));
        Assert.Equal(Valori.velocita, PlayerPrefs.GetFloat("topSpeed"));

        var session = Game.Server.Sessions.Last();
        // The session row must hold this user, ids of 2 for control, level and difficulty, a
        // completed level, and the same score and distance.
        Assert.Equal(new[] { id, "2", "2", "2", "1", points.ToString(), Valori.distanza.ToString() },
            new[] { "user_id", "control_id", "level_id", "difficulty_id", "isLevelComplete", "score", "run_distance" }.Select(k => session[k]));

        Assert.Equal(0, PlayerPrefs.GetInt("fallen"));
        // Five more seconds let the runner fall, which raises fallen to 1 and loads scene 10 on
        // the way back to level 1.
        Engine.Run(5);
        Assert.Equal(1, PlayerPrefs.GetInt("fallen"));
        Assert.True(Game.Printed("scene 10 \"LOADING\" loaded"));
        Assert.Equal(1, Application.loadedLevel);
    }
}
