/*
 * Holds the grid's overall mode: normal, or adding a new row.
 */
namespace DevExpress.AgDataGrid
{
    public enum AgDataGridState
    {
        Normal,
        AddNewRow
    }
}
