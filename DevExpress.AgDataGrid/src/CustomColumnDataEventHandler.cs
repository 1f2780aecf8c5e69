/*
 * Declares the handler signature for events that carry CustomColumnDataEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
}
