// Stand-in for the outside core library's conversion of an optional flag to a three-state one.
using DevExpress.Utils;

namespace DevExpress.Core
{
    public static class BooleanExtensions
    {
        public static DefaultBoolean ToDefaultBoolean(this bool? value) { return value.HasValue ? (value.Value ? DefaultBoolean.True : DefaultBoolean.False) : DefaultBoolean.Default; }
    }
}
