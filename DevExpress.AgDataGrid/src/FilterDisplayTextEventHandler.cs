/*
 * Declares the handler signature for events that carry FilterDisplayTextEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void FilterDisplayTextEventHandler(object sender, FilterDisplayTextEventArgs e);
}
