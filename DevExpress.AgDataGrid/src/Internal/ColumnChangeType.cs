/*
 * Lists column property changes; PropertyAllowColumnMenu equals PropertyShowButtonMode, so the two
 * values cannot be told apart.
 */
namespace DevExpress.AgDataGrid.Internal {
    public enum ColumnChangeType {
        PropertyShowButtonMode,
        PropertyShowInColumnChooser,
        PropertyReadOnly,
        PropertyHeaderContent,
        PropertyUnboundExpression,
        PropertyAllowColumnMenu = PropertyShowButtonMode
    }
}
