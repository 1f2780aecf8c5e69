/*
 * Scrolling and selection commands for the grid. One family keeps a target in NewValue, which
 * SetPhysicalOffset computes relative to the current position, and ForceExecute applies it, so
 * SetPhysicalOffset must run before execution for a relative move. Another family works in whole
 * rows or columns and clamps every assigned index to the range 0 to Maximum. Row commands write
 * TopRowVisibleIndex, while column commands convert between a column index and a horizontal pixel
 * offset. EnshureRowIsLastCommand pulls earlier rows in at the bottom, and the selection commands
 * act through Control.Selection only in multi-select mode.
 */
using DevExpress.AgDataGrid.Localization;
using System.Windows.Controls;

namespace DevExpress.AgDataGrid.Commands {
    /// <summary>
    /// The scroll controller is fetched once, inside this constructor, through the abstract
    /// GetScrollController; that override runs before any derived constructor body, so it may rely
    /// only on Control. A null controller turns both SetPhysicalOffset and ForceExecute into
    /// no-ops.
    /// </summary>
    public abstract class ScrollByPhisicalOffsetBasedCommand : AgDataGridCommand {
        protected readonly ScrollController ScrollController;
        protected abstract ScrollController GetScrollController();
        public ScrollByPhisicalOffsetBasedCommand(AgDataGrid grid)
            : base(grid) {
            ScrollController = GetScrollController();
        }
        /// <summary>
        /// Absolute target value that ForceExecute writes to the controller; callers either assign
        /// it directly or let SetPhysicalOffset compute it.
        /// </summary>
        public double NewValue { get; set; }
        public virtual void SetPhysicalOffset(double offset) {
            if(ScrollController == null)
                return;
            // The offset is relative to the controller value at this call, not at execution: Value
            // 120 with offset -40 stores 80, and a scroll that happens before Execute does not
            // change that target.
            NewValue = ScrollController.Value + offset;
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            if(ScrollController == null)
                return;
            ScrollController.Value = NewValue;
        }
    }

    public class ScrollHorizontallyByPhisicalOffsetCommand : ScrollByPhisicalOffsetBasedCommand {
        public ScrollHorizontallyByPhisicalOffsetCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override ScrollController GetScrollController() {
            return Control.HorizontalScrollController;
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollHorizontallyByPhisicalOffset; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollHorizontallyByPhisicalOffsetDescription; }
        }
    }

    public class ScrollVerticallyByPhisicalOffsetCommand : ScrollByPhisicalOffsetBasedCommand {
        public ScrollVerticallyByPhisicalOffsetCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override ScrollController GetScrollController() {
            return Control.VerticalScrollController;
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollVerticallyByPhisicalOffset; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollVerticallyByPhisicalOffsetDescription; }
        }
    }

    public class ScrollVerticallyByTopRowCommand : ScrollVerticallyByPhisicalOffsetCommand {
        public ScrollVerticallyByTopRowCommand(AgDataGrid grid)
            : base(grid) {
        }
        /// <summary>
        /// Works in row indexes and ignores ScrollController entirely, so it runs even when no
        /// vertical controller exists. The cast truncates: top row 2 plus offset 1.7 gives NewValue
        /// 3.7, which sets TopRowVisibleIndex to 3.
        /// </summary>
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Control.TopRowVisibleIndex = (int)NewValue;
        }
        public override void SetPhysicalOffset(double offset) {
            NewValue = Control.TopRowVisibleIndex + offset;
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollVerticallyByTopRow; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollVerticallyByTopRowDescription; }
        }
    }

    /// <summary>
    /// Tracks the left column in its own leftColumn field. The field starts at 0 and is never read
    /// back from the control, so offsets count columns from the last value this instance set, not
    /// from the current scroll position.
    /// </summary>
    public abstract class ScrollHorizontallyByLeftColumnComand : ScrollHorizontallyByPhisicalOffsetCommand {
        int scrollBarSinchronizationLockCounter = 0;
        int leftColumn;
        public ScrollHorizontallyByLeftColumnComand(AgDataGrid grid)
            : base(grid) {
        }
        int LeftColumn {
            get { return leftColumn; }
            // Clamps the value to the range 0 to VisibleColumns.Count minus EntireColumnCount,
            // where EntireColumnCount is measured from the current left column, not the new one.
            // Example: with 10 visible columns and 4 that fit, the maximum is 6, so 9 becomes 6.
            // Assigning the value already held returns early and skips OnLeftColumnChanged.
            set {
                var correctValue = value;
                if(value < 0)
                    correctValue = 0;
                if(Control.VisibleColumns.Count - EntireColumnCount <= value)
                    correctValue = Control.VisibleColumns.Count - EntireColumnCount;
                if(LeftColumn == correctValue)
                    return;
                leftColumn = correctValue;
                OnLeftColumnChanged();
            }
        }
        int RightColumn {
            // Index of the last column that fits fully; it is LeftColumn - 1 when not even one
            // column fits.
            get { return LeftColumn + EntireColumnCount - 1; }
            set { LeftColumn = value - EntireColumnCount + 1; }
        }
        int EntireColumnCount {
            get {
                double currentWidth = 0;
                int result = 0;
                for(int i = LeftColumn; i < Control.VisibleColumns.Count; i++) {
                    currentWidth += Control.VisibleColumns[i].Width + Control.LineWidth;
                    if(currentWidth >= Control.GetDataPanelWidth())
                        break;
                    result++;
                }
                return result;
            }
        }
        /// <summary>
        /// Brings the left edge into view first and then the right edge. The right call is skipped
        /// when no column fits fully, because RightColumn would then sit before LeftColumn. The
        /// counter stays raised for the duration of both calls.
        /// </summary>
        void OnLeftColumnChanged() {
            scrollBarSinchronizationLockCounter++;
            Control.MakeColumnVisible(Control.VisibleColumns[LeftColumn]);
            if(RightColumn >= LeftColumn)
                Control.MakeColumnVisible(Control.VisibleColumns[RightColumn]);
            scrollBarSinchronizationLockCounter--;
        }
        /// <summary>
        /// The offset here counts columns, not pixels; ForceExecute truncates NewValue and passes
        /// it through the clamping LeftColumn setter.
        /// </summary>
        public override void SetPhysicalOffset(double offset) {
            NewValue = LeftColumn + offset;
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            LeftColumn = (int)NewValue;
        }
    }

    public class EnshureRowIsLastCommand : AgDataGridCommand {
        public EnshureRowIsLastCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_EnshureRowIsLast; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_EnshureRowIsLastDescription; }
        }
        /// <summary>
        /// Acts only at the very bottom of the vertical range, with Value exactly equal to
        /// Scroll.Maximum, and only when the top row is not already 0. It then moves the top row up
        /// one step at a time while the free space exceeds the height of the row above the top. It
        /// re-measures after each step because rows can differ in height, and the loop also stops
        /// at top row 0.
        /// </summary>
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            if(Control.TopRowVisibleIndex == 0)
                return;
            if(Control.VerticalScrollController.Scroll.Maximum == Control.VerticalScrollController.Value) {
                var previousRowHeight = GetPreviousRowHeight();
                // A height of 0 comes from GetFreeRow returning null; returning here avoids
                // looping against a zero-height row that any positive FreeSpace would exceed.
                if(previousRowHeight == 0)
                    return;
                while(Control.RowsController.FreeSpace > previousRowHeight && Control.TopRowVisibleIndex > 0) {
                    Control.TopRowVisibleIndex--;
                    Control.InvalidateTopRowVisibleIndex();
                    previousRowHeight = GetPreviousRowHeight();
                };
            }
        }
        /// <summary>
        /// Measures the row above the current top row: it takes a free row container for that row's
        /// handle, reads DesiredSize.Height, then passes the row to MakeRowInvisible before
        /// returning. At top row 0 this would ask for visible index -1, which ForceExecute prevents
        /// by returning early.
        /// </summary>
        protected internal double GetPreviousRowHeight() {
            var rowHandle = Control.GetRowHandleByVisibleIndex(Control.TopRowVisibleIndex - 1);
            var row = Control.RowsController.GetFreeRow(rowHandle);
            if(row == null)
                return 0;
            var height = row.DesiredSize.Height;
            Control.RowsController.MakeRowInvisible(row);
            return height;
        }
    }

    public abstract class ValueBasedCommand : AgDataGridCommand {
        public ValueBasedCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected abstract int Value {
            get;
            set;
        }
        protected abstract int Maximum {
            get;
        }

        /// <summary>
        /// Clamps into the range 0 to Maximum, checking the lower bound first. Example with Maximum
        /// 20: -3 gives 0, 25 gives 20, and 7 stays 7.
        /// </summary>
        protected virtual int Validate(int value) {
            if(value < 0)
                return 0;
            if(Maximum < value)
                return Maximum;
            return value;
        }
    }

    public abstract class ScrollTopRowBasedCommand : ValueBasedCommand {
        public ScrollTopRowBasedCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override int Value {
            get { return Control.TopRowVisibleIndex; }
            // Clamps the value and writes TopRowVisibleIndex, then calls OnValueChanged, which
            // reads Value back from the control and pushes it to the vertical scroll controller
            // with SetValueSilent.
            set {
                Control.TopRowVisibleIndex = Validate(value);
                OnValueChanged();
            }
        }
        protected override int Maximum {
            // Highest top row that still fills the view: 100 rows with 20 visible gives 80.
            get { return Control.RowCount - Control.VisibleRowCount; }
        }
        protected virtual int Page {
            get { return Control.VisibleRowCount; }
        }
        protected virtual void OnValueChanged() {
            Control.VerticalScrollController.SetValueSilent(Value);
        }
    }

    public abstract class ScrollLeftColumnBasedCommand : ValueBasedCommand {
        public ScrollLeftColumnBasedCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected override int Value {
            // Derives the left column from the horizontal pixel offset as the first column whose
            // start position is at or beyond the scroll value. Example with widths 100, line width
            // 1 and offset 150: the starts are 0, 101 and 202, so the result is 2, and a column
            // that is partly scrolled off does not count. Returns Count when the offset lies past
            // every column start.
            get {
                double currentControlWidth = 0;
                for(int i = 0; i < Control.VisibleColumns.Count; i++) {
                    if(currentControlWidth >= Control.HorizontalScrollController.Value)
                        return i;
                    currentControlWidth += Control.VisibleColumns[i].Width + Control.LineWidth;
                }
                return Control.VisibleColumns.Count;
            }
            set {
                // The index is not stored anywhere. The clamped value goes straight to
                // OnValueChanged as a pixel offset, and the next read of Value recomputes the
                // index from that offset.
                var correctValue = Validate(value);
                OnValueChanged(correctValue);
            }
        }
        int RightColumn {
            get { return Value + EntireColumnCount - 1; }
            set { Value = value - EntireColumnCount + 1; }
        }
        int EntireColumnCount {
            get {
                return GetEntireColumnCount();
            }
        }
        /// <summary>
        /// Same fitting count as the physical-offset command, but it starts from the column derived
        /// from the current horizontal offset and is recomputed on every read of EntireColumnCount
        /// or Maximum.
        /// </summary>
        int GetEntireColumnCount() {
            double currentWidth = 0;
            int result = 0;
            for(int i = Value; i < Control.VisibleColumns.Count; i++) {
                currentWidth += Control.VisibleColumns[i].Width + Control.LineWidth;
                if(currentWidth >= Control.GetDataPanelWidth())
                    break;
                result++;
            }
            return result;
        }
        protected virtual void OnValueChanged(int newValue) {
            var offset = 0d;
            for(int i = 0; i < newValue; i++)
                offset += Control.VisibleColumns[i].Width + Control.LineWidth;
            Control.HorizontalScrollController.Value = offset;
        }
        protected override int Maximum {
            // Depends on how many columns fit from the current left column, so with uneven widths
            // it can change as the view scrolls.
            get { return Control.VisibleColumns.Count - EntireColumnCount; }
        }
        protected virtual int Page {
            get { return Control.VisibleRowCount; }
        }
        protected virtual void OnTopRowChanged() {
            Control.VerticalScrollController.SetValueSilent(Value);
        }
    }

    public class ScrollLeftOneColumnCommand : ScrollLeftColumnBasedCommand {
        public ScrollLeftOneColumnCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollLeftOneColumn; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollLeftOneColumnDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            // Relative moves rely on Validate: at column 0 this stays at 0 instead of going
            // negative.
            Value -= 1;
        }
    }

    public class ScrollLeftFirstColumnCommand : ScrollLeftColumnBasedCommand {
        public ScrollLeftFirstColumnCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollLeftFirstColumn; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollLeftFirstColumnDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value = 0;
        }
    }

    public class ScrollRightOneColumnCommand : ScrollLeftColumnBasedCommand {
        public ScrollRightOneColumnCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollRightOneColumn; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollRightOneColumnDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value += 1;
        }
    }

    public class ScrollRightLastColumnCommand : ScrollLeftColumnBasedCommand {
        public ScrollRightLastColumnCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollRightLastColumn; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollRightLastColumnDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value = Maximum;
        }
    }

    public class ScrollUpOneRowCommand : ScrollTopRowBasedCommand {
        public ScrollUpOneRowCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollUpOneRow; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollUpOneRowDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value -= 1;
        }
    }

    public class ScrollDownOneRowCommand : ScrollTopRowBasedCommand {
        public ScrollDownOneRowCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollDownOneRow; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollDownOneRowDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value += 1;
        }
    }

    public class ScrollUpFirstRowCommand : ScrollTopRowBasedCommand {
        public ScrollUpFirstRowCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollUpFirstRow; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollUpFirstRowDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value = 0;
        }
    }

    public class ScrollDownLastRowCommand : ScrollTopRowBasedCommand {
        public ScrollDownLastRowCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollDownLastRow; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollDownLastRowDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value = Maximum;
        }
    }

    public class ScrollUpOnePageCommand : ScrollTopRowBasedCommand {
        public ScrollUpOnePageCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollUpOnePage; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollUpOnePageDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            // One page is VisibleRowCount rows: with 20 visible, top row 50 becomes 30, and a top
            // row of 10 clamps to 0.
            Value -= Page;
        }
    }

    public class ScrollDownOnePageCommand : ScrollTopRowBasedCommand {
        public ScrollDownOnePageCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollDownOnePage; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_ScrollDownOnePageDescription; }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            Value += Page;
        }
    }

    public abstract class SelectionCommandBase : AgDataGridCommand {
        /// <summary>
        /// Read from Control on each access, so it reflects the Selection object the grid holds at
        /// that moment.
        /// </summary>
        protected Selection Selection {
            get { return Control.Selection; }
        }
        public SelectionCommandBase(AgDataGrid control)
            : base(control) {
        }
    }

    public class SelectAllCommand : SelectionCommandBase {
        public SelectAllCommand(AgDataGrid control)
            : base(control) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_SelectAll; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_SelectAllDescription; }
        }
        /// <summary>
        /// Does nothing unless IsMultiSelect is true. In row mode it selects all rows inside one
        /// BeginPerformLayout/EndPerformLayout pair. In cell mode it returns early when there are
        /// no visible columns or VisibleRowCount is 0. Otherwise it selects the rectangle from
        /// visible row 0 and the first visible column to visible row RowCount - 1 and the last
        /// visible column.
        /// </summary>
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            if(!Control.IsMultiSelect)
                return;
            if(Control.MultiSelectMode == SelectMode.RowSelect) {
                Control.BeginPerformLayout();
                Selection.SelectAllRows();
                Control.EndPerformLayout();
            }
            if(Control.MultiSelectMode == SelectMode.CellSelect) {
                if(Control.VisibleColumns.Count == 0 || Control.VisibleRowCount == 0) return;
                var setCellsSelectionCommand = new SelectCellsCommand(Control);
                setCellsSelectionCommand.Start = new GridCell(Control.GetRowHandleByVisibleIndex(0), Control.VisibleColumns[0]);
                setCellsSelectionCommand.End = new GridCell(Control.GetRowHandleByVisibleIndex(Control.RowCount - 1), Control.VisibleColumns[Control.VisibleColumns.Count - 1]);
                // The anchor moves to the focused cell before the range selection executes, and
                // this happens outside the layout batch.
                new SetAnchorSelectionCommand(Control, Control.FocusedColumn, Control.FocusedRowHandle).Execute();
                Control.BeginPerformLayout();
                setCellsSelectionCommand.Execute();
                Control.EndPerformLayout();
            }
        }
    }

    public class SelectRowCommand : SelectionCommandBase {
        /// <summary>
        /// Target row handle; assign it before Execute, because ForceExecute reads it directly.
        /// </summary>
        public int RowHandle { get; set; }
        public SelectRowCommand(AgDataGrid control)
            : base(control) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId {
            get { return AgDataGridStringId.MenuCmd_SelectRow; }
        }
        protected internal override AgDataGridStringId DescriptionStringId {
            get { return AgDataGridStringId.MenuCmd_SelectRowDescription; }
        }
        /// <summary>
        /// Does nothing outside multi-select. In cell mode it selects every cell of RowHandle from
        /// the first to the last visible column and stops. In row mode an already selected row is
        /// left alone; otherwise InvertSelect runs, so this command only adds the row and never
        /// deselects it.
        /// </summary>
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            if(!Control.IsMultiSelect)
                return;
            if(Control.MultiSelectMode == SelectMode.CellSelect) {
                new SelectCellsCommand(Control) { Start = new GridCell(RowHandle, Control.GetVisibleColumn(0)), End = new GridCell(RowHandle, Control.GetVisibleColumn(Control.VisibleColumns.Count - 1)) }.Execute();
                return;
            }
            if(Selection.IsSelected(RowHandle))
                return;
            Selection.InvertSelect(RowHandle);
        }
    }
}
