/*
 * Implements the grid's in-place cell editing, row add and delete, event raising, and forwarding
 * of keyboard and mouse input. ShowEditor asks handlers for permission, scrolls the focused cell
 * into view, starts a DataController edit and switches the cell's BaseEdit to active mode. It then
 * hooks the editor's layout, focus and value events in stages. CloseEditorCore commits the value,
 * raises CellValueChanged if the value differs and refreshes sorting, filtering or summaries.
 * HideEditor cancels the edit instead. Key and mouse events are converted to platform-independent
 * arguments and passed to the keyboard and mouse handler services obtained through GetService.
 */
namespace DevExpress.AgDataGrid {
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.ComponentModel.Design;
	using DevExpress.Data;
	using System.Windows.Input;
	using KeyEventArgs = System.Windows.Input.KeyEventArgs;
	using MouseEventArgs = System.Windows.Input.MouseEventArgs;
	using SelectionChangedEventArgs = DevExpress.Data.SelectionChangedEventArgs;
	using DevExpress.Xpf.Editors;
	using DevExpress.Xpf.Editors.Filtering;
	using DevExpress.Data.Filtering;
	using System.Windows.Media;
	using DevExpress.Xpf.Core;
	using DevExpress.Services;
	using DevExpress.Xpf.Editors.Helpers;
	using System.Windows.Controls.Primitives;
	using System.ComponentModel;
	using DevExpress.Data.Helpers;
	using DevExpress.Utils;
	using DevExpress.Utils.KeyboardHandler;
	using System.Collections.Generic;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Windows.Automation.Peers;
	using System.Windows.Threading;
	using DevExpress.AgDataGrid.Internal;
	using DevExpress.Xpf.Core.Native;
	using System.Runtime.CompilerServices;
	using DevExpress.AgDataGrid.UIAutomation;

	[TemplatePart(Name = "ColumnHeadersPresenterElement", Type = typeof(Panel)),
	TemplatePart(Name = "HeadersPanelEmptyElement", Type = typeof(DataGridHeadersPanelEmptyElement)),
	TemplatePart(Name = "AutoFilterRowElement", Type = typeof(AgDataGridAutoFilterRow)),
	TemplatePart(Name = "HeadersPanelBorder", Type = typeof(Border)),
	TemplatePart(Name = "CellsClipperElement", Type = typeof(FrameworkElement)),
	TemplatePart(Name = "FilterStringComboBoxElement", Type = typeof(DevExpress.AgDataGrid.Internal.FilterPanelComboBox)),
	StyleTypedProperty(Property = "CellStyle", StyleTargetType = typeof(AgDataGridCell)),
	StyleTypedProperty(Property = "MouseOverColumnHeaderStyle", StyleTargetType = typeof(AgDataGridColumnHeader)),
	StyleTypedProperty(Property = "PressedColumnHeaderStyle", StyleTargetType = typeof(AgDataGridColumnHeader)),
	StyleTypedProperty(Property = "TotalCellStyle", StyleTargetType = typeof(AgDataGridTotalCell)),
	StyleTypedProperty(Property = "ColumnChooserStyle", StyleTargetType = typeof(AgDataGridColumnChooser)),
	StyleTypedProperty(Property = "ColumnChooserWindowStyle", StyleTargetType = typeof(DXWindow)),
	StyleTypedProperty(Property = "AutoFilterRowCellStyle", StyleTargetType = typeof(FrameworkElement)),
	// TemplateParts
	TemplatePart(Name = "CellsPresenterElement", Type = typeof(Panel)),
	DXToolboxBrowsable(true),
	TemplatePart(Name = "CellsBorder", Type = typeof(UIElement)),
	TemplatePart(Name = "TotalPanelPresenterElement", Type = typeof(Panel)),
	TemplatePart(Name = "GroupPanelPresenterElement", Type = typeof(Panel)),
	TemplatePart(Name = "VerticalScrollBarElement", Type = typeof(ScrollBar)),
	TemplatePart(Name = "HorizontalScrollBarElement", Type = typeof(ScrollBar)),
	TemplatePart(Name = "ClearFilterButtonElement", Type = typeof(Button)),
	TemplatePart(Name = "EditFilterButtonElement", Type = typeof(Button)),
	TemplatePart(Name = "EnableFilterCheckBoxElement", Type = typeof(CheckEdit)),
	TemplatePart(Name = "FilterStringTextBlockElement", Type = typeof(TrimmingTextBlock))
	]
	public partial class AgDataGrid : Control, IAgDataGridRowOwner, IGroupPanelDropElementOwner, IFilteredComponent,
		IFilteredComponentBase, IAgDataGridColumnOwner, IAgDataGridColumnCollectionOwner, IAgDataGridSummaryOwner,
		IDataControllerVisualClient, IScrollOnDragging, IColumnsAutoWidth, IRowsControllerOwner, ISelectionOwner, IServiceContainer, IServiceProvider, IDragObserver, IHeadersPanelEmptyElementOwner {

		// Looks up the group by controller row handle and walks the summary values stored for it.
		// Each key is located in DataController.GroupSummary, and that index is used to read the
		// grid's own GroupSummary, so the two lists must stay in the same order. Entries with a
		// null value, or keys missing from the controller list (index -1), are skipped.
		protected internal AgDataGridGroupSummaryItemList GetGroupSummaryItems(int handle) {
			AgDataGridGroupSummaryItemList items = new AgDataGridGroupSummaryItemList();
			DevExpress.Data.Helpers.GroupRowInfo info = DataController.GroupInfo.GetGroupRowInfoByControllerRowHandle(handle);
			int index;
			foreach (KeyValuePair<SummaryItem, object> summaryItem in info.Summary) {
				index = DataController.GroupSummary.IndexOf(summaryItem.Key);
				if (summaryItem.Value != null && index >= 0)
					items.Add(new AgDataGridGroupSummaryItem(GroupSummary[index], summaryItem.Value, GetColumnHeaderContent(GroupSummary[index].FieldName)));
			}
			return items;
		}
		// Uses the column header only when it is a string. Example: field "Price" with header
		// "Unit price" gives "Unit price", while a header that is a UI element, or no matching
		// column, gives "Price".
		string GetColumnHeaderContent(string fieldName) {
			AgDataGridColumn column = Columns[fieldName];
			string result = column != null ? column.HeaderContent as string : null;
			return result == null ? fieldName : result;
		}
		// Group rows and data rows get different visual elements, chosen by asking the
		// DataController about the handle.
		protected virtual FrameworkElement CreateGridRow(int controllerRow) {
			if (DataController.IsGroupRow(controllerRow))
				return CreateGridGroupRow(controllerRow);
			else
				return CreateGridDataRow(controllerRow);
		}
		// Every element must be an AgDataGridOwnedObject, because the foreach cast throws for any
		// other type; a null list is ignored.
		void SetOwningGrid(System.Collections.IList newElements) {
			if (newElements == null) return;
			foreach (AgDataGridOwnedObject coll in newElements) {
				coll.SetOwner(this);
			}
		}
		// Frozen column widths are recomputed first so that the grid layout and then the row
		// layout both see the new widths.
		protected internal void OnColumnWidthChanged() {
			UpdateFrozenColumnsWidths();
			PerformLayout();
			PerformRowsLayout();
		}
		// Stores the changed column before UpdateChildren runs. The chooser's list is reset before
		// the children update and rebuilt after it.
		protected internal void OnColumnsVisibilityChanged(AgDataGridColumn changedColumn) {
			changedVisibilityColumn = changedColumn;
			ColumnChooserController.ResetColumns();
			UpdateChildren();
			ColumnChooserController.BuildHeadersList();
		}
		// The setter clamps negative values to 0 and only caches the value; it reaches
		// RowsController on the next measure, through InvalidateTopRowVisibleIndex. A read right
		// after a write can therefore return the old index until layout runs.
		[Description("Gets or sets the visible index of the topmost row.")]
		public int TopRowVisibleIndex {
			get { return RowsController.TopRowVisibleIndex; }
			set {
				if (value < 0) value = 0;
				cachedTopRowVisibleIndex = value; InvalidateMeasure();
			}
		}
		// && binds tighter than ||, so layout is redone when the size changed after a first
		// non-zero measure, when the force flag is set, or when the template was applied more than
		// once. The cached top row index is pushed on every measure pass.
		protected override Size MeasureOverride(Size availableSize) {
			Size result = base.MeasureOverride(availableSize);
			if (cachedSize.Width > 0 && cachedSize != availableSize || forceMeasureOverridePerformLayout || applyTemplateCounter > 1) {
				PerformLayout(); forceMeasureOverridePerformLayout = false;
			}
			InvalidateTopRowVisibleIndex();
			cachedSize = availableSize;
			return result;
		}
		// Pushes the same cached index to both the scroll bar and the rows controller so they
		// agree.
		protected internal void InvalidateTopRowVisibleIndex() {
			VerticalScrollController.Value = cachedTopRowVisibleIndex;
			RowsController.TopRowVisibleIndex = cachedTopRowVisibleIndex;
		}
		// Builds the arguments from the cell's column, row handle, data row and the given value.
		// Handlers may change args.Value, and whatever it holds afterwards is returned.
		protected internal object OnCustomUnboundColumnData(AgDataGridCell cell, object value, bool isGetData) {
			int rowHandle = cell.RowHandle;
			CustomColumnDataEventArgs args = new CustomColumnDataEventArgs(cell.Column, rowHandle,
				GetDataRow(rowHandle), value, isGetData);
			if (customUnboundColumnDataEvent != null) customUnboundColumnDataEvent(this, args);
			return args.Value;
		}
		// Style changes only schedule an asynchronous rebuild of the children; the template change
		// below does the same.
		protected virtual void OnColumnCellStyleChanged(AgDataGridColumn column) {
			UpdateChildrenAsync();
		}
		protected virtual void OnColumnCellTemplateChanged(AgDataGridColumn column) {
			UpdateChildrenAsync();
		}
		// Discards the cached drag arrows element so a stale one built from the old template is
		// not reused.
		protected virtual void OnDragArrowsTemplateChanged() {
			dragArrows = null;
		}
		// Collapses the preview of every AgDataGridRow in the data panel. Other children are
		// skipped, and nothing happens before the panel exists.
		void UpdatePreviewRows() {
			if (DataPanel == null) return;
			foreach (FrameworkElement child in DataPanel.Children) {
				AgDataGridRow datarow = child as AgDataGridRow;
				if (datarow != null)
					datarow.ShowPreview(false);
			}
		}
		// Collapses only the focused row's preview, and only when that row is an AgDataGridRow.
		protected virtual void UpdateFocusedRowHeight() {
			AgDataGridRow row = GetRow(FocusedRowHandle) as AgDataGridRow;
			if (row != null) row.ShowPreview(false);
		}
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new AgFrameworkElementAutomationPeer(this);
		}
		protected virtual void RaiseRowAdded(int handle) {
			if (rowAddedEvent == null) return;
			RowAddedEventArgs e = new RowAddedEventArgs(handle);
			rowAddedEvent(this, e);
		}
		// The cancellable raisers share one pattern: with no subscriber they return true
		// (proceed), otherwise they return the inverse of e.Cancel.
		protected virtual bool RaiseRowAdding() {
			if (rowAddingEvent == null) return true;
			RowAddingEventArgs e = new RowAddingEventArgs();
			rowAddingEvent(this, e); return !e.Cancel;
		}
		protected virtual bool RaiseRowDeleting(int listSourceRow) {
			if (rowDeletingEvent == null) return true;
			RowDeletingEventArgs e = new RowDeletingEventArgs(listSourceRow);
			rowDeletingEvent(this, e);
			return !e.Cancel;
		}
		protected virtual void RaiseRowDeleted(int listSourceRow) {
			if (rowDeletedEvent == null) return;
			RowDeletedEventArgs e = new RowDeletedEventArgs(listSourceRow);
			rowDeletedEvent(this, e);
		}
		// Passes the caller's sender through unchanged and returns TotalValue after the handlers
		// run; it returns null when nobody subscribes.
		protected virtual object RaiseCustomSummary(object sender, CustomSummaryEventArgs summaryCalculateArgs) {
			if (customSummaryEvent == null)
				return null;
			customSummaryEvent(sender, summaryCalculateArgs);
			return summaryCalculateArgs.TotalValue;
		}
		// With no handler every custom summary is treated as existing.
		protected virtual bool RaiseCustomSummaryExists(GroupRowInfo groupRow, SummaryItem summaryItem) {
			if (customSummaryExistsEvent == null)
				return true;
			CustomSummaryExistEventArgs args = new CustomSummaryExistEventArgs(groupRow, summaryItem.Key);
			customSummaryExistsEvent(this, args);
			return args.Exists;
		}
		protected virtual bool RaiseCellEditing(int rowHandle, int listIndex, object rowObject, string fieldName) {
			if (cellEditingEvent == null) return true;
			CellEditingEventArgs e = new CellEditingEventArgs(rowHandle, listIndex, rowObject, fieldName);
			cellEditingEvent(this, e); return !e.Cancel;
		}
		// Reads ActiveEditor.EditValue, so it must only run while an editor is active; it is
		// called from the editor's value-changed handler.
		protected virtual void RaiseCellValueChanging() {
			if (cellValueChangingEvent == null) return;
			cellValueChangingEvent(this, new CellValueChangingEventArgs(FocusedRowHandle, FocusedColumn, ActiveEditor.EditValue));
		}
		protected internal virtual void RaiseCustomFilterDisplayText(FilterDisplayTextEventArgs e) {
			if (customFilterDisplayTextEvent == null) return;
			customFilterDisplayTextEvent(this, e);
		}
		// Maps DataController columns to grid columns by name. Names with no grid column are
		// dropped, and when two entries map to the same column the first one wins.
		protected virtual Dictionary<AgDataGridColumn, object> ConvertSavedValues(Dictionary<DataColumn, object> savedValues) {
			Dictionary<AgDataGridColumn, object> result = new Dictionary<AgDataGridColumn, object>(savedValues.Count);
			AgDataGridColumn column;
			foreach (KeyValuePair<DataColumn, object> pair in savedValues) {
				column = Columns[pair.Key.Name];
				if (column != null && !result.ContainsKey(column)) result.Add(column, pair.Value);
			}
			return result;
		}
		protected virtual void RaiseCellEdited(int rowHandle, int listIndex, object rowObject,
			Dictionary<AgDataGridColumn, object> savedValues, AgDataGridColumn column, object value, bool cancel) {
			if (cellEditedEvent == null) return;
			CellEditedEventArgs e = new CellEditedEventArgs(rowHandle, listIndex, rowObject, savedValues,
				column, value, cancel);
			cellEditedEvent(this, e);
		}
		protected virtual void RaiseSelectionChanged(NotifyCollectionChangedAction action, int rowHandle) {
			if (selectionChangedEvent == null) return;
			selectionChangedEvent(this, new SelectionChangedEventArgs(action, rowHandle));
		}
		// Both handles are also converted to visible indexes for the event arguments.
		bool RaiseFocusedRowChanging(int oldControllerRow, int newControllerRow) {
			if (focusedRowChangingEvent == null) return true;
			FocusedRowChangingEventArgs e = new FocusedRowChangingEventArgs(DataController, oldControllerRow,
				newControllerRow, GetRowVisibleIndex(oldControllerRow), GetRowVisibleIndex(newControllerRow));
			focusedRowChangingEvent(this, e);
			return !e.Cancel;
		}
		protected virtual void RaiseFocusedRowChanged(int oldControllerRow, int newControllerRow) {
			if (focusedRowChangedEvent == null) return;
			focusedRowChangedEvent(this, new FocusedRowChangedEventArgs(DataController, oldControllerRow,
				newControllerRow, GetRowVisibleIndex(oldControllerRow), GetRowVisibleIndex(newControllerRow)));
		}
		// Only the Visible and Hidden change types raise an event; any other type raises nothing.
		protected virtual void RaiseColumnChooserChanged(ColumnChooserChangeType changeType) {
			if (changeType == ColumnChooserChangeType.Visible && columnChooserShownEvent != null)
				columnChooserShownEvent(this, EventArgs.Empty);
			if (changeType == ColumnChooserChangeType.Hidden && columnChooserHiddenEvent != null)
				columnChooserHiddenEvent(this, EventArgs.Empty);
		}
		// Set only by ShowEditor and cleared by HideActiveEditor; it is null whenever no cell is
		// being edited.
		[Description("Gets the active editor. This is a dependency property.")]
		public BaseEdit ActiveEditor {
			get;
			private set;
		}
		// Returns false without side effects if there is no focused column or clipper, editing is
		// not allowed, or a ShowingEditor handler cancels. The column and row are scrolled into
		// view and the focused cell is updated before its content is read, so the cell is
		// realized. If BeginEdit then fails, the scrolling is kept.
		public bool ShowEditor() {
			if (FocusedColumn == null || DataPanelClipper == null || !CanStartEdit) return false;
			if (!RaiseShowingEditor()) return false;
			MakeColumnVisible(FocusedColumn);
			MakeRowVisible(FocusedRowHandle);
			UpdateFocusedCell();
			if (!DataController.BeginEdit()) return false;
			// The focused cell's content must be a BaseEdit for the following lines to work.
			ActiveEditor = FocusedCell.Content as BaseEdit;
			ActiveEditor.EditMode = EditMode.InplaceActive;
			// The starting value is cached so CloseEditorCore can tell whether the edit changed
			// anything.
			cachedEditorValue = ActiveEditor.EditValue;
			isActiveEditorChanged = false;
			// Focus and the other editor handlers are attached only after the editor's first
			// layout pass, in OnActiveEditorLayoutUpdated.
			ActiveEditor.LayoutUpdated += OnActiveEditorLayoutUpdated;
			PerformCurrentEditorLayout();
			ActiveEditor.UpdateLayout();
			RaiseShownEditor();
			return true;
		}
		protected virtual void RaiseShownEditor() {
			if (shownEditorEvent == null) return;
			shownEditorEvent(this, EventArgs.Empty);
		}
		protected virtual bool RaiseShowingEditor() {
			if (showingEditorEvent == null) return true;
			CancelEventArgs e = new CancelEventArgs();
			showingEditorEvent(this, e);
			return !e.Cancel;
		}
		// One-shot handler: it focuses the editor, unsubscribes itself and only then attaches the
		// focus-loss and value-change handlers.
		internal void OnActiveEditorLayoutUpdated(object sender, EventArgs e) {
			if (ActiveEditor != null) {
				if (ActiveEditor != null) ActiveEditor.Focus();
				ActiveEditor.LayoutUpdated -= OnActiveEditorLayoutUpdated;
				ActiveEditor.HasFocusChanged += OnActiveEditorHasFocusChanged;
				ActiveEditor.EditValueChanged += OnActiveEditorEditValueChanged;
			}
		}
		// Losing focus commits the edit only when HideEditorOnLostFocus is set; otherwise the
		// editor stays open.
		protected virtual void OnActiveEditorHasFocusChanged(object sender, EventArgs e) {
			if (!((BaseEdit)sender).HasFocus && HideEditorOnLostFocus)
				CloseEditor();
		}
		protected virtual void OnActiveEditorEditValueChanged(object sender, RoutedEventArgs e) {
			isActiveEditorChanged = true;
			RaiseCellValueChanging();
		}
		// Requires the focused cell to be visible as well as editable for both the controller and
		// the column.
		protected bool CanStartEdit {
			get { return FocusedColumn != null && DataController.IsAllowEditing && FocusedColumn.CanUserEditing && FocusedCellVisible; }
		}
		// Caches the cell and row so HideActiveEditor can restore the cell state even after focus
		// has moved elsewhere.
		protected void PerformCurrentEditorLayout() {
			if (ActiveEditor == null || FocusedCell == null) return;
			cachedFocusedCell = FocusedCell;
			cachedFocusedRow = FocusedRow;
			cachedFocusedRow.UpdateCellState(cachedFocusedCell);
		}
		// Converts the handle to a visible index and asks the rows controller for the row shown
		// there.
		public AgDataGridRowBase GetRow(int handle) {
			return RowsController.GetVisibleRow(DataController.GetVisibleIndex(handle));
		}
		// Lays out only when the core actually closed an editor.
		public void CloseEditor() {
			if (CloseEditorCore()) PerformLayout();
		}
		// isEditorClosing blocks reentry: moving focus can raise HasFocusChanged, which calls
		// CloseEditor again, and the nested call then returns false. The value-change handler is
		// removed first so that UpdateValue does not raise CellValueChanging.
		protected bool CloseEditorCore() {
			if (ActiveEditor == null) return false;
			if (isEditorClosing) return false;
			isEditorClosing = true;
			// Exceptions while committing are swallowed, so the editor is still hidden and EndEdit
			// still runs. Example: a cached value of 5 and a final value of 7 raise
			// CellValueChanged(7, 5), while equal values raise nothing.
			try {
				try {
					ActiveEditor.EditValueChanged -= OnActiveEditorEditValueChanged;
					SetFocusAfterEditorClosing();
					ActiveEditor.UpdateValue();
					object value = ActiveEditor.EditValue;
					FocusedCell.UpdateEditorBinding();
					AgDataGridRow row = GetRow(FocusedCell.RowHandle) as AgDataGridRow;
					if (row != null) {
						row.UpdateUnboundCells();
					}
					if (!object.Equals(value, cachedEditorValue))
						RaiseCellValueChanged(value, cachedEditorValue);
				}
				catch { }
				HideActiveEditor();
				DataController.EndEdit();
				// Sorting, filtering and summaries are refreshed only if the value changed at some
				// point during this session.
				if (isActiveEditorChanged) UpdateColumnAfterCellValueChanged(FocusedColumn, FocusedRow.Handle);
				DoFastDataControllerRefresh();
				return true;
			}
			finally { isEditorClosing = false; }
		}
		// Wraps the controller refresh in BeginUpdate/CancelUpdate and then performs a single
		// explicit layout.
		protected virtual void DoFastDataControllerRefresh() {
			BeginUpdate();
			DataController.DoRefresh();
			CancelUpdate();
			PerformLayout();
		}
		protected virtual void RaiseCellValueChanged(object value, object oldValue) {
			if (cellValueChangedEvent == null) return;
			cellValueChangedEvent(this, new CellValueChangedEventArgs(FocusedRow.Handle, FocusedColumn, value, oldValue));
		}
		// Reapplies the sort with the column's own order and index when it is sorted (SortIndex >=
		// 0). A full refresh runs if the column has a filter or feeds a summary.
		void UpdateColumnAfterCellValueChanged(AgDataGridColumn column, int rowHandle) {
			if (column.SortIndex >= 0)
				SortBy(column, column.SortOrder, column.SortIndex);
			bool needRefresh = !string.IsNullOrEmpty(FilterHelper.GetColumnFilterString(column));
			if (needRefresh || NeedRefreshTotalSummary(column) || NeedRefreshGroupSummary(column, rowHandle)) {
				DoDataControllerRefresh();
			}
		}
		// Any existing total summary forces a refresh for an unbound column. A bound column forces
		// it only if some item uses its field. Example: a summary on "Price" and an edit of bound
		// "Name" returns false.
		bool NeedRefreshTotalSummary(AgDataGridColumn column) {
			if (TotalSummary.Count == 0) return false;
			if (column.UnboundType != UnboundColumnType.Bound) return true;
			foreach (AgDataGridSummaryItem item in TotalSummary)
				if (item.FieldName == column.FieldName) return true;
			return false;
		}
		// Same rule as total summaries, but only while at least one column is grouped.
		bool NeedRefreshGroupSummary(AgDataGridColumn column, int rowHandle) {
			if (GroupedColumnCount == 0) return false;
			if (column.UnboundType != UnboundColumnType.Bound) return true;
			foreach (AgDataGridSummaryItem item in GroupSummary)
				if (item.FieldName == column.FieldName) return true;
			return false;
		}
		// Discards the edit: the controller edit is cancelled and no CellValueChanged is raised.
		public void HideEditor() {
			DataController.CancelEdit();
			HideActiveEditor();
		}
		// Order matters here: value events are removed, the column is notified, and focus is moved
		// before the focus and layout handlers are removed and HiddenEditor is raised.
		// ActiveEditor is checked again afterwards because those steps can already have cleared
		// it.
		protected void HideActiveEditor() {
			if (ActiveEditor == null) return;
			ActiveEditor.EditValueChanged -= OnActiveEditorEditValueChanged;
			if (cachedFocusedCell != null) cachedFocusedCell.Column.BeforeHidingEditor(ActiveEditor);
			SetFocusAfterEditorClosing();
			if (ActiveEditor != null) {
				ActiveEditor.HasFocusChanged -= OnActiveEditorHasFocusChanged;
				ActiveEditor.LayoutUpdated -= OnActiveEditorLayoutUpdated;
				RaiseHiddenEditor();
			}
			if (ActiveEditor == null) return;
			ActiveEditor.EditMode = EditMode.InplaceInactive;
			cachedFocusedCell.UpdateEditorBinding();
			ActiveEditor = null;
			if (cachedFocusedCell != null) {
				cachedFocusedRow.UpdateCellState(cachedFocusedCell);
				cachedFocusedCell = null; cachedFocusedRow = null;
			}
		}
		// Pulls focus back to the grid only when the focused element lies inside it; focus
		// elsewhere is left alone.
		protected virtual void SetFocusAfterEditorClosing() {
			Control focus = System.Windows.Input.FocusManager.GetFocusedElement() as Control;
			if (IsElementGridOrGridChild(focus)) Focus();
		}
		// Walks up the visual parents, and the grid itself counts as a match.
		bool IsElementGridOrGridChild(DependencyObject element) {
			while (element != null) {
				if (element == this) return true;
				element = VisualTreeHelper.GetParent(element);
			}
			return false;
		}
		protected virtual void RaiseHiddenEditor() {
			if (hiddenEditorEvent == null) return;
			hiddenEditorEvent(this, EventArgs.Empty);
		}
		// Succeeds when the controller returns any handle other than InvalidRowHandle, and then
		// switches the grid into its add-new-row state.
		public bool AddNewRow() {
			bool success = DataController.AddNewRow() != InvalidRowHandle;
			if (success) State = AgDataGridState.AddNewRow;
			return success;
		}
		// EndUpdate sits in finally so the update count stays balanced even if deletion throws.
		public bool DeleteSelectedRows() {
			bool result = false;
			BeginUpdate();
			try { result = DataController.DeleteSelectedRows(); }
			finally { EndUpdate(); }
			return result;
		}
		public bool DeleteFocusedRow() {
			return DeleteRow(FocusedRowHandle);
		}
		public bool DeleteRow(int rowHandle) {
			return DeleteRowCore(rowHandle);
		}
		protected bool DeleteRowCore(int rowHandle) {
			return DataController.DeleteRow(rowHandle);
		}
		// Preview animation is blocked from key down until key up. Keys are ignored when nothing
		// is focused or focus is inside a preview presenter or the auto-filter row.
		// KeyboardHandler.Context must hold a bool, which becomes e.Handled. An unhandled
		// alphanumeric key with no open editor opens one and passes it the key.
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e.Handled) return;
			IsPreviewAnimationBlocked = true;
			FrameworkElement focusedElement = System.Windows.Input.FocusManager.GetFocusedElement() as FrameworkElement;
			if (focusedElement != this) {
				if (focusedElement == null || IsPreviewOrAutoFilterRow(focusedElement))
					return;
			}
			DevExpress.Data.KeyEventArgs args = DevExpress.Xpf.Utils.KeyEventArgsExtensions.ToPlatformIndependent(e);
			IKeyboardHandlerService service = (IKeyboardHandlerService)GetService(typeof(IKeyboardHandlerService));
			if (service != null)
				service.OnKeyDown(args);
			e.Handled = (bool)KeyboardHandler.Context;
			base.OnKeyDown(e);
			if (!e.Handled && ActiveEditor == null && KeyInfoHelper.IsAlphaNumericKey(e) && ShowEditor())
				BaseEditHelper.ActivateByKey(ActiveEditor, e);
		}
		// Starts at the focused element's parent and stops with false on reaching the grid. It
		// returns true for an ancestor named "PreviewPresenterElement" or an auto-filter row found
		// before that.
		protected internal virtual bool IsPreviewOrAutoFilterRow(FrameworkElement focusedElement) {
			FrameworkElement parent = focusedElement.GetParent() as FrameworkElement;
			while (parent != null) {
				if (parent == this) return false;
				if (parent.Name == "PreviewPresenterElement" || parent is AgDataGridAutoFilterRow)
					return true;
				parent = parent.GetParent() as FrameworkElement;
			}
			return false;
		}
		// Releasing a key unblocks the preview animation and runs it for the focused row before
		// the key is forwarded.
		protected override void OnKeyUp(KeyEventArgs e) {
			if (e.Handled) return;
			IsPreviewAnimationBlocked = false;
			DoPreviewAnimationOnKeyUp();
			DevExpress.Data.KeyEventArgs args = DevExpress.Xpf.Utils.KeyEventArgsExtensions.ToPlatformIndependent(e);
			IKeyboardHandlerService service = (IKeyboardHandlerService)GetService(typeof(IKeyboardHandlerService));
			if (service != null)
				service.OnKeyUp(args);
			e.Handled = (bool)KeyboardHandler.Context;
			base.OnKeyUp(e);
		}
		protected virtual void OnGotFocus(object sender, RoutedEventArgs e) {
		}
		protected virtual void OnLostFocus(object sender, RoutedEventArgs e) {
		}
		protected int GetControllerRow(int visibleIndex) {
			return DataController.GetControllerRowHandle(visibleIndex);
		}
		// Recomputes the focused row's state and relays out the vertical scroll. It then calls
		// ShowPreview with true, whereas the other preview paths in this class pass false.
		protected void DoPreviewAnimationOnKeyUp() {
			if (FocusedRow != null) {
				DoCalcRowState(FocusedRow);
				VerticalScrollController.PerformLayout();
				AgDataGridRow row = GetRow(FocusedRow.Handle) as AgDataGridRow;
				if (row != null) row.ShowPreview(true);
			}
		}
		protected void DoCalcRowState(AgRowsControllerRowState row) {
			if (row == null) return;
			row.CalcRowState();
		}
		// Normalizes the wheel delta to a row step: 120 gives 1 and -120 gives -1. The event is
		// marked handled only when the scroll value actually changed, leaving it unhandled for
		// ancestors otherwise.
		protected override void OnMouseWheel(MouseWheelEventArgs e) {
			if (!IsMouseInControl || !IsEnabled) return;
			double oldValue = VerticalScrollController.Value;
			int delta = (int)Math.Ceiling(Math.Abs(Math.Min(1, e.Delta / 120f)));
			if (e.Delta < 0) delta = -delta;
			DevExpress.Data.MouseEventArgs args = new DevExpress.Data.MouseEventArgs(LeftButtonPressed ? MouseButtons.Left : MouseButtons.None, 0, 0, 0, delta, DevExpress.Xpf.Utils.KeyboardHelper.IsShiftPressed, DevExpress.Xpf.Utils.KeyboardHelper.IsControlPressed);
			IMouseHandlerService service = (IMouseHandlerService)GetService(typeof(IMouseHandlerService));
			if (service != null) {
				service.OnMouseWheel(args);
				if (oldValue != VerticalScrollController.Value)
					e.Handled = true;
			}
			base.OnMouseWheel(e);
		}
		// The position is taken relative to the root (GetPosition(null)) and truncated to int.
		protected override void OnMouseMove(MouseEventArgs e) {
			Point position = e.GetPosition(null);
			DevExpress.Data.MouseEventArgs args = new DevExpress.Data.MouseEventArgs(e.OriginalSource, LeftButtonPressed ? MouseButtons.Left : MouseButtons.None, 0, (int)position.X, (int)position.Y, 0, DevExpress.Xpf.Utils.KeyboardHelper.IsShiftPressed, DevExpress.Xpf.Utils.KeyboardHelper.IsControlPressed);
			IMouseHandlerService service = (IMouseHandlerService)GetService(typeof(IMouseHandlerService));
			if (service != null)
				service.OnMouseMove(args);
			base.OnMouseMove(e);
		}
		// While editing, clicks inside the focused cell are left to the editor. LeftButtonPressed
		// is set before the arguments are built so they report the left button, and the event is
		// then marked handled.
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if (e.Handled) return;
			if (ActiveEditor != null && LayoutHelper.IsChildElement((DependencyObject)FocusedCell, e.OriginalSource as DependencyObject)) return;
			Point position = e.GetPosition(null);
			LeftButtonPressed = true;
			DevExpress.Data.MouseEventArgs args = new DevExpress.Data.MouseEventArgs(e.OriginalSource, LeftButtonPressed ? MouseButtons.Left : MouseButtons.None, 0, (int)position.X, (int)position.Y, 0, DevExpress.Xpf.Utils.KeyboardHelper.IsShiftPressed, DevExpress.Xpf.Utils.KeyboardHelper.IsControlPressed);
			IMouseHandlerService service = (IMouseHandlerService)GetService(typeof(IMouseHandlerService));
			if (service != null)
				service.OnMouseDown(args);
			e.Handled = true;
			base.OnMouseLeftButtonDown(e);
		}
		// Clears the flag that OnMouseMove and OnMouseWheel use to report the left button as
		// pressed.
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			LeftButtonPressed = false;
			base.OnMouseLeftButtonUp(e);
		}
	}
}
