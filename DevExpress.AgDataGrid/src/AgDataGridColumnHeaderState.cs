/*
 * Names the three visual states of a column header: normal, hovered and pressed.
 */
namespace DevExpress.AgDataGrid
{
    public enum AgDataGridColumnHeaderState
    {
        Normal,
        MouseOver,
        Pressed
    }
}
