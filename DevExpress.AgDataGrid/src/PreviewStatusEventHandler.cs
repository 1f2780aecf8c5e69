/*
 * Declares the handler signature for events that carry PreviewStatusEventArgs to subscribers.
 */
using System.Windows;

namespace DevExpress.AgDataGrid {
    public delegate void PreviewStatusEventHandler(object sender, PreviewStatusEventArgs e);
}
