/*
 * Applies a chosen navigation style: the caller sets NewStyle and executes, and the inherited
 * setter rewrites the grid's FocusMode to match.
 */
using DevExpress.AgDataGrid.Localization;
using DevExpress.Utils.Commands;

namespace DevExpress.AgDataGrid.Commands {
    class SetNavigationStyleCommand : NavigationStyleBasedCommand {
        public SetNavigationStyleCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_BeginEdit; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_BeginEditDescription; } }
        /// <summary>
        /// Holds the enum's default until assigned, and ForceExecute applies whatever value is
        /// stored at that moment.
        /// </summary>
        public NavigationStyle NewStyle { get; set; }
        public override void ForceExecute(ICommandUIState state) {
            NavigationStyle = NewStyle;
        }
    }
}
