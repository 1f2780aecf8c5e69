// Stand-in for the outside core library's conversions between optional flags and three-state ones.
using DevExpress.Utils;

namespace DevExpress.Core
{
    public static class BooleanExtensions
    {
        public static DefaultBoolean ToDefaultBoolean(this bool? value) { return value.HasValue ? (value.Value ? DefaultBoolean.True : DefaultBoolean.False) : DefaultBoolean.Default; }

        /// <summary>Whether the flag is set either way (not Default).</summary>
        public static bool HasValue(this DefaultBoolean value) { return value != DefaultBoolean.Default; }

        public static bool Value(this DefaultBoolean value) { return value == DefaultBoolean.True; }
    }
}
