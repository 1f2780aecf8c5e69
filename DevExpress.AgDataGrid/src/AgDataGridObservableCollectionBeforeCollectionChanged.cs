/*
 * Declares the handler signature for events raised before an observable collection changes.
 */
namespace DevExpress.AgDataGrid {
    public delegate void AgDataGridObservableCollectionBeforeCollectionChangedEventHandler(object sender, AgDataGridObservableCollectionBeforeCollectionChangedEventArgs e);
}
