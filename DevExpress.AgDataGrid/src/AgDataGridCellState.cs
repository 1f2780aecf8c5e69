/*
 * Lists the visual states a grid cell can take, combining focus, selection and editing.
 */
namespace DevExpress.AgDataGrid
{
    public enum AgDataGridCellState
    {
        Normal,
        Focused,
        FocusedRowFocused,
        FocusedRow,
        UnselectedFocusedRow,
        Edit,
        Selected,
        UnselectedFocused,
        UnselectedFocusedRowFocused
    }
}
