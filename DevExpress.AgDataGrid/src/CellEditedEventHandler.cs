/*
 * Declares the handler signature for events that carry CellEditedEventArgs after a cell edit.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void CellEditedEventHandler(object sender, CellEditedEventArgs e);
}
