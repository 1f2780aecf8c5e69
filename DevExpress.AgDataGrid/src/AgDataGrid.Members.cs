/*
 * Holds the grid's dependency property fields and wrappers, the sort and group core, the interface
 * members other grid parts call, and the update lock. Every sort and group call (header click,
 * SortBy, GroupBy, the Clear methods) ends in SortGroupColumnPropertiesChanged. That method moves
 * the column within sortedColumns, renumbers group and sort indexes, copies the list to
 * DataController.SortInfo, raises SortGroupChanged and then refreshes. BeginUpdate and EndUpdate
 * share a counter: while it is above zero refreshes wait, and the outermost EndUpdate syncs,
 * refreshes, rebuilds the group panel and lays out once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// The grid's members that its other pieces use and none of them declares: the dependency
	/// properties registered in the static constructor, the template part names, and the sort and
	/// group core that header clicks, the column menu and the group panel go through.
	/// </summary>
	public partial class AgDataGrid {
		/// <summary>
		/// The handle of no row, as the data controller and the rows controller use it.
		/// </summary>
		public const int InvalidRowHandle = DataController.InvalidRow;
		#region dependency properties
		public static readonly DependencyProperty AutoFilterRowCellStyleProperty;
		public static readonly DependencyProperty AutoGenerateColumnsProperty;
		public static readonly DependencyProperty FocusedRowHandleProperty;
		public static readonly DependencyProperty DataSourceProperty;
		public static readonly DependencyProperty PreviewTemplateProperty;
		public static readonly DependencyProperty ShowVerticalLinesProperty;
		public static readonly DependencyProperty VerticalLineBrushProperty;
		public static readonly DependencyProperty HorizontalLineBrushProperty;
		public static readonly DependencyProperty ShowHorizontalLinesProperty;
		public static readonly DependencyProperty VerticalLineThicknessProperty;
		public static readonly DependencyProperty HorizontalLineThicknessProperty;
		public static readonly DependencyProperty CellStyleProperty;
		public static readonly DependencyProperty ColumnHeaderStyleProperty;
		public static readonly DependencyProperty ColumnChooserColumnHeaderStyleProperty;
		public static readonly DependencyProperty GroupedColumnHeaderStyleProperty;
		public static readonly DependencyProperty ColumnChooserWindowStyleProperty;
		public static readonly DependencyProperty ColumnChooserStyleProperty;
		public static readonly DependencyProperty DragArrowsTemplateProperty;
		public static readonly DependencyProperty PreviewVisibilityProperty;
		public static readonly DependencyProperty DataRowTemplateProperty;
		public static readonly DependencyProperty GroupRowTemplateProperty;
		public static readonly DependencyProperty EmptyGroupPanelTemplateProperty;
		public static readonly DependencyProperty EmptyDataPanelTemplateProperty;
		public static readonly DependencyProperty TotalCellStyleProperty;
		public static readonly DependencyProperty ShowButtonModeProperty;
		public static readonly DependencyProperty TotalsVisibilityProperty;
		public static readonly DependencyProperty ShowTotalsProperty;
		public static readonly DependencyProperty ShowFilterPanelModeProperty;
		public static readonly DependencyProperty GroupPanelVisibilityProperty;
		public static readonly DependencyProperty ShowGroupPanelProperty;
		public static readonly DependencyProperty ColumnHeadersVisibilityProperty;
		public static readonly DependencyProperty ShowColumnHeadersProperty;
		public static readonly DependencyProperty AutoFilterRowVisibilityProperty;
		public static readonly DependencyProperty ShowAutoFilterRowProperty;
		public static readonly DependencyProperty AllowDelayedScrollingProperty;
		public static readonly DependencyProperty ScrollDelayProperty;
		public static readonly DependencyProperty FilterCriteriaProperty;
		public static readonly DependencyProperty FilterStringProperty;
		public static readonly DependencyProperty GroupSummaryTemplateProperty;
		public static readonly DependencyProperty GroupValueTemplateProperty;
		public static readonly DependencyProperty ChangeOddRowsAppearanceProperty;
		public static readonly DependencyProperty FocusModeProperty;
		public static readonly DependencyProperty IsMultiSelectProperty;
		public static readonly DependencyProperty AllowMRUFilterListProperty;
		public static readonly DependencyProperty MRUFilterListCountProperty;
		public static readonly DependencyProperty AllowColumnMRUFilterListProperty;
		public static readonly DependencyProperty MRUColumnFilterListCountProperty;
		public static readonly DependencyProperty FocusFirstRowOnLoadProperty;
		public static readonly DependencyProperty FrozenRightColumnCountProperty;
		public static readonly DependencyProperty FrozenLeftColumnCountProperty;
		public static readonly DependencyProperty HorizontalScrollBarSizeModeProperty;
		public static readonly DependencyProperty FrozenColumnsRightWidthProperty;
		public static readonly DependencyProperty FrozenColumnsLeftWidthProperty;
		public static readonly DependencyProperty FrozenLineFillProperty;
		public static readonly DependencyProperty FrozenLineWidthProperty;
		public static readonly DependencyProperty ShowFrozenLineProperty;
		public static readonly DependencyProperty IsColumnMenuEnabledProperty;
		public static readonly DependencyProperty IsColumnMenuFrozenItemsEnabledProperty;
		public static readonly DependencyProperty IsFooterMenuEnabledProperty;
		public static readonly DependencyProperty ApplyDataAnnotationsProperty;
		public static readonly DependencyProperty HideEditorOnLostFocusProperty;
		public static readonly DependencyProperty AllowFilterEditorProperty;
		public static readonly DependencyProperty FilterPanelVisibilityProperty;
		public static readonly DependencyProperty DisableFilterElementsVisibilityProperty;
		public static readonly DependencyProperty EditFilterElementsVisibilityProperty;

		/// <summary>
		/// Wrappers only cast GetValue and call SetValue, so setting one here or through a binding
		/// or style is the same dependency property write.
		/// </summary>
		public Style AutoFilterRowCellStyle { get { return (Style)GetValue(AutoFilterRowCellStyleProperty); } set { SetValue(AutoFilterRowCellStyleProperty, value); } }
		public bool AutoGenerateColumns { get { return (bool)GetValue(AutoGenerateColumnsProperty); } set { SetValue(AutoGenerateColumnsProperty, value); } }
		public int FocusedRowHandle { get { return (int)GetValue(FocusedRowHandleProperty); } set { SetValue(FocusedRowHandleProperty, value); } }
		public DataTemplate PreviewTemplate { get { return (DataTemplate)GetValue(PreviewTemplateProperty); } set { SetValue(PreviewTemplateProperty, value); } }
		public Style CellStyle { get { return (Style)GetValue(CellStyleProperty); } set { SetValue(CellStyleProperty, value); } }
		public Style ColumnHeaderStyle { get { return (Style)GetValue(ColumnHeaderStyleProperty); } set { SetValue(ColumnHeaderStyleProperty, value); } }
		public Style ColumnChooserColumnHeaderStyle { get { return (Style)GetValue(ColumnChooserColumnHeaderStyleProperty); } set { SetValue(ColumnChooserColumnHeaderStyleProperty, value); } }
		public Style GroupedColumnHeaderStyle { get { return (Style)GetValue(GroupedColumnHeaderStyleProperty); } set { SetValue(GroupedColumnHeaderStyleProperty, value); } }
		public Style ColumnChooserWindowStyle { get { return (Style)GetValue(ColumnChooserWindowStyleProperty); } set { SetValue(ColumnChooserWindowStyleProperty, value); } }
		public Style ColumnChooserStyle { get { return (Style)GetValue(ColumnChooserStyleProperty); } set { SetValue(ColumnChooserStyleProperty, value); } }
		public Style TotalCellStyle { get { return (Style)GetValue(TotalCellStyleProperty); } set { SetValue(TotalCellStyleProperty, value); } }
		public Visibility TotalsVisibility { get { return (Visibility)GetValue(TotalsVisibilityProperty); } set { SetValue(TotalsVisibilityProperty, value); } }
		public Visibility GroupPanelVisibility { get { return (Visibility)GetValue(GroupPanelVisibilityProperty); } set { SetValue(GroupPanelVisibilityProperty, value); } }
		public Visibility ColumnHeadersVisibility { get { return (Visibility)GetValue(ColumnHeadersVisibilityProperty); } set { SetValue(ColumnHeadersVisibilityProperty, value); } }
		public Visibility AutoFilterRowVisibility { get { return (Visibility)GetValue(AutoFilterRowVisibilityProperty); } set { SetValue(AutoFilterRowVisibilityProperty, value); } }
		public DataGridFocusMode FocusMode { get { return (DataGridFocusMode)GetValue(FocusModeProperty); } set { SetValue(FocusModeProperty, value); } }
		#endregion
		#region sort and group
		/// <summary>
		/// Grouped columns first in group order, then the columns sorted without grouping in sort order.
		/// </summary>
		List<AgDataGridColumn> sortedColumns;
		public event SortGroupChangedEventHandler SortGroupChanged;
		/// <summary>
		/// Counted over sortedColumns on each read; a column counts as grouped by GroupIndex &gt;=
		/// 0 alone.
		/// </summary>
		protected internal int GroupedColumnCount { get { return sortedColumns.Count(c => c.GroupIndex >= 0); } }
		/// <summary>
		/// Builds a new list on each read, so ClearGrouping can loop over it while GroupBy removes
		/// from and inserts into sortedColumns.
		/// </summary>
		protected internal ReadOnlyCollection<AgDataGridColumn> GroupedColumns { get { return sortedColumns.Where(c => c.GroupIndex >= 0).ToList().AsReadOnly(); } }
		/// <summary>
		/// A read-only view of the live list, not a copy: it shows later sort and group changes.
		/// </summary>
		public ReadOnlyCollection<AgDataGridColumn> SortedColumns { get { return sortedColumns.AsReadOnly(); } }
		/// <summary>
		/// A header click without modifiers: the column becomes the only sorted column besides the
		/// grouped ones, ascending, or reversed when it was already sorted.
		/// </summary>
		protected internal virtual void ChangeSortOnClick(AgDataGridColumn column) {
			// Chosen before any change: Ascending turns to Descending, while Descending or None
			// turns to Ascending.
			ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			// The loop and SortBy each call SortGroupColumnPropertiesChanged; the lock turns their
			// refreshes into one at EndUpdate.
			BeginUpdate();
			try {
				// Iterates a copy because each call removes the column from sortedColumns, which
				// would break a live enumeration. Grouped columns are skipped and keep their
				// grouping.
				foreach(AgDataGridColumn other in sortedColumns.ToList())
					if(other != column && other.GroupIndex < 0)
						SortGroupColumnPropertiesChanged(other, ColumnSortOrder.None, -1, false);
				// After the loop this column is the only non-grouped sorted column, so a sorted
				// one has SortIndex 0 again; a grouped column stays grouped and only flips its
				// direction.
				SortBy(column, order);
			} finally {
				EndUpdate();
			}
		}
		public void SortBy(AgDataGridColumn column, ColumnSortOrder sortOrder) {
			// Keeps the column where it is: grouped at GroupIndex 1 gives index 1 with isGroup
			// true; sorted at SortIndex 2 gives 2; any other column gets int.MaxValue.
			int index = column.GroupIndex >= 0 ? column.GroupIndex : (column.SortIndex >= 0 ? column.SortIndex : int.MaxValue);
			SortGroupColumnPropertiesChanged(column, sortOrder, index, column.GroupIndex >= 0);
		}
		public void SortBy(AgDataGridColumn column, int sortIndex) {
			// Keeps the column's direction, or Ascending if it was unsorted.
			SortBy(column, column.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : column.SortOrder, sortIndex);
		}
		public void SortBy(AgDataGridColumn column, ColumnSortOrder sortOrder, int sortIndex) {
			// Any negative index removes the sort. isGroup is false, so a grouped column passed
			// here leaves grouping and, with a valid index, goes among the sorted columns.
			if(sortIndex < 0) sortOrder = ColumnSortOrder.None;
			SortGroupColumnPropertiesChanged(column, sortOrder, sortIndex, false);
		}
		/// <summary>
		/// Groups by the column after the columns grouped already.
		/// </summary>
		public void GroupBy(AgDataGridColumn column) {
			// A grouped column keeps its level; any other gets GroupedColumnCount, the level after
			// the last group: with A and B grouped, C gets 2.
			GroupBy(column, column.GroupIndex >= 0 ? column.GroupIndex : GroupedColumnCount);
		}
		/// <summary>
		/// Groups by the column at the group level; -1 ungroups it, leaving it sorted.
		/// </summary>
		public void GroupBy(AgDataGridColumn column, int groupIndex) {
			// The group direction is the column's sort direction, Ascending if it had none.
			ColumnSortOrder order = column.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : column.SortOrder;
			if(groupIndex < 0)
				SortGroupColumnPropertiesChanged(column, order, int.MaxValue, false);
			else
				SortGroupColumnPropertiesChanged(column, order, groupIndex, true);
		}
		public void ClearSorting() {
			// Only non-grouped columns lose their sort; grouped columns keep their direction and
			// level.
			BeginUpdate();
			try {
				foreach(AgDataGridColumn column in sortedColumns.ToList())
					if(column.GroupIndex < 0) SortGroupColumnPropertiesChanged(column, ColumnSortOrder.None, -1, false);
			} finally {
				EndUpdate();
			}
		}
		public void ClearGrouping() {
			// Each GroupBy(column, -1) moves one column out of grouping; the lock makes the whole
			// pass refresh once.
			BeginUpdate();
			try {
				foreach(AgDataGridColumn column in GroupedColumns)
					GroupBy(column, -1);
			} finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Puts the column at its new place in the sort list (or takes it out for None), numbers the
		/// group and sort indexes again, hands the list to the data controller and refreshes it: the
		/// controller sorts and groups the rows, and the grid lays the new order out.
		/// </summary>
		protected internal virtual void SortGroupColumnPropertiesChanged(AgDataGridColumn column, ColumnSortOrder sortOrder, int index, bool isGroup) {
			// Removing first keeps the column out of GroupedColumnCount and out of the insert
			// positions below; a column not in the list is left as it was.
			sortedColumns.Remove(column);
			if(isGroup && index >= 0) {
				// Any GroupIndex >= 0 marks the column grouped for GroupedColumnCount and the loop
				// below; the loop then sets its real level.
				column.SetGroupIndex(0);
				// The level is clamped to 0..GroupedColumnCount, so a group never lands after a
				// sorted column: with A and B grouped, level 5 puts the column third, at level 2.
				sortedColumns.Insert(Math.Min(Math.Max(index, 0), GroupedColumnCount), column);
			} else {
				// This also ungroups a column that was grouped before the call.
				column.SetGroupIndex(-1);
				if(sortOrder != ColumnSortOrder.None) {
					int grouped = GroupedColumnCount;
					// Sort positions count from after the groups: with A grouped and X, Y sorted,
					// index 1 gives Min(1 + 1, 3) = 2, the order A, X, Z, Y, and SortIndex 1.
					sortedColumns.Insert(Math.Min(grouped + Math.Max(index, 0), sortedColumns.Count), column);
				}
			}
			// A grouped column never has direction None; it falls back to Ascending.
			column.SetSortOrder(isGroup && sortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : sortOrder);
			// A column that left the list is reset here, since the renumbering below only reaches
			// columns still in it.
			if(!sortedColumns.Contains(column)) column.SetSortIndex(-1);
			// Group and sort indexes count separately in list order, so with A, B grouped and X
			// sorted they become GroupIndex 0 and 1 and SortIndex 0.
			int groupIndex = 0, sortIndex = 0;
			foreach(AgDataGridColumn sorted in sortedColumns) {
				if(sorted.GroupIndex >= 0) sorted.SetGroupIndex(groupIndex++);
				else sorted.SetSortIndex(sortIndex++);
			}
			// Synced even under the update lock, so DataController.SortInfo matches sortedColumns
			// once this call returns.
			SynchronizeDataControllerSortInfo();
			// Raised on every call, locked or not; a ClearSorting over three sorted columns raises
			// it three times. The index sent is the column's group or sort index after
			// renumbering.
			if(SortGroupChanged != null)
				SortGroupChanged(this, new SortGroupChangedEventArgs(isGroup, column, column.SortOrder, isGroup ? column.GroupIndex : column.SortIndex));
			// Under the lock, the refresh and the group panel rebuild are left to the outermost
			// EndUpdate.
			if(!IsUpdateLocked) {
				DoDataControllerRefresh();
				BuildGroupHeadersPanelControls();
			}
		}
		/// <summary>
		/// The data controller's sort list from the grid's: the grouped columns, then the sorted ones.
		/// </summary>
		protected virtual void SynchronizeDataControllerSortInfo() {
			// Rebuilt from scratch each time. Columns whose FieldName has no data column are
			// skipped both here and in GroupCount, so the first GroupCount entries are still the
			// groups.
			DataController.SortInfo.Clear();
			foreach(AgDataGridColumn column in sortedColumns) {
				DataColumn dataColumn = DataController.Columns[column.FieldName];
				if(dataColumn != null) DataController.SortInfo.Add(new DataColumnSortInfo(dataColumn, column.SortOrder));
			}
			DataController.SortInfo.GroupCount = sortedColumns.Count(c => c.GroupIndex >= 0 && DataController.Columns[c.FieldName] != null);
		}
		/// <summary>
		/// Filters, sorts, groups and summarizes the rows again; the controller then has the grid lay them out.
		/// </summary>
		protected internal virtual void DoDataControllerRefresh() {
			// Skipped while locked; EndUpdate calls it again once the counter is back at zero.
			if(IsUpdateLocked) return;
			DataController.DoRefresh();
		}
		#endregion
		#region interface members
		void IAgDataGridColumnCollectionOwner.OnInsertColumn(AgDataGridColumn column) {
			column.SetOwner(this);
		}
		void IAgDataGridColumnCollectionOwner.OnRemoveColumn(AgDataGridColumn column) {
			// A removed column leaves the sort list too, so later renumbering and syncing no
			// longer include it.
			sortedColumns.Remove(column);
			column.SetOwner(null);
		}
		void IAgDataGridColumnCollectionOwner.OnClearColumns() {
			// Empties the list and then the data controller's sort list, which
			// SynchronizeDataControllerSortInfo rebuilds from that empty list.
			sortedColumns.Clear();
			SynchronizeDataControllerSortInfo();
		}
		bool IAgDataGridColumnOwner.ColumnsAutoWidth { get { return ColumnsAutoWidth; } set { ColumnsAutoWidth = value; } }
		/// <summary>
		/// The distinct values of the field over the list's rows, for the column's filter drop-down.
		/// </summary>
		List<object> IAgDataGridColumnOwner.GetFilterValues(string columnName) {
			// Scans every list source row, not only the rows left after filtering; List.Contains
			// compares with Equals, so equal values appear once, in first-seen order, and null
			// counts as one value.
			List<object> values = new List<object>();
			for(int i = 0; i < DataController.ListSourceRowCount; i++) {
				object value = DataController.GetListSourceRowValue(i, columnName);
				if(!values.Contains(value)) values.Add(value);
			}
			return values;
		}
		IFilterBox IAgDataGridColumnOwner.OnShowFilterPopup(IFilterBox filterBox) {
			// Handlers get the box through the args; the same box is returned, so they can change
			// it but not replace it.
			if(ShowFilterPopup != null) ShowFilterPopup(this, new ShowFilterPopupEventArgs(filterBox));
			return filterBox;
		}
		void IAgDataGridColumnOwner.OnColumnAllowFilteringChanged(DefaultBoolean newValue, DefaultBoolean oldValue) {
			// Any change of the flag only lays the grid out again; both values are ignored.
			PerformLayout();
		}
		object IAgDataGridRowOwner.GetCellValue(int rowHandle, string columnName) {
			return DataController.GetRowValue(rowHandle, columnName);
		}
		/// <summary>
		/// Casting to int drops the fractional part of the width.
		/// </summary>
		int IColumnsAutoWidth.Width { get { return (int)GetAutoColumnWidth(); } }
		int IColumnsAutoWidth.ColumnCount { get { return VisibleColumns.Count; } }
		IColumnAutoWidth IColumnsAutoWidth.GetColumn(int index) { return VisibleColumns[index]; }
		object IColumnsAutoWidth.CalculatorData { get; set; }
		void IColumnsAutoWidth.SetColumnsWidthOnResize(Dictionary<IColumnAutoWidth, double> newColumnsWidth) {
			// Every returned key is cast back to AgDataGridColumn and given its new Width.
			foreach(KeyValuePair<IColumnAutoWidth, double> pair in newColumnsWidth)
				((AgDataGridColumn)pair.Key).Width = pair.Value;
		}
		double IRowsControllerOwner.LineWidth { get { return LineWidth; } }
		int IRowsControllerOwner.GetRowHandleByVisibleIndex(int visibleIndex) { return DataController.GetControllerRowHandle(visibleIndex); }
		int IRowsControllerOwner.GetVisibleIndexByHandle(int handle) { return DataController.GetVisibleIndex(handle); }
		/// <summary>
		/// Any handle that is not a group row is treated as a data row.
		/// </summary>
		AgDataGridRowType IRowsControllerOwner.GetRowType(int handle) { return DataController.IsGroupRow(handle) ? AgDataGridRowType.Group : AgDataGridRowType.Data; }
		AgDataGridRowBase IRowsControllerOwner.CreateVisibleRow(int handle) { return (AgDataGridRowBase)CreateGridRow(handle); }
		/// <summary>
		/// Dragging never scrolls: no point is in the scroll area and DoScroll does nothing.
		/// </summary>
		bool IScrollOnDragging.IsInScrollArea(Point position) { return false; }
		void IScrollOnDragging.DoScroll() { }
		public SelectionController SelectionController { get { return DataController.Selection; } }
		public int GetControllerRowHandle(int visibleIndex) { return DataController.GetControllerRowHandle(visibleIndex); }
		public int GetRowVisibleIndex(int rowHandle) { return DataController.GetVisibleIndex(rowHandle); }
		public int GetColumnVisibleIndex(AgDataGridColumn column) { return VisibleColumns.IndexOf(column); }
		/// <summary>
		/// Out-of-range indexes give null instead of throwing.
		/// </summary>
		public AgDataGridColumn GetVisibleColumn(int visibleIndex) { return visibleIndex >= 0 && visibleIndex < VisibleColumns.Count ? VisibleColumns[visibleIndex] : null; }
		void ISelectionOwner.SelectionChanged(SelectionProgress progress, NotifyCollectionChangedAction action, int rowHandle) {
			// Visible rows are laid out on every step, the Start step included; SelectionChanged
			// is raised only for the later steps.
			RowsController.PerformVisibleElementsLayout();
			if(progress != SelectionProgress.Start) RaiseSelectionChanged(action, rowHandle);
		}
		#endregion
		#region update lock
		/// <summary>
		/// Depth of nested BeginUpdate calls; only the EndUpdate that brings it back to zero
		/// refreshes.
		/// </summary>
		int updateCount;
		protected bool IsUpdateLocked { get { return updateCount > 0; } }
		/// <summary>
		/// Holds refreshes back until the matching EndUpdate, which refreshes once.
		/// </summary>
		public void BeginUpdate() {
			updateCount++;
		}
		public void EndUpdate() {
			// An EndUpdate without a matching BeginUpdate is ignored, so the counter never goes
			// negative.
			if(updateCount == 0) return;
			if(--updateCount > 0) return;
			// Sort info is synced first so the refresh sorts by the current list; the group panel
			// and layout then follow the refreshed rows.
			SynchronizeDataControllerSortInfo();
			DoDataControllerRefresh();
			BuildGroupHeadersPanelControls();
			PerformLayout();
		}
		protected void CancelUpdate() {
			// Leaves the lock without the work EndUpdate does; if this was the last level, changes
			// made under the lock wait for a later refresh.
			if(updateCount > 0) updateCount--;
		}
		#endregion
	}
}
