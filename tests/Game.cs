using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is one for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts scenes from the example's scene table, as a new player, with the stand-in score server behind http_proxy.</summary>
static class Game
{
    public static readonly ScoreServer Server = new ScoreServer(0);

    static Game() { Scenes.Register(); }

    public static void Start(string scene)
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Server.Port);
        PlayerPrefs.path = Path.GetTempFileName();
        Engine.Reset();
        Engine.Start(Engine.SceneIndex(scene));
    }

    /// <summary>Holds the button for the time given, then runs the frame that sees it released.</summary>
    public static void Hold(string button, float seconds)
    {
        Input.SetButton(button, true);
        Engine.Run(seconds);
        Input.SetButton(button, false);
        Engine.Step();
    }

    public static void Click(float x, float y)
    {
        Input.Click(x, y);
        Engine.Run(0.1f);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static bool Printed(string text) { return Engine.Lines.Any(l => l.Contains(text)); }
}
