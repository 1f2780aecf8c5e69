/*
 * Declares the handler signature for events that carry FocusedColumnChangedEventArgs to
 * subscribers.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
}
