/*
 * Declares the handler signature for events that carry HighlightedRowEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void HighlightedRowEventHandler(object sender, HighlightedRowEventArgs e);
}
