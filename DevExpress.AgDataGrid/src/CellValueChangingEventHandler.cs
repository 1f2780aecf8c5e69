/*
 * Declares the handler signature for events that carry CellValueChangingEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void CellValueChangingEventHandler(object sender, CellValueChangingEventArgs e);
}
