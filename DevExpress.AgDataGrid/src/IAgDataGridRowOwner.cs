/*
 * Defines what a grid row asks of its owner while it builds and draws itself. This covers a cell
 * builder for its panel, cell values and data context, focus, selection, hover and expand state,
 * preview and group-row content, and display flags. Rows pass integer row handles, and the owner
 * answers for that handle.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Xpf.Editors;

namespace DevExpress.AgDataGrid {
    public interface IAgDataGridRowOwner {              
        //Panel
        PanelColumnElementsBuilderBase CreateElementsBuilder(AgDataGridRow row, System.Collections.IList cellsPanel);
        //CellValue
        object GetCellValue(int rowHandle, string columnName);
        object GetRowDataContext(int rowHandle);
        bool IsPreviewRow(int handle);
        bool IsPreviewAnimationBlocked { get;}        
        DataTemplate PreviewTemplate { get; }
        int GetLevel(int rowHandle);
        bool IsFocused(int rowHandle);
        bool IsMouseOver(int rowHandle);
        bool IsRowExpanded(int rowHandle);
        void ChangeExpandState(int rowHandle);
        /// <summary>
        /// Two overloads exist: this one asks about the whole row, and the next asks about a single
        /// cell in a column.
        /// </summary>
        bool IsSelected(int rowHandle);
        bool IsSelected(int rowHandle, AgDataGridColumn column);
        void ApplyCellStyle(AgDataGridCell cell);
        /// <summary>
        /// A settable property, unlike most of the other members here.
        /// </summary>
        DataPreviewVisibility PreviewVisibility { get; set;}
        
        /// <summary>
        /// Preview events come in a pair, one for the row handle a row now shows and one for the
        /// handle it showed before.
        /// </summary>
        void RaisePreviewNewRowEvents(AgDataGridRow row, int newRow);
        void RaisePreviewOldRowEvents(AgDataGridRow row, int oldRow);
        void UpdateVerticalScrollBar();
        object GetGroupRowDisplayText(int handle);
        AgDataGridGroupSummaryItemList GetGroupSummaryItems(int handle);
        DataTemplate GroupSummaryTemplate { get; }
        DataTemplate GroupValueTemplate { get; }
        double CalculatedGroupRowWidth { get; }
        AgDataGridColumn FocusedColumn { get; }
        bool ChangeOddRowsAppearance { get; }
        BaseEdit ActiveEditor { get; }
        bool FocusedRowVisible { get; }
        bool FocusedCellVisible { get; }
        bool SelectedRowsVisible { get; }
        bool HotTrackRow { get; }

        double GetDataPanelWidth();
        bool IsDataContextValid(int rowHandle);
        bool ShowVerticalLines { get; }
    }  
}
