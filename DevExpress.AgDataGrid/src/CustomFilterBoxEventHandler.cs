/*
 * Declares the handler signature for events that carry CustomFilterBoxEventArgs to subscribers.
 */
namespace DevExpress.AgDataGrid {
    public delegate void CustomFilterBoxEventHandler(object sender, CustomFilterBoxEventArgs e);
}
