/*
 * Base for grid commands. It keeps the grid the command acts on and rejects a null grid in the
 * constructor. It looks up the menu caption and description in the localizer, using string ids
 * that each subclass supplies. Its UpdateUIStateCore does nothing, so each subclass sets the state
 * itself.
 */
using DevExpress.AgDataGrid.Localization;
using DevExpress.Utils;
using DevExpress.Utils.Commands;

namespace DevExpress.AgDataGrid.Commands {
	public abstract class AgDataGridCommand : Command {
		private readonly AgDataGrid control;
		protected AgDataGridCommand(AgDataGrid control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		protected internal AgDataGrid Control { get { return control; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
		}
		public override string MenuCaption {
			get { return AgDataGridLocalizer.GetString(MenuCaptionStringId); }
		}
		public override string Description {
			get { return AgDataGridLocalizer.GetString(DescriptionStringId); }
		}
		protected internal abstract AgDataGridStringId MenuCaptionStringId { get; }
		protected internal abstract AgDataGridStringId DescriptionStringId { get; }
	}
}
