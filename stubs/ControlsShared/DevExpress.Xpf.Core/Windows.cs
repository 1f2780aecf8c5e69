// Stand-in for the outside core library's floating windows that the grid (DevExpress.AgDataGrid) shows its column
// chooser, filter drop-downs, editors and drag shapes in: content shown in a popup at Left/Top
// (root coordinates of the main window), with Show/ShowDialog/Hide and Closed. A window placed in
// a popup of a control's template shows in that popup.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    public class FloatingContainer : ContentControl
    {
        Popup host;
        double left, top;

        Popup Host
        {
            get
            {
                if (host == null) UseHost(new Popup { Placement = PlacementMode.Relative, AllowsTransparency = true });
                return host;
            }
        }

        /// <summary>Shows the window in <paramref name="popup"/> from now on.</summary>
        protected void UseHost(Popup popup)
        {
            if (host == popup) return;
            if (host != null) host.Closed -= OnHostClosed;
            host = popup;
            host.Closed += OnHostClosed;
            host.HorizontalOffset = left;
            host.VerticalOffset = top;
        }

        void OnHostClosed(object sender, EventArgs e)
        {
            if (Closed != null) Closed(this, EventArgs.Empty);
        }

        public double Left { get { return left; } set { left = value; Host.HorizontalOffset = value; } }

        public double Top { get { return top; } set { top = value; Host.VerticalOffset = value; } }

        public new bool IsVisible { get { return host != null && host.IsOpen; } }

        public event EventHandler Closed;

        public void Show()
        {
            if (Host.Child == null && Parent == null) Host.Child = this;
            if (Host.PlacementTarget == null && Application.Current != null) Host.PlacementTarget = Application.Current.MainWindow;
            Host.IsOpen = true;
        }

        /// <summary>Shown like Show, and closed when the user clicks elsewhere.</summary>
        public void ShowDialog()
        {
            Host.StaysOpen = false;
            Show();
        }

        public void Hide() { Host.IsOpen = false; }
    }

    /// <summary>A floating window with a title bar that closes it.</summary>
    public class DXWindow : FloatingContainer
    {
        public DXWindow()
        {
            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, Brushes.White);
            border.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            FrameworkElementFactory dock = new FrameworkElementFactory(typeof(DockPanel));
            FrameworkElementFactory titleBar = new FrameworkElementFactory(typeof(DockPanel));
            titleBar.SetValue(DockPanel.DockProperty, Dock.Top);
            titleBar.SetValue(Panel.BackgroundProperty, Brushes.Gainsboro);
            FrameworkElementFactory close = new FrameworkElementFactory(typeof(Button));
            close.SetValue(ContentControl.ContentProperty, "x");
            close.SetValue(DockPanel.DockProperty, Dock.Right);
            close.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => Hide()));
            FrameworkElementFactory title = new FrameworkElementFactory(typeof(TextBlock));
            title.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Title") { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
            title.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 2, 4, 2));
            titleBar.AppendChild(close);
            titleBar.AppendChild(title);
            dock.AppendChild(titleBar);
            dock.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            border.AppendChild(dock);
            Template = new ControlTemplate(typeof(DXWindow)) { VisualTree = border };
        }

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DXWindow), null);

        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }

        /// <summary>Shows the window; a window placed in <paramref name="owner"/> shows there.</summary>
        public void Show(Popup owner)
        {
            if (owner != null && Parent == owner) UseHost(owner);
            Show();
        }
    }

    public class AutoHideWindow : FloatingContainer
    {
    }
}
