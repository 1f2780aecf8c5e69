/*
 * Lists focus modes; Default is an alias equal to RowAndCell, whose value is two.
 */
namespace DevExpress.AgDataGrid {
    public enum DataGridFocusMode {
        None,
        Row,
        RowAndCell,
        Cell,
        Default = RowAndCell
    }
}
