// Stand-in for the script runtime's UnityScript.Lang.UnityBuiltins: parseInt and parseFloat as the
// compiled scripts call them.
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(int value) { return value; }
        public static int parseInt(float value) { return (int)value; }
        public static int parseInt(string value) { return int.Parse(value.Trim(), CultureInfo.InvariantCulture); }
        public static float parseFloat(int value) { return value; }
    }
}
