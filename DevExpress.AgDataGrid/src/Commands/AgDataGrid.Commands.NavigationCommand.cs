/*
 * Base for the grid's navigation commands. Executing one runs either a scroll command or a
 * focus-moving command, both supplied by a subclass and chosen from the grid's current focus mode.
 * Then, unless a cell editor is open, it applies selection at the newly focused cell using the
 * subclass's extend and invert flags.
 */
using DevExpress.Utils.Commands;

namespace DevExpress.AgDataGrid.Commands {
    public abstract class NavigationCommand : NavigationStyleBasedCommand {
        public NavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected virtual bool IsScrollNavigation {
            get { return NavigationStyle == NavigationStyle.Scroll; }
        }
        /// <summary>
        /// The scroll or focus step runs first, so the selection command reads the FocusedColumn
        /// and FocusedRowHandle it has just moved. A null command skips the move, but the selection
        /// step still runs.
        /// </summary>
        public override void ForceExecute(ICommandUIState state) {
            if(IsScrollNavigation) {
                AgDataGridCommand command = ScrollCommand;
                if(command != null) command.Execute();
            } else {
                AgDataGridCommand command = FocusCommand;
                if(command != null) command.Execute();
            }
            if(Control.ActiveEditor == null)
                CreateSelectionCommand(Control.FocusedColumn, Control.FocusedRowHandle).Execute();
        }
        protected virtual AgDataGridCommand CreateSelectionCommand(AgDataGridColumn column, int rowHandle) {
            return new ProcessSelectionCommand(Control) {
                Column = column, 
                RowHandle = rowHandle,
                InvertSelection = InvertSelection,
                ExtendSelection = ExtendSelection,
            };
        }
        protected abstract AgDataGridCommand ScrollCommand { get; }
        protected abstract AgDataGridCommand FocusCommand { get; }
        protected virtual bool ExtendSelection { get { return false; } }
        protected virtual bool InvertSelection { get { return false; } }
    }    
}
