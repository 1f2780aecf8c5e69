/*
 * Supplies fixed answers for every member of IAgDataGridColumnOwner, so a column can be read and
 * changed before any grid adopts it. Notifications and commands have empty bodies, style and
 * service lookups return null, and list lookups return a new empty list. Only three members act on
 * the passed column: the header width reads ActualWidth, a resize writes Width directly, and
 * read-only status comes from the column's ReadOnly. AgDataGridFieldTypeHelper picks a column's
 * default editor settings from its field type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// The owner of a column that no grid holds yet: calls do nothing, questions get the grid's
	/// defaults, and there is no data controller, column list, editor or style.
	/// </summary>
	public class NullAgDataGridColumnOwner : IAgDataGridColumnOwner {
		public void SortBy(AgDataGridColumn column, int sortIndex) { }
		public void SortBy(AgDataGridColumn column, ColumnSortOrder sortOrder) { }
		public void GroupBy(AgDataGridColumn column) { }
		public void GroupBy(AgDataGridColumn column, int groupIndex) { }
		public void Ungroup(AgDataGridColumn column, int newVisibleIndex) { }
		public void ChangeSortOnClick(AgDataGridColumn column) { }
		/// <summary>
		/// -1 reports the column as absent from any column list.
		/// </summary>
		public int ColumnIndexOf(AgDataGridColumn column) { return -1; }
		public void OnColumnWidthChanged(AgDataGridColumn column) { }
		public void OnColumnVisibilityChanged(AgDataGridColumn column) { }
		public bool IsInsideHeaderPanel(double x) { return false; }
		public double ColumnIndent(AgDataGridColumn column) { return 0; }
		/// <summary>
		/// With no header panel to adjust it, the header is exactly as wide as the column.
		/// </summary>
		public double GetColumnHeaderWidth(AgDataGridColumn column) { return column.ActualWidth; }
		public bool ColumnsAutoWidth { get { return false; } set { } }
		/// <summary>
		/// With no grid to share width among columns, the requested width is written to the column
		/// unchanged.
		/// </summary>
		public void ChangeColumnWidthOnResize(AgDataGridColumn column, double newWidth) { column.Width = newWidth; }
		public void OnColumnCellStyleChanged(AgDataGridColumn column) { }
		public void OnColumnCellTemplateChanged(AgDataGridColumn column) { }
		public Style ColumnHeaderStyle { get { return null; } }
		public Style ColumnChooserColumnHeaderStyle { get { return null; } }
		public Style GroupedColumnHeaderStyle { get { return null; } }
		public FrameworkElement DragArrows { get { return null; } }
		/// <summary>
		/// The Allow* flags below report true, but sorting, editor activation and starting an edit
		/// are refused here, so none of these actions can begin without a grid.
		/// </summary>
		public bool IsSortingAllowed(AgDataGridColumn column) { return false; }
		public bool ActivateEditor(AgDataGridColumn column, int rowHandle, object initialEditValue) { return false; }
		public void UpdateEditorsProperties(AgDataGridColumn column) { }
		public BaseEdit ActiveEditor { get { return null; } }
		public bool AllowColumnSorting { get { return true; } }
		public bool AllowColumnGrouping { get { return true; } }
		public bool AllowColumnResizing { get { return true; } }
		public bool AllowColumnMoving { get { return true; } }
		public bool AllowColumnFiltering { get { return true; } }
		public bool AllowEditing { get { return true; } }
		public bool IsColumnResizable(AgDataGridColumn column) { return true; }
		public void CloseEditor() { }
		public bool CanStartEdit { get { return false; } }
		/// <summary>
		/// A new list on each call, so additions made by a caller are not kept; SetTotalList and
		/// SetSummaryList discard what they are given.
		/// </summary>
		public List<SummaryItemType> GetTotalList(string fieldName) { return new List<SummaryItemType>(); }
		public void SetTotalList(string FieldName, List<SummaryItemType> value) { }
		public Style TotalCellStyle { get { return null; } }
		public List<SummaryItemType> GetSummaryList(string fieldName) { return new List<SummaryItemType>(); }
		public void SetSummaryList(string FieldName, List<SummaryItemType> value) { }
		public List<object> GetFilterValues(string columnName) { return new List<object>(); }
		public void FilterChanged() { }
		public void FieldNameChanged() { }
		public void EditSettingsChanged() { }
		public void EditSettingsValueChanged() { }
		/// <summary>
		/// null: there is no data source to give the field a type.
		/// </summary>
		public Type GetColumnDataType(AgDataGridColumn column) { return null; }
		public InplaceEditHorizontalContentAlignment GetColumnDefaultHorizontalContentAlignment(AgDataGridColumn column) { return InplaceEditHorizontalContentAlignment.Left; }
		public DataGridFilterHelper FilterHelper { get { return null; } }
		public Style AutoFilterRowCellStyle { get { return null; } }
		public bool TestFrozenColumns(AgDataGridColumnHeader from, AgDataGridColumnHeader to) { return true; }
		public void MakeColumnVisible(int visibleIndex) { }
		public void BeginColumnAutoFilterChange() { }
		public void EndColumnAutoFilterChange() { }
		public int MRUColumnFilterListCount { get { return 0; } }
		public bool AllowColumnMRUFilterList { get { return false; } }
		public void OnColumnFrozenStyleChanged(AgDataGridColumn column) { }
		public void RecalculateFrozenCounts(AgDataGridColumn agDataGridColumn, bool oldVisible) { }
		/// <summary>
		/// The filter box is handed back unchanged, with no grid to customise it.
		/// </summary>
		public IFilterBox OnShowFilterPopup(IFilterBox filterBox) { return filterBox; }
		public void ShowColumnHeaderMenu(AgDataGridColumnHeader columnHeader) { }
		public bool IsColumnMenuEnabled { get { return false; } }
		public bool IsFooterMenuEnabled { get { return false; } }
		public void BeginUpdate() { }
		public void EndUpdate() { }
		public void Changed(AgDataGridColumn column, ColumnChangeType changeType) { }
		public Style CellStyle { get { return null; } }
		public bool IsTemplateLoaded { get { return false; } }
		public bool GetReadOnly(AgDataGridColumn agDataGridColumn) { return agDataGridColumn.ReadOnly; }
		public bool GetEditButtonsVisible(AgDataGridColumn column, int rowHandle) { return false; }
		/// <summary>
		/// Both are null, so callers must check before using either.
		/// </summary>
		public DataController DataController { get { return null; } }
		public AgDataGridColumnCollection Columns { get { return null; } }
		public void OnColumnAllowFilteringChanged(DefaultBoolean newValue, DefaultBoolean oldValue) { }
		/// <summary>
		/// No frozen-column limit applies without a grid.
		/// </summary>
		public double GetFrozenMaxWidth(AgDataGridColumn column) { return double.PositiveInfinity; }
	}
	/// <summary>
	/// The editor settings a column gets when none are set: a check box for flags, a text box
	/// otherwise (also while the field's type is unknown).
	/// </summary>
	public static class AgDataGridFieldTypeHelper {
		public static BaseEditSettings CreateDefaultEditSettings(Type fieldType) {
			// bool? is listed too, so nullable flag fields also get a check box.
			if(fieldType == typeof(bool) || fieldType == typeof(bool?))
				return new CheckEditSettings();
			return new TextEditSettings();
		}
	}
}
