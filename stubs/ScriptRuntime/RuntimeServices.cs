// Stand-in for the script runtime's Boo.Lang.Runtime.RuntimeServices: the + of two values that
// compiled scripts call, which joins them as text.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object lhs, object rhs)
        {
            return string.Concat(lhs, rhs);
        }
    }
}
