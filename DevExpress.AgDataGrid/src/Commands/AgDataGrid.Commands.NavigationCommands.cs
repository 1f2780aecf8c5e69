/*
 * These concrete navigation commands each pair one direction (first row, first column, page up,
 * row up, row down, page down) with a matching scroll command, focus command and localized caption
 * and description ids. The ExtendSelection variants inherit everything and only flip the selection
 * flag, so the ProcessSelectionCommand that runs after the move is asked to extend the selection
 * instead of replacing it.
 */
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
    public class FirstRowNavigationCommand : NavigationCommand {
        public FirstRowNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_FirstRowNavigation; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_FirstRowNavigationDescription; } }
        /// <summary>
        /// A new command instance is created on every read, and NavigationCommand reads only one of
        /// the two properties per execution.
        /// </summary>
        protected override AgDataGridCommand ScrollCommand { get { return new ScrollUpFirstRowCommand(Control); } }
        protected override AgDataGridCommand FocusCommand { get { return new FocusUpFirstRowCommand(Control); } }
    }
    public class FirstColumnNavigationCommand : NavigationCommand {
        public FirstColumnNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_FirstColumnNavigation; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_FirstColumnNavigationDescription; } }
        protected override AgDataGridCommand ScrollCommand { get { return new ScrollLeftFirstColumnCommand(Control); } }
        protected override AgDataGridCommand FocusCommand { get { return new FocusLeftFirstColumnCommand(Control); } }
        /// <summary>
        /// In Row focus mode this command scrolls to the first column rather than moving focus,
        /// while first-row navigation in Row mode still moves focus.
        /// </summary>
        protected override bool IsScrollNavigation {
            get { return NavigationStyle == NavigationStyle.Scroll ||
                NavigationStyle == NavigationStyle.RowNavigation; }
        }
    }
    /// <summary>
    /// In Cell focus mode, focus jumps to the first column and selection runs with ExtendSelection
    /// set. In None or Row mode the view scrolls left, and if no editor is active the selection
    /// step runs at the focused cell, which the scroll left unchanged.
    /// </summary>
    public class FirstColumnExtendSelectionNavigationCommand : FirstColumnNavigationCommand {
        public FirstColumnExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }
    /// <summary>
    /// Moves to the first row (scrolling or focusing, depending on the mode) and then extends the
    /// selection to the focused position instead of replacing it.
    /// </summary>
    public class FirstRowExtendSelectionNavigationCommand : FirstRowNavigationCommand {
        public FirstRowExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }
    public class PageUpNavigationCommand : NavigationCommand {
        public PageUpNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_PageUpNavigation; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_PageUpNavigationDescription; } }
        /// <summary>
        /// How far one page reaches is decided by the one-page scroll and focus commands, not here.
        /// </summary>
        protected override AgDataGridCommand ScrollCommand { get { return new ScrollUpOnePageCommand(Control); } }
        protected override AgDataGridCommand FocusCommand { get { return new FocusUpOnePageCommand(Control); } }
    }
    /// <summary>
    /// Page-up counterpart that makes the follow-up selection step extend the selection.
    /// </summary>
    public class PageUpExtendSelectionNavigationCommand : PageUpNavigationCommand {
        public PageUpExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }
    /// <summary>
    /// In Cell and Row focus modes the focused row moves up one. With FocusMode None only the view
    /// scrolls by one row.
    /// </summary>
    public class RowUpNavigationCommand : NavigationCommand {
        public RowUpNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_RowUpNavigation; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_RowUpNavigationDescription; } }
        protected override AgDataGridCommand ScrollCommand { get { return new ScrollUpOneRowCommand(Control); } }
        protected override AgDataGridCommand FocusCommand { get { return new FocusUpOneRowCommand(Control); } }
    }
    /// <summary>
    /// Same move as row up, but the selection step afterwards extends rather than replaces.
    /// </summary>
    public class RowUpExtendSelectionNavigationCommand : RowUpNavigationCommand {
        public RowUpExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }
    /// <summary>
    /// Downward counterpart of RowUpNavigationCommand, choosing between the one-row scroll and the
    /// one-row focus move.
    /// </summary>
    public class RowDownNavigationCommand : NavigationCommand {
        public RowDownNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_RowDownNavigation; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_RowDownNavigationDescription; } }
        protected override AgDataGridCommand ScrollCommand { get { return new ScrollDownOneRowCommand(Control); } }
        protected override AgDataGridCommand FocusCommand { get { return new FocusDownOneRowCommand(Control); } }
    }
    public class RowDownExtendSelectionNavigationCommand : RowDownNavigationCommand {
        public RowDownExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }
    /// <summary>
    /// Downward counterpart of PageUpNavigationCommand.
    /// </summary>
    public class PageDownNavigationCommand : NavigationCommand {
        public PageDownNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_PageDownNavigation; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_PageDownNavigationDescription; } }
        protected override AgDataGridCommand ScrollCommand { get { return new ScrollDownOnePageCommand(Control); } }
        protected override AgDataGridCommand FocusCommand { get { return new FocusDownOnePageCommand(Control); } }
    }
    /// <summary>
    /// Page-down counterpart that makes the follow-up selection step extend the selection.
    /// </summary>
    public class PageDownExtendSelectionNavigationCommand : PageDownNavigationCommand {
        public PageDownExtendSelectionNavigationCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override bool ExtendSelection {
            get {
                return true;
            }
        }
    }
}
