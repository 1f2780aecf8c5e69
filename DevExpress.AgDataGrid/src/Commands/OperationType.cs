/*
 * Internal list of scroll-related operations, with None as the zero value.
 */
namespace DevExpress.AgDataGrid.Commands {
    internal enum OperationType {
        None,
        ScrollUp,
        ScrollDown,
        LastLine
    }
}
