/*
 * Event argument types for the grid's row, cell, filter, context menu and sort/group events. Most
 * simply store their constructor values and expose them read-only. Handlers can write only a few
 * members: Handled and Value on the filter display text arguments, Handled on the filter editor
 * arguments, FilterBox on the custom filter box arguments, and the inherited Cancel on the context
 * menu arguments. Row-based arguments keep the data controller and resolve the data row, validity
 * and group state from the row handle on each read, rather than storing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using System.Windows;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.AgMenu;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// Base for row events. It stores only the controller and the handle; everything else is
	/// computed from them when read.
	/// </summary>
	public class DataGridRowEventArgsBase : EventArgs {
		private DataController dataController;
		private int rowHandle;
		public DataGridRowEventArgsBase(DataController dataController, int rowHandle) {
			this.dataController = dataController;
			this.rowHandle = rowHandle;
		}
		[Description("Gets the processed row's handle.")]
		public int RowHandle { get { return rowHandle; } }
		/// <summary>
		/// The data row is fetched from the controller on every read, so it reflects the
		/// controller's data at that moment for this handle.
		/// </summary>
		[Description("Gets the source row that corresponds to the processed data row.")]
		public object DataRow { get { return DataController.GetRowValue(RowHandle); } }
		[Description("Gets whether the processed row is valid.")]
		public bool IsRowValid { get { return DataController.IsValidControllerRowHandle(RowHandle); } }
		/// <summary>
		/// Validity is checked first, so IsGroupRow is only asked about a handle the controller
		/// accepts.
		/// </summary>
		[Description("Gets whether a group row is currently processed.")]
		public bool IsRowGrouped { get { return IsRowValid && DataController.IsGroupRow(RowHandle); } }
		/// <summary>
		/// Only derived argument types reach the controller directly; handlers see the computed
		/// properties.
		/// </summary>
		protected DataController DataController { get { return dataController; } }
	}
	public class DataRowCreatedEventArgs : DataGridRowEventArgsBase {
		private AgDataGridRow row;
		/// <summary>
		/// The handle is copied from the row once, at construction, so the row must not be null. A
		/// later change to the row's Handle is not seen through RowHandle, while Row stays the live
		/// object.
		/// </summary>
		public DataRowCreatedEventArgs(DataController dataController, AgDataGridRow row)
			: base(dataController, row.Handle) {
			this.row = row;
		}
		public AgDataGridRow Row { get { return row; } }
	}
    public class PreviewStatusEventArgs : DataGridRowEventArgsBase {
        bool isOpening;
        UIElement preview;
        public PreviewStatusEventArgs(DataController dataController, int rowHandle, bool isOpening, UIElement preview)
            : base(dataController, rowHandle) {
                this.isOpening = isOpening;
                this.preview = preview;
        }
        public bool IsOpening { get { return isOpening; } }
        public UIElement Preview { get { return preview; } }
    }
	public class PrepareCellDisplayElementEventArgs : EventArgs {
		object cellData;
		FrameworkElement displayElement;
		public PrepareCellDisplayElementEventArgs(object cellData, FrameworkElement displayElement) {
			this.cellData = cellData;
			this.displayElement = displayElement;
		}
		public object CellData { get { return cellData; } }
		public FrameworkElement DisplayElement { get { return displayElement; } }
	}

	/// <summary>
	/// Carries the result of a cell edit together with the saved values of the row's columns, keyed
	/// by column. IsCancel holds the constructor's cancel flag.
	/// </summary>
	public class CellEditedEventArgs : EventArgs {
		Dictionary<AgDataGridColumn, object> oldValues;
		int rowHandle;
		int listIndex;
		object rowObject;
		bool isCancel;
		AgDataGridColumn column;
		object value;
		public int RowHandle { get { return rowHandle; } }
		public int ListIndex { get { return listIndex; } }
		public object RowObject { get { return rowObject; } }
		public Dictionary<AgDataGridColumn, object> OldValues { get { return oldValues; } }
		public AgDataGridColumn Column { get { return column; } }
		public object Value { get { return value; } }
		public bool IsCancel { get { return isCancel; } }
		public CellEditedEventArgs(int rowHandle, int listIndex, object rowObject, Dictionary<AgDataGridColumn, object> savedValues, AgDataGridColumn column, object value, bool cancel) {
			this.rowHandle = rowHandle;
			this.listIndex = listIndex;
			this.rowObject = rowObject;
			// The dictionary passed as savedValues is kept by reference, so later changes to it by
			// the caller or a handler show through OldValues.
			this.oldValues = savedValues;
			this.column = column;
			this.value = value;
			this.isCancel = cancel;
		}
	}
	public class CellValueChangingEventArgs : EventArgs {
		public CellValueChangingEventArgs(int rowHandle, AgDataGridColumn column, object value) {
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}
		public AgDataGridColumn Column { get; private set; }
		public int RowHandle { get; private set; }
		public object Value { get; private set; }
	}
	/// <summary>
	/// Extends the changing arguments with the value the cell held before the change.
	/// </summary>
	public class CellValueChangedEventArgs : CellValueChangingEventArgs {
		public object OldValue { get; private set; }
		public CellValueChangedEventArgs(int rowHandle, AgDataGridColumn column, object value, object oldValue)
			: base(rowHandle, column, value) {
			OldValue = oldValue;
		}
	}

	
	
	
	/// <summary>
	/// Both Value and Handled are writable, so a handler can replace the value and mark the event
	/// as handled.
	/// </summary>
	public class FilterDisplayTextEventArgs : EventArgs {
		public bool Handled { get; set; }
		public object Value { get; set; }
		public FilterDisplayTextEventArgs(object value) {
			Value = value;
		}
	}
	/// <summary>
	/// Inherits Cancel from CancelEventArgs, which a handler can set.
	/// </summary>
	public class ShowContextMenuEventArgs : CancelEventArgs {
		AgMenuBase menu;
		public AgMenuBase Menu { get { return menu; } }
		public ShowContextMenuEventArgs(AgMenuBase menu) {
			this.menu = menu;
		}
	}
	public class ShowFilterPopupEventArgs : EventArgs {
		IFilterBox filterBox;
		public IFilterBox FilterBox { get { return filterBox; } }
		/// <summary>
		/// Computed from the filter box's Owner on each read. It is null when that owner is not a
		/// grid column, and FilterBox itself must be non-null.
		/// </summary>
		public AgDataGridColumn Column { get { return FilterBox.Owner as AgDataGridColumn; } }
		public ShowFilterPopupEventArgs(IFilterBox filterBox) {
			this.filterBox = filterBox;
		}
	}
	public class CustomFilterBoxEventArgs : EventArgs {
		private IFilterBox filterBox;
		public IFilterBox FilterBox {
			get { return filterBox; }
			set {
				// Assigning the instance already held does nothing; the check compares references.
				if (value == filterBox)
					return;
				filterBox = value;
			}
		}
		public CustomFilterBoxEventArgs(IFilterBox box) {
			filterBox = box;
		}
	}
	public class RowClickEventArgs : EventArgs {
		public AgDataGridRowBase Row { get; private set; }
		public RowClickEventArgs(AgDataGridRowBase row) {
			Row = row;
		}
	}
	public class CellClickEventArgs : EventArgs {
		public AgDataGridCell Cell { get; private set; }
		public CellClickEventArgs(AgDataGridCell cell) {
			Cell = cell;
		}
	}
	public class SortGroupChangedEventArgs : EventArgs {
		public SortGroupChangedEventArgs(bool changeGroup, AgDataGridColumn column, DevExpress.Data.ColumnSortOrder order, int index) {
			ChangedGroup = changeGroup;
			Column = column;
			SortOrder = order;
			Index = index;
		}
		public bool ChangedGroup { get; private set; }
		public AgDataGridColumn Column { get; private set; }
		public ColumnSortOrder SortOrder { get; private set; }
		public int Index { get; private set; }
	}
	/// <summary>
	/// A handler can set Handled once it has dealt with the filter control itself.
	/// </summary>
	public class FilterEditorEventArgs : EventArgs {
		public FilterEditorEventArgs(FilterControl control) {
			FilterControl = control;
		}
		public FilterControl FilterControl { get; private set; }
		public bool Handled { get; set; }
	}
}
