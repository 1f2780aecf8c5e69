/*
 * Lists navigation styles: moving by row, moving by cell, or scrolling the view.
 */
namespace DevExpress.AgDataGrid.Commands {
    public enum NavigationStyle {
        RowNavigation,
        CellNavigation,
        Scroll
    }
}
