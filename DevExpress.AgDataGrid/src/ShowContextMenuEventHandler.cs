/*
 * Declares the handler signature for events that carry ShowContextMenuEventArgs to subscribers.
 */
using System.Windows;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.AgDataGrid {
    public delegate void ShowContextMenuEventHandler(object sender, ShowContextMenuEventArgs e);
}
