/*
 * Declares the grid's public events and the hooks that raise some of them. Plain events keep their
 * handlers in compiler-made fields. The rest use explicit add and remove accessors over private
 * delegate fields, and raising code elsewhere in the class invokes those fields, so a null field
 * means no subscriber. The protected virtual hooks pass row deletion and preview state on to the
 * Raise methods, and a subclass that overrides a hook decides whether that Raise call still
 * happens.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// The grid's events. Those raised through a backing field (the data controller's and the
	/// editor's) keep their handlers in the field the raising code reads.
	/// </summary>
	public partial class AgDataGrid {
		/// <summary>
		/// Field-like events: code inside the class reads and invokes them directly, as
		/// RaisePreviewStatusChanged does with PreviewStatusChanged.
		/// </summary>
		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event RowClickEventHandler RowClick;
		public event CellClickEventHandler CellClick;
		public event DataRowCreatedEventHandler DataRowCreated;
		public event EventHandler FilterChanged;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CustomColumnDataEventHandler CustomUnboundColumnData;
		/// <summary>
		/// Raised when the row under the mouse changes, in the focus modes that follow the mouse.
		/// </summary>
		public event HighlightedRowEventHandler OnHighlightedRowChanged;
		public event PreviewStatusEventHandler PreviewStatusChanged;
		public event FilterEditorCreatedEventHandler FilterEditorCreated;
		public event ShowFilterPopupEventHandler ShowFilterPopup;
		/// <summary>
		/// Cells and the data controller ask the same handlers for unbound values.
		/// </summary>
		CustomColumnDataEventHandler customUnboundColumnDataEvent { get { return CustomUnboundColumnData; } }
		/// <summary>
		/// Backing stores for the accessor events below; each starts null, and invoking a null
		/// field throws, so raising code has to check it first.
		/// </summary>
		RowAddingEventHandler rowAddingEvent;
		RowAddedEventHandler rowAddedEvent;
		RowDeletingEventHandler rowDeletingEvent;
		RowDeletedEventHandler rowDeletedEvent;
		CustomSummaryEventHandler customSummaryEvent;
		CustomSummaryExistEventHandler customSummaryExistsEvent;
		CellEditingEventHandler cellEditingEvent;
		CellEditedEventHandler cellEditedEvent;
		CellValueChangingEventHandler cellValueChangingEvent;
		CellValueChangedEventHandler cellValueChangedEvent;
		FilterDisplayTextEventHandler customFilterDisplayTextEvent;
		DevExpress.Data.SelectionChangedEventHandler selectionChangedEvent;
		FocusedRowChangingEventHandler focusedRowChangingEvent;
		FocusedRowChangedEventHandler focusedRowChangedEvent;
		EventHandler columnChooserShownEvent, columnChooserHiddenEvent;
		CancelEventHandler showingEditorEvent;
		EventHandler shownEditorEvent, hiddenEditorEvent;
		/// <summary>
		/// Adding the same handler twice makes it run twice; removing takes out its last added copy
		/// and does nothing if it was never added.
		/// </summary>
		public event RowAddingEventHandler RowAdding { add { rowAddingEvent += value; } remove { rowAddingEvent -= value; } }
		public event RowAddedEventHandler RowAdded { add { rowAddedEvent += value; } remove { rowAddedEvent -= value; } }
		public event RowDeletingEventHandler RowDeleting { add { rowDeletingEvent += value; } remove { rowDeletingEvent -= value; } }
		public event RowDeletedEventHandler RowDeleted { add { rowDeletedEvent += value; } remove { rowDeletedEvent -= value; } }
		/// <summary>
		/// Computes custom summaries: Start, then Calculate for each row, then Finalize, whose
		/// TotalValue becomes the summary's value.
		/// </summary>
		public event CustomSummaryEventHandler CustomSummary { add { customSummaryEvent += value; } remove { customSummaryEvent -= value; } }
		public event CustomSummaryExistEventHandler CustomSummaryExists { add { customSummaryExistsEvent += value; } remove { customSummaryExistsEvent -= value; } }
		public event CellEditingEventHandler CellEditing { add { cellEditingEvent += value; } remove { cellEditingEvent -= value; } }
		public event CellEditedEventHandler CellEdited { add { cellEditedEvent += value; } remove { cellEditedEvent -= value; } }
		public event CellValueChangingEventHandler CellValueChanging { add { cellValueChangingEvent += value; } remove { cellValueChangingEvent -= value; } }
		public event CellValueChangedEventHandler CellValueChanged { add { cellValueChangedEvent += value; } remove { cellValueChangedEvent -= value; } }
		public event FilterDisplayTextEventHandler CustomFilterDisplayText { add { customFilterDisplayTextEvent += value; } remove { customFilterDisplayTextEvent -= value; } }
		public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged { add { selectionChangedEvent += value; } remove { selectionChangedEvent -= value; } }
		public event FocusedRowChangingEventHandler FocusedRowChanging { add { focusedRowChangingEvent += value; } remove { focusedRowChangingEvent -= value; } }
		public event FocusedRowChangedEventHandler FocusedRowChanged { add { focusedRowChangedEvent += value; } remove { focusedRowChangedEvent -= value; } }
		public event EventHandler ColumnChooserShown { add { columnChooserShownEvent += value; } remove { columnChooserShownEvent -= value; } }
		public event EventHandler ColumnChooserHidden { add { columnChooserHiddenEvent += value; } remove { columnChooserHiddenEvent -= value; } }
		public event CancelEventHandler ShowingEditor { add { showingEditorEvent += value; } remove { showingEditorEvent -= value; } }
		public event EventHandler ShownEditor { add { shownEditorEvent += value; } remove { shownEditorEvent -= value; } }
		public event EventHandler HiddenEditor { add { hiddenEditorEvent += value; } remove { hiddenEditorEvent -= value; } }
		/// <summary>
		/// Passes back RaiseRowDeleting's answer unchanged; an override that skips the base call
		/// sets that answer itself and keeps the RowDeleting raise from happening.
		/// </summary>
		protected virtual bool OnRowDeleting(int listSourceRow) {
			return RaiseRowDeleting(listSourceRow);
		}
		protected virtual void OnRowDeleted(int listSourceRow) {
			RaiseRowDeleted(listSourceRow);
			// The children update is requested only after RaiseRowDeleted has returned.
			UpdateChildrenAsync();
		}
		/// <summary>
		/// A row shows its preview (for its new handle) or drops it (for its old one).
		/// </summary>
		protected virtual void RaisePreviewNewRowEvents(AgDataGridRow row, int newRow) {
			// isOpening is true here and false in the old-row hook, so handlers tell a shown
			// preview from a dropped one by that flag.
			RaisePreviewStatusChanged(row, newRow, true);
		}
		protected virtual void RaisePreviewOldRowEvents(AgDataGridRow row, int oldRow) {
			RaisePreviewStatusChanged(row, oldRow, false);
		}
		void RaisePreviewStatusChanged(AgDataGridRow row, int rowHandle, bool isOpening) {
			// Checking for handlers first skips the IsPreviewRow query when no one listens; a
			// handle that is not a preview row raises nothing. The args carry the data controller,
			// the handle, the flag and the row.
			if(PreviewStatusChanged != null && ((IAgDataGridRowOwner)this).IsPreviewRow(rowHandle))
				PreviewStatusChanged(this, new PreviewStatusEventArgs(DataController, rowHandle, isOpening, row));
		}
		/// <summary>
		/// Adds nothing to RaiseColumnChooserChanged; being protected internal, it lets code
		/// outside this class reach that call.
		/// </summary>
		protected internal void OnColumnChooserChanged(ColumnChooserChangeType changeType) {
			RaiseColumnChooserChanged(changeType);
		}
	}
}
