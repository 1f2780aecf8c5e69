// Stand-in for the outside utility library the grid (DevExpress.AgDataGrid) calls: platform-independent key and
// mouse-button codes, the three-state boolean, argument guards and a re-entry locker.
using System;

namespace DevExpress.Utils
{
    [Flags]
    public enum Keys
    {
        None = 0, Back = 8, Tab = 9, Enter = 13, Escape = 27, Space = 32, PageUp = 33, PageDown = 34, End = 35, Home = 36,
        Left = 37, Up = 38, Right = 39, Down = 40, Insert = 45, Delete = 46, A = 65, F = 70, Add = 107, Subtract = 109, F2 = 113,
        KeyCode = 0xFFFF, Shift = 0x10000, Control = 0x20000, Alt = 0x40000, Modifiers = unchecked((int)0xFFFF0000)
    }

    [Flags]
    public enum MouseButtons { None = 0, Left = 0x100000, Right = 0x200000, Middle = 0x400000 }

    public enum DefaultBoolean { True, False, Default }

    public static class Guard
    {
        public static void ArgumentNotNull(object value, string name) { if (value == null) throw new ArgumentNullException(name); }
    }

    /// <summary>Counts nested Lock/Unlock pairs; IsLocked while any is open.</summary>
    public class Locker
    {
        int count;

        public bool IsLocked { get { return count > 0; } }

        public void Lock() { count++; }

        public void Unlock() { if (count > 0) count--; }
    }
}
