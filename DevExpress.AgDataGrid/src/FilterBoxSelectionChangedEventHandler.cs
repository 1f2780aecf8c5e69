/*
 * Declares the handler signature used by IFilterBox.SelectedItemsChanged for selection change
 * notifications.
 */
namespace DevExpress.AgDataGrid {
    public delegate void FilterBoxSelectionChangedEventHandler(object sender, FilterBoxSelectionChangedEventArgs e);
}
