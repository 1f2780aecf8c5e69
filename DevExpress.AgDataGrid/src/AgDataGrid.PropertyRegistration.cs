/*
 * Registers the grid control's dependency properties once, in a static constructor. Each
 * registration gives a name, a value type and a default, and most also give a change callback that
 * routes back into an instance method of the grid. Callbacks take one of two shapes. One is a
 * named static handler that receives the sender and the event args. The other is a lambda that
 * casts the sender to the grid and calls a parameterless instance method, discarding the old and
 * new values. Several handlers are shared by more than one property, and a number of Visibility,
 * width and flag properties are registered with no callback at all; the last step passes a XAML
 * namespace mapping string to a helper.
 */
using DevExpress.AgDataGrid;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Filtering;
using System;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace DevExpress.AgDataGrid
{
    public partial class AgDataGrid : Control, IAgDataGridRowOwner, IGroupPanelDropElementOwner, IFilteredComponent, IFilteredComponentBase, IAgDataGridColumnOwner, IAgDataGridColumnCollectionOwner, IAgDataGridSummaryOwner, IDataControllerVisualClient, IScrollOnDragging, IColumnsAutoWidth, IRowsControllerOwner, ISelectionOwner, IServiceContainer, System.IServiceProvider, IDragObserver, IHeadersPanelEmptyElementOwner
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so every
        /// property field assigned below is set by the time instance code or XAML reads it. If any
        /// Register call throws, for example on a name already registered for this owner type or a
        /// default of the wrong type, the type initializer fails and the grid type becomes
        /// unusable.
        /// </summary>
        static AgDataGrid()
        {
            // The lambda form casts d to the grid without a type check and calls a parameterless
            // method. That method therefore has to read the current value from the property itself
            // rather than from e.
            AutoFilterRowCellStyleProperty = DependencyProperty.Register("AutoFilterRowCellStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).PropertyChangedAutoFilterRowCellStyle()));
            // WPF invokes a change callback only when the effective value changes, not for the
            // registered default. OnAutoGenerateColumnsPropertyChanged therefore does not run for
            // the initial true, only when a caller sets the property to false or back again.
            AutoGenerateColumnsProperty = DependencyProperty.Register("AutoGenerateColumns", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, OnAutoGenerateColumnsPropertyChanged));
            // This metadata gives a callback but no default, so the default is the type's own
            // default. That is 0 for this int, null for reference types such as DataSource and
            // PreviewTemplate below, and false for AllowDelayedScrolling.
            FocusedRowHandleProperty = DependencyProperty.Register("FocusedRowHandle", typeof(int), typeof(AgDataGrid), new PropertyMetadata(OnFocusedRowHandlePropertyChanged));
            DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(AgDataGrid), new PropertyMetadata(OnDataSourcePropertyChanged));
            PreviewTemplateProperty = DependencyProperty.Register("PreviewTemplate", typeof(DataTemplate), typeof(AgDataGrid), new PropertyMetadata(OnPreviewTemplatePropertyChanged));
            // OnShowLinesPropertyChanged is shared by four properties: both show-lines flags and
            // both line brushes. It cannot assume which of them changed; e.Property distinguishes
            // them if that matters.
            ShowVerticalLinesProperty = DependencyProperty.Register("ShowVerticalLines", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, OnShowLinesPropertyChanged));
            VerticalLineBrushProperty = DependencyProperty.Register("VerticalLineBrush", typeof(Brush), typeof(AgDataGrid), new PropertyMetadata(OnShowLinesPropertyChanged));
            HorizontalLineBrushProperty = DependencyProperty.Register("HorizontalLineBrush", typeof(Brush), typeof(AgDataGrid), new PropertyMetadata(OnShowLinesPropertyChanged));
            ShowHorizontalLinesProperty = DependencyProperty.Register("ShowHorizontalLines", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, OnShowLinesPropertyChanged));
            // A default must be a boxed value of exactly the registered type, which is why these
            // are written 1.0 rather than 1. An int default on a double property makes Register
            // throw an ArgumentException. Both thickness properties share
            // OnLineThicknessPropertyChanged.
            VerticalLineThicknessProperty = DependencyProperty.Register("VerticalLineThickness", typeof(double), typeof(AgDataGrid), new PropertyMetadata(1.0, OnLineThicknessPropertyChanged));
            HorizontalLineThicknessProperty = DependencyProperty.Register("HorizontalLineThickness", typeof(double), typeof(AgDataGrid), new PropertyMetadata(1.0, OnLineThicknessPropertyChanged));
            CellStyleProperty = DependencyProperty.Register("CellStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata(OnCellStylePropertyChanged));
            ColumnHeaderStyleProperty = DependencyProperty.Register("ColumnHeaderStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).PropertyChangedColumnHeaderStyle()));
            ColumnChooserColumnHeaderStyleProperty = DependencyProperty.Register("ColumnChooserColumnHeaderStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).PropertyChangedColumnChooserColumnHeaderStyle()));
            GroupedColumnHeaderStyleProperty = DependencyProperty.Register("GroupedColumnHeaderStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).PropertyChangedGroupedColumnHeaderStyle()));
            ColumnChooserWindowStyleProperty = DependencyProperty.Register("ColumnChooserWindowStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).PropertyChangedColumnChooserWindowStyle()));
            ColumnChooserStyleProperty = DependencyProperty.Register("ColumnChooserStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).PropertyChangedColumnChooserStyle()));
            DragArrowsTemplateProperty = DependencyProperty.Register("DragArrowsTemplate", typeof(DataTemplate), typeof(AgDataGrid), new PropertyMetadata(OnDragArrowsTemplatePropertyChanged));
            // PreviewVisibility reuses the PreviewTemplate handler, so a change to either the
            // template or the visibility mode goes through the same method. Enum defaults such as
            // ExpandedForFocusedRow must likewise be the enum type itself, not its underlying
            // integer.
            PreviewVisibilityProperty = DependencyProperty.Register("PreviewVisibility", typeof(DataPreviewVisibility), typeof(AgDataGrid), new PropertyMetadata(DataPreviewVisibility.ExpandedForFocusedRow, OnPreviewTemplatePropertyChanged));
            DataRowTemplateProperty = DependencyProperty.Register("DataRowTemplate", typeof(ControlTemplate), typeof(AgDataGrid), new PropertyMetadata(OnDataRowTemplatePropertyChanged));
            GroupRowTemplateProperty = DependencyProperty.Register("GroupRowTemplate", typeof(ControlTemplate), typeof(AgDataGrid), new PropertyMetadata(OnGroupRowTemplatePropertyChanged));
            EmptyGroupPanelTemplateProperty = DependencyProperty.Register("EmptyGroupPanelTemplate", typeof(DataTemplate), typeof(AgDataGrid), new PropertyMetadata(OnEmptyGroupPanelTemplatePropertyChanged));
            EmptyDataPanelTemplateProperty = DependencyProperty.Register("EmptyDataPanelTemplate", typeof(DataTemplate), typeof(AgDataGrid), new PropertyMetadata(OnEmptyDataPanelTemplatePropertyChanged));
            TotalCellStyleProperty = DependencyProperty.Register("TotalCellStyle", typeof(Style), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).PropertyChangedTotalCellStyle()));
            ShowButtonModeProperty = DependencyProperty.Register("ShowButtonMode", typeof(ShowButtonModeEnum), typeof(AgDataGrid), new PropertyMetadata(ShowButtonModeEnum.ShowForFocusedCell, (d, e) => ((AgDataGrid)d).PropertyChangedShowButtonMode()));
            // TotalsVisibility has no callback and starts Collapsed, matching the false default of
            // ShowTotals registered next. Since the ShowTotals handler does not fire for its own
            // default, the two values agree from the start without any handler running. The same
            // pairing holds for GroupPanelVisibility with ShowGroupPanel (Collapsed, false),
            // ColumnHeadersVisibility with ShowColumnHeaders (Visible, true), and
            // AutoFilterRowVisibility with ShowAutoFilterRow (Collapsed, false).
            TotalsVisibilityProperty = DependencyProperty.Register("TotalsVisibility", typeof(Visibility), typeof(AgDataGrid), new PropertyMetadata(Visibility.Collapsed));
            ShowTotalsProperty = DependencyProperty.Register("ShowTotals", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(false, OnShowTotalsPropertyChanged));
            ShowFilterPanelModeProperty = DependencyProperty.Register("ShowFilterPanelMode", typeof(ShowFilterPanelMode), typeof(AgDataGrid), new PropertyMetadata(DevExpress.AgDataGrid.ShowFilterPanelMode.Default, (d, e) => ((AgDataGrid)d).OnShowFilterPanelModeChanged()));
            GroupPanelVisibilityProperty = DependencyProperty.Register("GroupPanelVisibility", typeof(Visibility), typeof(AgDataGrid), new PropertyMetadata(Visibility.Collapsed));
            ShowGroupPanelProperty = DependencyProperty.Register("ShowGroupPanel", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(false, OnShowGroupPanelPropertyChanged));
            ColumnHeadersVisibilityProperty = DependencyProperty.Register("ColumnHeadersVisibility", typeof(Visibility), typeof(AgDataGrid), new PropertyMetadata(Visibility.Visible));
            ShowColumnHeadersProperty = DependencyProperty.Register("ShowColumnHeaders", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, OnShowColumnHeadersPropertyChanged));
            AutoFilterRowVisibilityProperty = DependencyProperty.Register("AutoFilterRowVisibility", typeof(Visibility), typeof(AgDataGrid), new PropertyMetadata(Visibility.Collapsed));
            ShowAutoFilterRowProperty = DependencyProperty.Register("ShowAutoFilterRow", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(false, OnShowAutoFilterRowPropertyChanged));
            AllowDelayedScrollingProperty = DependencyProperty.Register("AllowDelayedScrolling", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(OnAllowDelayedScrollingPropertyChanged));
            ScrollDelayProperty = DependencyProperty.Register("ScrollDelay", typeof(TimeSpan), typeof(AgDataGrid), new PropertyMetadata(TimeSpan.FromMilliseconds(DefaultColumnWidth)));
            // FilterCriteria and FilterString each have their own handler. Both start null, and
            // neither handler runs until one of them is set.
            FilterCriteriaProperty = DependencyProperty.Register("FilterCriteria", typeof(CriteriaOperator), typeof(AgDataGrid), new PropertyMetadata(OnFilterCriteriaPropertyChanged));
            FilterStringProperty = DependencyProperty.Register("FilterString", typeof(string), typeof(AgDataGrid), new PropertyMetadata(OnFilterStringPropertyChanged));
            // Both group templates default to null and notify through parameterless methods, so
            // the handlers see only the current template, not the previous one.
            GroupSummaryTemplateProperty = DependencyProperty.Register("GroupSummaryTemplate", typeof(DataTemplate), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).OnGroupSummaryTemplateChanged()));
            GroupValueTemplateProperty = DependencyProperty.Register("GroupValueTemplate", typeof(DataTemplate), typeof(AgDataGrid), new PropertyMetadata((d, e) => ((AgDataGrid)d).OnGroupValueTemplateChanged()));
            ChangeOddRowsAppearanceProperty = DependencyProperty.Register("ChangeOddRowsAppearance", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(false, (d, e) => ((AgDataGrid)d).OnChangeOddRowsAppearanceChanged()));
            // FocusMode starts at RowAndCell and IsMultiSelect at false. Their handlers run only
            // on an actual change of value, so setting either one to its current value does
            // nothing here.
            FocusModeProperty = DependencyProperty.Register("FocusMode", typeof(DataGridFocusMode), typeof(AgDataGrid), new PropertyMetadata(DataGridFocusMode.RowAndCell, (d, e) => ((AgDataGrid)d).OnFocusModeChanged()));
            IsMultiSelectProperty = DependencyProperty.Register("IsMultiSelect", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(false, (d, e) => ((AgDataGrid)d).OnIsMultiSelectChanged()));
            AllowMRUFilterListProperty = DependencyProperty.Register("AllowMRUFilterList", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).OnAllowMRUFilterListChanged()));
            // The MRU list size defaults to the DefaultMRUFilterListCount constant, while the
            // per-column MRUColumnFilterListCount defaults to the literal 5. No validate or coerce
            // callback is given, so zero or negative counts are stored as set and reach the change
            // handlers unchanged.
            MRUFilterListCountProperty = DependencyProperty.Register("MRUFilterListCount", typeof(int), typeof(AgDataGrid), new PropertyMetadata(DefaultMRUFilterListCount, (d, e) => ((AgDataGrid)d).OnMRUFilterListCountChanged()));
            AllowColumnMRUFilterListProperty = DependencyProperty.Register("AllowColumnMRUFilterList", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).OnAllowColumnMRUFilterListChanged()));
            MRUColumnFilterListCountProperty = DependencyProperty.Register("MRUColumnFilterListCount", typeof(int), typeof(AgDataGrid), new PropertyMetadata(5, (d, e) => ((AgDataGrid)d).OnMRUColumnFilterListCountChanged()));
            FocusFirstRowOnLoadProperty = DependencyProperty.Register("FocusFirstRowOnLoad", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).OnFocusFirstRowOnLoadChanged()));
            // Both frozen column counts start at 0 and have change handlers. The matching width
            // properties, FrozenColumnsRightWidth and FrozenColumnsLeftWidth, have no callback, so
            // setting a width triggers no handler in this class.
            FrozenRightColumnCountProperty = DependencyProperty.Register("FrozenRightColumnCount", typeof(int), typeof(AgDataGrid), new PropertyMetadata(0, (d, e) => ((AgDataGrid)d).OnFrozenRightColumnCountChanged()));
            FrozenLeftColumnCountProperty = DependencyProperty.Register("FrozenLeftColumnCount", typeof(int), typeof(AgDataGrid), new PropertyMetadata(0, (d, e) => ((AgDataGrid)d).OnFrozenLeftColumnCountChanged()));
            // Registered with a default of Stretched and no callback, so a change is visible only
            // to code or bindings that read the property.
            HorizontalScrollBarSizeModeProperty = DependencyProperty.Register("HorizontalScrollBarSizeMode", typeof(HorizontalScrollBarSizeMode), typeof(AgDataGrid), new PropertyMetadata(DevExpress.AgDataGrid.HorizontalScrollBarSizeMode.Stretched));
            FrozenColumnsRightWidthProperty = DependencyProperty.Register("FrozenColumnsRightWidth", typeof(double), typeof(AgDataGrid), new PropertyMetadata(0.0));
            FrozenColumnsLeftWidthProperty = DependencyProperty.Register("FrozenColumnsLeftWidth", typeof(double), typeof(AgDataGrid), new PropertyMetadata(0.0));
            // Passing null metadata gives FrozenLineFill a null default and no change callback.
            // Any brush set here takes effect only where the property is read or bound.
            FrozenLineFillProperty = DependencyProperty.Register("FrozenLineFill", typeof(Brush), typeof(AgDataGrid), null);
            // FrozenLineWidth starts at 1.0 (a double literal, as the registered type requires)
            // and ShowFrozenLine starts at true. Each has its own handler.
            FrozenLineWidthProperty = DependencyProperty.Register("FrozenLineWidth", typeof(double), typeof(AgDataGrid), new PropertyMetadata(1.0, (d, e) => ((AgDataGrid)d).OnFrozenLineWidthChanged()));
            ShowFrozenLineProperty = DependencyProperty.Register("ShowFrozenLine", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).OnShowFrozenLineChanged()));
            // The three menu flags use the lambda form. IsColumnMenuFrozenItemsEnabled starts
            // false while the other two start true.
            IsColumnMenuEnabledProperty = DependencyProperty.Register("IsColumnMenuEnabled", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).PropertyChangedIsColumnMenuEnabled()));
            IsColumnMenuFrozenItemsEnabledProperty = DependencyProperty.Register("IsColumnMenuFrozenItemsEnabled", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(false, (d, e) => ((AgDataGrid)d).PropertyChangedIsColumnMenuFrozenItemsEnabled()));
            IsFooterMenuEnabledProperty = DependencyProperty.Register("IsFooterMenuEnabled", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).PropertyChangedIsFooterMenuEnabled()));
            // ApplyDataAnnotations defaults to false and has no callback, so changing it fires
            // nothing here. Its value matters only where other code reads it.
            ApplyDataAnnotationsProperty = DependencyProperty.Register("ApplyDataAnnotations", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(false));
            HideEditorOnLostFocusProperty = DependencyProperty.Register("HideEditorOnLostFocus", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).PropertyChangedHideEditorOnLostFocus()));
            AllowFilterEditorProperty = DependencyProperty.Register("AllowFilterEditor", typeof(bool), typeof(AgDataGrid), new PropertyMetadata(true, (d, e) => ((AgDataGrid)d).PropertyChangedAllowFilterEditor()));
            // These three Visibility properties all start Collapsed and have no callbacks of their
            // own.
            FilterPanelVisibilityProperty = DependencyProperty.Register("FilterPanelVisibility", typeof(Visibility), typeof(AgDataGrid), new PropertyMetadata(Visibility.Collapsed));
            DisableFilterElementsVisibilityProperty = DependencyProperty.Register("DisableFilterElementsVisibility", typeof(Visibility), typeof(AgDataGrid), new PropertyMetadata(Visibility.Collapsed));
            EditFilterElementsVisibilityProperty = DependencyProperty.Register("EditFilterElementsVisibility", typeof(Visibility), typeof(AgDataGrid), new PropertyMetadata(Visibility.Collapsed));
            // Runs last in the initializer, so it executes once per type load, after all
            // registrations. The string uses the XAML clr-namespace form and names this namespace
            // and its assembly.
            XamlHelper.SetLocalNamespace("clr-namespace:DevExpress.AgDataGrid;assembly=DevExpress.AgDataGrid.v10.1");
        }
    }
}
