// Stand-in for the outside platform-independent key and mouse event arguments that the grid (DevExpress.AgDataGrid)
// builds from WPF's events and hands to its keyboard and mouse handlers.
using System;
using DevExpress.Utils;

namespace DevExpress.Data
{
    public class KeyEventArgs : EventArgs
    {
        public KeyEventArgs(Keys keyData) { KeyData = keyData; }

        public Keys KeyData { get; private set; }

        public Keys KeyCode { get { return KeyData & Keys.KeyCode; } }

        public Keys Modifiers { get { return KeyData & Keys.Modifiers; } }

        public bool Handled { get; set; }
    }

    public class MouseEventArgs : EventArgs
    {
        public MouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, bool isShiftPressed, bool isControlPressed)
            : this(null, button, clicks, x, y, delta, isShiftPressed, isControlPressed) { }

        public MouseEventArgs(object source, MouseButtons button, int clicks, int x, int y, int delta, bool isShiftPressed, bool isControlPressed)
        {
            Source = source;
            Button = button;
            Clicks = clicks;
            X = x;
            Y = y;
            Delta = delta;
            IsShiftPressed = isShiftPressed;
            IsControlPressed = isControlPressed;
        }

        public object Source { get; private set; }
        public MouseButtons Button { get; private set; }
        public int Clicks { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public int Delta { get; private set; }
        public bool IsShiftPressed { get; private set; }
        public bool IsControlPressed { get; private set; }
    }
}
