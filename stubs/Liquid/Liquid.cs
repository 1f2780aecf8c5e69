// Stand-in for the Liquid controls: Tree shows Nodes (a title, an icon, child nodes) as a WPF
// TreeView and tells which node is selected; Dialog is a window-like panel shown in the page with a
// title and content.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace Liquid
{
    using System;

    public class Node : TreeViewItem
    {
        readonly ObservableCollection<Node> nodes = new ObservableCollection<Node>();

        public Node()
        {
            nodes.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset) Items.Clear();
                if (e.OldItems != null) foreach (Node n in e.OldItems) Items.Remove(n);
                if (e.NewItems != null) foreach (Node n in e.NewItems) Items.Add(n);
            };
        }

        public string Title
        {
            get { return Header as string; }
            set { Header = value; }
        }

        /// <summary>
        /// Icon and IconExpanded are only stored here, and the node shows just its Title as the
        /// header; Liquid's tree draws the node's icon, and a second icon while the node is
        /// expanded.
        /// </summary>
        public string Icon { get; set; }

        public string IconExpanded { get; set; }

        public ObservableCollection<Node> Nodes { get { return nodes; } }

        public Node ParentNode { get { return ItemsControl.ItemsControlFromItemContainer(this) as Node; } }

        public void ExpandAll()
        {
            IsExpanded = true;
            foreach (var n in nodes) n.ExpandAll();
        }

        public void ExpandOut()
        {
            IsExpanded = true;
        }
    }

    public class TreeEventArgs : EventArgs
    {
        public TreeEventArgs(Node target)
        {
            Target = target;
        }

        public Node Target { get; private set; }

        public bool Cancel { get; set; }
    }

    public delegate void TreeEventHandler(object sender, TreeEventArgs e);

    public class Tree : TreeView
    {
        readonly ObservableCollection<Node> nodes = new ObservableCollection<Node>();

        public Tree()
        {
            nodes.CollectionChanged += (s, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset) Items.Clear();
                if (e.OldItems != null) foreach (Node n in e.OldItems) Items.Remove(n);
                if (e.NewItems != null) foreach (Node n in e.NewItems) Items.Add(n);
            };
        }

        public new event TreeEventHandler SelectionChanged;

        public ObservableCollection<Node> Nodes { get { return nodes; } }

        public Node Selected { get { return SelectedItem as Node; } }

        public void ExpandAll()
        {
            foreach (var n in nodes) n.ExpandAll();
        }

        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);
            var handler = SelectionChanged;
            if (handler != null) handler(this, new TreeEventArgs(e.NewValue as Node));
        }
    }

    public enum DialogButtons
    {
        None,
        OK,
        OKCancel,
        YesNo,
        YesNoCancel,
        Close
    }

    /// <summary>A dialog shown inside the page: a bordered panel with a title bar and the content.</summary>
    public class Dialog : HeaderedContentControl
    {
        public event EventHandler Closed;

        public string Title
        {
            get { return Header as string; }
            set { Header = value; }
        }

        /// <summary>
        /// Buttons is only stored: this dialog draws no buttons, so Result stays whatever the
        /// caller sets and only a call to Close raises Closed; Liquid's Dialog shows the buttons
        /// that this value names.
        /// </summary>
        public DialogButtons Buttons { get; set; }

        public bool IsOpen { get; private set; }

        public object Result { get; set; }

        public void Show()
        {
            IsOpen = true;
            Visibility = Visibility.Visible;
        }

        public void Close()
        {
            IsOpen = false;
            Visibility = Visibility.Collapsed;
            var handler = Closed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void BringToFront()
        {
            Panel.SetZIndex(this, int.MaxValue);
        }
    }
}

namespace Liquid.Popup
{
    // The client imports this namespace and uses nothing from it.
    internal static class NamespaceAnchor
    {
    }
}
