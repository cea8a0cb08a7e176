using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class OnlineTests
{
    [Fact]
    public void TheIntroLogsInWithTheServersIdAndTriesAWrongPasswordFourTimesMore()
    {
        Game.Start("INTRO");
        PlayerPrefs.SetString("name", "bea");
        PlayerPrefs.SetString("password", "pw");
        Engine.Run(0.1f);
        // The expected id is read from the server's own user table, so the check holds whatever id
        // the server gives bea.
        int id = int.Parse(Game.Server.Users.Single(u => u["name"] == "bea")["id"]);
        Assert.Equal(id, login_script.user_id_volatile);
        Assert.DoesNotContain(Game.Server.Log, l => l.Contains("password"));

        Game.Start("INTRO");
        PlayerPrefs.SetString("name", "bea");
        PlayerPrefs.SetString("password", "other");
        // A known id is set first, so the later check shows that the wrong password left it
        // untouched.
        login_script.user_id_volatile = 1;
        Engine.Run(0.1f);
        // The error line must be absent at 0.1 s and present by 0.12 s, so the two checks together
        // pin when it appears.
        Assert.False(Game.Printed("Unable to connect to server"));
        Engine.Run(0.02f);
        Assert.True(Game.Printed("Unable to connect to server"));
        Assert.Equal(1, login_script.user_id_volatile);
        // Ten more seconds give the remaining tries time to fail, after which the menu scene must
        // be loaded.
        Engine.Run(10);
        Assert.Equal(Scenes.Menu, Application.loadedLevel);
    }

    static void Tools()
    {
        Game.Start("SERVER");
        PlayerPrefs.SetString("GlobalUrl", "http://www.scores-server.example/");
    }

    [Fact]
    public void SendScoreStoresAScoreAndLoadScoreShowsTheList()
    {
        Tools();
        Engine.Run(0.1f);
        // The click at (15, 135) must leave a score of 1000 as the server's newest row.
        Game.Click(15, 135);
        Assert.Equal("1000", Game.Server.Scores.Last()["score"]);
        // This click must fill the Punteggi text with a list whose first line starts at rank 1.
        Game.Click(15, 185);
        Assert.StartsWith("1:", Game.Find("Punteggi").GetComponent<GUIText>().text);
        Assert.Contains(":1000", Game.Find("Punteggi").GetComponent<GUIText>().text);
    }

    [Fact]
    public void TheLeaderboardShowsTheServersRowsForItsLevelAndDifficulty()
    {
        // Three sessions are stored for level 9: users 7 and 8 at difficulty 4, and user 9 at
        // difficulty 3. Only the first two must show, ordered by score, 70 before 50.
        foreach (var row in new[] { new[] { "7", "4", "50" }, new[] { "8", "4", "70" }, new[] { "9", "3", "90" } })
            Game.Server.Sessions.Add(new Dictionary<string, string> { ["id"] = "x", ["user_id"] = row[0], ["level_id"] = "9", ["difficulty_id"] = row[1], ["score"] = row[2] });
        Tools();
        GUIscoreOnline board = Game.Find("Classifica").GetComponent<GUIscoreOnline>();
        board.level = level.L9Livello8;
        board.difficulty = difficulty.D4Furioso;
        Engine.Run(0.1f);
        Assert.Equal("1\n2\n", board.results_pos);
        Assert.Equal("player 8\nplayer 7\n", board.results_name);
        Assert.Equal("70\n50\n", board.results_score);

        // An empty leaderboard is asked for again every five seconds.
        Tools();
        Game.Find("Classifica").GetComponent<GUIscoreOnline>().level = level.L8Livello7;
        // The count is taken before any frame runs. Running 4.9 s then adds only the first ask,
        // and 0.2 s more adds the second, five seconds after it.
        int asked = Game.Server.Log.Count(l => l.Contains("get_sumero.php"));
        Engine.Run(4.9f);
        Assert.Equal(asked + 1, Game.Server.Log.Count(l => l.Contains("get_sumero.php")));
        Engine.Run(0.2f);
        Assert.Equal(asked + 2, Game.Server.Log.Count(l => l.Contains("get_sumero.php")));
    }

    [Fact]
    public void StartsessionOpensASessionLearnsItsIdAndClosesItWithTheResults()
    {
        Tools();
        Engine.Run(1.2f); // time for one more ask, a second later, if the id was asked before the session was stored
        Assert.NotEqual(0, Startsession.current_sessionid);
        var session = Game.Server.Sessions.Single(s => s["id"] == Startsession.current_sessionid.ToString());
        Assert.Equal("1", session["user_id"]);
        // The end time is on the 24-hour clock: here the local time is set to the afternoon.
        int offset = (15 - DateTime.UtcNow.Hour + 33) % 24 - 9;
        Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
        // Drops the cached local zone so that DateTime.Now reads the TZ just set. The finally
        // block does the same after clearing TZ.
        TimeZoneInfo.ClearCachedData();
        try
        {
            Game.Click(15, 75);
            // The first 13 characters are the date and the hour, so the check ignores minutes and
            // seconds.
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd HH"), session["session_end_local"].Substring(0, 13));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", null);
            TimeZoneInfo.ClearCachedData();
        }
        Assert.Equal("98", session["score"]);
    }

    [Fact]
    public void TheTweetButtonPostsTheStatus()
    {
        Tools();
        Game.Click(120, 170);
        Assert.Contains("twitter high score", Game.Server.Statuses.Last());
        Assert.False(Game.Printed("Twitter posting error"));
    }

    [Fact]
    public void WithoutTheServerOrWithAWrongHashEachScriptTakesItsErrorPath()
    {
        // Binding to port 0 picks a free port, and stopping the listener leaves nothing on it, so
        // requests through this proxy are refused.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        string nowhere = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();

        Game.Start("INTRO");
        Environment.SetEnvironmentVariable("http_proxy", nowhere);
        // After 6.1 seconds the intro must have given up on the user id and still gone on to the
        // menu.
        Engine.Run(6.1f);
        Assert.True(Game.Printed("There was an error getting the user ID"));
        Assert.Equal(Scenes.Menu, Application.loadedLevel);

        Tools();
        Environment.SetEnvironmentVariable("http_proxy", nowhere);
        Game.Click(15, 135);
        Assert.True(Game.Printed("There was an error getting the high score"));
        Assert.True(Game.Printed("There was an error getting the session ID"));
        Assert.True(Game.Printed("There was an error posting the high score"));

        Tools();
        // With a key the server does not accept, addscore.php answers 403 and stores no score. The
        // finally puts the usual key back for later tests.
        Game.Server.Keys["addscore.php"] = "another key";
        int scores = Game.Server.Scores.Count;
        try { Game.Click(15, 135); }
        finally { Game.Server.Keys["addscore.php"] = "YOUR_SCORE_SECRET_KEY"; }
        Assert.True(Game.Printed("There was an error posting the high score: 403"));
        Assert.Equal(scores, Game.Server.Scores.Count);

        // With no session opened, its id is asked for again once a second.
        Game.Server.Keys["addsession.php"] = "another key";
        Startsession.current_userid = 77;
        try
        {
            Tools();
            int asked = Game.Server.Log.Count(l => l.Contains("get_session_id.php"));
            Engine.Run(1.5f);
            // The 1.5 seconds cover the ask at the start and one retry a second later, two asks in
            // all.
            Assert.Equal(asked + 2, Game.Server.Log.Count(l => l.Contains("get_session_id.php")));
        }
        finally
        {
            Game.Server.Keys["addsession.php"] = "SECRET_KEY_PLACEHOLDER";
            Startsession.current_userid = 1;
        }
    }
}
