/*
 * Declares the handler signature for events that carry CustomColumnSortEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}
