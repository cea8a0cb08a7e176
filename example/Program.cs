// The start: the host's part. It registers the scenes, loads the first one and runs the stand-in
// engine's frame loop on the user's input file. Usage:
//   Example <input file> [scene index or name, 0 by default] [simulated seconds, 60 by default]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: Example <input file> [scene] [seconds]");
            return 2;
        }
        Scenes.Register();
        string scene = args.Length > 1 ? args[1] : "0";
        float seconds = args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 60;
        Play(File.ReadAllLines(args[0]), scene, seconds);
        return 0;
    }

    /// <summary>
    /// Starts the scene and runs the frames, applying each input line when its time comes. A line
    /// is "seconds press|release button", "seconds axis name value" or "seconds click x y", x and
    /// y in pixels from the top left of the 800 x 600 screen; '#' starts a comment.
    /// </summary>
    public static void Play(IEnumerable<string> input, string scene, float seconds)
    {
        var lines = input.Select(l => l.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            .Where(w => w.Length > 0).OrderBy(w => Number(w[0])).ToList();
        Engine.Reset();
        int index;
        Engine.Start(int.TryParse(scene, out index) ? index : Engine.SceneIndex(scene));
        int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
        for (int frame = 0; frame < frames && !Engine.quit; frame++)
        {
            while (lines.Count > 0 && Number(lines[0][0]) <= frame * Time.fixedDeltaTime + 1e-4f)
            {
                string[] w = lines[0];
                lines.RemoveAt(0);
                switch (w[1])
                {
                    case "press": Input.SetButton(w[2], true); break;
                    case "release": Input.SetButton(w[2], false); break;
                    case "axis": Input.SetAxis(w[2], Number(w[3])); break;
                    case "click": Input.Click(Number(w[2]), Number(w[3])); break;
                    default: throw new FormatException("unknown input: " + string.Join(" ", w));
                }
            }
            Engine.Step();
        }
        PlayerPrefs.Flush();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
