/*
 * Sets when data preview shows: collapsed, for the focused row, or for all rows.
 */
namespace DevExpress.AgDataGrid
{
    public enum DataPreviewVisibility
    {
        Collapsed,
        ExpandedForFocusedRow,
        ExpandedForAllRows
    }
}
