/*
 * Builds and wires up the grid control. The constructor sets default permission flags, creates its
 * helper controllers through virtual factory methods, subscribes to collection, focus, layout and
 * mouse events, registers keyboard shortcuts, and publishes the keyboard and mouse handlers as
 * services. The data controller is created first and given the grid as its visual client, because
 * later steps read from it. Layout updates re-attach in-place editors to their columns whenever
 * the grid re-enters the visual tree. The filtering methods all forward to a filter helper that is
 * created on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.Services;
using DevExpress.Utils.KeyboardHandler;
using DevExpress.Services.Implementation;
using System.ComponentModel.Design;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using DevExpress.AgDataGrid.Commands;
using DevExpress.Services.Internal;

namespace DevExpress.AgDataGrid {
	public partial class AgDataGrid : Control, IAgDataGridRowOwner, IGroupPanelDropElementOwner, IFilteredComponent, IAgDataGridColumnOwner, IAgDataGridColumnCollectionOwner, IAgDataGridSummaryOwner, IDataControllerVisualClient, IScrollOnDragging, IColumnsAutoWidth, IRowsControllerOwner, ISelectionOwner, IServiceContainer, IDragObserver, IHeadersPanelEmptyElementOwner {
		/// <summary>
		/// Order matters here: the data controller must exist before the initial focused row is
		/// read from it, and the keyboard and mouse handlers and the service manager must exist
		/// before AddServices wraps them. The factory methods are virtual and run before a derived
		/// class's constructor body, so overrides cannot rely on state set there.
		/// </summary>
		public AgDataGrid() {
			allowColumnSorting = true;
			allowColumnGrouping = true;
			allowColumnResizing = true;
			allowColumnMoving = true;
			allowColumnFiltering = true;
			activeFilterEnabled = true;
			allowEditing = true;
			allowRowAdding = true;
			allowRowDeleting = true;
			FilteredComponentPropertiesChangedLocker = new Locker();
			DefaultStyleKey = typeof(AgDataGrid);
			Loaded += (d, e) => OnLoaded();
			dataController = CreateDataController();
			DataController.VisualClient = this;
			rowsController = CreateRowsController();
			verticalScrollController = CreateVerticalScrollController();
			horizontalScrollController = CreateHorizontalScrollController();
			selection = CreateSelectionController();
			filterPanelController = CreateFilterPanelController();
			columnChooserController = CreateColumnChooserController();
			columns = new AgDataGridColumnCollection(this);
			Columns.CollectionChanged += OnColumnsCollectionChanged;
			Columns.BeforeCollectionChanged += OnColumnsBeforeCollectionChanged;
			sortedColumns = new List<AgDataGridColumn>();
			// The starting focused row is taken from the data controller's own focused index, so
			// the two begin in agreement.
			SetFocusedRowHandleNoCallback(DataController.FocusedControllerRowIndex);
			// -1 lies outside any zero-based visible column index.
			focusedColumnVisibleIndex = -1;
			mouseOverRowHandle = InvalidRowHandle;
			// KeyboardNavigationMode.Once makes Tab enter and leave the grid as a single stop; the
			// grid's own key handlers then move between cells.
			TabNavigation = KeyboardNavigationMode.Once;
			IsTabStop = true;
			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;
			LayoutUpdated += OnLayoutUpdated;
			MouseLeave += (d, e) => IsMouseInControl = false;
			MouseEnter += (d, e) => IsMouseInControl = true;
			TotalSummary.CollectionChanged += Totals_CollectionChanged;
			GroupSummary.CollectionChanged += GroupSummaries_CollectionChanged;
			GroupSummarySortInfo.CollectionChanged += (d, e) => OnGroupSummarySortInfosCollectionChanged();
			mouseHandler = CreateMouseHandler();
			mouseHandler.Initialize();
			keyboardHandler = CreateKeyboardHandler();
			InitializeKeyboardHandler();
			serviceManager = CreateServiceManager();
			// Passing true as handledEventsToo means these handlers still run when a cell or
			// editor has already marked the button event as handled.
			AddHandler(Control.MouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleMouseClicksMouseButtonDown), true);
			AddHandler(Control.MouseLeftButtonUpEvent, new MouseButtonEventHandler(HandleMouseClicksMouseButtonUp), true);
			AddServices();
			// Set only after the keyboard handler and its key map exist.
			EnterMoveNextColumn = false;
			UseTabKey = true;
		}
		/// <summary>
		/// LayoutUpdated fires often, so prevIsInVisualTree keeps the last seen state and work runs
		/// only on a transition. If the data panel does not exist yet, the flag is left unchanged
		/// so the transition is caught on a later pass. Leaving the tree only flips the flag. For
		/// example, removed then re-added: false, then true, and on true every in-place editor is
		/// bound to its column again.
		/// </summary>
		void OnLayoutUpdated(object sender, EventArgs e) {
			if(prevIsInVisualTree == ((FrameworkElement)this).IsInVisualTree() || RowsController.DataPanel == null)
				return;
			prevIsInVisualTree = !prevIsInVisualTree;
			if(prevIsInVisualTree) {
				// Children that are not AgDataGridRow are skipped; only BaseEdit contents of row
				// cells are rebound.
				for(int i = 0; i < RowsController.DataPanel.Children.Count; i++) {
					AgDataGridRow row = RowsController.DataPanel.Children[i] as AgDataGridRow;
					if(row != null)
						foreach(AgDataGridCell cell in row.Cells.Values)
							if(cell.Content is BaseEdit)
								(cell.Content as BaseEdit).InplaceOwner = cell.Column;
				}
				// Visible columns then refresh their own editor owners, covering editors not held
				// in row cells.
				foreach(AgDataGridColumn column in VisibleColumns)
					column.UpdateEditorInplaceOwner();
			}
		}
		/// <summary>
		/// Gathers every BaseEdit shown for the column: one per row in the data panel whose cell
		/// holds an editor, plus the auto-filter row editor if present. Throws for a null column.
		/// It returns an empty list when there is no data panel and no filter cell.
		/// </summary>
		List<BaseEdit> GetColumnEditors(AgDataGridColumn column) {
			if(column == null) throw new ArgumentNullException("column");
			List<BaseEdit> editors = new List<BaseEdit>();
			if(RowsController.DataPanel != null) {
				for(int i = 0; i < RowsController.DataPanel.Children.Count; i++) {
					AgDataGridRow row = RowsController.DataPanel.Children[i] as AgDataGridRow;
					if(row != null) {
						// A row without a cell for this column yields null and is skipped.
						AgDataGridCell cell = row.GetCell(column);
						if(cell != null && cell.Content is BaseEdit)
							editors.Add(cell.Content as BaseEdit);
					}
				}
			}
			FrameworkElement autoFilterRowCell = column.GetAutoFilterRowCell(false);
			if(autoFilterRowCell != null) {
				BaseEdit autoFilterRowEditor = AgDataGridAutoFilterRowCellHelper.GetEditor(autoFilterRowCell);
				if(autoFilterRowEditor != null) editors.Add(autoFilterRowEditor);
			}
			return editors;
		}
		/// <summary>
		/// Capturing the mouse lets the matching button-up reach the grid even if the pointer has
		/// left it. The press is recorded for the grid, cell, group row and row types, which
		/// IsClick checks on release.
		/// </summary>
		protected virtual void HandleMouseClicksMouseButtonDown(object sender, MouseButtonEventArgs e) {
			CaptureMouse();
			MouseHelper.StartClickDown(e, this, typeof(AgDataGrid));
			MouseHelper.StartClickDown(e, this, typeof(AgDataGridCell));
			MouseHelper.StartClickDown(e, this, typeof(AgDataGridGroupRow));
			MouseHelper.StartClickDown(e, this, typeof(AgDataGridRow));
		}
		/// <summary>
		/// Releases the capture taken on button-down. A double click is reported only when
		/// DoubleClick has subscribers; otherwise it is processed as ordinary clicks.
		/// </summary>
		protected void HandleMouseClicksMouseButtonUp(object sender, MouseButtonEventArgs e) {
			ReleaseMouseCapture();
			if(DoubleClick != null && MouseHelper.IsDoubleClick(e)) {
				DoubleClick(this, EventArgs.Empty);
				// The result is discarded; the call only consumes the pending click so no Click,
				// RowClick or CellClick follows the DoubleClick.
				MouseHelper.IsClick(e, this);
				return;
			}
			// Each element IsClick returns is tested against all three events, so one click can
			// raise several of them.
			foreach(UIElement control in MouseHelper.IsClick(e, this)) {
				if(Click != null && control == this)
					Click(this, EventArgs.Empty);
				// Only direct children of the data panel count as rows, and they are cast to
				// AgDataGridRowBase.
				if(RowClick != null && DataPanel.Children.Contains(control))
					RowClick(this, new RowClickEventArgs((AgDataGridRowBase)control));
				// The owner check ignores cells whose column belongs to another grid, such as one
				// nested inside this grid.
				if(CellClick != null && control is AgDataGridCell && ((AgDataGridCell)control).Column.Owner == this)
					CellClick(this, new CellClickEventArgs((AgDataGridCell)control));
			}
		}
		/// <summary>
		/// Maps key and modifier pairs to command types. Arrows, Page keys and Home/End move focus;
		/// adding Shift extends the selection, Control moves without selecting, and Shift plus
		/// Control adds an anchor. Home/End alone move by column, with Control by row. An override
		/// that skips the base call loses all of these bindings.
		/// </summary>
		protected virtual void InitializeKeyboardHandler() {
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.A, Keys.Control, typeof(SelectAllCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Left, Keys.None, typeof(LeftNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Left, Keys.Shift, typeof(LeftExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Right, Keys.None, typeof(RightNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Right, Keys.Shift, typeof(RightExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Up, Keys.None, typeof(RowUpNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Up, Keys.Shift, typeof(RowUpExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Down, Keys.None, typeof(RowDownNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Down, Keys.Shift, typeof(RowDownExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.PageUp, Keys.None, typeof(PageUpNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.PageUp, Keys.Shift, typeof(PageUpExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.PageDown, Keys.None, typeof(PageDownNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.PageDown, Keys.Shift, typeof(PageDownExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Home, Keys.Control, typeof(FirstRowNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Home, Keys.Shift | Keys.Control, typeof(FirstRowExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.End, Keys.Control, typeof(LastRowNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.End, Keys.Shift | Keys.Control, typeof(LastRowExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Home, Keys.None, typeof(FirstColumnNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.End, Keys.None, typeof(LastColumnNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Home, Keys.Shift, typeof(FirstColumnExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.End, Keys.Shift, typeof(LastColumnExtendSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Left, Keys.Control, typeof(LeftWithoutSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Right, Keys.Control, typeof(RightWithoutSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Up, Keys.Control, typeof(UpWithoutSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Down, Keys.Control, typeof(DownWithoutSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Space, Keys.Control, typeof(InvertCellRowSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Left, Keys.Shift | Keys.Control, typeof(LeftAddAnchorSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Right, Keys.Shift | Keys.Control, typeof(RightAddAnchorSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Up, Keys.Shift | Keys.Control, typeof(RowUpAddAnchorSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Down, Keys.Shift | Keys.Control, typeof(RowDownAddAnchorSelectionNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Add, Keys.None, typeof(ExpandFocusedRowCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Subtract, Keys.None, typeof(CollapseFocusedRowCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Enter, Keys.None, typeof(EnterCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.F2, Keys.None, typeof(ShowEditorCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Escape, Keys.None, typeof(HideEditorCommand));
			// Deleting and adding rows need Control, so plain Delete and Insert are free for
			// editors.
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Delete, Keys.Control, typeof(DeleteSelectedRowsCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Insert, Keys.Control, typeof(AddNewRowCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Tab, Keys.None, typeof(TabRightNavigationCommand));
			KeyboardHandler.RegisterKeyHandler(new AgDataGridKeyHashProvider(), Keys.Tab, Keys.Shift, typeof(TabLeftNavigationCommand));
		}
		#region Services
		/// <summary>
		/// Wraps the already created keyboard and mouse handlers, so the constructor must call this
		/// after both exist and after the service manager is created.
		/// </summary>
		protected virtual void AddServices() {
			AddService(typeof(IKeyboardHandlerService), new AgDataGridKeyboardHandlerService(KeyboardHandler));
			AddService(typeof(DevExpress.Services.IMouseHandlerService), new MouseHandlerService(MouseHandler));
		}
		/// <summary>
		/// All AddService and RemoveService overloads forward to the service manager and do nothing
		/// when CreateServiceManager returned null.
		/// </summary>
		public void AddService(System.Type serviceType, ServiceCreatorCallback callback, bool promote) {
			if(serviceManager != null) serviceManager.AddService(serviceType, callback, promote);
		}
		public void AddService(System.Type serviceType, ServiceCreatorCallback callback) {
			if(serviceManager != null) serviceManager.AddService(serviceType, callback);
		}
		public void AddService(System.Type serviceType, object serviceInstance, bool promote) {
			if(serviceManager != null) serviceManager.AddService(serviceType, serviceInstance, promote);
		}
		public void AddService(System.Type serviceType, object serviceInstance) {
			if(serviceManager != null) serviceManager.AddService(serviceType, serviceInstance);
		}
		public void RemoveService(System.Type serviceType, bool promote) {
			if(serviceManager != null) serviceManager.RemoveService(serviceType, promote);
		}
		public void RemoveService(System.Type serviceType) {
			if(serviceManager != null) serviceManager.RemoveService(serviceType);
		}
		/// <summary>
		/// Returns null when there is no service manager, the same result as an unregistered
		/// service type.
		/// </summary>
		public virtual object GetService(System.Type serviceType) {
			return serviceManager == null ? null : serviceManager.GetService(serviceType);
		}
		#endregion Services
		/// <summary>
		/// These factory methods are the hooks for substituting controllers and handlers; each
		/// receives this grid as its owner.
		/// </summary>
		protected internal virtual AgDataGridMouseHandler CreateMouseHandler() {
			return new AgDataGridMouseHandler(this);
		}
		protected internal virtual NormalKeyboardHandler CreateKeyboardHandler() {
			return new NormalKeyboardHandler(this);
		}
		protected virtual ServiceManager CreateServiceManager() {
			return new ServiceManager();
		}
		/// <summary>
		/// Called from the constructor, so an override runs before the derived constructor body.
		/// </summary>
		protected virtual VerticalScrollController CreateVerticalScrollController() {
			return new VerticalScrollController(this);
		}
		protected virtual HorizontalScrollController CreateHorizontalScrollController() {
			return new HorizontalScrollController(this);
		}
		protected virtual RowsController CreateRowsController() {
			return new RowsController(this);
		}
		protected virtual Selection CreateSelectionController() {
			return new Selection(this);
		}
		protected virtual FilterPanelController CreateFilterPanelController() {
			return new FilterPanelController(this);
		}
		protected virtual ColumnChooserController CreateColumnChooserController() {
			return new ColumnChooserController(this);
		}
		/// <summary>
		/// Created lazily: CreateFilterHelper stores the new helper in filterHelper, so later reads
		/// reuse it. An override that does not assign the field would get a new helper on every
		/// read.
		/// </summary>
		protected internal DataGridFilterHelper FilterHelper { get { return filterHelper ?? CreateFilterHelper(); } }
		[Description("Gets the text displayed within the Filter Panel.")]
		public string FilterPanelText {
			get {
				// Returns null when the filter panel has nothing selected.
				if(FilterPanelController.SelectedItem == null) return null;
				return FilterPanelController.SelectedItem.DisplayText;
			}
		}
		public void ClearColumnFilter(string fieldName) {
			FilterHelper.ClearColumnFilter(fieldName);
		}
		/// <summary>
		/// The column overloads read FieldName directly, so a null column throws rather than being
		/// treated as an empty filter.
		/// </summary>
		public void ClearColumnFilter(AgDataGridColumn column) {
			FilterHelper.ClearColumnFilter(column.FieldName);
		}
		public CriteriaOperator GetColumnFilterCriteria(AgDataGridColumn column) {
			return GetColumnFilterCriteria(column.FieldName);
		} 
		public CriteriaOperator GetColumnFilterCriteria(string fieldName) {
			return FilterHelper.GetColumnFilterCriteria(fieldName);
		}
		public string GetColumnFilterString(string fieldName) {
			return FilterHelper.GetColumnFilterString(fieldName);
		}
		public string GetColumnFilterString(AgDataGridColumn column) {
			return GetColumnFilterString(column.FieldName);
		}
		/// <summary>
		/// Merging is done by the filter helper, which combines the given criteria with the current
		/// column filters.
		/// </summary>
		public void MergeColumnFilters(CriteriaOperator filterCriteria) {
			FilterHelper.MergeColumnFilters(filterCriteria);
		}
		public void MergeColumnFilters(string filterString) {
			FilterHelper.MergeColumnFilters(filterString);
		}
		protected virtual DataGridFilterHelper CreateFilterHelper() {
			return filterHelper = new DataGridFilterHelper(this);
		}
		/// <summary>
		/// A plain field setter; this code performs no refresh or notification when the value
		/// changes.
		/// </summary>
		[Description("Gets or sets whether end-users can sort data."), Category("Columns")]
		public bool AllowColumnSorting {
			get { return allowColumnSorting; }
			set { allowColumnSorting = value; }
		}
		[Category("Columns"), Description("Gets or sets whether end-users can group data.")]
		public bool AllowColumnGrouping {
			get { return allowColumnGrouping; }
			set { allowColumnGrouping = value; }
		}
	}
}
