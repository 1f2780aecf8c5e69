/*
 * Declares the AgDataGrid control's public and internal properties: the named template parts and
 * style targets it expects, option flags kept in plain fields, and CLR wrappers around dependency
 * properties for filtering, visuals, frozen columns, menus and visibility. Several setters return
 * early when the value is unchanged and only then run follow-up work. AllowColumnFiltering
 * refreshes the filter elements and relays out the grid, AllowColumnResizing queues an
 * asynchronous child update, and ActiveFilterEnabled reapplies the filter criteria. Two getters
 * create their values on first access and keep them: DragArrows loads its element from a template,
 * and VisibleColumns builds its list.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using Windows = System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Services;
using DevExpress.Services.Internal;
using DevExpress.AgMenu;
#endregion

namespace DevExpress.AgDataGrid {
    // These attributes name the elements a control template for the grid is expected to supply and
    // the type each must have; the StyleTypedProperty attributes below name the element type each
    // style property targets.
    [TemplatePart(Name = "CellsPresenterElement", Type = typeof(Panel))]
    [TemplatePart(Name = "CellsBorder", Type = typeof(UIElement))]
    [TemplatePart(Name = "HorizontalScrollBarElement", Type = typeof(ScrollBar))]
    [TemplatePart(Name = "VerticalScrollBarElement", Type = typeof(ScrollBar))]
    [TemplatePart(Name = "TotalPanelPresenterElement", Type = typeof(Panel))]
    [TemplatePart(Name = "GroupPanelPresenterElement", Type = typeof(Panel))]
    [TemplatePart(Name = "HeadersPanelEmptyElement", Type = typeof(DataGridHeadersPanelEmptyElement))]
    [TemplatePart(Name = "AutoFilterRowElement", Type = typeof(AgDataGridAutoFilterRow))]
    [TemplatePart(Name = "ClearFilterButtonElement", Type = typeof(Button))]
    [TemplatePart(Name = "EditFilterButtonElement", Type = typeof(Button))]
    [TemplatePart(Name = "EnableFilterCheckBoxElement", Type = typeof(CheckEdit))]
    [TemplatePart(Name = "FilterStringComboBoxElement", Type = typeof(FilterPanelComboBox))]
    [TemplatePart(Name = "FilterStringTextBlockElement", Type = typeof(TrimmingTextBlock))]
    [TemplatePart(Name = "HeadersPanelBorder", Type = typeof(Border))]
    [TemplatePart(Name = "ColumnHeadersPresenterElement", Type = typeof(Panel))]
    [TemplatePart(Name = "CellsClipperElement",  Type = typeof(FrameworkElement))]
    [StyleTypedProperty(Property="CellStyle", StyleTargetType = typeof(AgDataGridCell))]
    [StyleTypedProperty(Property="MouseOverColumnHeaderStyle", StyleTargetType = typeof(AgDataGridColumnHeader))]
    [StyleTypedProperty(Property="PressedColumnHeaderStyle", StyleTargetType = typeof(AgDataGridColumnHeader))]
    [StyleTypedProperty(Property="ColumnChooserStyle", StyleTargetType = typeof(AgDataGridColumnChooser))]
    [StyleTypedProperty(Property="ColumnChooserWindowStyle", StyleTargetType = typeof(DXWindow))]
    [StyleTypedProperty(Property = "TotalCellStyle", StyleTargetType = typeof(AgDataGridTotalCell))]
    [StyleTypedProperty(Property = "AutoFilterRowCellStyle", StyleTargetType = typeof(FrameworkElement))]
    [DXToolboxBrowsable(true)]
    public partial class AgDataGrid : Control, IAgDataGridRowOwner,  IGroupPanelDropElementOwner, IFilteredComponent, IAgDataGridColumnOwner, IAgDataGridColumnCollectionOwner, IAgDataGridSummaryOwner, IDataControllerVisualClient, IScrollOnDragging, IColumnsAutoWidth, IRowsControllerOwner, ISelectionOwner, IServiceContainer, IDragObserver, IHeadersPanelEmptyElementOwner {
        // This is a plain field-backed switch with no change handling, so setting it refreshes
        // nothing; it takes effect only when later code reads it.
        [Category("Columns")]
        [Description("Gets or sets whether end-users are allowed to move columns by dragging their headers.")]
        public bool AllowColumnMoving { get { return allowColumnMoving; } set { allowColumnMoving = value; } }
        [Category("Columns")]
        [Description("Gets or sets a value which specifies whether end-users can filter data using filter dropdowns.")]
        public bool AllowColumnFiltering {
            get { return allowColumnFiltering; }
            set {
                // The early return skips the visibility update and the layout pass when the value
                // is unchanged, so assigning the same value repeatedly costs nothing.
                if (AllowColumnFiltering == value)
                    return;
                allowColumnFiltering = value;
                // This runs before PerformLayout, so the layout pass that follows sees the new
                // visibility of the filter editing elements.
                UpdateEditFilterElementsVisibility();
                PerformLayout();
            }
        }
        [Category("Columns")]
        [Description("Gets or sets whether an end-user can change column widths by dragging their right border.")]
        public bool AllowColumnResizing {
            get { return allowColumnResizing; }
            set {
                // When the value is unchanged, the setter returns early and no child update is
                // queued.
                if (allowColumnResizing == value)
                    return;
                allowColumnResizing = value;
                UpdateChildrenAsync();
            }
        }
        [Category("Filtering")]
        [Description("Gets or sets whether the current filter is enabled.")]
        public bool ActiveFilterEnabled {
            get { return activeFilterEnabled; }
            set {
                if (activeFilterEnabled == value)
                    return;
                activeFilterEnabled = value;
                OnActiveFilterEnabledChanged();
            }
        }

        // First reapplies the filter criteria through SetFilterCriteria, then brings the filter
        // panel's enable check box in line with the new flag.
        void OnActiveFilterEnabledChanged() {
            SetFilterCriteria();
            FilterPanelController.UpdateEnableFilterCheckBox();
        }
        [Category("Behavior")]
        [Description("Gets or sets whether end-users can change cell values.")]
        public bool AllowEditing { get { return allowEditing; } set { allowEditing = value; } }
        [Category("Behavior")]
        [Description("Gets or sets whether data rows can be deleted by an end-user.")]
        public bool AllowRowDeleting { get { return allowRowDeleting; } set { allowRowDeleting = value; } }
        [Category("Behavior")]
        [Description("Gets or sets whether adding rows is allowed.")]
        public bool AllowRowAdding { get { return allowRowAdding; } set { allowRowAdding = value; } }
        // ServiceManager, MouseHandler and KeyboardHandler expose their backing fields directly;
        // the getters never create or replace them.
        protected ServiceManager ServiceManager { get { return serviceManager; } }
        protected MouseHandler MouseHandler { get { return mouseHandler; } }
        // The setter is protected, so only the grid and derived classes can move it between
        // states.
        protected internal AgDataGridState State {
            get { return state; }
            protected set {
                // OnStateChanged runs only when the state actually changes; assigning the current
                // state again triggers nothing.
                if(State == value)
                    return;
                state = value;
                OnStateChanged();
            }
        }
        protected NormalKeyboardHandler KeyboardHandler { get { return keyboardHandler; } }
        // Like the other dependency-property wrappers in this file, the accessors only call
        // GetValue and SetValue; bindings, styles and animations write the value without passing
        // through the CLR setter, so any reaction to a change has to live in the property's
        // metadata rather than here.
        [Description("Gets or sets the grid's filter criteria. This is a dependency property.")]
        public CriteriaOperator FilterCriteria {
            get { return (CriteriaOperator)GetValue(FilterCriteriaProperty); }
            set { SetValue(FilterCriteriaProperty, value); }
        }
        [Category("Filtering")]
        [Description("Gets or sets the filter expression. This is a dependency property.")]
        public string FilterString {
            get { return (string)GetValue(FilterStringProperty); }
            set { SetValue(FilterStringProperty, value); }
        }
        [Category("Filtering")]
        [Description("Gets or sets whether the grid's MRU Filter List is enabled.")]
        public bool AllowMRUFilterList {
            get { return (bool)GetValue(AllowMRUFilterListProperty); }
            set { SetValue(AllowMRUFilterListProperty, value); }
        }
        [Category("Filtering")]
        [Description("Gets or sets the maximum number of the most recently used (MRU) filter conditions stored by the grid.")]
        public int MRUFilterListCount {
            get { return (int)GetValue(MRUFilterListCountProperty); }
            set { SetValue(MRUFilterListCountProperty, value); }
        }
        [Category("Filtering")]
        [Description("Gets or sets whether recently used filter items are displayed in the Filter Dropdowns for columns. This is a dependency property.")]
        public bool AllowColumnMRUFilterList {
            get { return (bool)GetValue(AllowColumnMRUFilterListProperty); }
            set { SetValue(AllowColumnMRUFilterListProperty, value); }
        }
        [Category("Filtering")]
        [Description("Gets or sets the maximum number of the most recently used (MRU) filter conditions displayed within the column's filter dropdown.")]
        public int MRUColumnFilterListCount {
            get { return (int)GetValue(MRUColumnFilterListCountProperty); }
            set { SetValue(MRUColumnFilterListCountProperty, value); }
        }
        [Description("This member supports the internal infrastructure and is not intended to be used directly from your code.")]
        public RowsController RowsController { get { return rowsController; } }
        [Description("Gets or sets a template used to display the content of data rows. This is a dependency property.")]
        public ControlTemplate DataRowTemplate {
            get { return (ControlTemplate)GetValue(DataRowTemplateProperty); }
            set { SetValue(DataRowTemplateProperty, value); }
        }
        [Description("Gets or sets the template that defines the presentation of group rows. This is a dependency property.")]
        public ControlTemplate GroupRowTemplate {
            get { return (ControlTemplate)GetValue(GroupRowTemplateProperty); }
            set { SetValue(GroupRowTemplateProperty, value); }
        }
        [Category("Visuals")]
        [Description("Gets or sets the brush used to paint vertical lines. This is a dependency property.")]
        public Brush VerticalLineBrush {
            get { return (Brush)GetValue(VerticalLineBrushProperty); }
            set { SetValue(VerticalLineBrushProperty, value); }
        }
        [Category("Visuals")]
        [Description("Gets or sets the the thickness of vertical lines. This is a dependency property.")]
        public double VerticalLineThickness {
            get { return (double)GetValue(VerticalLineThicknessProperty); }
            set { SetValue(VerticalLineThicknessProperty, value); }
        }
        [Category("Visuals")]
        [Description("Gets or sets a brush used to paint horizontal lines. This is a dependency property.")]
        public Brush HorizontalLineBrush {
            get { return (Brush)GetValue(HorizontalLineBrushProperty); }
            set { SetValue(HorizontalLineBrushProperty, value); }
        }
        [Category("Visuals")]
        [Description("Gets or sets the the thickness of horizontal lines. This is a dependency property.")]
        public double HorizontalLineThickness {
            get { return (double)GetValue(HorizontalLineThicknessProperty); }
            set { SetValue(HorizontalLineThicknessProperty, value); }
        }
        [Category("Visibility")]
        [Description("Gets or sets a value that specifies for which data rows the AgDataGrid should display previews. This is a dependency property.")]
        public DataPreviewVisibility PreviewVisibility {
            get { return (DataPreviewVisibility)GetValue(PreviewVisibilityProperty); }
            set { SetValue(PreviewVisibilityProperty, value); }
        }
        [Category("Styling")]
        [Description("Gets or sets a template used to display the content of the empty group panel. This is a dependency property.")]
        public DataTemplate EmptyGroupPanelTemplate {
            get { return (DataTemplate)GetValue(EmptyGroupPanelTemplateProperty); }
            set { SetValue(EmptyGroupPanelTemplateProperty, value); }
        }
        [Category("Styling")]
        [Description("Gets or sets a template used to display the content of an empty data panel. This is a dependency property.")]
        public DataTemplate EmptyDataPanelTemplate {
            get { return (DataTemplate)GetValue(EmptyDataPanelTemplateProperty); }
            set { SetValue(EmptyDataPanelTemplateProperty, value); }
        }
        // The count is stored unchecked here; layout of frozen columns elsewhere reads it through
        // FrozenRightColumnCountProperty.
        [Category("Frozen Columns")]
        [Description("Gets or sets the number of columns frozen to the right.")]
        public int FrozenRightColumnCount { 
            get { return  (int)GetValue(FrozenRightColumnCountProperty);} 
            set { SetValue(FrozenRightColumnCountProperty, value); }
        }
        [Category("Frozen Columns")]
        [Description("Gets or sets the number of columns frozen to the left.")]
        public int FrozenLeftColumnCount { 
            get { return  (int)GetValue(FrozenLeftColumnCountProperty);} 
            set { SetValue(FrozenLeftColumnCountProperty, value); }
        }
        [Description("Gets or sets the horizontal scrollbar's size when the grid displays Frozen Columns. This is a dependency property.")]
        public HorizontalScrollBarSizeMode HorizontalScrollBarSizeMode {
            get { return (HorizontalScrollBarSizeMode)GetValue(HorizontalScrollBarSizeModeProperty); }
            set { SetValue(HorizontalScrollBarSizeModeProperty, value); }
        }
        [Category("Frozen Columns")]
        [Description("Gets or sets the total width of columns which are frozen to the right.")]
        public double FrozenColumnsRightWidth { 
            get { return (double)GetValue(FrozenColumnsRightWidthProperty);} 
            set { SetValue(FrozenColumnsRightWidthProperty, value); }
        }
        [Category("Frozen Columns")]
        [Description("Gets or sets the total width of columns which are frozen to the left.")]
        public double FrozenColumnsLeftWidth { 
            get { return (double)GetValue(FrozenColumnsLeftWidthProperty);} 
            set { SetValue(FrozenColumnsLeftWidthProperty, value); }
        }
        [Category("Frozen Columns")]
        [Description("Gets or sets the brush used to paint the frozen line.")]
        public Brush FrozenLineFill { 
            get { return (Brush)GetValue(FrozenLineFillProperty); } 
            set { SetValue(FrozenLineFillProperty, value); } 
        }
        [Category("Frozen Columns")]
        [Description("Gets or sets the frozen line's width. This is a dependency property.")]
        public double FrozenLineWidth {
            get { return (double)GetValue(FrozenLineWidthProperty); }
            set { SetValue(FrozenLineWidthProperty, value); } 
        }
        [Description("Gets or sets whether a vertical line, separating frozen columns from other columns, is displayed.")]
        [Category("Visibility")]
        public bool ShowFrozenLine { 
            get { return (bool)GetValue(ShowFrozenLineProperty); }
            set { SetValue(ShowFrozenLineProperty, value); } 
        }
        // This is a private auto-property with no change handling.
        private bool IsLock { get; set; }
        [Description("Gets or sets whether the grid processes data annotation attributes applied to a data source. This is a dependency property.")]
        public bool ApplyDataAnnotations { 
            get { return (bool)GetValue(ApplyDataAnnotationsProperty); }
            set { SetValue(ApplyDataAnnotationsProperty, value); }
        }
        // Recomputes both frozen widths from the current grid through FrozenColumnLayoutCalculator
        // and writes them back through the dependency-property wrappers, right side first, then
        // left. Derived classes can override it to compute the widths another way.
        protected virtual void UpdateFrozenColumnsWidths() {
            FrozenColumnsRightWidth = FrozenColumnLayoutCalculator.CalculateRightWidth(this);
            FrozenColumnsLeftWidth = FrozenColumnLayoutCalculator.CalculateLeftWidth(this);
        }
        // Tracks whether the pointer is over the grid.
        protected internal bool IsMouseInControl {
            get { return isMouseInControl; }
            set {
                if(isMouseInControl == value) 
                    return;
                // Any real change, entering or leaving, clears the hovered row by setting
                // MouseOverRowHandle to InvalidRowHandle; assigning the same value keeps the
                // current hover row.
                isMouseInControl = value;
                MouseOverRowHandle = AgDataGrid.InvalidRowHandle;
            }
        }
        // This wrapper is set-only, so code that needs the current panel visibility has to read
        // FilterPanelVisibilityProperty through GetValue directly.
        [Category("Visibility")]
        protected Visibility FilterPanelVisibility {
            set { SetValue(FilterPanelVisibilityProperty, value); }
        }
        // Also set-only; the value is read through DisableFilterElementsVisibilityProperty.
        [Category("Visibility")]
        protected Visibility DisableFilterElementsVisibility {
            set { SetValue(DisableFilterElementsVisibilityProperty, value); }
        }
        // Unlike the two wrappers above, this one has a getter, and it is protected internal so
        // other grid classes can read and set it.
        [Category("Visibility")]
        protected internal Visibility EditFilterElementsVisibility {
            get { return (Visibility)GetValue(EditFilterElementsVisibilityProperty); }
            set { SetValue(EditFilterElementsVisibilityProperty, value); }
        }
        [Category("Behavior")]
        protected bool IsPreviewAnimationBlocked { get; set; }
        // Builds a new Size from DefaultWidth and DefaultHeight on every read, so the result
        // reflects their current values.
        protected Size DefaultSize { get { return new Size(DefaultWidth, DefaultHeight); } }
        // OnTemplateLoaded fires only on a change from false to true. Setting true twice runs it
        // once. Setting false runs nothing, and a later true runs it again.
        protected virtual bool IsTemplateLoaded {
            get { return isTemplateLoaded; }
            set {
                if (isTemplateLoaded == value)
                    return;
                isTemplateLoaded = value;
                if (value)
                    OnTemplateLoaded();
            }
        }
        [Description("Gets whether the AgDataGrid control has been loaded.")]
        public bool IsLoaded { get { return isLoaded; } }
        [Category("Common")]
        [Description("Gets or sets the AgDataGrid control's data source. This is a dependency property.")]
        public object DataSource { get { return GetValue(DataSourceProperty); } set { SetValue(DataSourceProperty, value); } }        
        [Description("Gets or sets whether rows are scrolled some time after vertical scrolling was initiated. This is a dependency property.")]
        [Category("Scrolling")]
        public bool AllowDelayedScrolling { get { return (bool)GetValue(AllowDelayedScrollingProperty); } set { SetValue(AllowDelayedScrollingProperty, value); } }
        [Description("Gets or sets whether the ENTER key can be used to move cell focus.")]
        public bool EnterMoveNextColumn { get; set; }
        [Description("Gets or sets the time interval between the time a user starts scrolling, and rows are scrolled.")]
        public TimeSpan ScrollDelay { get { return (TimeSpan)GetValue(ScrollDelayProperty); } set { SetValue(ScrollDelayProperty, value); } }
        [Description("Gets or sets which cells display editor buttons.")]
        public ShowButtonModeEnum ShowButtonMode { get { return (ShowButtonModeEnum)GetValue(ShowButtonModeProperty); } set { SetValue(ShowButtonModeProperty, value); } }
        [Category("Visibility")]
        [Description("Gets or sets whether the grid displays the Footer. This is a dependency property.")]
        public bool ShowTotals { get { return (bool)GetValue(ShowTotalsProperty); } set { SetValue(ShowTotalsProperty, value); } }
        [Description("Gets or sets a value that specifies when the Filter Panel is shown. This is a dependency property.")]
        public ShowFilterPanelMode ShowFilterPanelMode { get { return (ShowFilterPanelMode)GetValue(ShowFilterPanelModeProperty); } set { SetValue(ShowFilterPanelModeProperty, value); } }
        [Category("Visibility")]
        [Description("Gets or sets whether the Group Panel is displayed within the grid. This is a dependency property.")]
        public bool ShowGroupPanel { get { return (bool)GetValue(ShowGroupPanelProperty); } set { SetValue(ShowGroupPanelProperty, value); } }
        [Category("Visibility")]
        [Description("Gets or sets whether the grid displays column headers. This is a dependency property.")]
        public bool ShowColumnHeaders { get { return (bool)GetValue(ShowColumnHeadersProperty); } set { SetValue(ShowColumnHeadersProperty, value); } }
        [Category("Visibility")]
        [Description("Gets or sets whether the Automatic Filter Row is displayed within the grid. This is a dependency property.")]
        public bool ShowAutoFilterRow { get { return (bool)GetValue(ShowAutoFilterRowProperty); } set { SetValue(ShowAutoFilterRowProperty, value); } }
        [Category("Visibility")]
        [Description("Get or sets whether vertical lines are shown within the AgDataGrid control. This is a dependency property.")]
        public bool ShowVerticalLines { get { return (bool)GetValue(ShowVerticalLinesProperty); } set { SetValue(ShowVerticalLinesProperty, value); } }
        [Category("Visibility")]
        [Description("Get or sets whether horizontal lines are shown within the AgDataGrid control. This is a dependency property.")]
        public bool ShowHorizontalLines { get { return (bool)GetValue(ShowHorizontalLinesProperty); } set { SetValue(ShowHorizontalLinesProperty, value); } }
        [Description("Gets or sets whether the data rows with odd visible indices are painted in a custom manner. This is a dependency property.")]
        public bool ChangeOddRowsAppearance { get { return (bool)GetValue(ChangeOddRowsAppearanceProperty); } set { SetValue(ChangeOddRowsAppearanceProperty, value); } }
        [Category("Behavior")]
        [Description("Gets or sets whether an end-user can select multiple data rows. This is a dependency property.")]
        public bool IsMultiSelect { get { return (bool)GetValue(IsMultiSelectProperty); } set { SetValue(IsMultiSelectProperty, value); } }
        [Category("Behavior")]
        [Description("Gets or sets whether the first visible row or cell is automatically focused after the grid has been loaded. This is a dependency property.")]
        public bool FocusFirstRowOnLoad { get { return (bool)GetValue(FocusFirstRowOnLoadProperty); } set { SetValue(FocusFirstRowOnLoadProperty, value); } }
        [Category("Menus")]
        [Description("Gets or sets whether an end-user can invoke a column's context menu.")]
        public bool IsColumnMenuEnabled { get { return (bool)GetValue(IsColumnMenuEnabledProperty); } set { SetValue(IsColumnMenuEnabledProperty, value); } }
        [Category("Menus")]
        [Description("Gets or sets whether the column header menu displays items used to freeze columns.")]
        public bool IsColumnMenuFrozenItemsEnabled { get { return (bool)GetValue(IsColumnMenuFrozenItemsEnabledProperty); } set { SetValue(IsColumnMenuFrozenItemsEnabledProperty, value); } }
        [Category("Menus")]
        [Description("Gets or sets whether an end-user can invoke the footer menu and customize totals. This is a dependency property.")]
        public bool IsFooterMenuEnabled { get { return (bool)GetValue(IsFooterMenuEnabledProperty); } set { SetValue(IsFooterMenuEnabledProperty, value); } }
        [Category("Behavior")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HideEditorOnLostFocus { get { return (bool)GetValue(HideEditorOnLostFocusProperty); } set { SetValue(HideEditorOnLostFocusProperty, value); } }
        [Category("Behavior")]
        [Description("Gets or sets whether end-users can invoke the Filter Editor to build complex filter criteria. This is a dependency property.")]
        public bool AllowFilterEditor { get { return (bool)GetValue(AllowFilterEditorProperty); } set { SetValue(AllowFilterEditorProperty, value); } }
        [Category("Behavior")]
        [Description("Gets or sets whether the TAB/SHIFT+TAB key combinations move focus within the grid.")]
        public bool UseTabKey { get; set; }
        // Maps IsMultiSelect and FocusMode to a selection kind. When IsMultiSelect is false the
        // result is None whatever the focus mode is. With IsMultiSelect true, Cell focus gives
        // CellSelect, and Row or RowAndCell focus gives RowSelect. Any other FocusMode value falls
        // through to None. For example, IsMultiSelect true with FocusMode RowAndCell yields
        // RowSelect.
        internal SelectMode MultiSelectMode {
            get {
                if(!IsMultiSelect) return SelectMode.None;
                if(FocusMode == DataGridFocusMode.Cell)
                    return SelectMode.CellSelect;
                if(FocusMode == DataGridFocusMode.Row || FocusMode == DataGridFocusMode.RowAndCell)
                    return SelectMode.RowSelect;
                return SelectMode.None;
            }
        }
        // Selection, FilterPanelController and ColumnChooserController are internal accessors to
        // their backing fields, and none of them creates an instance.
        internal Selection Selection { get { return selection; } }
        internal FilterPanelController FilterPanelController { get { return filterPanelController; } }
        internal ColumnChooserController ColumnChooserController { get { return columnChooserController; } }
        [Category("Columns")]
        [Description("Provides access the AgDataGrid's column collection.")]
        public AgDataGridColumnCollection Columns {
            get { return columns; }
        }
        [Description("Gets or sets a template used to display arrows shown during drag and drop operations. This is a dependency property.")]
        public DataTemplate DragArrowsTemplate {
            get { return (DataTemplate)GetValue(DragArrowsTemplateProperty); }
            set { SetValue(DragArrowsTemplateProperty, value); }
        }
        [Description("Gets or sets a template that defines the presentation of values displayed within group rows. This is a dependency property.")]
        public DataTemplate GroupValueTemplate {
            get { return (DataTemplate)GetValue(GroupValueTemplateProperty); }
            set { SetValue(GroupValueTemplateProperty, value); }
        }
        [Description("Gets or sets the template that defines the presentation of group summary items. This is a dependency property.")]
        public DataTemplate GroupSummaryTemplate { 
            get { return (DataTemplate)GetValue(GroupSummaryTemplateProperty); } 
            set { SetValue(GroupSummaryTemplateProperty, value); } 
        }
        // Built from DragArrowsTemplate on first request and cached in dragArrows.
        protected internal FrameworkElement DragArrows {
            get {
                // A null template yields null even when an element was cached earlier, because
                // this check comes before the cache lookup.
                if(DragArrowsTemplate == null) return null;
                if(dragArrows == null) {
                    // LoadContent creates the element, and the as cast turns any root that is not
                    // a FrameworkElement into null, which the next line turns into an
                    // ArgumentException instead of caching null.
                    dragArrows = DragArrowsTemplate.LoadContent() as FrameworkElement;
                    if(dragArrows == null) throw new ArgumentException("The DragArrowsTemplate should return a FrameworkElement object!");
                }
                // The getter never clears the cache itself, so once created the same element is
                // returned for any later non-null template.
                return dragArrows;
            }
        }
        [Description("Gets a collection of hidden columns whose headers are displayed within the Column Chooser.")]
        public ReadOnlyCollection<AgDataGridColumn> ColumnChooserColumns { get { return ColumnChooserController.Columns; } }
        [Description("Gets the collection of visible $columns.")]
        public ReadOnlyCollection<AgDataGridColumn> VisibleColumns { 
            get { 
                if (visibleColumns == null)
                    BuildVisibleColumns();
                return visibleColumns;
            } 
        }
    }
}
