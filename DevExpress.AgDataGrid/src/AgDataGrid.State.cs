using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgDataGrid.Commands;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data;
using DevExpress.Services.Internal;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// The grid's state that its pieces read and write: the controllers it creates, the template
	/// parts it looks up, the layout lock, the focused row, column and cell, and the row under the
	/// mouse.
	/// </summary>
	public partial class AgDataGrid {
		#region template part names
		protected const string DATAGRID_elementCellsName = "CellsPresenterElement";
		protected const string DATAGRID_elementCellsClipperName = "CellsClipperElement";
		protected const string DATAGRID_elementNoDataPanel = "NoDataPanelElement";
		protected const string DATAGRID_elementColumnHeadersName = "ColumnHeadersPresenterElement";
		protected const string DATAGRID_elementHeadersPanelBorderName = "HeadersPanelBorder";
		protected const string DATAGRID_elementHeadersPanelEmptyElementName = "HeadersPanelEmptyElement";
		protected const string DATAGRID_elementTotalPanelName = "TotalPanelPresenterElement";
		protected const string DATAGRID_elementGroupPanelName = "GroupPanelPresenterElement";
		protected const string DATAGRID_elementVerticalScrollBarName = "VerticalScrollBarElement";
		protected const string DATAGRID_elementHorizontalScrollBarName = "HorizontalScrollBarElement";
		protected const string DATAGRID_elementAutoFilterRowName = "AutoFilterRowElement";
		protected const string DATAGRID_elementClearAutoFilterButton = "ClearAutoFilterButtonElement";
		protected const string DATAGRID_elementFilterPanelName = "FilterPanelElement";
		protected const string DATAGRID_elementClearFilterButtonName = "ClearFilterButtonElement";
		protected const string DATAGRID_elementEditFilterButtonName = "EditFilterButtonElement";
		protected const string DATAGRID_elementEnableFilterCheckBoxName = "EnableFilterCheckBoxElement";
		protected const string DATAGRID_elementFilterStringTextBlockName = "FilterStringTextBlockElement";
		protected const string DATAGRID_elementFilterStringComboBoxName = "FilterStringComboBoxElement";
		protected const string DATAGRID_elementColumnChooserPopupName = "ColumnChooserPopupElement";
		protected const string DATAGRID_elementColumnChooserWindowName = "ColumnChooserWindowElement";
		protected const string DATAGRID_elementColumnChooserName = "ColumnChooserElement";
		#endregion
		#region defaults
		/// <summary>
		/// A column's width while none is set; the scroll delay's default takes the same number as
		/// milliseconds.
		/// </summary>
		public const int DefaultColumnWidth = 100;
		public const int DefaultMRUFilterListCount = 10;
		protected const double DefaultWidth = 400;
		protected const double DefaultHeight = 300;
		#endregion
		#region fields
		bool allowColumnSorting, allowColumnGrouping, allowColumnResizing, allowColumnMoving, allowColumnFiltering;
		bool activeFilterEnabled, allowEditing, allowRowAdding, allowRowDeleting;
		readonly DataController dataController;
		readonly RowsController rowsController;
		readonly VerticalScrollController verticalScrollController;
		readonly HorizontalScrollController horizontalScrollController;
		readonly Selection selection;
		readonly FilterPanelController filterPanelController;
		readonly ColumnChooserController columnChooserController;
		readonly AgDataGridColumnCollection columns;
		readonly AgDataGridMouseHandler mouseHandler;
		readonly NormalKeyboardHandler keyboardHandler;
		readonly ServiceManager serviceManager;
		DataGridFilterHelper filterHelper;
		AgDataGridState state;
		FrameworkElement dragArrows;
		ReadOnlyCollection<AgDataGridColumn> visibleColumns;
		AgDataGridColumn changedVisibilityColumn;
		int columnAutoFilterChangeCount;
		bool isDragging, isLoaded, isTemplateLoaded, forceMeasureOverridePerformLayout, prevIsInVisualTree;
		bool isMouseInControl, isActiveEditorChanged, isEditorClosing, updatingFrozenColumnProperties;
		int applyTemplateCounter;
		AgHorizontalFrozenLineStackPanel headersPanel, totalPanel;
		Panel groupPanel, filterPanel, dataPanel;
		ContentControl emptyDataPanel;
		DataGridHeadersPanelEmptyElement headersPanelEmptyElement;
		AgDataGridHeightMeasurerControl dataPanelClipper;
		int cachedTopRowVisibleIndex;
		Size cachedSize;
		AgDataGridRowBase focusedRow;
		AgDataGridCell focusedCell, cachedFocusedCell;
		AgRowsControllerRowState cachedFocusedRow;
		object cachedEditorValue;
		AgDataGridColumn focusedColumn;
		int focusedColumnVisibleIndex;
		int mouseOverRowHandle;
		bool columnsAutoWidth;
		#endregion
		protected virtual DataController CreateDataController() {
			return new DataController();
		}
		[System.ComponentModel.Browsable(false)]
		public DataController DataController { get { return dataController; } }
		protected internal VerticalScrollController VerticalScrollController { get { return verticalScrollController; } }
		protected internal HorizontalScrollController HorizontalScrollController { get { return horizontalScrollController; } }
		#region panels
		protected internal Panel DataPanel { get { return dataPanel; } }
		protected internal AgDataGridHeightMeasurerControl DataPanelClipper { get { return dataPanelClipper; } }
		protected internal AgHorizontalFrozenLineStackPanel HeadersPanel { get { return headersPanel; } }
		protected internal AgHorizontalFrozenLineStackPanel TotalPanel { get { return totalPanel; } }
		protected internal Panel GroupPanel { get { return groupPanel; } }
		Panel IRowsControllerOwner.DataPanel { get { return dataPanel; } }
		AgDataGridHeightMeasurerControl IRowsControllerOwner.HeightMeasurerControl { get { return dataPanelClipper; } }
		double IRowsControllerOwner.PanelWidth { get { return GetDataPanelWidth(); } }
		bool IRowsControllerOwner.CanPerformLayout { get { return CanPerformLayout; } }
		/// <summary>
		/// The width rows are shown in: the data panel's clipping area.
		/// </summary>
		protected internal double GetDataPanelWidth() {
			return dataPanelClipper == null ? 0 : dataPanelClipper.ActualWidth;
		}
		protected internal double DataPanelHeight { get { return dataPanelClipper == null ? 0 : dataPanelClipper.ActualHeight; } }
		protected virtual double GetHeadersPanelWidth() {
			return headersPanel == null ? 0 : headersPanel.ActualWidth;
		}
		/// <summary>
		/// The width a data row needs: the group indent, then each visible column with its line.
		/// </summary>
		protected internal double GetRowsWidth() {
			return GroupedColumnCount * 19 + VisibleColumns.Sum(column => column.ActualWidth + LineWidth);
		}
		/// <summary>
		/// A group row spans the rows' width, and at least the visible area.
		/// </summary>
		protected virtual double GetGroupRowsWidth() {
			return Math.Max(GetRowsWidth(), GetDataPanelWidth());
		}
		protected double GridBorderWidth { get { return BorderThickness.Left; } }
		#endregion
		#region layout lock
		int performLayoutLockCount;
		/// <summary>
		/// Layout runs once the template is there and no update or layout lock is open.
		/// </summary>
		protected internal bool CanPerformLayout { get { return IsTemplateLoaded && performLayoutLockCount == 0 && !IsUpdateLocked; } }
		protected bool CanUpdateChildren { get { return IsTemplateLoaded; } }
		protected internal void BeginPerformLayout() {
			performLayoutLockCount++;
		}
		/// <summary>
		/// Closes a layout lock without laying out.
		/// </summary>
		protected internal void CancelPerformLayout() {
			if(performLayoutLockCount > 0) performLayoutLockCount--;
		}
		/// <summary>
		/// Closes a layout lock; the last one lays the grid and its rows out once.
		/// </summary>
		protected internal void EndPerformLayout() {
			CancelPerformLayout();
			if(performLayoutLockCount > 0) return;
			PerformLayout();
			RowsController.PerformVisibleElementsLayout();
		}
		#endregion
		#region rows
		public int GetRowHandleByVisibleIndex(int visibleIndex) {
			return DataController.GetControllerRowHandle(visibleIndex);
		}
		public bool IsValidRowHandle(int rowHandle) {
			return DataController.IsValidControllerRowHandle(rowHandle);
		}
		/// <summary>
		/// The row object behind a data row; null for group rows.
		/// </summary>
		public object GetDataRow(int rowHandle) {
			return DataController.GetRowValue(rowHandle);
		}
		protected internal int LastVisibleRowIndex { get { return RowsController.LastVisibleRowIndex; } }
		protected internal double GetRowHeight(int visibleIndex) {
			return RowsController.GetRowHeight(visibleIndex);
		}
		public void MakeRowVisible(int rowHandle) {
			new MakeRowVisibleCommand(this) { RowHandle = rowHandle }.Execute();
		}
		public void MakeColumnVisible(AgDataGridColumn column) {
			new MakeColumnVisibleCommand(this) { Column = column }.Execute();
		}
		#endregion
		#region focus
		/// <summary>
		/// Sets the focused row without running the change logic (the data controller already
		/// holds the row).
		/// </summary>
		protected void SetFocusedRowHandleNoCallback(int rowHandle) {
			IsLock = true;
			try {
				FocusedRowHandle = rowHandle;
			} finally {
				IsLock = false;
			}
		}
		/// <summary>
		/// Hands the new row to the data controller, which asks FocusedRowChanging and reports
		/// FocusedRowChanged; a refused change puts the old row back. The row is then scrolled into
		/// view and the rows show the new focus.
		/// </summary>
		protected virtual void OnFocusedRowHandleChanged(int newValue, int oldValue) {
			CloseEditor();
			DataController.FocusedControllerRowIndex = newValue;
			if(DataController.FocusedControllerRowIndex != newValue) {
				SetFocusedRowHandleNoCallback(oldValue);
				return;
			}
			if(IsValidRowHandle(newValue)) MakeRowVisible(newValue);
			UpdateFocusedCell();
			RowsController.PerformVisibleElementsLayout();
		}
		public AgDataGridColumn FocusedColumn { get { return focusedColumn; } set { SetFocusedColumn(value); } }
		/// <summary>
		/// The focused column's place among the visible columns; -1 while no column is focused.
		/// </summary>
		public int FocusedColumnVisibleIndex {
			get { return focusedColumn == null ? focusedColumnVisibleIndex : VisibleColumns.IndexOf(focusedColumn); }
			set { SetFocusedColumn(value >= 0 && value < VisibleColumns.Count ? VisibleColumns[value] : null); }
		}
		public event FocusedColumnChangedEventHandler FocusedColumnChanged;
		protected virtual void SetFocusedColumn(AgDataGridColumn column) {
			if(column == focusedColumn) return;
			CloseEditor();
			AgDataGridColumn oldColumn = focusedColumn;
			focusedColumn = column;
			focusedColumnVisibleIndex = column == null ? -1 : VisibleColumns.IndexOf(column);
			if(column != null) MakeColumnVisible(column);
			UpdateFocusedCell();
			RowsController.PerformVisibleElementsLayout();
			if(FocusedColumnChanged != null)
				FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(oldColumn, column));
		}
		protected internal AgDataGridCell FocusedCell { get { return focusedCell; } }
		/// <summary>
		/// The focused row's state, also while no element shows it.
		/// </summary>
		protected internal AgRowsControllerRowState FocusedRow {
			get { return IsValidRowHandle(FocusedRowHandle) ? RowsController.GetRowState(FocusedRowHandle) : null; }
		}
		protected internal bool FocusedRowVisible { get { return FocusMode == DataGridFocusMode.Row || FocusMode == DataGridFocusMode.RowAndCell; } }
		protected internal bool FocusedCellVisible { get { return FocusMode == DataGridFocusMode.Cell || FocusMode == DataGridFocusMode.RowAndCell; } }
		protected internal bool SelectedRowsVisible { get { return MultiSelectMode == SelectMode.RowSelect; } }
		/// <summary>
		/// Rows follow the mouse in the modes that raise HighlightedRowChanged.
		/// </summary>
		protected internal bool HotTrackRow { get { return FocusMode != DataGridFocusMode.Default && FocusMode != DataGridFocusMode.Cell; } }
		/// <summary>
		/// The row under the mouse; InvalidRowHandle while there is none.
		/// </summary>
		protected internal int MouseOverRowHandle {
			get { return mouseOverRowHandle; }
			set {
				if(mouseOverRowHandle == value) return;
				int oldValue = mouseOverRowHandle;
				mouseOverRowHandle = value;
				OnMouseOverRowIndexChanged(value, oldValue);
			}
		}
		protected internal bool LeftButtonPressed { get; set; }
		/// <summary>
		/// How Tab moves through the grid (Silverlight's Control.TabNavigation).
		/// </summary>
		public System.Windows.Input.KeyboardNavigationMode TabNavigation {
			get { return System.Windows.Input.KeyboardNavigation.GetTabNavigation(this); }
			set { System.Windows.Input.KeyboardNavigation.SetTabNavigation(this, value); }
		}
		/// <summary>
		/// The state of a row that no element shows, by the rules a row element uses for itself.
		/// </summary>
		AgDataGridRowState IRowsControllerOwner.GetRowState(int handle) {
			IAgDataGridRowOwner owner = this;
			bool focused = owner.IsFocused(handle), selected = owner.IsSelected(handle);
			if(focused && FocusedRowVisible) return selected ? AgDataGridRowState.Focused : AgDataGridRowState.UnselectedFocused;
			if(selected && SelectedRowsVisible) return AgDataGridRowState.Selected;
			if(owner.IsMouseOver(handle) && HotTrackRow) return AgDataGridRowState.MouseOver;
			return handle % 2 == 1 && ChangeOddRowsAppearance ? AgDataGridRowState.NormalAlternative : AgDataGridRowState.Normal;
		}
		bool IDragObserver.IsDragging { get { return IsDragging; } set { IsDragging = value; } }
		#endregion
		#region selection
		/// <summary>
		/// The selected rows' handles. Without multi-select the focused row is the selected one.
		/// </summary>
		public int[] GetSelectedRows() {
			if(!IsMultiSelect)
				return IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0];
			return Selection.GetSelectedRows();
		}
		public int SelectedRowsCount { get { return Selection.SelectedRowsCount; } }
		#endregion
	}
}
