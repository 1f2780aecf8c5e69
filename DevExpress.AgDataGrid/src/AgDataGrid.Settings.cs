using System.Windows;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Xpf.Core;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// What the grid does when one of its dependency properties changes: a visibility follows
	/// its Show flag, styles and templates rebuild the elements that use them, and the rest lay
	/// the grid out again. Settings that are read where they are used need no work here.
	/// </summary>
	public partial class AgDataGrid {
		static Visibility ToVisibility(bool visible) {
			return visible ? Visibility.Visible : Visibility.Collapsed;
		}
		protected virtual void OnShowTotalsChanged() {
			TotalsVisibility = ToVisibility(ShowTotals);
			PerformLayout();
		}
		static void OnShowGroupPanelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			AgDataGrid grid = d as AgDataGrid;
			if(grid != null) grid.GroupPanelVisibility = ToVisibility((bool)e.NewValue);
		}
		static void OnShowColumnHeadersPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			AgDataGrid grid = d as AgDataGrid;
			if(grid != null) grid.ColumnHeadersVisibility = ToVisibility((bool)e.NewValue);
		}
		static void OnShowAutoFilterRowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			AgDataGrid grid = d as AgDataGrid;
			if(grid == null) return;
			grid.AutoFilterRowVisibility = ToVisibility((bool)e.NewValue);
			if(grid.AutoFilterRow != null) grid.AutoFilterRow.PerformLayout();
		}
		/// <summary>
		/// The vertical scroll controller reads the flag on each scroll.
		/// </summary>
		static void OnAllowDelayedScrollingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		}
		static void OnFilterCriteriaPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			AgDataGrid grid = d as AgDataGrid;
			if(grid != null) grid.OnFilterCriteriaChanged();
		}
		static void OnFilterStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			AgDataGrid grid = d as AgDataGrid;
			if(grid != null) grid.OnFilterStringChanged();
		}
		protected virtual void OnEmptyGroupPanelTemplateChanged(DataTemplate newValue, DataTemplate oldValue) {
			BuildGroupHeadersPanelControls();
		}
		protected virtual void OnEmptyDataPanelTemplateChanged(DataTemplate newValue, DataTemplate oldValue) {
			UpdateEmptyDataPanel();
		}
		protected virtual void OnPreviewTemplateChanged() {
			UpdateChildrenAsync();
		}
		protected virtual void OnShowLinesChanged() {
			UpdateChildrenAsync();
		}
		protected virtual void OnLineThicknessChanged() {
			PerformLayout();
			PerformRowsLayout();
		}
		protected virtual void OnCellStyleChanged() {
			UpdateChildrenAsync();
		}
		protected virtual void OnGroupSummaryTemplateChanged() {
			UpdateChildrenAsync();
		}
		protected virtual void OnGroupValueTemplateChanged() {
			UpdateChildrenAsync();
		}
		protected virtual void PropertyChangedAutoFilterRowCellStyle() {
			foreach(AgDataGridColumn column in Columns)
				column.ClearAutoFilterRowEditCache();
			if(AutoFilterRow != null) AutoFilterRow.PerformLayout();
		}
		/// <summary>
		/// Header controls take their style when they are made, so they are made again.
		/// </summary>
		void ResetColumnControls() {
			foreach(AgDataGridColumn column in Columns)
				column.ResetControls();
			UpdateChildrenAsync();
		}
		protected virtual void PropertyChangedColumnHeaderStyle() {
			ResetColumnControls();
		}
		protected virtual void PropertyChangedColumnChooserColumnHeaderStyle() {
			ResetColumnControls();
		}
		protected virtual void PropertyChangedGroupedColumnHeaderStyle() {
			ResetColumnControls();
		}
		protected virtual void PropertyChangedColumnChooserWindowStyle() {
			if(ColumnChooserController.Window != null) ColumnChooserController.Window.SetValueIfNotDefault(StyleProperty, ColumnChooserWindowStyle);
		}
		protected virtual void PropertyChangedColumnChooserStyle() {
			if(ColumnChooserController.ColumnChooser != null) ColumnChooserController.ColumnChooser.SetValueIfNotDefault(StyleProperty, ColumnChooserStyle);
		}
		protected virtual void PropertyChangedShowButtonMode() {
			UpdateChildrenAsync();
		}
		protected virtual void PropertyChangedIsColumnMenuEnabled() {
			foreach(AgDataGridColumn column in VisibleColumns)
				column.HeaderControl.UpdateMenuButtonVisibility();
		}
		/// <summary>
		/// The column and footer menus read their flags when they open.
		/// </summary>
		protected virtual void PropertyChangedIsColumnMenuFrozenItemsEnabled() {
		}
		protected virtual void PropertyChangedIsFooterMenuEnabled() {
		}
		/// <summary>
		/// Read when the editor loses focus.
		/// </summary>
		protected virtual void PropertyChangedHideEditorOnLostFocus() {
		}
		protected virtual void PropertyChangedAllowFilterEditor() {
			UpdateEditFilterElementsVisibility();
		}
		protected virtual void OnShowFilterPanelModeChanged() {
			UpdateFilterPanelVisibility();
		}
		protected virtual void OnFocusModeChanged() {
			UpdateFocusedCell();
			RowsController.PerformVisibleElementsLayout();
		}
		protected virtual void OnIsMultiSelectChanged() {
			Selection.ClearSelected();
			RowsController.PerformVisibleElementsLayout();
		}
		protected virtual void OnAllowMRUFilterListChanged() {
			FilterPanelController.RemoveExtraItems();
		}
		protected virtual void OnMRUFilterListCountChanged() {
			FilterPanelController.RemoveExtraItems();
		}
		/// <summary>
		/// A column's filter drop-down reads these when it opens.
		/// </summary>
		protected virtual void OnAllowColumnMRUFilterListChanged() {
		}
		protected virtual void OnMRUColumnFilterListCountChanged() {
		}
		protected virtual void OnFocusFirstRowOnLoadChanged() {
			if(FocusFirstRowOnLoad && IsLoaded && !IsValidRowHandle(FocusedRowHandle) && RowCount > 0)
				FocusFirstRow();
		}
		protected virtual void OnFrozenLeftColumnCountChanged() {
			OnFrozenColumnCountChanged();
		}
		protected virtual void OnFrozenRightColumnCountChanged() {
			OnFrozenColumnCountChanged();
		}
		/// <summary>
		/// A count set from outside (not recounted from the columns) freezes that many visible
		/// columns at its side.
		/// </summary>
		void OnFrozenColumnCountChanged() {
			if(updatingFrozenColumnProperties) return;
			UpdateColumnsFrozenProperty();
			UpdateFrozenColumnsWidths();
			UpdateChildrenAsync();
		}
		protected virtual void OnFrozenLineWidthChanged() {
			UpdateFrozenColumnsWidths();
			PerformLayout();
		}
		protected virtual void OnShowFrozenLineChanged() {
			UpdateFrozenColumnsWidths();
			PerformLayout();
		}
		/// <summary>
		/// The first FrozenLeftColumnCount visible columns are frozen left, the last
		/// FrozenRightColumnCount right, the others not at all.
		/// </summary>
		protected virtual void UpdateColumnsFrozenProperty() {
			bool wasUpdating = updatingFrozenColumnProperties;
			updatingFrozenColumnProperties = true;
			try {
				int count = VisibleColumns.Count, index = 0;
				foreach(AgDataGridColumn column in VisibleColumns) {
					column.FrozenStyle = index < FrozenLeftColumnCount ? FrozenStyle.Left : index >= count - FrozenRightColumnCount ? FrozenStyle.Right : FrozenStyle.None;
					index++;
				}
			} finally {
				updatingFrozenColumnProperties = wasUpdating;
			}
		}
		/// <summary>
		/// The grid's mode: adding a row refreshes what the grid shows.
		/// </summary>
		protected virtual void OnStateChanged() {
			PerformLayout();
		}
		/// <summary>
		/// Whether the columns share the grid's width (each in proportion to its Width) instead of
		/// keeping their own widths.
		/// </summary>
		public bool ColumnsAutoWidth {
			get { return columnsAutoWidth; }
			set {
				if(columnsAutoWidth == value) return;
				columnsAutoWidth = value;
				ColumnsAutoWidthCalculator calculator = new ColumnsAutoWidthCalculator(this);
				if(value) calculator.Prepare();
				else calculator.Unprepare();
				PerformLayout();
				PerformRowsLayout();
			}
		}
	}
}
