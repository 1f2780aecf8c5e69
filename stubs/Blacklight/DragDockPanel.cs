// Stand-in for Blacklight's drag-and-dock panels: a DragDockPanelHost lays its panels out in a grid
// of at most MaxColumns columns; a panel has a header, an extra header element (ExHeader), tells
// when it gets focus and can be maximized (the host then shows it alone). No dragging.
using System.Linq;
using System.Windows.Controls.Primitives;

namespace Blacklight.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class DragDockPanel : HeaderedContentControl
    {
        public event EventHandler PanelFocused;

        public event EventHandler Maximized;

        public object ExHeader { get; set; }

        public bool IsMaximized { get; private set; }

        public void Maximize()
        {
            IsMaximized = true;
            var handler = Maximized;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            var handler = PanelFocused;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            var handler = PanelFocused;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public class DragDockPanelHost : ItemsControl
    {
        public DragDockPanelHost()
        {
            MaxColumns = int.MaxValue;
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(UniformGrid)));
        }

        public int MaxColumns { get; set; }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            foreach (var p in Items.OfType<DragDockPanel>())
            {
                p.Maximized -= PanelMaximized;
                p.Maximized += PanelMaximized;
            }
        }

        void PanelMaximized(object sender, EventArgs e)
        {
            foreach (var p in Items.OfType<DragDockPanel>()) p.Visibility = p == sender ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}

namespace Blacklight
{
    // The client imports this namespace and uses nothing from it.
    internal static class NamespaceAnchor
    {
    }
}
