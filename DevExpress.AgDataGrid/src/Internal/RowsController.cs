/*
 * Virtualizes the grid's rows for a window of visible indexes that starts at TopRowVisibleIndex.
 * The owner maps each index to a row handle. Row elements already in the data panel for those
 * handles are reused, elements whose handles left the window are recycled through separate stacks
 * of free data rows and free group rows, and new elements are created only when no free one is
 * left. PerformLayout grows the window one row per pass until the measured heights fill
 * MaxAvailableHeight or the rows run out. Each pass must build the handle list before
 * BuildRowLists recycles against it and before GetRow resolves the handles.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using DevExpress.Xpf.Core;
using DevExpress.AgDataGrid.Commands;
using DevExpress.Xpf.Core.Native;
using DevExpress.AgDataGrid.Internal;
namespace DevExpress.AgDataGrid.Internal {
    /// <summary>
    /// State and row type are captured when the object is created. The row element is looked up
    /// again on each access, so UpdateCellState and CalcRowState act on whichever element currently
    /// shows the handle, and do nothing once the handle is out of view.
    /// </summary>
    public class AgRowsControllerRowState {
        RowsController Controller;
        public AgRowsControllerRowState(RowsController controller, int handle, AgDataGridRowState state, AgDataGridRowType rowType) {
            this.Controller = controller;
            this.State = state;
            this.RowType = rowType;
            this.Handle = handle;
        }
        public AgDataGridRowState State { get; private set; }
        public AgDataGridRowType RowType { get; private set; }
        public int Handle { get; private set; }
        AgDataGridRowBase Row {
            get {
                return Controller.GetVisibleRow(Controller.Owner.GetVisibleIndexByHandle(Handle));
            }
        }
        internal void UpdateCellState(AgDataGridCell cell) {
            if(Row != null)
                Row.UpdateCellState(cell);
        }
        internal void CalcRowState() {
            if(Row != null)
                Row.CalcRowState();
        }
    }
    public class RowsController {
        IRowsControllerOwner owner;
        /// <summary>
        /// Every position in VisibleRows is an offset from this visible index.
        /// </summary>
        int topRowVisibleIndex;
        /// <summary>
        /// Holds the current window's handles in visible order. OldHandlersList keeps the previous
        /// window's copy, which BuildHandlersList takes before rebuilding.
        /// </summary>
        internal List<int> NewHandlersList = new List<int>();
        internal List<int> OldHandlersList = new List<int>();
        /// <summary>
        /// Group rows and data rows are kept apart because a handle below zero is given a group
        /// row.
        /// </summary>
        Stack<AgDataGridRow> FreeDataRows = new Stack<AgDataGridRow>();
        Stack<AgDataGridGroupRow> FreeGroupRows = new Stack<AgDataGridGroupRow>();
        internal List<AgDataGridRowBase> VisibleRows = new List<AgDataGridRowBase>();
        /// <summary>
        /// Set when a row is hidden, so the next layout pass re-measures the panel even if no
        /// positions changed. It is cleared at the end of each pass.
        /// </summary>
        bool dataPanelNeedsInvalidate;
        /// <summary>
        /// Handles whose data context is stale. InvalidateRowsDataContext adds them, and
        /// ApplyRowValue removes them when a row is given a handle.
        /// </summary>
        List<int> invalidRows = new List<int>();
        public RowsController(IRowsControllerOwner owner) {
            this.owner = owner;
        }
        public IRowsControllerOwner Owner { get { return owner; } }
        public virtual Panel DataPanel { get { return Owner.DataPanel; } }
        public int TopRowVisibleIndex {
            get { return topRowVisibleIndex; }
            set {
                if(TopRowVisibleIndex == value) return;
                // Values past the end are clamped to the last row: with 10 rows, 15 becomes 9, and
                // with no rows the result is 0. Values below zero are kept as given. Any change
                // re-runs PerformLayout.
                topRowVisibleIndex = value >= Owner.RowCount
                                        ? Owner.RowCount - (Owner.RowCount == 0 ? 0 : 1) : value;
                PerformLayout();
            }
        }
        /// <summary>
        /// Sums the measured heights of the window's rows, line width included. The result is true
        /// when they fit within MaxAvailableHeight, meaning the last row is not clipped. An empty
        /// window gives false.
        /// </summary>
        public bool IsLastRowVisible {
            get {
                double height = 0;
                if(VisibleRows.Count == 0) return false;
                foreach(var row in VisibleRows)
                    height += MeasureRow(row, false);
                return height <= MaxAvailableHeight;
            }
        }
        public int LastVisibleRowIndex {
            get { return TopRowVisibleIndex + GetVisibleRowCount() - 1; }
        }
        /// <summary>
        /// Turns a visible index into a position in VisibleRows. With the top at 20 and 3 rows
        /// shown, index 21 maps to position 1, while 19 or 23 returns null.
        /// </summary>
        public AgDataGridRowBase GetVisibleRow(int visibleIndex) {
            return VisibleRows.Count > visibleIndex - TopRowVisibleIndex && visibleIndex - TopRowVisibleIndex >= 0
                ? VisibleRows[visibleIndex - Owner.TopRowVisibleIndex]
                : null;
        }
        public AgRowsControllerRowState GetRowState(int handle) {
            var row = GetVisibleRow(Owner.GetVisibleIndexByHandle(handle));
            return new AgRowsControllerRowState(this, handle, GetState(row, handle), Owner.GetRowType(handle));
        }
        /// <summary>
        /// Counts only rows that are shown in full. For example, 5 rows with the fifth cut off
        /// gives 4.
        /// </summary>
        public int GetVisibleRowCount() {
            return VisibleRows.Count - (IsLastRowVisible || VisibleRows.Count == 0 ? 0 : 1);
        }
        public double GetRowHeight(int visibleIndex) {
            return MeasureRow(GetVisibleRow(visibleIndex), false);
        }
        /// <summary>
        /// A collapsed element first gets its visual layout, has its preview hidden and is made
        /// visible. If the panel has no desired size yet, a fixed 29 plus the line width is
        /// returned instead of measuring.
        /// </summary>
        public virtual double MeasureRow(FrameworkElement element, bool measureElement) {
            if(element == null) return 0;
            if(element.Visibility == Visibility.Collapsed) {
                PerformVisualLayout(element);
                var row = element as AgDataGridRow;
                if(row != null)
                    row.ShowPreview(false);
                element.Visibility = Visibility.Visible;
            }
            Size availableSize = DataPanel.DesiredSize;
            if(availableSize.Height == 0 || availableSize.Width == 0)
                return 29 + Owner.LineWidth;
            element.Measure(availableSize);
            return element.DesiredSize.Height + Owner.LineWidth;
        }
        public void PerformVisibleElementsLayout() {
            for(int index = 0; index < VisibleRows.Count; index++) {
                var row = GetVisibleRow(TopRowVisibleIndex + index);
                row.UpdateDataContext();
                PerformVisualLayout(row);
            }
        }
        void PerformVisualLayout(FrameworkElement elem) {
            IElementPerformLayout epl = elem as IElementPerformLayout;
            if(epl != null) epl.PerformVisualLayout();
        }
        public void Reset() {
            DataPanelClearChildren();
        }
        /// <summary>
        /// Adds up the rows' current DesiredSize heights without re-measuring them and without the
        /// line width.
        /// </summary>
        public double CalcVisibleRowsDesiredHeight() {
            double height = 0;
            for(int i = 0; i < VisibleRows.Count; i++)
                height += GetVisibleRow(i + TopRowVisibleIndex).DesiredSize.Height;
            return height;
        }
        protected AgDataGridHeightMeasurerControl HeightMeasurerControl { get { return Owner.HeightMeasurerControl; } }
        protected double MaxAvailableHeight { get { return HeightMeasurerControl == null ? 0 : HeightMeasurerControl.MaxAvailableHeight; } }
        public double FreeSpace { get; private set; }
        protected bool IsEndOfRowsRiched { get; set; }
        /// <summary>
        /// Relayout is skipped once the previous pass reached the final row with space to spare.
        /// </summary>
        protected internal virtual void TestFreeSpace() {
            if(IsEndOfRowsRiched) return;
            PerformLayout();
        }
        /// <summary>
        /// Rebuilds the window for up to count rows from TopRowVisibleIndex. It stops as soon as
        /// the accumulated height exceeds MaxAvailableHeight and recycles the rest. The returned
        /// total includes the clipped last row, and is 0 when the owner cannot lay out.
        /// </summary>
        protected internal virtual double PerformVisibleElementsLayout(int count) {
            if(!Owner.CanPerformLayout) return 0;
            IsEndOfRowsRiched = false;
            BuildHandlersList(count);
            BuildRowLists();
            double visibleRowsHeight = 0;
            VisibleRows.Clear();
            bool isRowPositionChanged = false;
            // The code treats int.MinValue + 1 as "no handle": BuildHandlersList skips it and
            // GetFreeRow returns null for it.
            int lastRowHandle = int.MinValue + 1;
            for(int i = 0; i < NewHandlersList.Count; i++) {
                lastRowHandle = NewHandlersList[i];
                AgDataGridRowBase row = GetRow(lastRowHandle);
                if(row == null) throw new Exception("PerformVisibleElementsLayout: invalid handle");
                // If any row's order in the panel changed, the panel is re-measured below.
                if(OrderPanelBase.GetVisibleIndex(row) != i) isRowPositionChanged = true;
                OrderPanelBase.SetVisibleIndex(row, i);
                VisibleRows.Add(row);
                visibleRowsHeight += MeasureRow(row, true);
                // The row that crosses the limit stays in VisibleRows as the clipped last row.
                // Rows listed after it are recycled.
                if(visibleRowsHeight > MaxAvailableHeight) {
                    HideUnusedRows(i);
                    break;
                }
            }
            if(isRowPositionChanged || dataPanelNeedsInvalidate)
                DataPanel.InvalidateMeasure();
            FreeSpace = MaxAvailableHeight - visibleRowsHeight;
            // The end counts as reached only when space remains and the last handle laid out is
            // the final row overall.
            if(FreeSpace > 0 && Owner.GetVisibleIndexByHandle(lastRowHandle) == Owner.RowCount - 1)
                IsEndOfRowsRiched = true;
            dataPanelNeedsInvalidate = false;
            return visibleRowsHeight;
        }
        /// <summary>
        /// Recycles panel rows whose handle comes after position lastRowIndex in NewHandlersList.
        /// Handles not in the list give -1 and are left alone, because BuildRowLists has already
        /// recycled them.
        /// </summary>
        void HideUnusedRows(int lastRowIndex) {
            foreach(var child in DataPanel.Children) {
                var element = child as FrameworkElement;
                var row = element as AgDataGridRowBase;
                if(row != null && NewHandlersList.IndexOf(row.Handle) > lastRowIndex)
                    MakeRowInvisible(row);
            }
        }
        protected internal virtual void PerformLayout() {
            if(MaxAvailableHeight == 0 || DataPanel == null || !Owner.CanPerformLayout) return;
            // The first pass asks for 100 rows when the window is empty, and for the current row
            // count otherwise.
            double visibleRowsHeight = PerformVisibleElementsLayout(VisibleRows.Count == 0 ? 100 : VisibleRows.Count);
            // If the total does not exceed the line widths alone, the rows have no content height
            // and the window is not grown. For example, 3 rows with a line width of 1 totalling 3
            // stop here.
            if(visibleRowsHeight <= Owner.LineWidth * VisibleRows.Count) return;
            // Each pass adds one row and rebuilds the whole window.
            while(visibleRowsHeight < MaxAvailableHeight && Owner.RowCount > TopRowVisibleIndex + VisibleRows.Count)
                visibleRowsHeight = PerformVisibleElementsLayout(VisibleRows.Count + 1);
            new EnshureRowIsLastCommand((AgDataGrid)Owner).Execute();
        }
        /// <summary>
        /// Maps count visible indexes from TopRowVisibleIndex to handles and drops the no-handle
        /// value. Near the end of the data, the list can therefore be shorter than count.
        /// </summary>
        protected virtual void BuildHandlersList(int count) {
            this.OldHandlersList.Clear();
            this.OldHandlersList.AddRange(this.NewHandlersList);
            NewHandlersList.Clear();
            for(int i = 0; i < count; i++) {
                int visibleIndex = TopRowVisibleIndex + i;
                int handle = Owner.GetRowHandleByVisibleIndex(visibleIndex);
                if(handle != int.MinValue + 1)
                    NewHandlersList.Add(handle);
            }
        }
        /// <summary>
        /// Each child is told through BeforeRemove before the panel is emptied.
        /// </summary>
        protected virtual void DataPanelClearChildren() {
            if(DataPanel == null) return;
            foreach(UIElement child in DataPanel.Children)
                RaiseBeforeRemove(child);
            DataPanel.Children.Clear();
        }
        protected virtual void RaiseBeforeRemove(UIElement elem) {
            IElementPerformLayout epl = elem as IElementPerformLayout;
            if(epl == null) return;
            epl.BeforeRemove();
        }
        /// <summary>
        /// Scans the panel in a line and returns -1 when no row element holds the handle.
        /// </summary>
        protected internal virtual int FindIndexByHandelInDataPanel(int handle) {
            for(int i = 0; i < DataPanel.Children.Count; i++) {
                AgDataGridRowBase row = DataPanel.Children[i] as AgDataGridRowBase;
                if(row != null && row.Handle == handle) return i;
            }
            return -1;
        }
        protected virtual void ApplyRowValue(AgDataGridRowBase row, int handle) {
            row.Handle = handle;
            row.OnHandleUpdate();
            invalidRows.Remove(handle);
        }
        /// <summary>
        /// A shown row reports its own state; for a handle out of view, the owner is asked.
        /// </summary>
        protected virtual AgDataGridRowState GetState(AgDataGridRowBase row, int handle) {
            return row == null ? Owner.GetRowState(handle) : row.State;
        }
        /// <summary>
        /// Empties both free stacks, then refills them with every panel row whose handle is not in
        /// the new window. Recycled rows stay in the panel.
        /// </summary>
        protected internal virtual void BuildRowLists() {
            FreeDataRows.Clear();
            FreeGroupRows.Clear();
            foreach(var child in DataPanel.Children) {
                var element = child as FrameworkElement;
                var row = element as AgDataGridRowBase;
                if(row != null && !NewHandlersList.Contains(row.Handle))
                    MakeRowInvisible(row);
            }
        }        
        /// <summary>
        /// A visible index of -1 takes the row out of panel order. Anything that is not a group row
        /// is cast to a data row.
        /// </summary>
        protected internal virtual void MakeRowInvisible(AgDataGridRowBase row) {
            dataPanelNeedsInvalidate = true;
            OrderPanelBase.SetVisibleIndex(row, -1);
            if(row is AgDataGridGroupRow) {
                FreeGroupRows.Push((AgDataGridGroupRow)row);
                return;
            }
            FreeDataRows.Push((AgDataGridRow)row);
        }
        /// <summary>
        /// Reuses the element already showing the handle. Otherwise a recycled or new element is
        /// taken and its visual layout is run.
        /// </summary>
        protected virtual AgDataGridRowBase GetRow(int handle) {
            var index = FindIndexByHandelInDataPanel(handle);
            if(index >= 0) {
                var row = (AgDataGridRowBase)DataPanel.Children[index];
                ApplyRowValue(row, handle);
                return row;
            }
            var newRow = GetFreeRow(handle);
            PerformVisualLayout(newRow);
            return newRow;
        }
        /// <summary>
        /// Negative handles take group rows and all other handles take data rows. Only newly
        /// created elements are added to the panel, since recycled ones are already there.
        /// </summary>
        protected internal virtual AgDataGridRowBase GetFreeRow(int handle) {
            if(handle == int.MinValue + 1) return null;
            AgDataGridRowBase row = (handle < 0) ? GetFreeGroupRow(handle) : GetFreeDataRow(handle);
            if(row == null) {
                row = Owner.CreateVisibleRow(handle);
                DataPanel.Children.Add(row);
                return row;
            }
            ApplyRowValue(row, handle);
            UpdatePreview(row as AgDataGridRow);
            return row;
        }
        protected virtual void UpdatePreview(AgDataGridRow row) {
            if(row != null) row.ShowPreview(false);
        }
        /// <summary>
        /// A recycled data row drops its cached height and is invalidated, so its new content is
        /// measured fresh.
        /// </summary>
        protected virtual AgDataGridRowBase GetFreeDataRow(int handle) {
            if(FreeDataRows.Count == 0)
                return null;
            var result = FreeDataRows.Pop();
            result.ResetCachedHeight();
            result.InvalidateMeasure();
            return result;
        }
        protected virtual AgDataGridRowBase GetFreeGroupRow(int handle) {
            if(FreeGroupRows.Count == 0)
                return null;
            return FreeGroupRows.Pop();
        }
        internal bool IsDataContextValid(int handle) {
            return !invalidRows.Contains(handle);
        }
        /// <summary>
        /// Marks every row in the panel as stale. IsDataContextValid then reports false for a
        /// handle until a row is given that handle again.
        /// </summary>
        internal void InvalidateRowsDataContext() {
            for(int i = 0; i < DataPanel.Children.Count; i++) {
                var row = DataPanel.Children[i] as AgDataGridRowBase;
                if(row == null) continue;
                invalidRows.Add(row.Handle);
            }
        }        
    }
}
