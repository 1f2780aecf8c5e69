/*
 * Translates between the grid's FocusMode and the NavigationStyle enum, so navigation commands can
 * branch on a style and settings can change it through one property.
 */
using DevExpress.Utils.Commands;
using DevExpress.Xpf.Core;

namespace DevExpress.AgDataGrid.Commands {
    public abstract class NavigationStyleBasedCommand : AgDataGridCommand {
        public NavigationStyleBasedCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected NavigationStyle NavigationStyle {
            get {
                // Any FocusMode other than None and Row, including Cell, reads as CellNavigation.
                if(Control.FocusMode == DataGridFocusMode.None) return NavigationStyle.Scroll;
                if(Control.FocusMode == DataGridFocusMode.Row) return NavigationStyle.RowNavigation;
                return NavigationStyle.CellNavigation;
            }
            // A value outside the three known styles leaves FocusMode unchanged.
            set {
                if(value == NavigationStyle.Scroll)
                    Control.FocusMode = DataGridFocusMode.None;
                if(value == NavigationStyle.CellNavigation)
                    Control.FocusMode = DataGridFocusMode.Cell;
                if(value == NavigationStyle.RowNavigation)
                    Control.FocusMode = DataGridFocusMode.Row;
            }
        }
    }
}
