/*
 * Two grid commands scroll the grid so a target column or row comes into view. The column command
 * adds up the widths of the scrolling columns to the left of the target to get its offset,
 * compares that with the current horizontal scroll window, and issues a physical-offset scroll
 * when the column sticks out on either side. The row command compares the target visible index
 * with the top and last visible rows. It scrolls up by making the target the top row, or scrolls
 * down one step at a time, re-entering its own dispatch after each step. Afterwards the vertical
 * scroll controller is set to the grid's resulting top row.
 */
using DevExpress.AgDataGrid.Localization;
using DevExpress.AgDataGrid.Internal;

namespace DevExpress.AgDataGrid.Commands {
    public class MakeColumnVisibleCommand : AgDataGridCommand {
        public MakeColumnVisibleCommand(AgDataGrid grid)
            : base(grid) {
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_MakeColumnVisible; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_MakeColumnVisibleDescription; } }       
        public AgDataGridColumn Column{get;set;}       
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) { 
            MakeColumnVisible();
        }
        int VisibleColumnsCount { get { return Control.VisibleColumns.Count; } }
        /// <summary>
        /// Each column's extent includes one grid line width, so offsets and ends count the
        /// separators too.
        /// </summary>
        double ColumnWidth(int i) { return Control.VisibleColumns[i].Width + Control.LineWidth; }
        double Left { get { return Control.HorizontalScrollController.Value; } }
        /// <summary>
        /// Frozen columns do not move with the horizontal scroll, so their widths on both sides are
        /// taken out of the scrolling window.
        /// </summary>
        double Width { get { return Control.GetDataPanelWidth() - FrozenRightColumnsWidth - FrozenLeftColumnsWidth; } }
        double Right { get { return Left + Width; } }
        double FrozenRightColumnsWidth { get { return Control.FrozenColumnsRightWidth; } }
        double FrozenLeftColumnsWidth { get { return Control.FrozenColumnsLeftWidth; } }        
        
        protected virtual void MakeColumnVisible() {
            // Frozen columns stay on screen, so only columns between the left and right frozen
            // blocks are scrolled to; a null column is ignored.
            if(Column == null || Column.VisibleIndex < Control.FrozenLeftColumnCount || Column.VisibleIndex >= VisibleColumnsCount - Control.FrozenRightColumnCount)
                return;
            double offset = 0;
            int i;
            // The sum starts at the first non-frozen column, which matches the space the
            // horizontal scroll value is measured in. Example: with one left-frozen column, target
            // index 3, widths 100 and 50 at indices 1 and 2, and line width 1, the offset is 101 +
            // 51 = 152.
            for (i = Control.FrozenLeftColumnCount; i < Column.VisibleIndex; i++)
                offset += ColumnWidth(i);
            ScrollHorizontallyByPhisicalOffsetCommand horizontalScrollCommand = new ScrollHorizontallyByPhisicalOffsetCommand(Control);
            double end = offset + ColumnWidth(Column.VisibleIndex);
            // When the right edge passes the window, the scroll aligns the column's end with the
            // window's right side; with end 252 and width 200 the new value is 52.
            if (end > Right) {
                horizontalScrollCommand.NewValue = end - Width;
                horizontalScrollCommand.Execute();
            }
            // This runs after the right-edge step, so if both apply, the last scroll puts the
            // column's left edge at the window's left.
            if (offset < Left) {
                horizontalScrollCommand.NewValue = offset;
                horizontalScrollCommand.Execute();
            }
        }
    }
    public class MakeRowVisibleCommand : AgDataGridCommand {
        public MakeRowVisibleCommand(AgDataGrid grid) : base(grid) { }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_MakeRowVisible; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_MakeRowVisibleDescription; } }       
        public int RowVisibleIndex { get; set; }
        /// <summary>
        /// Only the visible index is stored; the handle is converted through the grid on each get
        /// and set.
        /// </summary>
        public int RowHandle {
            get { return Control.GetRowHandleByVisibleIndex(RowVisibleIndex); }
            set { RowVisibleIndex = Control.GetRowVisibleIndex(value); }
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            // A data panel of zero height shows no rows, so no scrolling is attempted.
            if (PanelHeight == 0) return;
            MakeElementVisibleByVisibleIndex(RowVisibleIndex);
            Control.VerticalScrollController.SetValueSilent(Control.TopRowVisibleIndex);
        }        
        int TopVisibleRow { get { return Control.TopRowVisibleIndex; } }
        /// <summary>
        /// A negative value here makes OperationTypeSwitcher skip the scroll-down case.
        /// </summary>
        int LastVisibleRow { get { var u = Control.LastVisibleRowIndex; return u; } }
        double PanelHeight { get {return Control.DataPanelHeight;} }
        double GetRowHeight(int visibleIndex) {return Control.GetRowHeight(visibleIndex);}        
        protected virtual void MakeElementVisibleByVisibleIndex(int visibleIndex) {            
            // An index of int.MinValue + 1 is returned from without any scrolling.
            if (visibleIndex == int.MinValue + 1) return;
            switch (OperationTypeSwitcher(visibleIndex)) {
                case OperationType.ScrollUp: ScrollUp(visibleIndex); break;
                case OperationType.ScrollDown: ScrollDown(visibleIndex); break;
                case OperationType.LastLine: LastLine(visibleIndex); break;
                default: break;
            }
        }
        /// <summary>
        /// The last visible row may be only partly shown. Row heights from the top row through the
        /// index are summed, and the grid scrolls down if the sum is over the panel height.
        /// Example: top 10, index 13, four rows of 20 give 80, which is over a panel of 70.
        /// </summary>
        internal void LastLine(int index) {
            double sumHeight = 0;
            for (int i = TopVisibleRow; i <= index; i++)
                sumHeight += GetRowHeight(i);
            if (sumHeight > PanelHeight) ScrollDown(index);
        }
        internal void ScrollDown(int index) {
            // Reached from LastLine with the target equal to the last row, the difference is 0, so
            // it is raised to 1 to make each step scroll.
            int op = index - LastVisibleRow;
            if (op == 0) op = 1;
            var g = Control.TopRowVisibleIndex;
            ScrollVerticallyByTopRowCommand verticallyCommand = new ScrollVerticallyByTopRowCommand(Control);
            verticallyCommand.SetPhysicalOffset(op);
            verticallyCommand.Execute();
            Control.InvalidateTopRowVisibleIndex();
            // If the top row did not move, the scroll has hit its limit, and returning here ends
            // the recursion; otherwise the dispatch is run again for the same index.
            if (Control.TopRowVisibleIndex == g)
                return;
            MakeElementVisibleByVisibleIndex(index);
        }
        internal void ScrollUp(int index) {
            // Scrolling up makes the target row the top row.
            var verticallyCommand = new ScrollVerticallyByTopRowCommand(Control) { NewValue = index };
            verticallyCommand.Execute();
            Control.InvalidateTopRowVisibleIndex();
        }
        /// <summary>
        /// The order matters: above the top row scrolls up; past the last row scrolls down only
        /// when that index is non-negative; equal to the last row checks for partial display;
        /// anything else is left as is.
        /// </summary>
        internal OperationType OperationTypeSwitcher(int visibleIndex) {
            if (visibleIndex < TopVisibleRow) return OperationType.ScrollUp;
            if (visibleIndex > LastVisibleRow && LastVisibleRow >= 0) return OperationType.ScrollDown;
            if (visibleIndex == LastVisibleRow) return OperationType.LastLine;
            return OperationType.None;
        }
    }
}
