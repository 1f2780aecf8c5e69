/*
 * Declares the handler signature for cell click events, carrying CellClickEventArgs to
 * subscribers.
 */
namespace DevExpress.AgDataGrid {
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);
}
