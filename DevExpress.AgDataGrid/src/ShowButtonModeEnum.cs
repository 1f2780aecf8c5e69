/*
 * Lists when editor buttons appear: always, for the focused cell or row, or only in the editor.
 */
namespace DevExpress.AgDataGrid
{
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedCell,
        ShowForFocusedRow,
        ShowOnlyInEditor
    }
}
