/*
 * Declares the handler signature for events that carry DataRowCreatedEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid {
    public delegate void DataRowCreatedEventHandler(object sender, DataRowCreatedEventArgs e);
}
