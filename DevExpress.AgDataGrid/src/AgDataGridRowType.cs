/*
 * Tells data rows apart from group rows, with Data as the zero value.
 */
namespace DevExpress.AgDataGrid
{
    public enum AgDataGridRowType
    {
        Data,
        Group
    }
}
