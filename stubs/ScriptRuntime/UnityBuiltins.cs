// Stand-in for the script runtime's UnityScript.Lang.UnityBuiltins: parseInt of a text, as the
// scripts call it.
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value) { return int.Parse(value.Trim(), CultureInfo.InvariantCulture); }
    }
}
