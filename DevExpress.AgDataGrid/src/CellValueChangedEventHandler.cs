/*
 * Declares the handler signature for events that carry CellValueChangedEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
