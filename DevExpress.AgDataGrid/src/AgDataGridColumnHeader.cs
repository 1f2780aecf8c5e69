/*
 * Column header control for the grid. It shows ascending or descending sort indicators from
 * SortOrder, and a left-button press either starts a resize from a resizer template part or starts
 * a drag from the dragger part. On release it sorts the column if no resize or real drag took
 * place. Visual state goes through State, which is suspended while a resize, drag or filter popup
 * is active; the last value requested during suspension is applied on resume. The filter button
 * builds a filter box, passes it through the column and owner hooks, and shows it in a popup
 * clamped to the root visual. As a drop target it places a thumb on one side of itself and asks
 * the owner to move the dragged column to a computed visible index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Utils;
using System.Collections.Generic;
using DevExpress.AgDataGrid.Internal;

namespace DevExpress.AgDataGrid {
    /// <summary>
    /// The template parts named here are optional: every use of the cached resizers, dragger, menu
    /// button and filter button checks for null first.
    /// </summary>
    [TemplateVisualState(Name = "Pressed", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "NotFilteredState", GroupName = "FilteredStates")]
    [TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "MouseOver", GroupName = "CommonStates")]
    [TemplatePart(Name = FilterButtonName, Type = typeof(Button))]
    [TemplatePart(Name = RightResizerName, Type = typeof(UIElement))]
    [TemplatePart(Name = LeftResizerName, Type = typeof(UIElement))]
    [TemplateVisualState(Name = "FilteredState", GroupName = "FilteredStates")]
    [TemplatePart(Name = DraggerName, Type = typeof(UIElement))]
    [TemplatePart(Name = MenuButtonName, Type = typeof(Button))]
    public class AgDataGridColumnHeader : AgColumnCellBase, IDragableObject, IDropableObject {       
        /// <summary>
        /// Each change runs OnSortOrderChanged, which recomputes the two indicator visibility
        /// properties below.
        /// </summary>
        public static readonly DependencyProperty SortOrderProperty =
            DependencyProperty.Register("SortOrder", typeof(ColumnSortOrder), typeof(AgDataGridColumnHeader), new PropertyMetadata(OnSortOrderChanged));
        /// <summary>
        /// Set only by OnSortOrderChanged through the private setter: Visible only for Ascending,
        /// Collapsed otherwise. The descending twin works the same way for Descending.
        /// </summary>
        public static readonly DependencyProperty SortAscendentVisibilityProperty =
            DependencyProperty.Register("SortAscendentVisibility", typeof(Visibility), typeof(AgDataGridColumnHeader), null);
        public static readonly DependencyProperty SortDescendentVisibilityProperty =
            DependencyProperty.Register("SortDescendentVisibility", typeof(Visibility), typeof(AgDataGridColumnHeader), null);
        /// <summary>
        /// True exactly when UpdateContentTemplate received a non-null template; false by default.
        /// </summary>
        public static readonly DependencyProperty IsContentPresenterHitTestVisibleProperty =
          DependencyProperty.Register("IsContentPresenterHitTestVisible", typeof(bool), typeof(AgDataGridColumnHeader), new PropertyMetadata(false));
    
        #region static

        /// <summary>
        /// Forwards to the virtual instance method so derived headers can extend the reaction to
        /// sort changes.
        /// </summary>
        static void OnSortOrderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var header = d as AgDataGridColumnHeader;
            if (header == null)
                return;
            header.OnSortOrderChanged();
        }

        #endregion

        #region Dynamic

        /// <summary>
        /// Derived headers override this; the drop logic uses it to apply grouping rules to the
        /// dragged header and the target.
        /// </summary>
        public virtual bool IsGroupedHeader {
            get { return false; }
        }
        /// <summary>
        /// Reports false when the header has no column rather than failing.
        /// </summary>
        public bool IsFiltered {
            get {
                if (Column == null)
                    return false;
                return Column.IsFiltered;
            }
        }

        /// <summary>
        /// True from StartDragging until StopDrag, even before the pointer has moved far enough for
        /// the controller to report a real drag.
        /// </summary>
        public bool IsDragging {
            get { return DragController != null; }
        }
        public Visibility SortAscendentVisibility {
            get { return (Visibility)GetValue(SortAscendentVisibilityProperty); }
            private set { SetValue(SortAscendentVisibilityProperty, value); }
        }
        public Visibility SortDescendentVisibility {
            get { return (Visibility)GetValue(SortDescendentVisibilityProperty); }
            private set { SetValue(SortDescendentVisibilityProperty, value); }
        }
        public ColumnSortOrder SortOrder {
            get { return (ColumnSortOrder)GetValue(SortOrderProperty); }
            set { SetValue(SortOrderProperty, value); }
        }
        public bool IsContentPresenterHitTestVisible {
            get { return (bool)GetValue(IsContentPresenterHitTestVisibleProperty); }
            set { SetValue(IsContentPresenterHitTestVisibleProperty, value); }
        }

        const string FilteredStateName = "FilteredState";
        const string NotFilteredStateName = "NotFilteredState";

        /// <summary>
        /// Cached in OnApplyTemplate and null when the template lacks the part, so every use is
        /// null-checked.
        /// </summary>
        UIElement leftResizer;
        UIElement resizer;
        UIElement dragger;
        /// <summary>
        /// The two controllers are non-null only while a resize or a drag is in progress; mouse
        /// handlers and the sorting test key off that.
        /// </summary>
        ResizingController resizingController;
        DragController dragController;
        AgDataGridColumnHeaderState state;
        /// <summary>
        /// While isStateSuspended is set, the State setter stores requests in suspendedState
        /// instead of applying them.
        /// </summary>
        bool isStateSuspended;
        AgDataGridColumnHeaderState suspendedState;
        /// <summary>
        /// Saved by StartResizingCore and restored by StopResizing, so a custom cursor survives a
        /// resize.
        /// </summary>
        Cursor cursorBeforeResizing = Cursors.Arrow;

        /// <summary>
        /// Mouse enter and leave drive State. Loaded pushes the current state once the control is
        /// in the tree. Alignment follows the column's HorizontalHeaderContentAlignment through a
        /// binding.
        /// </summary>
        public AgDataGridColumnHeader(AgDataGridColumn column)
            : base(column) {
          
            DefaultStyleKey = typeof(AgDataGridColumnHeader);
                       MouseLeave += (d, e) => State = AgDataGridColumnHeaderState.Normal;
            MouseEnter += (d, e) => State = AgDataGridColumnHeaderState.MouseOver;
            Loaded += new RoutedEventHandler(OnLoaded);
            SetBinding(Control.HorizontalContentAlignmentProperty, new Binding("HorizontalHeaderContentAlignment") { Source = column });
            SetStyle();

            // OnSortOrderChanged is also called directly because the property callback fires only
            // on a change. If the column's order equals the property default, both visibility
            // properties would keep their own default, Visible, and both arrows would show.
            SortOrder = Column.SortOrder;
            OnSortOrderChanged();
        }
        /// <summary>
        /// Re-reads every part on each template application. The button helpers drop handlers from
        /// previously cached buttons before subscribing to the new ones.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            resizer = GetTemplateChild(RightResizerName) as UIElement;
            leftResizer = GetTemplateChild(LeftResizerName) as UIElement;
            dragger = GetTemplateChild(DraggerName) as UIElement;
            SubscribeMenuButtonEvents();
            UpdateMenuButtonVisibility();
            WireFilterButtonEvents();
            UpdateAllowResizing();

            UpdateAllowFiltering();
            UpdateFilterState();
            // Drag shapes have IsDragableObject set, so only real headers get the column's
            // tooltip.
            if (!IsDragableObject)
                ToolTipService.SetToolTip(this, Column.HeaderToolTip);
            // Content and template come from the column each time, so a re-templated header stays
            // in sync with it.
            Content = Column.GetHeaderContent();
            UpdateContentTemplate(Column.HeaderContentTemplate);
        }

        /// <summary>
        /// Jumps to the filter state without a transition.
        /// </summary>
        public void UpdateFilterState() {
            string stateName = IsFiltered ? AgDataGridColumnHeader.FilteredStateName : AgDataGridColumnHeader.NotFilteredStateName;
            VisualStateManager.GoToState(this, stateName, false);
        }
        /// <summary>
        /// At most one resizer is visible: the right one when IsRightResizer is true, the left one
        /// otherwise. Both are hidden when the column does not allow resizing.
        /// </summary>
        public void UpdateAllowResizing() {
            if (Resizer != null)
                Resizer.SetVisible(Column.CanUserResizing && IsRightResizer);
            if (LeftResizer != null)
                LeftResizer.SetVisible(Column.CanUserResizing && !IsRightResizer);
        }
         
        public void UpdateAllowFiltering() {
            if (FilterButton != null)
                FilterButton.SetVisible(Column.CanUserFiltering);
        }
        /// <summary>
        /// Sorting on release is skipped during a resize, or when the drag controller reports an
        /// actual drag. A press on the dragger that never moved past the start shift still sorts.
        /// </summary>
        protected virtual bool CanSortOnMouseLeftButtonUp {
            get { return ResizingController == null && (DragController == null || !DragController.IsDragging); }
        }
        protected override double ColumnWidth {
            get { return Owner.GetColumnHeaderWidth(Column); }
        }
        protected DragController DragController {
            get { return dragController; }
        }
        protected internal int GroupIndex {
            get { return Column.GroupIndex; }
            set { Column.GroupIndex = value; }
        }
        protected bool IsDragableObject { get; set; }
        /// <summary>
        /// Clearing the flag runs ChangedStateSuspended, which applies the state stored while
        /// suspended.
        /// </summary>
        protected bool IsStateSuspended {
            get { return isStateSuspended; }
            set {
                isStateSuspended = value;
                ChangedStateSuspended();
            }
        }
        protected internal IAgDataGridColumnOwner Owner {
            get { return Column.Owner; }
        }
        protected ResizingController ResizingController {
            get { return resizingController; }
        }

        /// <summary>
        /// Both are plain casts of the owner, so they are null when the owner does not implement
        /// the interface.
        /// </summary>
        protected IScrollOnDragging ScrollOnDragging {
            get { return Owner as IScrollOnDragging; }
        }
        protected IDragObserver SpecialDragReactor {
            get { return Owner as IDragObserver; }
        }
        protected virtual FrameworkElement ThumbObject {
            get { return Owner.DragArrows; }
        }
        protected int VisibleIndex {
            get { return Column.VisibleIndex; }
            set { Column.VisibleIndex = value; }
        }
        /// <summary>
        /// Hit testing on the content presenter is enabled only when a template is supplied, so
        /// plain header text does not intercept clicks meant for the header.
        /// </summary>
        public virtual void UpdateContentTemplate(DataTemplate headerContentTemplate) {
            this.SetValueIfNotDefault(ContentControl.ContentTemplateProperty, headerContentTemplate);
            IsContentPresenterHitTestVisible = headerContentTemplate != null;
        }
        #region OnEvent

        protected virtual Button GetMenuButton() {
            return (Button)GetTemplateChild(MenuButtonName);
        }
        /// <summary>
        /// Root-relative coordinates are used for both controllers, so movement keeps tracking
        /// after the pointer leaves the header while the mouse is captured.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            if (ResizingController != null)
                ResizingController.MouseMove(e.GetPosition(null).X);
            if (DragController != null)
                DragController.Move(e.GetPosition(null));
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Events already handled by child elements are ignored. Presses on a resizer start a
        /// resize and return early, without Pressed state, capture here or the base call.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
            if (e.Handled)
                return;
            if (e.OriginalSource == Resizer) {
                StartResizing(e.GetPosition(null));
                return;
            }
            if (e.OriginalSource == LeftResizer) {
                LeftStartResizing(e.GetPosition(null));
                return;
            }
            // Pressed is set before StartDragging suspends state, so the pressed look stays during
            // the drag.
            State = AgDataGridColumnHeaderState.Pressed;
            if (e.OriginalSource == Dragger)
                StartDragging(e.GetPosition(this));
            // Capture makes the release reach this header even when it happens outside it, so
            // resizes and drags always stop.
            CaptureMouse();
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
            if (e.Handled)
                return;
            OnMouseLeftButtonUp(e.GetPosition(null));
            base.OnMouseLeftButtonUp(e);
        }
        /// <summary>
        /// The position is root-relative and compared with the header's root-relative bounds.
        /// Releasing outside the header cancels the sort and leaves the state unchanged.
        /// </summary>
        protected internal virtual void OnMouseLeftButtonUp(Point position) {
            var mouseDownOnHeader = true;           
            mouseDownOnHeader = this.GetBounds(null).Contains(position);           
            if (CanSortOnMouseLeftButtonUp) {
              if(mouseDownOnHeader)                 
                Column.ChangeSortOnClick(KeyboardHelper.IsShiftPressed, KeyboardHelper.IsControlPressed);
            }
            // Both stop methods return early when their controller is null, so calling both is
            // harmless.
            StopResizing();
            StopDrag();

            if (mouseDownOnHeader)
                State = AgDataGridColumnHeaderState.MouseOver;
        }
        /// <summary>
        /// Resuming applies whatever was stored in suspendedState, even if nothing was requested
        /// during this suspension.
        /// </summary>
        protected virtual void ChangedStateSuspended() {
            if (!IsStateSuspended)
                State = suspendedState;
        }
        /// <summary>
        /// Virtual so a derived header can supply a drag shape of its own type.
        /// </summary>
        protected virtual AgDataGridColumnHeader CreateDragShape() {
            return new AgDataGridColumnHeader(Column);
        }
        /// <summary>
        /// The shape copies content, template and current size, is semi-transparent, and is flagged
        /// as a drag object so OnApplyTemplate gives it no tooltip.
        /// </summary>
        protected virtual FrameworkElement GetDragShapeCore() {
            AgDataGridColumnHeader shape = CreateDragShape();
            shape.Content = Content;
            shape.ContentTemplate = ContentTemplate;
            shape.Opacity = 0.85;
            shape.Width = ActualWidth;
            shape.Height = ActualHeight;
            shape.IsDragableObject = true;
            return shape;
        }

        /// <summary>
        /// Same path as StartResizing but with the left-edge controller.
        /// </summary>
        protected virtual void LeftStartResizing(Point pt) {
            StartResizingCore(new LeftResizingController(Column, pt.X));
        }

        /// <summary>
        /// Example: Descending gives Collapsed and Visible; any value other than Ascending or
        /// Descending collapses both.
        /// </summary>
        protected virtual void OnSortOrderChanged() {
            SortAscendentVisibility = SortOrder == ColumnSortOrder.Ascending ? Visibility.Visible : Visibility.Collapsed;
            SortDescendentVisibility = SortOrder == ColumnSortOrder.Descending ? Visibility.Visible : Visibility.Collapsed;
        }
        /// <summary>
        /// State changes made in the constructor ran before the template existed, so the current
        /// state is pushed again once loaded.
        /// </summary>
        protected virtual void OnLoaded(object sender, RoutedEventArgs e) {
            OnStateChanged();
        }
        protected internal virtual void ResumeState() {
            IsStateSuspended = false;
        }
        protected internal virtual void SuspendState() {
            IsStateSuspended = true;
        }
        protected virtual void StartResizing(Point pt) {
            StartResizingCore(new ResizingController(Column, pt.X));
        }
        /// <summary>
        /// State is suspended so mouse leave and enter during the resize do not change the visuals.
        /// Capturing keeps OnMouseMove feeding the controller outside the header.
        /// </summary>
        protected virtual void StartResizingCore(ResizingController controller) {
            SuspendState();
            resizingController = controller;
            cursorBeforeResizing = Cursor;
            Cursor = Cursors.SizeWE;
            CaptureMouse();
        }
        /// <summary>
        /// Order mirrors StartResizingCore: resume state, restore the cursor, drop the controller,
        /// release capture.
        /// </summary>
        protected virtual void StopResizing() {
            if (ResizingController == null)
                return;
            ResumeState();
            Cursor = cursorBeforeResizing;
            resizingController = null;
            ReleaseMouseCapture();
        }
        /// <summary>
        /// The controller gets the owner as its container, the press point relative to this header,
        /// and this header's margin as an offset.
        /// </summary>
        protected virtual void StartDragging(Point point) {
            if (!Column.CanUserMoving)
                return;
            SuspendState();
            SpecialDragReactor.IsDragging = true;
            dragController = new DragController(this, (FrameworkElement)Owner, point, new Point(Margin.Left, Margin.Top));
            DragController.StartDragShift = 3;
            DragController.ScrollOnDragging = ScrollOnDragging;
            CaptureMouse();
        }
        /// <summary>
        /// The controller's drag is ended before the owner's dragging flag is cleared and the
        /// controller is dropped.
        /// </summary>
        protected virtual void StopDrag() {
            if (DragController == null)
                return;
            ResumeState();
            DragController.StopDrag();
            SpecialDragReactor.IsDragging = false;
            dragController = null;
            ReleaseMouseCapture();
        }
        protected UIElement Dragger {
            get { return dragger; }
        }
        protected internal virtual UIElement Resizer {
            get { return resizer; }
        }

        protected internal virtual UIElement LeftResizer {
            get { return leftResizer; }
        }
        #region Menu

        /// <summary>
        /// MenuButton caches lazily, so after a new template the cached button may be stale. The
        /// old handler is removed and the cache cleared, then the getter reads the new part and
        /// subscribes.
        /// </summary>
        protected virtual void SubscribeMenuButtonEvents() {
            if (MenuButton != null) {
                MenuButton.Click -= MenuButton_Click;
                menuButton = null;
            }
            if (MenuButton != null)
                MenuButton.Click += MenuButton_Click;
        }
        void MenuButton_Click(object sender, RoutedEventArgs e) {
            Owner.ShowColumnHeaderMenu(this);
        }

        const string MenuButtonName = "MenuButtonElement";
        Button menuButton = null;
        /// <summary>
        /// Lazily fetched and cached until SubscribeMenuButtonEvents clears the cache.
        /// </summary>
        public Button MenuButton {
            get { return menuButton ?? (menuButton = GetMenuButton()); }
        }
                
        protected virtual bool TestFrozenColumns(AgDataGridColumnHeader dragHeader) {
            return Owner.TestFrozenColumns(dragHeader, this);
        }
        /// <summary>
        /// The menu button is shown only when the owner enables column menus.
        /// </summary>
        protected internal virtual void UpdateMenuButtonVisibility() {
            if (MenuButton == null)
                return;
            MenuButton.Visibility = Owner.IsColumnMenuEnabled ? Visibility.Visible : Visibility.Collapsed;
        }
        #endregion
        #region Filtering
        const string FilterButtonName = "FilterButton";
        Button filterButton = null;
        const double FilterMaxHeight = 250d;
        /// <summary>
        /// Lazily fetched and cached like MenuButton, with the cache reset in
        /// WireFilterButtonEvents.
        /// </summary>
        public Button FilterButton {
            get { return filterButton ?? (filterButton = (Button)GetTemplateChild(FilterButtonName)); }
        }

        protected AutoHideWindow FilterWindow { get; set; }

        protected virtual FilterCheckedListBox CreateFilterCheckedListBox() {
            return new FilterCheckedListBox();
        }
        /// <summary>
        /// The list is sized from the owner: its MRU count when MRU filter lists are allowed,
        /// otherwise 0.
        /// </summary>
        protected virtual FilterRegularListBox CreateFilterRegularListBox(int mruColumnFilterListCount) {
            return new FilterRegularListBox(Owner.AllowColumnMRUFilterList ? Owner.MRUColumnFilterListCount : 0);
        }

        /// <summary>
        /// Same unsubscribe, clear, re-read and subscribe pattern as the menu button, so a
        /// re-applied template never keeps a handler on an old button.
        /// </summary>
        protected virtual void WireFilterButtonEvents() {
            if (FilterButton != null) {
                FilterButton.Click -= FilterButtonClick;
                filterButton = null;
            }
            if (FilterButton != null)
                FilterButton.Click += FilterButtonClick;
        }
        /// <summary>
        /// The active editor is closed before the popup opens.
        /// </summary>
        protected virtual void FilterButtonClick(object sender, RoutedEventArgs e) {
                Owner.CloseEditor();
            ShowFilterBox(e.OriginalSource);
        }

        protected virtual void ShowFilterBox(object filterButton) {
            IFilterBox box = CreateFilterBox();
            ShowPopup(box, filterButton);
        }
        /// <summary>
        /// The column event and the owner hook may each replace the box. Handlers are attached
        /// after the owner hook so they land on the box actually returned. UpdateItems runs last,
        /// after items and criteria are set.
        /// </summary>
        protected internal virtual IFilterBox CreateFilterBox() {
            IFilterBox box = BuildFilterBox();
            box = Column.RaiseCustomFilterBox(box);
            box.MaxHeight = FilterMaxHeight;
            box.Owner = Column;
            box.FilterCriteriaOperand = Column.FieldName;
            box.FilterItems = GetFilterValues();
            box.FilterCriteria = Owner.FilterHelper.GetColumnFilterCriteria(Column);
            box = Column.Owner.OnShowFilterPopup(box);
            box.SelectedItemsChanged += new FilterBoxSelectionChangedEventHandler(FilterBoxSelectionChanged);
            box.CancelClick += new EventHandler(FilterBoxCancelClick);
            box.UpdateItems();
            return box;
        }
        /// <summary>
        /// List mode gets a regular list box; every other mode gets a checked list box.
        /// </summary>
        protected internal virtual IFilterBox BuildFilterBox() {
            if (Column.FilterPopupMode == FilterPopupMode.List)
                return CreateFilterRegularListBox(Owner.AllowColumnMRUFilterList ? Owner.MRUColumnFilterListCount : 0);
            return CreateFilterCheckedListBox();
        }

        protected internal virtual void SetZIndexProperties(int zIndex) {
            FrameworkElementExtensions.SetZIndex(this, zIndex);
        }

        /// <summary>
        /// The window opens just below the button's left edge in root coordinates. State stays
        /// suspended until its Closed handler clears FilterWindow and resumes state.
        /// </summary>
        protected virtual void ShowPopup(object content, object filterButton) {
            FilterWindow = new AutoHideWindow() { HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left, VerticalContentAlignment = System.Windows.VerticalAlignment.Top };
            FilterWindow.Closed += (d, e) => {
                FilterWindow = null;
                ResumeState();
            };
            Point pt = ((Button)filterButton).GetPosition(null);
            FilterWindow.Top = pt.Y + ((Button)filterButton).ActualHeight;
            FilterWindow.Left = pt.X;
            FilterWindow.FontSize = FontSize;
            FilterWindow.Content = content;
            SuspendState();
			FilterWindow.Loaded += FilterWindow_Loaded;
            FilterWindow.ShowDialog();
        }
        /// <summary>
        /// Runs once, since it unsubscribes itself. The window is measured unconstrained to get its
        /// desired size, then both coordinates are pulled back inside the root visual's desired
        /// size.
        /// </summary>
        void FilterWindow_Loaded(object sender, RoutedEventArgs e) {
            FilterWindow.Loaded -= FilterWindow_Loaded;
            FilterWindow.ApplyTemplate();
			FilterWindow.Measure(SizeHelper.Infinite);
			Size size = Application.Current.RootVisual.GetDesiredSize();
			FilterWindow.Top = CorrectPosition(FilterWindow.Top, FilterWindow.DesiredSize.Height, size.Height);
			FilterWindow.Left = CorrectPosition(FilterWindow.Left, FilterWindow.DesiredSize.Width, size.Width);
        }

        /// <summary>
        /// Applying merges the box's criteria into the grid filter; otherwise the column's filter
        /// is cleared. Either way the popup is hidden.
        /// </summary>
        protected virtual void FilterBoxSelectionChanged(object sender, FilterBoxSelectionChangedEventArgs e) {
            if (e.IsApplyFilter)
                Owner.FilterHelper.MergeColumnFilters(e.FilterCriteria);
            else Owner.FilterHelper.ClearColumnFilter(Column);
            if (FilterWindow != null) {
                FilterWindow.Hide();
                FilterWindow = null;
            }
        }
        /// <summary>
        /// Cancel hides the popup without touching the filter.
        /// </summary>
        protected virtual void FilterBoxCancelClick(object sender, System.EventArgs e) {
            FilterWindow.Hide();
            FilterWindow = null;
        }
        protected virtual List<object> GetFilterValues() {
            return Owner.GetFilterValues(Column.FieldName);
        }
        #endregion
        #endregion

        #region State

        /// <summary>
        /// Setting the current value is a no-op even while suspended, so it does not overwrite a
        /// stored request. Other values are stored while suspended and applied on resume.
        /// </summary>
        public AgDataGridColumnHeaderState State {
            get { return state; }
            set {
                if (State == value) return;
                if (IsStateSuspended) {
                    suspendedState = value;
                    return;
                }
                state = value;
                OnStateChanged();
            }
        }
        /// <summary>
        /// Maps each state to its visual state name; an unmapped value yields an empty string.
        /// </summary>
        protected string StateName {
            get {
                switch (State) {
                    case AgDataGridColumnHeaderState.Normal: return NormalAnimationName;
                    case AgDataGridColumnHeaderState.MouseOver: return MouseOverAnimationName;
                    case AgDataGridColumnHeaderState.Pressed: return PressedAnimationName;
                }
                return "";
            }
        }

        protected virtual void OnStateChanged() {
            VisualStateManager.GoToState(this, StateName, true);
        }

        #region static
        const string NormalAnimationName = "Normal";
        const string MouseOverAnimationName = "MouseOver";
        const string PressedAnimationName = "Pressed";

        const string RightResizerName = "Resizer";
        const string LeftResizerName = "LeftResizer";
        const string DraggerName = "Dragger";

        #endregion

        #endregion

        #region Header Style
        /// <summary>
        /// A column-level HeaderStyle wins; when it is null the grid's ColumnHeaderStyle is used.
        /// </summary>
        protected internal virtual void SetStyle() {
            this.SetValueIfNotDefault(StyleProperty, ChooseStyle(Column.HeaderStyle, Owner.ColumnHeaderStyle));
        }

        protected Style ChooseStyle(Style columnLevelStyle, Style gridLevelStyle) {
            return columnLevelStyle ?? gridLevelStyle;
        }
        #endregion


        /// <summary>
        /// Starts true, so the right resizer is the one shown. Changing it re-runs
        /// UpdateAllowResizing.
        /// </summary>
        bool isRightResizer = true;
        protected internal bool IsRightResizer {
            get { return isRightResizer; }
            set {
                if (IsRightResizer == value) return;
                isRightResizer = value;
                OnIsRightResizerChanged();
            }
        }
        protected virtual void OnIsRightResizerChanged() {
            UpdateAllowResizing();
        }

        /// <summary>
        /// The shape receives this header's font settings before the drag starts.
        /// </summary>
        FrameworkElement IDragableObject.CreateDragShape() {
            System.Windows.FrameworkElement shape = GetDragShapeCore();
            new FontLayoutHelper(this).SetFont(shape);
            return shape;
        }

        /// <summary>
        /// The parameterless check always accepts; the real test is the overload that takes the
        /// dragged object and position.
        /// </summary>
        bool IDropableObject.CanAccept() {
            return true;
        }

        /// <summary>
        /// Rejects anything that is not a header of the same owner or is this header, then applies
        /// the owner's frozen-column test and the position test.
        /// </summary>
        bool IDropableObject.CanAccept(IDragableObject dragObject, Point position) {
            AgDataGridColumnHeader dragHeader = GetAcceptableDragHeader(dragObject);
            if (dragHeader == null || !TestFrozenColumns(dragHeader))
                return false;
            return CanAcceptDragHeader(dragHeader, position);
        }

        Rect IDropableObject.GetThumbRect(Point position) {
            return GetThumbRect(position);
        }

        /// <summary>
        /// A fixed difference of 2 makes GetThumbLeft use the unlimited path, so x is 0 for the
        /// left half or the width for the right half.
        /// </summary>
        void IDropableObject.AcceptDrag(IDragableObject dragObject, Point position) {
            AgDataGridColumnHeader dragHeader = dragObject as AgDataGridColumnHeader;
            if (dragHeader == null)
                return;
            double x = GetThumbLeft(2, position.X);
            SetAcceptDragObjectNewIndex(dragHeader, GetAcceptDragObjectNewIndex(dragHeader, x));
        }

        FrameworkElement IDropableObject.GetThumbObject() {
            return ThumbObject;
        }
        protected AgDataGridColumnHeader GetAcceptableDragHeader(IDragableObject dragObject) {
            AgDataGridColumnHeader dragHeader = dragObject as AgDataGridColumnHeader;
            if (dragHeader == null || dragHeader == this || dragHeader.Owner != Owner)
                return null;
            return dragHeader;
        }
        /// <summary>
        /// A dragged header whose VisibleIndex is -1 uses a difference of 5, the unlimited path.
        /// Example: this header at 3 and the dragged one at 2 gives a difference of 1; the left
        /// half yields -1 and is rejected because the order would not change, while the right half
        /// accepts.
        /// </summary>
        protected virtual bool CanAcceptDragHeader(AgDataGridColumnHeader dragHeader, Point position) {
            if (dragHeader.IsGroupedHeader && !dragHeader.Column.CanUserGroup)
                return false;
            double x;
            if (dragHeader.VisibleIndex == -1)
                x = GetThumbLeft(5, position.X);
            else
                x = GetThumbLeft(Column.VisibleIndex - dragHeader.Column.VisibleIndex, position.X);
            // A grouped header dropped on an ordinary header is never rejected for adjacency; it
            // falls back to the nearer edge.
            if (dragHeader.IsGroupedHeader && !IsGroupedHeader && x < 0)
                x = GetThumbLeftNoLimits(position.X);
            if (x < 0)
                return false;
            else {
                // x is relative to this header, so it is shifted by the layout slot's left edge
                // before the owner checks it against the header panel.
                Rect rSlot = LayoutInformation.GetLayoutSlot(this);
                double dblAbsoluteX = rSlot.Left + x;
                return Owner.IsInsideHeaderPanel(dblAbsoluteX);
                
            }
        }
        /// <summary>
        /// Example: with width 100, x 30 gives 0 (left edge) and x 70 gives 100 (right edge).
        /// </summary>
        protected virtual double GetThumbLeftNoLimits(double positionX) {
            return positionX < GetWidth() / 2 ? 0 : GetWidth();
        }
        /// <summary>
        /// For adjacent columns, the edge shared with the dragged column returns -1, meaning no
        /// move. When the dragged column is to the left, the left half is rejected; when it is to
        /// the right, the right half is rejected.
        /// </summary>
        protected virtual double GetThumbLeft(int visibleIndexDiff, double positionX) {
            if (Math.Abs(visibleIndexDiff) == 1) {
                if (positionX < GetWidth() / 2) {
                    return visibleIndexDiff < 0 ? 0 : -1;
                } else {
                    return visibleIndexDiff <= 0 ? -1 : GetWidth();
                }
            } else
                return GetThumbLeftNoLimits(positionX);
        }
        protected virtual Rect GetThumbRect(Point position) {
            double x = GetThumbLeft(2, position.X);
            return new Rect(x, 0, 0, ActualHeight);
        }
        /// <summary>
        /// Falls back to the declared Width before layout, when ActualWidth is still 0.
        /// </summary>
        protected double GetWidth() {
            if (ActualWidth != 0)
                return ActualWidth;
            return Width;
        }
        /// <summary>
        /// x == 0 means dropping on the left edge; any other x means the right edge. Example:
        /// dragged at 1 onto this at 4 gives 3 on the left and 4 on the right, since removing the
        /// dragged column shifts later ones down. Dragged at 6 onto 4 gives 4 or 5.
        /// </summary>
        protected virtual int GetAcceptDragObjectNewIndex(AgDataGridColumnHeader dragHeader, double x) {
            if (dragHeader.VisibleIndex < 0)
                return x == 0 ? VisibleIndex : VisibleIndex + 1;
            if (dragHeader.VisibleIndex < VisibleIndex)
                return x == 0 ? VisibleIndex - 1 : VisibleIndex;
            return x == 0 ? VisibleIndex : VisibleIndex + 1;
        }
        /// <summary>
        /// The move is done by the owner's Ungroup with the computed index.
        /// </summary>
        protected virtual void SetAcceptDragObjectNewIndex(AgDataGridColumnHeader dragHeader, int newIndex) {
            Owner.Ungroup(dragHeader.Column, newIndex);
        }

        /// <summary>
        /// Only the far edge is corrected. Example: position 700, length 200, available 800 gives
        /// 599. A position that already fits is returned unchanged, and the result can be negative.
        /// </summary>
        internal static double CorrectPosition(double position, double length, double availableSize) {
            if (position + length > availableSize)
                return availableSize - length - 1;
            return position;
        }
        #endregion
    }
}
