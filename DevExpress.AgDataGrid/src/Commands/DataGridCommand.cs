/*
 * Concrete commands that delete the selected rows, add a new row, or expand and collapse the
 * focused group row. Each computes its enabled state in UpdateUIStateCore from the grid's current
 * settings and focus, and ForceExecute calls one grid or row method. The expand-only and
 * collapse-only variants reuse the base lookup of the focused group row and only narrow when they
 * are enabled.
 */
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
	public class DeleteSelectedRowsCommand : AgDataGridCommand {
		public DeleteSelectedRowsCommand(AgDataGrid grid) : base(grid) { }
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// Disabled when deleting is not allowed or when no rows are selected.
			state.Enabled = Control.AllowRowDeleting && Control.SelectedRowsCount > 0;
		}
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			Control.DeleteSelectedRows();
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_DeleteSelectedRows; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_DeleteSelectedRowsDescription; }
		}
	}
	public class AddNewRowCommand : AgDataGridCommand {
		public AddNewRowCommand(AgDataGrid grid) : base(grid) { }
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			state.Enabled = Control.AllowRowAdding;
		}
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			Control.AddNewRow();
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_AddNewRow; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_AddNewRowDescription; }
		}
	}
	public class ExpandCollapseFocusedRowCommand : AgDataGridCommand {
		public ExpandCollapseFocusedRowCommand(AgDataGrid grid) : base(grid) { }
		public virtual bool IsEnabled {
			get {
				// Lets callers ask whether the command is available without running it, by passing
				// a new default state through UpdateUIState. Because UpdateUIStateCore is virtual,
				// the expand-only and collapse-only subclasses answer with their narrower rules.
				DevExpress.Utils.Commands.DefaultCommandUIState state = new DevExpress.Utils.Commands.DefaultCommandUIState();
				UpdateUIState(state);
				return state.Enabled;
			}
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			AgDataGridGroupRow groupRow = GetFocusedGroupRow();
			state.Enabled = groupRow != null;
		}
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			// Execution follows the state passed in: when it is disabled, nothing is changed.
			if(!state.Enabled) return;
			AgDataGridGroupRow groupRow = GetFocusedGroupRow();
			groupRow.ChangeExpandCollapse();
		}
		protected virtual AgDataGridGroupRow GetFocusedGroupRow() {
			// Returns null when the focused row is not a group row, because of the as cast.
			return Control.GetRow(Control.FocusedRowHandle) as AgDataGridGroupRow;
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_ExpandCollapseFocusedRow; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_ExpandCollapseFocusedRowDescription; }
		}
	}
	public class ExpandFocusedRowCommand : ExpandCollapseFocusedRowCommand {
		public ExpandFocusedRowCommand(AgDataGrid grid) : base(grid) { }
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			AgDataGridGroupRow groupRow = GetFocusedGroupRow();
			// Enabled only for a collapsed group row. The inherited ForceExecute toggles the row,
			// so when run with a state computed here it can only expand it.
			state.Enabled = (groupRow != null && !groupRow.IsExpanded);
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_ExpandFocusedRow; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_ExpandFocusedRowDescription; }
		}
	}
	public class CollapseFocusedRowCommand : ExpandCollapseFocusedRowCommand {
		public CollapseFocusedRowCommand(AgDataGrid grid) : base(grid) { }
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			AgDataGridGroupRow groupRow = GetFocusedGroupRow();
			// Enabled only for an expanded group row, so the inherited toggle can only collapse
			// it.
			state.Enabled = (groupRow != null && groupRow.IsExpanded);
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_CollapseFocusedRow; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_CollapseFocusedRowDescription; }
		}
	}
}
