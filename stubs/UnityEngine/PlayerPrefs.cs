// Stand-in for the Unity engine (version 4 API): PlayerPrefs, kept in the file that the setting
// PLAYERPREFS names (player.prefs in the working folder by default), one "key<TAB>type<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;
        static bool changed;

        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "player.prefs";

        static Dictionary<string, object> Values()
        {
            if (values != null && loadedFrom == path) return values;
            values = new Dictionary<string, object>();
            loadedFrom = path;
            if (File.Exists(path))
                foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                    values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(f[2]);
            return values;
        }

        static T Get<T>(string key, T unset)
        {
            object v;
            return Values().TryGetValue(key, out v) && v is T ? (T)v : unset;
        }

        static void Set(string key, object value) { Values()[key] = value; changed = true; }

        public static string GetString(string key) { return Get(key, ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        /// <summary>Writes the values changed since the last write; the frame loop calls it at each frame's end.</summary>
        public static void Flush()
        {
            if (!changed) return;
            File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int\t" + p.Value : p.Value is float ? "float\t" + ((float)p.Value).ToString(CultureInfo.InvariantCulture) : "string\t" + Uri.EscapeDataString((string)p.Value))));
            changed = false;
        }
    }
}
