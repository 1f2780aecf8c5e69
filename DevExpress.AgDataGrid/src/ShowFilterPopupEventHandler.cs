/*
 * Declares the handler signature for events that carry ShowFilterPopupEventArgs to subscribers.
 */
using System.Windows;
using DevExpress.Data.Filtering;

namespace DevExpress.AgDataGrid {
    public delegate void ShowFilterPopupEventHandler(object sender, ShowFilterPopupEventArgs e);
}
