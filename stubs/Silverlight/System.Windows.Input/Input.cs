// Stand-in for Silverlight's input names that WPF spells otherwise: Key.Ctrl and Key.Shift (WPF has
// a left and a right key; the left one stands for both) and the no-argument
// FocusManager.GetFocusedElement (the element with keyboard focus).
namespace System.Windows.Input
{
    public static class SilverlightKey
    {
        extension(Key)
        {
            public static Key Ctrl { get { return Key.LeftCtrl; } }
            public static Key Shift { get { return Key.LeftShift; } }
        }
    }

    public static class SilverlightFocusManager
    {
        extension(FocusManager)
        {
            public static object GetFocusedElement() { return Keyboard.FocusedElement; }
        }
    }
}
