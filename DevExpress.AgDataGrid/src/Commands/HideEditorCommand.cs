/*
 * Closes the active in-place editor by calling the grid's HideEditor. It is enabled only while an
 * editor is active. It reuses the begin-edit string ids for its caption and description, so its
 * menu text matches the begin-edit command.
 */
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
	public class HideEditorCommand : AgDataGridCommand {
		public HideEditorCommand(AgDataGrid grid) : base(grid) { }
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			state.Enabled = Control.ActiveEditor != null;
		}
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			Control.HideEditor();
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEdit; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEditDescription; }
		}
	}
}
