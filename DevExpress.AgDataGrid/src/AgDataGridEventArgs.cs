/*
 * Holds the event data and delegate types that the grid raises for row and column focus, the
 * highlighted row, auto-filter changes, custom sorting, unbound data, row adding and deleting,
 * cell editing and custom summaries. Every value is set in a constructor behind a private setter.
 * The only writable members are the handler's answers: Result and Handled, Value, Cancel and
 * Exists. SetFocusedColumn raises FocusedColumnChanged after focus has moved. For row focus, the
 * data controller reports the changing and changed events while OnFocusedRowHandleChanged runs.
 */
using System;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Data.Helpers;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// Adds nothing to the shared base; the data controller and the highlighted row's handle go
	/// straight to DataGridRowEventArgsBase.
	/// </summary>
	public class HighlightedRowEventArgs : DataGridRowEventArgsBase {
		public HighlightedRowEventArgs(DataController dataController, int rowHandle) : base(dataController, rowHandle) { }
	}
	/// <summary>
	/// Either column may be null. OldColumn is null when nothing was focused, and NewColumn is null
	/// when focus is cleared; an out-of-range FocusedColumnVisibleIndex such as -1 or
	/// VisibleColumns.Count also clears it.
	/// </summary>
	public class FocusedColumnChangedEventArgs : EventArgs {
		public FocusedColumnChangedEventArgs(AgDataGridColumn oldColumn, AgDataGridColumn newColumn) {
			OldColumn = oldColumn;
			NewColumn = newColumn;
		}
		public AgDataGridColumn OldColumn { get; private set; }
		public AgDataGridColumn NewColumn { get; private set; }
	}
	/// <summary>
	/// Names the one column whose auto-filter value changed.
	/// </summary>
	public class AutoFilterChangedEventArgs : EventArgs {
		public AutoFilterChangedEventArgs(AgDataGridColumn column) {
			Column = column;
		}
		public AgDataGridColumn Column { get; private set; }
	}
	/// <summary>
	/// Lets a handler compare two rows by a column itself: it sets Result and Handled.
	/// </summary>
	public class CustomColumnSortEventArgs : EventArgs {
		public CustomColumnSortEventArgs(AgDataGridColumn column, int listSourceRowIndex1, int listSourceRowIndex2, object value1, object value2, ColumnSortOrder sortOrder) {
			Column = column;
			ListSourceRowIndex1 = listSourceRowIndex1;
			ListSourceRowIndex2 = listSourceRowIndex2;
			Value1 = value1;
			Value2 = value2;
			SortOrder = sortOrder;
		}
		public AgDataGridColumn Column { get; private set; }
		public int ListSourceRowIndex1 { get; private set; }
		public int ListSourceRowIndex2 { get; private set; }
		public object Value1 { get; private set; }
		public object Value2 { get; private set; }
		public ColumnSortOrder SortOrder { get; private set; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}
	/// <summary>
	/// Asks a handler for an unbound column's value (IsGetData) or hands it the value to store.
	/// </summary>
	public class CustomColumnDataEventArgs : EventArgs {
		public CustomColumnDataEventArgs(AgDataGridColumn column, int rowHandle, object row, object value, bool isGetData) {
			Column = column;
			RowHandle = rowHandle;
			Row = row;
			Value = value;
			IsGetData = isGetData;
		}
		public AgDataGridColumn Column { get; private set; }
		public int RowHandle { get; private set; }
		public object Row { get; private set; }
		/// <summary>
		/// Writable so that a handler asked for the value (IsGetData) can return it here; on a
		/// store request it carries the value to keep.
		/// </summary>
		public object Value { get; set; }
		public bool IsGetData { get; private set; }
		/// <summary>
		/// Always the opposite of IsGetData, so exactly one of the two is true.
		/// </summary>
		public bool IsSetData { get { return !IsGetData; } }
	}
	/// <summary>
	/// The new handle is passed to the base as its RowHandle, and NewRowHandle reads that back;
	/// only the old handle and both visible indices are stored here.
	/// </summary>
	public class FocusedRowChangedEventArgs : DataGridRowEventArgsBase {
		public FocusedRowChangedEventArgs(DataController dataController, int oldRowHandle, int newRowHandle, int oldVisibleIndex, int newVisibleIndex)
			: base(dataController, newRowHandle) {
			OldRowHandle = oldRowHandle;
			OldVisibleIndex = oldVisibleIndex;
			NewVisibleIndex = newVisibleIndex;
		}
		public int OldRowHandle { get; private set; }
		public int NewRowHandle { get { return RowHandle; } }
		public int OldVisibleIndex { get; private set; }
		public int NewVisibleIndex { get; private set; }
	}
	/// <summary>
	/// Carries the same data as the changed event, plus Cancel. When the change is refused, the
	/// controller stays on the old row and OnFocusedRowHandleChanged puts the old handle back
	/// without running its change logic again.
	/// </summary>
	public class FocusedRowChangingEventArgs : FocusedRowChangedEventArgs {
		public FocusedRowChangingEventArgs(DataController dataController, int oldRowHandle, int newRowHandle, int oldVisibleIndex, int newVisibleIndex)
			: base(dataController, oldRowHandle, newRowHandle, oldVisibleIndex, newVisibleIndex) { }
		public bool Cancel { get; set; }
	}
	/// <summary>
	/// Carries no row: the only data is the Cancel flag inherited from CancelEventArgs.
	/// </summary>
	public class RowAddingEventArgs : CancelEventArgs {
	}
	public class RowAddedEventArgs : EventArgs {
		public RowAddedEventArgs(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; private set; }
	}
	/// <summary>
	/// The row is named by its index in the list source, not by a row handle.
	/// </summary>
	public class RowDeletingEventArgs : CancelEventArgs {
		public RowDeletingEventArgs(int listSourceRowIndex) { ListSourceRowIndex = listSourceRowIndex; }
		public int ListSourceRowIndex { get; private set; }
	}
	public class RowDeletedEventArgs : EventArgs {
		public RowDeletedEventArgs(int listSourceRowIndex) { ListSourceRowIndex = listSourceRowIndex; }
		public int ListSourceRowIndex { get; private set; }
	}
	/// <summary>
	/// Gives the row both as a grid row handle and as a list-source index, together with the row
	/// object and the field being edited. Setting Cancel refuses the edit.
	/// </summary>
	public class CellEditingEventArgs : CancelEventArgs {
		public CellEditingEventArgs(int rowHandle, int listSourceRowIndex, object row, string fieldName) {
			RowHandle = rowHandle;
			ListSourceRowIndex = listSourceRowIndex;
			Row = row;
			FieldName = fieldName;
		}
		public int RowHandle { get; private set; }
		public int ListSourceRowIndex { get; private set; }
		public object Row { get; private set; }
		public string FieldName { get; private set; }
	}
	/// <summary>
	/// Asks whether a custom group summary is computed for a group; Exists starts true.
	/// </summary>
	public class CustomSummaryExistEventArgs : EventArgs {
		public CustomSummaryExistEventArgs(GroupRowInfo groupRow, object item) {
			GroupRow = groupRow;
			Item = item;
			Exists = true;
		}
		public GroupRowInfo GroupRow { get; private set; }
		public object Item { get; private set; }
		public bool Exists { get; set; }
	}
	/// <summary>
	/// There is one delegate per event data type; CustomSummaryEventArgs is referenced here but
	/// declared elsewhere.
	/// </summary>
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
	public delegate void FocusedRowChangingEventHandler(object sender, FocusedRowChangingEventArgs e);
	public delegate void RowAddingEventHandler(object sender, RowAddingEventArgs e);
	public delegate void RowAddedEventHandler(object sender, RowAddedEventArgs e);
	public delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs e);
	public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);
	public delegate void CellEditingEventHandler(object sender, CellEditingEventArgs e);
	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
	public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);
}
