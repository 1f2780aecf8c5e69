/*
 * Declares the handler signature for events that carry SortGroupChangedEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void SortGroupChangedEventHandler(object sender, SortGroupChangedEventArgs e);
}
