/*
 * Keyboard navigation commands for the grid, each a small NavigationCommand subclass that fills in
 * hooks: a localized caption and description, a scroll command and a focus command built fresh on
 * every read, and flags such as ExtendSelection, InvertSelection and IsScrollNavigation. The main
 * families move to the last row, to the last column, or one column left or right. Most variants
 * only flip selection flags or swap the selection command for SetAnchorSelectionCommand. Left and
 * right moves first try to collapse or expand the focused row, and Tab variants put a UseTabKey
 * check in front of that behaviour.
 */
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
    /// <summary>
    /// Pairs ScrollDownLastRowCommand with FocusDownLastRowCommand; both getters construct a new
    /// command bound to the current Control on every read, so no command state carries over from
    /// one navigation to the next.
    /// </summary>
    public class LastRowNavigationCommand : NavigationCommand {
        public LastRowNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_LastRowNavigation; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_LastRowNavigationDescription; }
        }
        protected override AgDataGridCommand ScrollCommand {
            get { return new ScrollDownLastRowCommand(Control); }
        }
        protected override AgDataGridCommand FocusCommand {
            get { return new FocusDownLastRowCommand(Control); }
        }
    }

    /// <summary>
    /// Same targets as LastRowNavigationCommand; the only change is that ExtendSelection reports
    /// true to the inherited navigation logic.
    /// </summary>
    public class LastRowExtendSelectionNavigationCommand : LastRowNavigationCommand {
        public LastRowExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }

    public class LastColumnNavigationCommand : NavigationCommand {
        public LastColumnNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_LastColumnNavigation; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_LastColumnNavigationDescription; }
        }
        protected override AgDataGridCommand ScrollCommand {
            get { return new ScrollRightLastColumnCommand(Control); }
        }
        protected override AgDataGridCommand FocusCommand {
            get { return new FocusRightLastColumnCommand(Control); }
        }
        /// <summary>
        /// RowNavigation is grouped with Scroll here, so a horizontal move counts as scroll
        /// navigation in both of those styles; every other NavigationStyle value yields false.
        /// </summary>
        protected override bool IsScrollNavigation {
            get {
                return NavigationStyle == NavigationStyle.Scroll || NavigationStyle == NavigationStyle.RowNavigation;
            }
        }
    }

    /// <summary>
    /// Last-column move with ExtendSelection reporting true; caption, description and sub-commands
    /// come unchanged from LastColumnNavigationCommand.
    /// </summary>
    public class LastColumnExtendSelectionNavigationCommand : LastColumnNavigationCommand {
        public LastColumnExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }

    public class LeftNavigationCommand : NavigationCommand {
        public LeftNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_LeftNavigation; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_LeftNavigationDescription; }
        }
        protected override AgDataGridCommand ScrollCommand {
            get { return new ScrollLeftOneColumnCommand(Control); }
        }
        protected override AgDataGridCommand FocusCommand {
            get { return new FocusLeftOneColumnCommand(Control); }
        }
        protected override bool IsScrollNavigation {
            get {
                return NavigationStyle == NavigationStyle.Scroll || NavigationStyle == NavigationStyle.RowNavigation;
            }
        }
        /// <summary>
        /// Collapsing takes priority over moving: when CollapseFocusedRowCommand reports IsEnabled,
        /// only the collapse runs and no column navigation happens in this call. The state argument
        /// is passed on only in the fallback branch, because the collapse command runs through its
        /// own Execute.
        /// </summary>
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            var command = new CollapseFocusedRowCommand(Control);
            if (command.IsEnabled) {
                command.Execute();
            }
            else
                base.ForceExecute(state);
        }
    }

    public class LeftExtendSelectionNavigationCommand : LeftNavigationCommand {
        public LeftExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }

    public class RightNavigationCommand : NavigationCommand {
        public RightNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_RightNavigation; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_RightNavigationDescription; }
        }
        protected override AgDataGridCommand ScrollCommand {
            get { return new ScrollRightOneColumnCommand(Control); }
        }
        protected override AgDataGridCommand FocusCommand {
            get { return new FocusRightOneColumnCommand(Control); }
        }
        protected override bool IsScrollNavigation {
            get {
                return NavigationStyle == NavigationStyle.Scroll || NavigationStyle == NavigationStyle.RowNavigation;
            }
        }
        /// <summary>
        /// Mirror of the left command: an enabled ExpandFocusedRowCommand wins, and the base column
        /// move runs only when expanding is not enabled.
        /// </summary>
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            var command = new ExpandFocusedRowCommand(Control);
            if(command.IsEnabled) {
                command.Execute();
            } else
                base.ForceExecute(state);
        }
    }

    /// <summary>
    /// When Control.UseTabKey is false the call returns without any action. Otherwise it runs
    /// RightNavigationCommand.ForceExecute, so a Tab press can also expand the focused row instead
    /// of moving right.
    /// </summary>
    class TabRightNavigationCommand : RightNavigationCommand {
        public TabRightNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            if(!Control.UseTabKey)
                return;
            base.ForceExecute(state);
        }
    }

    /// <summary>
    /// Same UseTabKey check as TabRightNavigationCommand, placed ahead of the left behaviour, which
    /// may collapse the focused row instead of moving.
    /// </summary>
    class TabLeftNavigationCommand : LeftNavigationCommand {
        public TabLeftNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            if(!Control.UseTabKey)
                return;
            base.ForceExecute(state);
        }
    }

    public class RightExtendSelectionNavigationCommand : RightNavigationCommand {
        public RightExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }

    /// <summary>
    /// Moves left like LeftNavigationCommand, but its selection command is a
    /// SetAnchorSelectionCommand for the target column and row handle, replacing the one the base
    /// would create.
    /// </summary>
    public class LeftWithoutSelectionNavigationCommand : LeftNavigationCommand {
        public LeftWithoutSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override AgDataGridCommand CreateSelectionCommand(AgDataGridColumn column, int rowHandle) {
            return new SetAnchorSelectionCommand(Control, column, rowHandle);
        }
    }

    /// <summary>
    /// The same anchor-only replacement for the right move; the Up and Down classes below apply it
    /// to RowUpNavigationCommand and RowDownNavigationCommand.
    /// </summary>
    public class RightWithoutSelectionNavigationCommand : RightNavigationCommand {
        public RightWithoutSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override AgDataGridCommand CreateSelectionCommand(AgDataGridColumn column, int rowHandle) {
            return new SetAnchorSelectionCommand(Control, column, rowHandle);
        }
    }

    public class UpWithoutSelectionNavigationCommand : RowUpNavigationCommand {
        public UpWithoutSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override AgDataGridCommand CreateSelectionCommand(AgDataGridColumn column, int rowHandle) {
            return new SetAnchorSelectionCommand(Control, column, rowHandle);
        }
    }

    public class DownWithoutSelectionNavigationCommand : RowDownNavigationCommand {
        public DownWithoutSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override AgDataGridCommand CreateSelectionCommand(AgDataGridColumn column, int rowHandle) {
            return new SetAnchorSelectionCommand(Control, column, rowHandle);
        }
    }

    /// <summary>
    /// Both flags are true in this class and in the three add-anchor variants that follow; they
    /// differ only in the direction inherited from their base command.
    /// </summary>
    public class LeftAddAnchorSelectionNavigationCommand : LeftNavigationCommand {
        public LeftAddAnchorSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
        protected override bool InvertSelection {
            get {
                return true;
            }
        }
    }

    public class RightAddAnchorSelectionNavigationCommand : RightNavigationCommand {
        public RightAddAnchorSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
        protected override bool InvertSelection {
            get {
                return true;
            }
        }
    }

    public class RowUpAddAnchorSelectionNavigationCommand : RowUpNavigationCommand {
        public RowUpAddAnchorSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
        protected override bool InvertSelection {
            get {
                return true;
            }
        }
    }

    public class RowDownAddAnchorSelectionNavigationCommand : RowDownNavigationCommand {
        public RowDownAddAnchorSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
        protected override bool InvertSelection {
            get {
                return true;
            }
        }
    }

    /// <summary>
    /// Returns null for both ScrollCommand and FocusCommand, so it supplies no movement of its own.
    /// What it contributes is InvertSelection true with ExtendSelection explicitly false, leaving
    /// only these selection flags for the inherited logic.
    /// </summary>
    public class InvertCellRowSelectionNavigationCommand : NavigationCommand {
        public InvertCellRowSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override AgDataGridCommand ScrollCommand {
            get { return null; }
        }
        protected override AgDataGridCommand FocusCommand {
            get { return null; }
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_InvertCellRowSelectionNavigation; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_InvertCellRowSelectionNavigationDescription; }
        }
        protected override bool InvertSelection {
            get {
                return true;
            }
        }
        protected override bool ExtendSelection {
            get {
                return false;
            }
        }

    }

}
