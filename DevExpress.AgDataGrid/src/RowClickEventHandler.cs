/*
 * Declares the handler signature for events that carry RowClickEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
}
