/*
 * Declares the handler signature for events that carry PrepareCellDisplayElementEventArgs to
 * subscribers.
 */
namespace DevExpress.AgDataGrid {
    public delegate void PrepareCellDisplayElementEventHandler(object sender, PrepareCellDisplayElementEventArgs e);
}
