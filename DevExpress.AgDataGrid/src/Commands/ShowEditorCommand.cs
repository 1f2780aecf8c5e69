/*
 * Opens the in-place editor by calling the grid's ShowEditor. It is enabled only when no editor is
 * active. It reuses the begin-edit caption and description string ids, which HideEditorCommand
 * also uses.
 */
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
	public class ShowEditorCommand : AgDataGridCommand {
		public ShowEditorCommand(AgDataGrid grid) : base(grid) { }
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			state.Enabled = Control.ActiveEditor == null;
		}
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			Control.ShowEditor();
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEdit; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEditDescription; }
		}
	}
}
