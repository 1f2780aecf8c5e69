/*
 * Handles the grid's change notifications and supplies the explicit interface members through
 * which rows, column headers, the group and header panels, summaries and the data controller query
 * and notify the grid. Collection events for group summaries, totals and columns run first, then
 * refresh the data controller or schedule UpdateChildrenAsync. Filter edits keep FilterCriteria,
 * FilterString and the data controller's criteria in step, and then update the filter panel. Most
 * interface members forward to grid state such as FocusedRowHandle, VisibleColumns, Selection and
 * the frozen-column counts. The frozen-style handler and the auto-filter counter keep their own
 * state between calls.
 */
using System;
namespace DevExpress.AgDataGrid {
	using System.Windows;
	using System.Windows.Controls;
	using DevExpress.Data.Filtering;
	using DevExpress.Xpf.Editors.Filtering;
	using DevExpress.AgDataGrid.Internal;
	using System.Windows.Automation;
	using System.Windows.Automation.Peers;
	using DevExpress.Data;
	using SelectionChangedEventArgs = DevExpress.Data.SelectionChangedEventArgs;
	using System.Collections.Specialized;
	using DevExpress.Xpf.Core;
	using DevExpress.Xpf.Editors;
	using DevExpress.Xpf.Editors.Settings;
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using DevExpress.Xpf.Editors.Internal;
	using DevExpress.Xpf.Core.Native;
	using System.Collections.Generic;
	public partial class AgDataGrid {
		/// <summary>
		/// Only the added items are passed to SetOwningGrid; the summary list is then recalculated
		/// and the rows are redrawn.
		/// </summary>
		void GroupSummaries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			SetOwningGrid(e.NewItems);
			OnGroupSummariesCollectionChanged();
		}
		/// <summary>
		/// Changing how groups are ordered by summary values needs a controller refresh, then a row
		/// update so the new order shows.
		/// </summary>
		void OnGroupSummarySortInfosCollectionChanged() {
			DoDataControllerRefresh();
			UpdateChildrenAsync();
		}
		protected virtual void OnGroupSummariesCollectionChanged() {
			DoDataControllerRefresh();
			UpdateChildrenAsync();
		}
		protected void Totals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			SetOwningGrid(e.NewItems);
			OnTotalCollectionChanged();
		}
		/// <summary>
		/// Totals are recalculated by the controller only; unlike group summaries, no row update is
		/// scheduled here.
		/// </summary>
		protected virtual void OnTotalCollectionChanged() {
			DoDataControllerRefresh();
		}
		protected virtual void OnChangeOddRowsAppearanceChanged() {
			UpdateChildrenAsync();
		}
		/// <summary>
		/// Runs before the column collection changes, so each outgoing column can drop its sort and
		/// group settings while it is still in Columns. Additions need no cleanup.
		/// </summary>
		protected virtual void OnColumnsBeforeCollectionChanged(object sender, AgDataGridObservableCollectionBeforeCollectionChangedEventArgs e) {
			switch(e.Action) {
				case NotifyCollectionChangedAction.Add:
					return;
				case NotifyCollectionChangedAction.Remove:
					BeforeColumnDeletion((AgDataGridColumn)e.Item);
					break;
				case NotifyCollectionChangedAction.Replace:
					BeforeColumnDeletion((AgDataGridColumn)e.Item);
					break;
				case NotifyCollectionChangedAction.Reset:
					// A reset removes every column, so each current column is cleaned up in turn.
					foreach (AgDataGridColumn column in Columns)
						BeforeColumnDeletion(column);
					break;
			}
		}
		/// <summary>
		/// Passing ColumnSortOrder.None and index -1 clears the column's sorting and grouping. The
		/// changedVisibilityColumn field is also cleared, so it does not keep pointing at a deleted
		/// column.
		/// </summary>
		protected virtual void BeforeColumnDeletion(AgDataGridColumn column) {
			SortGroupColumnPropertiesChanged(column, DevExpress.Data.ColumnSortOrder.None, -1, true);
			if (column == changedVisibilityColumn)
				changedVisibilityColumn = null;
		}
		protected void OnColumnsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			SetOwningGrid(e.NewItems);
			OnColumnsChanged();
		}
		/// <summary>
		/// Writes the criteria's text into FilterString, or an empty string when the criteria is
		/// null, and then applies the filter.
		/// </summary>
		void OnFilterCriteriaChanged() {
			FilterString = !ReferenceEquals(FilterCriteria, null) ? FilterCriteria.ToString() : string.Empty;
			OnFilterChanged();
		}
		/// <summary>
		/// Auto-filter row cells are cleared unless the change itself came from an auto-filter
		/// edit, which would otherwise wipe the value just typed. Setting ActiveFilterEnabled
		/// before SetFilterCriteria makes sure the new criteria reaches the data controller and is
		/// not replaced by null.
		/// </summary>
		protected internal virtual void OnFilterChanged() {
			if (!IsColumnAutoFilterChanging)
				foreach (AgDataGridColumn column in Columns) {
					ClearColumnAutoFilterRowCell(column);
				}
			ActiveFilterEnabled = true;
			SetFilterCriteria();
			FilterPanelController.SetSelectedFilterString(FilterString);
			UpdateFilterPanelVisibility();
			UpdateDisableFilterElementsVisibility();
			UpdateEditFilterElementsVisibility();
			RaiseFilteredComponentPropertiesChanged();
			RaiseFilterChanged();
		}
		protected void RaiseFilterChanged() {
			if (FilterChanged != null)
				FilterChanged(this, EventArgs.Empty);
		}
		protected void ClearColumnAutoFilterRowCell(AgDataGridColumn column) {
			column.ClearAutoFilterRowCell();
		}
		/// <summary>
		/// When the filter is disabled, the controller gets null but the grid keeps FilterCriteria,
		/// so enabling it again brings back the same filter.
		/// </summary>
		void SetFilterCriteria() {
			if (ActiveFilterEnabled)
				DataController.FilterCriteria = FilterCriteria;
			else DataController.FilterCriteria = null;
			UpdateChildrenAsync();
		}
		/// <summary>
		/// When FilterString already equals the current criteria's text, as after
		/// OnFilterCriteriaChanged wrote it, nothing is parsed again, so the two properties do not
		/// keep replacing each other. Otherwise the string is parsed with TryParse.
		/// </summary>
		protected virtual void OnFilterStringChanged() {
			if (!ReferenceEquals(FilterCriteria, null) && FilterCriteria.ToString() == FilterString) return;
			FilterCriteria = CriteriaOperator.TryParse(FilterString);
		}
		AgDataGridGroupSummaryItemList IAgDataGridRowOwner.GetGroupSummaryItems(int handle) {
			return GetGroupSummaryItems(handle);
		}
		PanelColumnElementsBuilderBase IAgDataGridRowOwner.CreateElementsBuilder(AgDataGridRow row, System.Collections.IList children) {
			return new PanelColumnCellsBuilder(row, VisibleColumns, children);
		}
		double IAgDataGridRowOwner.GetDataPanelWidth() {
			return GetDataPanelWidth();
		}
		int IAgDataGridRowOwner.GetLevel(int rowHandle) {
			return DataController.GetControllerRowLevel(rowHandle);
		}
		object IAgDataGridRowOwner.GetRowDataContext(int rowHandle) {
			return DataController.GetRowValue(rowHandle);
		}
		bool IAgDataGridRowOwner.IsFocused(int rowHandle) {
			return FocusedRowHandle == rowHandle;
		}
		bool IAgDataGridRowOwner.IsMouseOver(int rowHandle) {
			return MouseOverRowHandle == rowHandle;
		}
		bool IAgDataGridRowOwner.IsRowExpanded(int rowHandle) {
			return DataController.IsRowExpanded(rowHandle);
		}
		void IAgDataGridRowOwner.ChangeExpandState(int rowHandle) {
			ToggleGroupRowExpandedState(rowHandle);
		}
		bool IAgDataGridRowOwner.IsDataContextValid(int rowHandle) {
			return RowsController.IsDataContextValid(rowHandle);
		}
		bool IAgDataGridRowOwner.IsSelected(int rowHandle) {
			// In single selection only the focused row counts as selected; in the CellSelect
			// multi-select mode no row shows as selected.
			if(!IsMultiSelect)
				return rowHandle == FocusedRowHandle;
			else return MultiSelectMode == SelectMode.CellSelect ? false : Selection.IsSelected(rowHandle);
		}
		/// <summary>
		/// The cell overload mirrors the row overload. In single selection only the focused cell of
		/// the focused row counts; in multi-select only CellSelect mode asks Selection about single
		/// cells.
		/// </summary>
		bool IAgDataGridRowOwner.IsSelected(int rowHandle, AgDataGridColumn column) {
			if(!IsMultiSelect)
				return rowHandle == FocusedRowHandle ? column == FocusedColumn : false;
			else return MultiSelectMode == SelectMode.CellSelect ? Selection.IsSelected(column, rowHandle) : false;
		}
		/// <summary>
		/// A preview needs a PreviewTemplate. Because &amp;&amp; binds tighter than ||, it shows
		/// for every row under ExpandedForAllRows, or only for the focused row under
		/// ExpandedForFocusedRow.
		/// </summary>
		bool IAgDataGridRowOwner.IsPreviewRow(int rowHandle) {
			return PreviewTemplate != null && (PreviewVisibility == DataPreviewVisibility.ExpandedForAllRows ||
				PreviewVisibility == DataPreviewVisibility.ExpandedForFocusedRow && rowHandle == FocusedRowHandle);
		}
		double IAgDataGridRowOwner.CalculatedGroupRowWidth {
			get { return GetGroupRowsWidth(); }
		}
		bool IAgDataGridRowOwner.ChangeOddRowsAppearance {
			get { return ChangeOddRowsAppearance; }
		}
		bool IAgDataGridRowOwner.IsPreviewAnimationBlocked {
			get { return IsPreviewAnimationBlocked; }
		}
		void IAgDataGridRowOwner.RaisePreviewNewRowEvents(AgDataGridRow row, int newRow) {
			RaisePreviewNewRowEvents(row, newRow);
		}
		void IAgDataGridRowOwner.RaisePreviewOldRowEvents(AgDataGridRow row, int oldRow) {
			RaisePreviewOldRowEvents(row, oldRow);
		}
		bool IAgDataGridRowOwner.ShowVerticalLines {
			get { return ShowVerticalLines; }
		}
		/// <summary>
		/// The grouping runs inside AgVeil.DoWait with the column of the dragged header.
		/// </summary>
		void IGroupPanelDropElementOwner.AcceptDragHeader(IDragableObject dragObject) {
			AgVeil.DoWait(() => {
				AgDataGridColumnHeader header = dragObject as AgDataGridColumnHeader;
				GroupBy(header.Column);
			});
		}
		int IGroupPanelDropElementOwner.GroupedColumnCount {
			get { return GroupedColumnCount; }
		}
		double IGroupPanelDropElementOwner.DefaultGroupPanelWidth {
			get { return 200; }
		}
		FrameworkElement IGroupPanelDropElementOwner.DragArrows {
			get { return DragArrows; }
		}
		void IAgDataGridRowOwner.UpdateVerticalScrollBar() {
			VerticalScrollController.PerformLayout();
		}
		void IAgDataGridRowOwner.ApplyCellStyle(AgDataGridCell cell) {
			ApplyCellStyle(cell);
		}
		/// <summary>
		/// Cells outside the visual tree are skipped. A column-level CellStyle overrides the
		/// grid-level one, and the cell then moves to the visual state named after its State value.
		/// </summary>
		protected virtual void ApplyCellStyle(AgDataGridCell cell) {
			if (!cell.IsInVisualTree()) return;
			cell.SetValueIfNotDefault(StyleProperty, ChooseStyle(cell.Column.CellStyle, CellStyle));
			VisualStateManager.GoToState(cell, cell.State.ToString(), true);
		}
		protected Style ChooseStyle(Style columnLevelStyle, Style gridLevelStyle) {
			return columnLevelStyle != null ? columnLevelStyle : gridLevelStyle;
		}
		bool IAgDataGridRowOwner.FocusedCellVisible {
			get { return FocusedCellVisible; }
		}
		bool IAgDataGridRowOwner.FocusedRowVisible {
			get { return FocusedRowVisible; }
		}
		bool IAgDataGridRowOwner.SelectedRowsVisible {
			get { return SelectedRowsVisible; }
		}
		bool IAgDataGridRowOwner.HotTrackRow {
			get { return HotTrackRow; }
		}
		FrameworkElement IHeadersPanelEmptyElementOwner.DragArrows {
			get { return DragArrows; }
		}
		void IHeadersPanelEmptyElementOwner.MenuButtonClick() {
			if (IsColumnMenuEnabled) {
				CreateShowHeadersPanelMenuCommand(null).Execute();
			}
		}
		bool IsFirstColumn(AgDataGridColumn column) {
			if (VisibleColumns.Count == 0) return false;
			return VisibleColumns[0] == column;
		}
		/// <summary>
		/// Both helpers compare against VisibleColumns and return false when no column is visible.
		/// </summary>
		bool IsLastColumn(AgDataGridColumn column) {
			if (VisibleColumns.Count == 0) return false;
			return VisibleColumns[VisibleColumns.Count - 1] == column;
		}
		/// <summary>
		/// With ColumnsAutoWidth on, the last visible column cannot be resized; every other column
		/// can always be resized.
		/// </summary>
		bool IAgDataGridColumnOwner.IsColumnResizable(AgDataGridColumn column) {
			return !IsLastColumn(column) || !ColumnsAutoWidth;
		}
		bool IAgDataGridColumnOwner.CanStartEdit {
			get { return CanStartEdit; }
		}
		void IAgDataGridColumnOwner.ChangeSortOnClick(AgDataGridColumn column) {
			ChangeSortOnClick(column);
		}
		int IAgDataGridColumnOwner.ColumnIndexOf(AgDataGridColumn column) {
			return Columns.IndexOf(column);
		}
		void IAgDataGridColumnOwner.OnColumnWidthChanged(AgDataGridColumn column) {
			OnColumnWidthChanged();
		}
		void IAgDataGridColumnOwner.OnColumnVisibilityChanged(AgDataGridColumn column) {
			OnColumnsVisibilityChanged(column);
		}
		/// <summary>
		/// Each change type triggers its own refresh; the checks are independent, and a change type
		/// not listed here does nothing.
		/// </summary>
		void IAgDataGridColumnOwner.Changed(AgDataGridColumn column, ColumnChangeType changeType) {
			if(changeType == ColumnChangeType.PropertyAllowColumnMenu)
				PropertyChangedShowButtonMode();
			if(changeType == ColumnChangeType.PropertyShowInColumnChooser) {
				ColumnChooserController.ResetColumns();
				ColumnChooserController.BuildHeadersList();
			}
			if (changeType == ColumnChangeType.PropertyReadOnly) {
				UpdateChildrenAsync();
			}
			if (changeType == ColumnChangeType.PropertyHeaderContent) {
				RaiseFilteredComponentPropertiesChanged();
				FilterPanelController.RebuildFilterInfoes();
			}
			// The controller column for the field is treated as unbound. Its criteria is replaced
			// by the new expression, and the refresh recomputes its values.
			if (changeType == ColumnChangeType.PropertyUnboundExpression) {
				DataColumnUnbound unboundColumn = (DataColumnUnbound)DataController.Columns[column.FieldName];
				unboundColumn.UpdateCriteria(column.UnboundExpression);
				DoDataControllerRefresh();
			}
		}
		bool IAgDataGridColumnOwner.IsTemplateLoaded {
			get { return IsTemplateLoaded; }
		}
		bool IAgDataGridColumnOwner.IsInsideHeaderPanel(double x) {
			return IsInsideHeadersPanel(x);
		}
		/// <summary>
		/// The x position is shifted by the horizontal scroll offset, with y fixed at 1, and mapped
		/// into grid coordinates. For example, x 500 with scroll 120 tests the point (380, 1), and
		/// only while the headers panel is really visible.
		/// </summary>
		protected virtual bool IsInsideHeadersPanel(double x) {
			Point location = new Point(x - horizontalScrollController.Value, 1);
			return HeadersPanel.IsReallyVisible() && HeadersPanel.TransformToVisual(this).Transform(location).IsIn(this);
		}
		double IAgDataGridColumnOwner.GetColumnHeaderWidth(AgDataGridColumn column) {
			return GetColumnHeaderWidth(column);
		}
		/// <summary>
		/// The first header is widened by the grid border. With ColumnsAutoWidth on and no visible
		/// vertical scroll bar, the last header also spans the scroll bar width, the border and a
		/// vertical line, so the headers reach the right edge.
		/// </summary>
		double GetColumnHeaderWidth(AgDataGridColumn column) {
			double width = column.ActualWidth;
			if(IsFirstColumn(column)) width += GridBorderWidth;
			if(IsLastColumn(column) && ColumnsAutoWidth) {
				if(VerticalScrollController.Scroll == null || !VerticalScrollController.Scroll.IsReallyVisible()) {
					width += VerticalScrollController.Width + GridBorderWidth + VerticalLineThickness;
				}
			}
			return width;
		}
		/// <summary>
		/// Only the first visible column is indented, by 19 per grouped column; with 2 grouped
		/// columns that is 38. Every other column gets 0.
		/// </summary>
		double IAgDataGridColumnOwner.ColumnIndent(AgDataGridColumn column) {
			if (VisibleColumns.Count == 0) return 0;
			if (column != VisibleColumns[0]) return 0;
			return GroupedColumnCount * 19;
		}
		/// <summary>
		/// BeginUpdate and EndUpdate wrap both assignments, so the grid updates once. EndUpdate
		/// sits in finally and runs even if a setter throws.
		/// </summary>
		void IAgDataGridColumnOwner.Ungroup(AgDataGridColumn column, int newVisibleIndex) {
			BeginUpdate();
			try {
				column.GroupIndex = -1;
				column.VisibleIndex = newVisibleIndex;
			} finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// With auto width on, the calculator redistributes widths from the new width truncated to
		/// an int, so 120.7 becomes 120. Otherwise only this column's width changes. Visible rows
		/// are laid out again in both cases.
		/// </summary>
		void IAgDataGridColumnOwner.ChangeColumnWidthOnResize(AgDataGridColumn column, double newWidth) {
			if(ColumnsAutoWidth) {
				new ColumnsAutoWidthCalculator(this).ResizeColumn(column.VisibleIndex, (int)newWidth);
			} else {
				column.Width = newWidth;
			}
			RowsController.PerformVisibleElementsLayout();
		}
		void IAgDataGridColumnOwner.OnColumnCellStyleChanged(AgDataGridColumn column) {
			OnColumnCellStyleChanged(column);
		}
		void IAgDataGridColumnOwner.OnColumnCellTemplateChanged(AgDataGridColumn column) {
			OnColumnCellTemplateChanged(column);
		}
		System.Collections.Generic.List<SummaryItemType> IAgDataGridColumnOwner.GetTotalList(string fieldName) {
			return TotalSummary.GetSummaryItemTypesList(fieldName);
		}
		void IAgDataGridColumnOwner.SetTotalList(string FieldName, List<SummaryItemType> value) {
			TotalSummary.SetSummaryList(FieldName, value);
		}
		System.Collections.Generic.List<SummaryItemType> IAgDataGridColumnOwner.GetSummaryList(string fieldName) {
			return GroupSummary.GetSummaryItemTypesList(fieldName);
		}
		void IAgDataGridColumnOwner.SetSummaryList(string FieldName, List<SummaryItemType> value) {
			GroupSummary.SetSummaryList(FieldName, value);
		}
		FrameworkElement IAgDataGridColumnOwner.DragArrows {
			get { return DragArrows; }
		}
		bool IAgDataGridColumnOwner.IsSortingAllowed(AgDataGridColumn column) {
			return DataController.IsAllowSorting(column.FieldName);
		}
		/// <summary>
		/// Any open editor is closed first, and focus moves to the target cell. If ShowEditor
		/// fails, false is returned and the initial value is never applied.
		/// </summary>
		bool IAgDataGridColumnOwner.ActivateEditor(AgDataGridColumn column, int rowHandle, object initialEditValue) {
			if (ActiveEditor != null) {
				CloseEditor();
			}
			FocusedRowHandle = rowHandle;
			FocusedColumnVisibleIndex = column.VisibleIndex;
			if (!ShowEditor())
				return false;
			ActiveEditor.EditValue = initialEditValue;
			return true;
		}
		void IAgDataGridColumnOwner.UpdateEditorsProperties(AgDataGridColumn column) {
			foreach (IInplaceEdit edit in GetColumnEditors(column))
				edit.UpdatePropertiesFromOwner();
		}
		DataGridFilterHelper IAgDataGridColumnOwner.FilterHelper { get { return FilterHelper; } }
		void IAgDataGridColumnOwner.FilterChanged() {
			OnFilterChanged();
		}
		void IAgDataGridColumnOwner.FieldNameChanged() {
			DataController.DoRefresh();
			FilterPanelController.RebuildFilterInfoes();
			UpdateChildrenAsync();
		}
		void IAgDataGridColumnOwner.EditSettingsChanged() {
			UpdateChildrenAsync();
		}
		void IAgDataGridColumnOwner.EditSettingsValueChanged() {
			RaiseFilteredComponentPropertiesChanged();
		}
		bool IAgDataGridColumnOwner.GetEditButtonsVisible(AgDataGridColumn column, int rowHandle) {
			return GetEditButtonsVisible(column, rowHandle);
		}
		/// <summary>
		/// Returns null when the data controller has no column for the field name.
		/// </summary>
		Type IAgDataGridColumnOwner.GetColumnDataType(AgDataGridColumn column) {
			if (DataController.Columns[column.FieldName] == null) {
				return null;
			} else {
				return DataController.Columns[column.FieldName].Type;
			}
		}
		/// <summary>
		/// The default alignment follows the column's data type: types the helper treats as
		/// far-aligned go right, all others go left.
		/// </summary>
		InplaceEditHorizontalContentAlignment IAgDataGridColumnOwner.GetColumnDefaultHorizontalContentAlignment(AgDataGridColumn column) {
			if (DevExpress.Data.Helpers.DefaultColumnAlignmentHelper.IsColumnFarAlignedByDefault(((IAgDataGridColumnOwner)this).GetColumnDataType(column)))
				return InplaceEditHorizontalContentAlignment.Right;
			else return InplaceEditHorizontalContentAlignment.Left;
		}
		bool IAgDataGridColumnOwner.TestFrozenColumns(AgDataGridColumnHeader from, AgDataGridColumnHeader to) {
			return from.Column.FrozenStyle == to.Column.FrozenStyle;
		}
		void IAgDataGridColumnOwner.MakeColumnVisible(int visibleIndex) {
			// The visible index is looked up in VisibleColumns.
			MakeColumnVisible(VisibleColumns[visibleIndex]);
		}
		void IAgDataGridColumnOwner.RecalculateFrozenCounts(AgDataGridColumn column, bool oldVisible) {
		}
		/// <summary>
		/// The flag makes a nested call during this update return at once. Frozen counts are
		/// recounted from the rebuilt VisibleColumns, and then the changed column walks step by
		/// step to the edge of its group. For example, with A(Left), B(None), C(None) and C set to
		/// Left, C moves from index 2 to 1 and stops next to A.
		/// </summary>
		void IAgDataGridColumnOwner.OnColumnFrozenStyleChanged(AgDataGridColumn column) {
			if (updatingFrozenColumnProperties) return;
			updatingFrozenColumnProperties = true;
			BeginUpdate();
			int leftFrozenCount = 0, rightFrozenCount = 0;
			BuildVisibleColumns();
			foreach (AgDataGridColumn col in VisibleColumns) {
				if (col.FrozenStyle == FrozenStyle.Left) leftFrozenCount++;
				if (col.FrozenStyle == FrozenStyle.Right) rightFrozenCount++;
			}
			FrozenLeftColumnCount = leftFrozenCount;
			FrozenRightColumnCount = rightFrozenCount;
			if (column.Visible) {
				if (column.FrozenStyle == FrozenStyle.Left)
					while (column.VisibleIndex > 0 && VisibleColumns[column.VisibleIndex - 1].FrozenStyle != FrozenStyle.Left)
						column.VisibleIndex = column.VisibleIndex - 1;
				if (column.FrozenStyle == FrozenStyle.Right) {
					while (column.VisibleIndex < VisibleColumns.Count - 1 && VisibleColumns[column.VisibleIndex + 1].FrozenStyle != FrozenStyle.Right)
						column.VisibleIndex = column.VisibleIndex + 1;
				}
				// An unfrozen column walks right past left-frozen neighbours, then left past
				// right-frozen ones, so it ends up between the two frozen groups.
				if (column.FrozenStyle == FrozenStyle.None) {
					while (column.VisibleIndex < VisibleColumns.Count - 1 && VisibleColumns[column.VisibleIndex + 1].FrozenStyle == FrozenStyle.Left)
						column.VisibleIndex = column.VisibleIndex + 1;
					while (column.VisibleIndex > 0 && IsLeftColumnHasRightFrozenStyle(column.VisibleIndex))
						column.VisibleIndex = column.VisibleIndex - 1;
				}
			}
			EndUpdate();
			updatingFrozenColumnProperties = false;
		}
		/// <summary>
		/// Unfrozen columns, or a grid without DataPanel, have no limit. A frozen column may grow
		/// by the panel width left over after both frozen groups and their lines. For example,
		/// width 150, panel 800, frozen 200 and 100, and lines of 2 each give 150 + 496 = 646.
		/// </summary>
		double IAgDataGridColumnOwner.GetFrozenMaxWidth(AgDataGridColumn column) {
			if (DataPanel == null || column.FrozenStyle == FrozenStyle.None) return double.PositiveInfinity;
			double leftFrozenLineWidth = FrozenLeftColumnCount > 0 ? FrozenLineWidth : 0;
			double rightFrozenLineWidth = FrozenRightColumnCount > 0 ? FrozenLineWidth : 0;
			return column.Width + (DataPanel.DesiredSize.Width - FrozenColumnsLeftWidth - FrozenColumnsRightWidth - leftFrozenLineWidth - rightFrozenLineWidth);
		}
		/// <summary>
		/// Returns false when the index is out of range, including for the first column.
		/// </summary>
		bool IsLeftColumnHasRightFrozenStyle(int visibleIndex) {
			int index = visibleIndex - 1;
			if (index < 0 || index > VisibleColumns.Count - 1) return false;
			return VisibleColumns[index].FrozenStyle == FrozenStyle.Right;
		}
		/// <summary>
		/// Calls must be paired with EndColumnAutoFilterChange. The counter allows nesting, and
		/// while it is raised the filter panel does not add MRU values.
		/// </summary>
		void IAgDataGridColumnOwner.BeginColumnAutoFilterChange() {
			FilterPanelController.BeginBlockAddingMRUValue();
			columnAutoFilterChangeCount++;
		}
		void IAgDataGridColumnOwner.EndColumnAutoFilterChange() {
			FilterPanelController.EndBlockAddingMRUValue();
			columnAutoFilterChangeCount--;
		}
		void IAgDataGridColumnOwner.ShowColumnHeaderMenu(AgDataGridColumnHeader columnHeader) {
			CreateShowHeadersPanelMenuCommand(columnHeader).Execute();
		}
		bool IAgDataGridColumnOwner.GetReadOnly(AgDataGridColumn column) {
			DataColumn dataColumn = DataController.Columns[column.FieldName];
			// A cell is read-only when the column or the data column says so, or when the
			// controller does not allow editing rows.
			return column.ReadOnly || (dataColumn != null && dataColumn.ReadOnly) || !DataController.IsAllowEditing;
		}
		DataController IAgDataGridColumnOwner.DataController {
			get {return dataController;}
		}
		void IAgDataGridSummaryOwner.OnSummaryItemChanged() {
			OnTotalCollectionChanged();
		}
		/// <summary>
		/// Any CustomUnboundColumnData handler can replace e.Value; the method returns whatever
		/// e.Value holds after the handlers run.
		/// </summary>
		object IDataControllerVisualClient.CalcUnboundColumnEvent(string fieldName, int rowHandle, object value) {
			var e = new CustomColumnDataEventArgs(Columns[fieldName], rowHandle, GetDataRow(rowHandle), value, true);
			if(CustomUnboundColumnData != null)
				CustomUnboundColumnData(this, e);
			return e.Value;
		}
		void IDataControllerVisualClient.OnDataSourceChanging() {
			DoDataSourceChanging();
		}
		void IDataControllerVisualClient.UpdateLayout() {
			PerformLayout();
		}
		void IDataControllerVisualClient.InvalidateRowsDataContext() {
			RowsController.InvalidateRowsDataContext();
		}
		/// <summary>
		/// Total summaries, group summaries and group summary sort infos are synchronized with the
		/// controller before it refreshes.
		/// </summary>
		void IDataControllerVisualClient.OnBeforeRefresh() {
			SynchronizeDataControllerOnAddTotalSummaries();
			SynchronizeDataControllerOnAddGroupSummaries();
			SynchronizeDataControllerOnAddGroupSummarySortInfos();
		}
		bool IDataControllerVisualClient.RowDeleting(int listSourceRow) {
			return OnRowDeleting(listSourceRow);
		}
		void IDataControllerVisualClient.RowDeleted(int listSourceRow) {
			OnRowDeleted(listSourceRow);
		}
		/// <summary>
		/// When the controller passes no sender, the grid itself is reported as the sender.
		/// </summary>
		object IDataControllerVisualClient.CalcCustomSummary(object sender, CustomSummaryEventArgs summaryCalculateArgs) {
			return RaiseCustomSummary(sender ?? this, summaryCalculateArgs);
		}
		bool IDataControllerVisualClient.IsCustomSummaryExists(Data.Helpers.GroupRowInfo groupRow, SummaryItem summaryItem) {
			return RaiseCustomSummaryExists(groupRow, summaryItem);
		}
		/// <summary>
		/// InvalidRowHandle is returned when no CustomColumnSort handler exists or the handler
		/// leaves Handled false; otherwise the handler's Result is returned.
		/// </summary>
		int IDataControllerVisualClient.CalcCustomColumnSort(DataColumn column, int listSourceRow1, int listSourceRow2, object value1, object value2, ColumnSortOrder sortOrder) {
			if (CustomColumnSort == null)
				return InvalidRowHandle;
			var e = new CustomColumnSortEventArgs(Columns[column.Name], listSourceRow1, listSourceRow2, value1, value2, sortOrder);
			CustomColumnSort(this, e);
			if (!e.Handled)
				return InvalidRowHandle;
			return e.Result;
		}
		/// <summary>
		/// The edited field is taken from FocusedColumn, and the row index and value come from the
		/// controller.
		/// </summary>
		bool IDataControllerVisualClient.CellEditing(int controllerRow) {
			return RaiseCellEditing(controllerRow, DataController.GetListSourceRowIndex(controllerRow), DataController.GetRowValue(controllerRow), FocusedColumn.FieldName);
		}
		/// <summary>
		/// Saved values are converted before raising, and the new value is read from FocusedCell.
		/// </summary>
		void IDataControllerVisualClient.CellEdited(int controllerRow, Dictionary<DataColumn, object> savedValues, bool cancel) {
			RaiseCellEdited(controllerRow, DataController.GetListSourceRowIndex(controllerRow), DataController.GetRowValue(controllerRow), ConvertSavedValues(savedValues),
				FocusedColumn, FocusedCell.Value, cancel);
		}
		/// <summary>
		/// In CellSelect mode the grid's Selection tracks cells itself, so the controller's
		/// row-selection notifications are ignored.
		/// </summary>
		void IDataControllerVisualClient.SelectionChanged(SelectionChangedEventArgs e) {
			if (MultiSelectMode != SelectMode.CellSelect)
				Selection.DataControllerVisualClientSelectionChanged(e);
		}
		bool IDataControllerVisualClient.FocusedRowChanging(int oldControllerRow, int newControllerRow) {
			return RaiseFocusedRowChanging(oldControllerRow, newControllerRow);
		}
		/// <summary>
		/// FocusedRowHandle is assigned only when it differs from the controller's new row, and
		/// then FocusedRowChanged is raised with both rows.
		/// </summary>
		void IDataControllerVisualClient.FocusedRowChanged(int oldControllerRow, int newControllerRow) {
			if (newControllerRow != FocusedRowHandle)
				FocusedRowHandle = newControllerRow;
			RaiseFocusedRowChanged(oldControllerRow, newControllerRow);
		}
	}
}
