/*
 * Internal selection modes; Default is an alias for None, whose value is zero.
 */
namespace DevExpress.AgDataGrid {
    internal enum SelectMode {
        None,
        RowSelect,
        CellSelect,
        Default = None
    }
}
