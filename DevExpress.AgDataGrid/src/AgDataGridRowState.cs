/*
 * Lists the visual states a grid row can be drawn in, including hover and focus.
 */
namespace DevExpress.AgDataGrid {
    public enum AgDataGridRowState {
        Normal,
        NormalAlternative,
        MouseOver,
        Focused,
        Selected,
        UnselectedFocused,
    }
}
