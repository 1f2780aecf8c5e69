/*
 * Defines what a grid column needs from the control that owns it. A column calls back through this
 * interface for sorting, grouping, resizing, visibility and frozen-state changes. It reads shared
 * styles and permission flags, opens and closes in-place editors, and reaches summary lists,
 * filter values, the DataController and the Columns collection. Column changes travel out through
 * these callbacks, and the column reads grid-wide settings back from the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.AgDataGrid.Internal;
using System.Windows.Controls.Primitives;
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid {
    public interface IAgDataGridColumnOwner {
        //Behavior
        void SortBy(AgDataGridColumn column, int sortIndex);
        /// <summary>
        /// There are two SortBy overloads: the one above places the column at a sort index, and
        /// this one sets a ColumnSortOrder.
        /// </summary>
        void SortBy(AgDataGridColumn column, ColumnSortOrder sortOrder);
        void GroupBy(AgDataGridColumn column);
        /// <summary>
        /// This overload takes an explicit group index; the one above takes only the column.
        /// </summary>
        void GroupBy(AgDataGridColumn column, int groupIndex);
        /// <summary>
        /// Ungrouping takes the visible index the column should get among the ordinary columns.
        /// </summary>
        void Ungroup(AgDataGridColumn column, int newVisibleIndex);
        void ChangeSortOnClick(AgDataGridColumn column);
        int ColumnIndexOf(AgDataGridColumn column);
        void OnColumnWidthChanged(AgDataGridColumn column);
        void OnColumnVisibilityChanged(AgDataGridColumn column);
        /// <summary>
        /// This hit test takes only a horizontal coordinate, so the vertical position plays no part
        /// in it.
        /// </summary>
        bool IsInsideHeaderPanel(double x);
        double ColumnIndent(AgDataGridColumn column);
        double GetColumnHeaderWidth(AgDataGridColumn column);
        /// <summary>
        /// This member can be read and written, while the Allow flags below are read-only.
        /// </summary>
        bool ColumnsAutoWidth { get; set; } 
        void ChangeColumnWidthOnResize(AgDataGridColumn column, double newWidth);

        void OnColumnCellStyleChanged(AgDataGridColumn column);
        void OnColumnCellTemplateChanged(AgDataGridColumn column);

        //Resources
        Style ColumnHeaderStyle { get; }
        /// <summary>
        /// Header styles come from the owner: one for regular headers, one for the column chooser,
        /// and one for grouped headers.
        /// </summary>
        Style ColumnChooserColumnHeaderStyle { get; }
        Style GroupedColumnHeaderStyle { get; }
        FrameworkElement DragArrows { get; }

        bool IsSortingAllowed(AgDataGridColumn column);
        /// <summary>
        /// Returns whether an editor was opened for the cell at this column and row handle;
        /// initialEditValue is passed along to seed it.
        /// </summary>
        bool ActivateEditor(AgDataGridColumn column,  int rowHandle, object initialEditValue);
        void UpdateEditorsProperties(AgDataGridColumn column);
        /// <summary>
        /// This is the editor now open, if any; CloseEditor below ends editing.
        /// </summary>
        BaseEdit ActiveEditor { get; }
        bool AllowColumnSorting { get; }
        bool AllowColumnGrouping { get; }
        bool AllowColumnResizing { get; }
        bool AllowColumnMoving { get; }
        bool AllowColumnFiltering { get; }
        bool AllowEditing { get; }
        /// <summary>
        /// A per-column check that sits alongside the grid-wide AllowColumnResizing flag.
        /// </summary>
        bool IsColumnResizable(AgDataGridColumn column);
        void CloseEditor();
        bool CanStartEdit { get; }

        //Summary
        List<SummaryItemType> GetTotalList(string fieldName);
        /// <summary>
        /// Totals and group summaries are kept per field name, and are read and written as whole
        /// lists of SummaryItemType.
        /// </summary>
        void SetTotalList(string FieldName, List<SummaryItemType> value);
        Style TotalCellStyle { get; }
        List<SummaryItemType> GetSummaryList(string fieldName);
        void SetSummaryList(string FieldName, List<SummaryItemType> value);


        /// <summary>
        /// Returns the candidate values offered when filtering a column, looked up by column name.
        /// </summary>
        List<object> GetFilterValues(string columnName);
        /// <summary>
        /// These notifications take no column argument, so they report that something changed
        /// rather than what changed.
        /// </summary>
        void FilterChanged();
        void FieldNameChanged();
        void EditSettingsChanged();
        void EditSettingsValueChanged();


        /// <summary>
        /// A column's data type and its default horizontal alignment are both looked up through the
        /// owner.
        /// </summary>
        Type GetColumnDataType(AgDataGridColumn column);
        InplaceEditHorizontalContentAlignment GetColumnDefaultHorizontalContentAlignment(AgDataGridColumn column);
        Internal.DataGridFilterHelper FilterHelper { get; }
        Style AutoFilterRowCellStyle { get; }
        bool TestFrozenColumns(AgDataGridColumnHeader from, AgDataGridColumnHeader to);
        void MakeColumnVisible(int visibleIndex);
        /// <summary>
        /// Named as a Begin and End pair that brackets a column's auto-filter change.
        /// </summary>
        void BeginColumnAutoFilterChange();
        void EndColumnAutoFilterChange();
        /// <summary>
        /// Size, and on/off flag, of the MRU column filter list.
        /// </summary>
        int MRUColumnFilterListCount { get; }
        bool AllowColumnMRUFilterList { get; }
        void OnColumnFrozenStyleChanged(AgDataGridColumn column);
        /// <summary>
        /// Takes the column's previous visibility, so the frozen counts can be adjusted for the
        /// change.
        /// </summary>
        void RecalculateFrozenCounts(AgDataGridColumn agDataGridColumn, bool oldVisible);
        /// <summary>
        /// Receives the filter box that is about to be shown and returns an IFilterBox, which lets
        /// the owner adjust it or substitute another.
        /// </summary>
        IFilterBox OnShowFilterPopup(IFilterBox filterBox);

        void ShowColumnHeaderMenu(AgDataGridColumnHeader columnHeader);
        bool IsColumnMenuEnabled { get; }
        bool IsFooterMenuEnabled { get; }
        /// <summary>
        /// Named as a Begin and End pair that brackets a batch of changes made through this
        /// interface.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
        /// <summary>
        /// Reports a property change of the given ColumnChangeType; PropertyAllowColumnMenu arrives
        /// with the same value as PropertyShowButtonMode.
        /// </summary>
        void Changed(AgDataGridColumn column, ColumnChangeType changeType);
        Style CellStyle { get; }
        bool IsTemplateLoaded { get; }

        bool GetReadOnly(AgDataGridColumn agDataGridColumn);

        bool GetEditButtonsVisible(AgDataGridColumn column, int rowHandle);

        DataController DataController { get; }
        AgDataGridColumnCollection Columns { get; }

        /// <summary>
        /// Receives both the new and the old DefaultBoolean, so the owner can react to the
        /// transition between them.
        /// </summary>
        void OnColumnAllowFilteringChanged(DefaultBoolean newValue, DefaultBoolean oldValue);
    
        double GetFrozenMaxWidth(AgDataGridColumn column);
    }   
}
