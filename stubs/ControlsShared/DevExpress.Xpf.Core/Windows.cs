// Stand-in for the outside core library's floating windows that the grid (001) shows its column
// chooser, filter drop-downs and drag shapes in: content shown in a popup over the main window at
// Left/Top (root coordinates), with Show/ShowDialog/Hide and Closed.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Core
{
    public class FloatingContainer : ContentControl
    {
        readonly Popup popup = new Popup { Placement = PlacementMode.Relative, AllowsTransparency = true };
        double left, top;

        public FloatingContainer()
        {
            popup.Closed += (s, e) => { if (Closed != null) Closed(this, EventArgs.Empty); };
        }

        public double Left { get { return left; } set { left = value; popup.HorizontalOffset = value; } }

        public double Top { get { return top; } set { top = value; popup.VerticalOffset = value; } }

        public new bool IsVisible { get { return popup.IsOpen; } }

        public event EventHandler Closed;

        public void Show()
        {
            if (popup.Child == null) popup.Child = this;
            if (Application.Current != null) popup.PlacementTarget = Application.Current.MainWindow;
            popup.IsOpen = true;
        }

        /// <summary>Shown like Show, and closed when the user clicks elsewhere.</summary>
        public void ShowDialog()
        {
            popup.StaysOpen = false;
            Show();
        }

        public void Hide() { popup.IsOpen = false; }
    }

    public class DXWindow : FloatingContainer
    {
        public string Title { get; set; }

        /// <summary>Shows the window; the popup argument is the one the caller keeps it in.</summary>
        public void Show(Popup owner) { Show(); }
    }

    public class AutoHideWindow : FloatingContainer
    {
    }
}
