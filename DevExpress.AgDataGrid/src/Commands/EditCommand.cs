/*
 * Toggles in-place editing. The command is checked while an editor is active, and executing it
 * closes the editor when checked or shows one otherwise. The Enter variant runs that toggle first,
 * then moves focus one column right when no editor is active and the grid's EnterMoveNextColumn is
 * set.
 */
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
	public class EditCommand : AgDataGridCommand {
		public EditCommand(AgDataGrid grid) : base(grid) { }
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			state.Checked = Control.ActiveEditor != null;
		}
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			// The decision uses the Checked value in the state passed in, not a fresh check of
			// ActiveEditor, so the state should be updated before executing.
			if(state.Checked)
				Control.CloseEditor();
			else
				Control.ShowEditor();
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEdit; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEditDescription; }
		}
	}
	internal class EnterCommand : EditCommand {
		public EnterCommand(AgDataGrid grid) : base(grid) { }
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			base.ForceExecute(state);
			// Enter that closes an editor therefore also advances focus, while Enter that leaves
			// an editor open keeps focus in place.
			if(Control.ActiveEditor == null && Control.EnterMoveNextColumn) {
				(new RightNavigationCommand(Control)).Execute();
			}
		}
	}
}
