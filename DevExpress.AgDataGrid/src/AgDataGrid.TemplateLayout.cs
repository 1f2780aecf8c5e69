/*
 * Connects the grid control to its template parts and keeps their visual layout in step with
 * columns, grouping, totals and rows. OnApplyTemplate looks up the template parts and hooks their
 * events, then UpdateChildren rebuilds the header, total and group panels from the visible
 * columns. PerformLayout then measures headers and totals, and PerformRowsLayout lays out
 * scrolling, rows, the no-data panel, the auto filter row and focus. Public expand and collapse
 * calls, column changes and hover changes all close any open editor or re-run these layout passes.
 * The order matters: the panels must be fetched before they can be built, and they must be built
 * before layout.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using DevExpress.AgDataGrid.Localization;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data.Filtering.Helpers;
using System.Text;

namespace DevExpress.AgDataGrid
{
    public partial class AgDataGrid : Control,

#region IAgDataGridRowOwner
        IAgDataGridRowOwner,
#endregion
#region IGroupPanelDropElementOwner
        IGroupPanelDropElementOwner,
#endregion
#region IFilteredComponent
        IFilteredComponent,
#endregion
#region IAgDataGridColumnOwner
        IAgDataGridColumnOwner,
#endregion
#region IAgDataGridColumnCollectionOwner
        IAgDataGridColumnCollectionOwner,
#endregion
#region IAgDataGridSummaryOwner
        IAgDataGridSummaryOwner,
#endregion
#region IDataControllerVisualClient
        IDataControllerVisualClient,
#endregion
#region other area
        IScrollOnDragging, IColumnsAutoWidth, IRowsControllerOwner, ISelectionOwner, IServiceContainer, IDragObserver, IHeadersPanelEmptyElementOwner
#endregion
    {

        #region mouse over row index changed

        /// <summary>
        /// Both the row that lost the hover and the row that gained it are laid out again, so each
        /// can redraw its hover state. A handle with no row element gives null and is skipped.
        /// </summary>
        protected virtual void OnMouseOverRowIndexChanged(int newHandle, int oldHandle) {
            IElementPerformLayout previous = GetRow(oldHandle);
            if(previous != null) previous.PerformVisualLayout();
            IElementPerformLayout current = GetRow(newHandle);
            if(current != null) current.PerformVisualLayout();

            // The highlight event is raised only when FocusMode is neither Default nor Cell, and
            // only when a handler is attached. It reports the current MouseOverRowHandle.
            if(OnHighlightedRowChanged != null && FocusMode != DataGridFocusMode.Default && FocusMode != DataGridFocusMode.Cell)
                OnHighlightedRowChanged(this, new HighlightedRowEventArgs(DataController, MouseOverRowHandle));
        }
        #endregion

        #region template parts

        protected virtual void OnTemplateLoaded() {
            // The data source is activated with a false argument once the template exists.
            ActivateDataSource(false);
        }
        protected virtual void OnLoaded() {
            // Sets the loaded flag and forces the next measure pass to run layout. Then it closes
            // any editor and runs a full layout, the visible row layout, and the preview and
            // focused-row height updates.
            isLoaded = true;
            forceMeasureOverridePerformLayout = true;
            HideEditor();
            PerformLayout();
            RowsController.PerformVisibleElementsLayout();
            UpdatePreviewRows();
            UpdateFocusedRowHeight();
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // Counts each time a template is applied, since it can be applied more than once.
            applyTemplateCounter++;
            IsTemplateLoaded = true;
            // The parts are fetched first because UpdateChildren at the end fills these panels,
            // and the scroll controllers and frozen column updates run against the new template.
            CreateHeadersPanel();
            CreateTotalPanel();
            CreateGroupPanel();
            CreateDataPanel();
            CreateFilterPanel();
            ColumnChooserController.Initialize();

            ResetHeadersPanelEmptyElement();

            VerticalScrollController.Activate();
            HorizontalScrollController.Activate();
            CreateAutoFilterRow();
            // Frozen column state is recomputed only when at least one frozen count on either side
            // is nonzero.
            if (FrozenLeftColumnCount != 0 || FrozenRightColumnCount != 0) {
                UpdateColumnsFrozenProperty();
                UpdateFrozenColumnsWidths();
            }
            UpdateChildren();
        }

        #endregion

        #region auto filter row

        protected AgDataGridAutoFilterRow AutoFilterRow { get; set; }
        protected Button ClearAutoFilterButton { get; set; }

        /// <summary>
        /// Finds the auto filter row and the clear button in the current template and gives the row
        /// this grid as its owner.
        /// </summary>
        protected virtual void CreateAutoFilterRow() {
            AutoFilterRow = GetTemplateChild(DATAGRID_elementAutoFilterRowName) as AgDataGridAutoFilterRow;
            if ((AutoFilterRow != null))
                AutoFilterRow.Owner = this;

            // The Click handler is taken off the button from the previous template before the
            // field is replaced. Without this, that old button would still be able to clear
            // filters.
            if ((ClearAutoFilterButton != null))
            {
                ClearAutoFilterButton.Click -= ClearAutoFilterButton_Click;
                ClearAutoFilterButton = null;
            }
            ClearAutoFilterButton = GetTemplateChild(DATAGRID_elementClearAutoFilterButton) as Button;
            if ((ClearAutoFilterButton != null))
                ClearAutoFilterButton.Click += ClearAutoFilterButton_Click;
        }



        void ClearAutoFilterButton_Click(object sender, RoutedEventArgs e) {
            ClearAutoFilter();
        }

        /// <summary>
        /// FilterCriteria is split into per-column parts. The part of each column that has an auto
        /// filter is removed by a key built from its FieldName, and the rest are joined again with
        /// And. For example, with Name and Age filtered and only Age carrying an auto filter, only
        /// the Name part remains.
        /// </summary>
        protected virtual void ClearAutoFilter() {
            bool wasFilterChanged = false;
            var columnFilterList = CriteriaColumnAffinityResolver.SplitByColumns(FilterCriteria);
            foreach (AgDataGridColumn column in Columns)
                if (HasColumnAutoFilter(column)) {
                    columnFilterList.Remove(new OperandProperty(column.FieldName));
                    wasFilterChanged = true;
                }
            // FilterCriteria is left untouched when no column has an auto filter, so no filter
            // change is triggered.
            if (wasFilterChanged)
                FilterCriteria = CriteriaOperator.And(columnFilterList.Values);
        }

        protected bool HasColumnAutoFilter(AgDataGridColumn column) {
            return column.HasAutoFilter();
        }

        /// <summary>
        /// True while the nested change counter for column auto filters is above zero.
        /// </summary>
        protected bool IsColumnAutoFilterChanging { get { return columnAutoFilterChangeCount > 0; } }

        #endregion
        #region IScrollOnDragging
        protected bool IsDragging {
            get { return isDragging; }
            set { isDragging = value; }
        }

        #endregion
        #region misc

        protected virtual void OnColumnsChanged() {
            ClearAutoGeneratedColumnsProperty();
            RaiseFilteredComponentPropertiesChanged();
            UpdateChildrenAsync();
            UpdateSortGroupList();
        }
        #endregion

        #region public

        [Description("Gets the number of rows displayed within the AgDataGrid control.")]
        public virtual int RowCount {
            // Rows known to the data controller, which includes rows scrolled out of view.
            get { return DataController.VisibleRowCount; }
        }

        [Description("Gets the number of rows that are displayed onscreen.")]
        public int VisibleRowCount {
            // Only the rows the rows controller currently shows on screen.
            get { return RowsController.GetVisibleRowCount(); }
        }

        public void ExpandAll() {
            // Any open editor is closed before the rows are expanded. UpdateChildren then rebuilds
            // the panels, and OnExpandCollapseRowsChanged lays them out again.
            HideEditor();
            DataController.ExpandAll();
            UpdateChildren();

            OnExpandCollapseRowsChanged();
        }
        public void CollapseAll() {
            HideEditor();
            DataController.CollapseAll();
            UpdateChildren();

            OnExpandCollapseRowsChanged();
        }
        public void ExpandGroupRow(int rowHandle) {
            ExpandGroupRow(rowHandle, false);
        }
        public void CollapseGroupRow(int rowHandle) {
            CollapseGroupRow(rowHandle, false);
        }
        /// <summary>
        /// When a group row element exists for the handle, its expanded look is set first. The data
        /// controller then expands the row, and all child groups as well when recursive is true.
        /// </summary>
        public void ExpandGroupRow(int rowHandle, bool recursive) {
            HideEditor();
            var groupRow = GetRow(rowHandle) as AgDataGridGroupRow;
            if (groupRow != null)
                groupRow.SetExpandProperties(true, false);

            DataController.ExpandRow(rowHandle, recursive);

            OnExpandCollapseRowsChanged();
        }
        public void CollapseGroupRow(int rowHandle, bool recursive) {
            HideEditor();
            var groupRow = GetRow(rowHandle) as AgDataGridGroupRow;
            if (groupRow != null)
                groupRow.SetExpandProperties(false, false);

            DataController.CollapseRow(rowHandle, recursive);

            OnExpandCollapseRowsChanged();
        }

        public void ToggleGroupRowExpandedState(int rowHandle) {
            ToggleGroupRowExpandedState(rowHandle, false);
        }
        public void ToggleGroupRowExpandedState(int rowHandle, bool recursive) {
            // The data controller's current state picks the direction, and the recursive flag is
            // passed through unchanged.
            if (DataController.IsRowExpanded(rowHandle))
                CollapseGroupRow(rowHandle, recursive);
            else ExpandGroupRow(rowHandle, recursive);
        }
        public bool IsGroupRowExpanded(int rowHandle) {
            return DataController.IsRowExpanded(rowHandle);
        }
        protected virtual void OnExpandCollapseRowsChanged() {
            // Expanding or collapsing changes which rows exist, so a full header and rows layout
            // runs.
            PerformLayout();
        }
        #endregion

        protected virtual void ResetVisibleColumns() {
            // Dropping the cached list makes the next build start from the current column
            // settings.
            visibleColumns = null;
        }
        protected virtual void BuildVisibleColumns() {
            var result = new List<AgDataGridColumn>();
            int visibleIndex = 0;
            // Every column, hidden ones included, gets VisibleIndexCore equal to its position in
            // Columns. The column whose visibility is changing is kept out of the list so it can
            // be inserted later.
            foreach (AgDataGridColumn column in Columns) {
                if (column.Visible && column != changedVisibilityColumn) result.Add(column);
                column.VisibleIndexCore = visibleIndex++;
            }
            result.Sort(AgDataGridColumn.ColumnVisibleIndexComparision);
            // The changing column goes back in at its own VisibleIndex. An index past the end is
            // clamped to the end first, so with 3 other visible columns an index of 5 becomes 3
            // and the column is appended.
            if (changedVisibilityColumn != null && changedVisibilityColumn.VisibleIndex > -1) {
                if (changedVisibilityColumn.VisibleIndex > result.Count)
                    changedVisibilityColumn.VisibleIndex = result.Count;
                result.Insert(changedVisibilityColumn.VisibleIndex, changedVisibilityColumn);
            }
            visibleColumns = new ReadOnlyCollection<AgDataGridColumn>(result);
            SetFinalColumnsVisibilityIndex();
        }
        private void SetFinalColumnsVisibilityIndex() {
            int count = 0;
            foreach (AgDataGridColumn column in VisibleColumns){
                // Z-index goes 0, -1, -2 and so on, so a header draws above every header to its
                // right. Each column also receives its final position through
                // SetVisibilityProperties.
                column.HeaderControl.SetZIndexProperties(count * (-1));
                column.SetVisibilityProperties(column.Visible, count);
                count++;
            };
        }
        /// <summary>
        /// The parts fetched with a direct cast throw InvalidCastException when a part has the
        /// wrong type. The parts fetched with `as` give null instead. A missing part gives null in
        /// both cases.
        /// </summary>
        protected internal virtual AgHorizontalFrozenLineStackPanel GetHeadersPanel() { return (AgHorizontalFrozenLineStackPanel)GetTemplateChild(DATAGRID_elementColumnHeadersName); }
        protected internal virtual AgHorizontalFrozenLineStackPanel GetTotalPanel() { return (AgHorizontalFrozenLineStackPanel)GetTemplateChild(DATAGRID_elementTotalPanelName); }
        protected internal virtual Panel GetGroupPanel() { return (Panel)GetTemplateChild(DATAGRID_elementGroupPanelName); }
        protected virtual Panel GetDataPanel() { return (Panel)GetTemplateChild(DATAGRID_elementCellsName); }
        protected virtual ContentControl GetNoDataPanel() { return (ContentControl)GetTemplateChild(DATAGRID_elementNoDataPanel); }
        protected virtual AgDataGridHeightMeasurerControl GetDataPanelClipper() { return (AgDataGridHeightMeasurerControl)GetTemplateChild(DATAGRID_elementCellsClipperName); }
        protected internal virtual Panel GetFilterPanel() { return GetTemplateChild(DATAGRID_elementFilterPanelName) as Panel; }
        protected internal virtual Popup GetColumnChooserPopup() { return GetTemplateChild(DATAGRID_elementColumnChooserPopupName) as Popup; }
        protected internal virtual DXWindow GetColumnChooserWindow() { return GetTemplateChild(DATAGRID_elementColumnChooserWindowName) as DXWindow; }
        protected internal virtual AgDataGridColumnChooser GetColumnChooser() { return GetTemplateChild(DATAGRID_elementColumnChooserName) as AgDataGridColumnChooser; }
        protected internal virtual Button GetClearFilterButton() { return GetTemplateChild(DATAGRID_elementClearFilterButtonName) as Button; }
        protected internal virtual Button GetEditFilterButton() { return GetTemplateChild(DATAGRID_elementEditFilterButtonName) as Button; }
        protected virtual bool GetEditButtonsVisible(AgDataGridColumn column, int rowHandle) {
            // A column's own ShowButtonMode wins over the grid's mode unless it is Default.
            if(column.ShowButtonMode != ShowButtonModeEnum.Default) {
                return GetEditButtonsVisible(column.ShowButtonMode, column, rowHandle);
            }
            return GetEditButtonsVisible(ShowButtonMode, column, rowHandle);
        }
        protected internal virtual CheckEdit GetEnableFilterCheckBox() { return GetTemplateChild(DATAGRID_elementEnableFilterCheckBoxName) as CheckEdit; }
        protected internal virtual TrimmingTextBlock GetFilterStringTextBlock() { return GetTemplateChild(DATAGRID_elementFilterStringTextBlockName) as TrimmingTextBlock; }
        protected internal virtual ComboBox GetFilterStringComboBox() { return GetTemplateChild(DATAGRID_elementFilterStringComboBoxName) as ComboBox; }
        protected internal virtual ScrollBar GetVerticalScrollBar() { return (ScrollBar)GetTemplateChild(DATAGRID_elementVerticalScrollBarName); }
        protected internal virtual ScrollBar GetHorizontalScrollBar() { return (ScrollBar)GetTemplateChild(DATAGRID_elementHorizontalScrollBarName); }

        internal Border HeadersPanelBorder {
            get { return (Border)GetTemplateChild(DATAGRID_elementHeadersPanelBorderName); }
        }

        protected void CreateHeadersPanel() {
            headersPanel = GetHeadersPanel();
        }
        /// <summary>
        /// ShowLine is unhooked from the old total panel before the field is cleared, so the old
        /// panel no longer calls into this grid. It is hooked again on the new panel only if there
        /// is one.
        /// </summary>
        protected void CreateTotalPanel() {
            AgHorizontalFrozenLineStackPanel content = null;
            if (totalPanel != null) {
                content = TotalPanel;
                if (content != null) {
                    content.ShowLine -= TotalPanelShowLine;
                    content = null;
                }
                totalPanel = null;
            }
            totalPanel = GetTotalPanel();
            content = TotalPanel;
            if(content == null) return;
            content.ShowLine += TotalPanelShowLine;
        }
        bool GetEditButtonsVisible(ShowButtonModeEnum showButtonMode, AgDataGridColumn column, int rowHandle) {
            // Rules are checked in order. A column the user can't edit never shows buttons. A
            // focused cell with an active editor always shows them. Next come the focused-row mode
            // and the always mode. Otherwise only the focused cell shows them, for
            // ShowForFocusedCell or Default. For example, with ShowForFocusedRow, every editable
            // cell in the focused row shows buttons.
            if (!column.CanUserEditing)
                return false;
            if (ActiveEditor != null && column == FocusedColumn && rowHandle == FocusedRowHandle)
                return true;
            if (showButtonMode == ShowButtonModeEnum.ShowForFocusedRow && rowHandle == FocusedRowHandle)
                return true;
            if (showButtonMode == ShowButtonModeEnum.ShowAlways)
                return true;
            return (showButtonMode == ShowButtonModeEnum.ShowForFocusedCell || showButtonMode == ShowButtonModeEnum.Default) &&
                column == FocusedColumn && rowHandle == FocusedRowHandle;
        }
        void TotalPanelShowLine(object sender, ShowLineEventArgs e) {
            // A separator is drawn at either edge of the panel, or when at least one of its two
            // neighbouring total cells has text. It is hidden only between two empty totals.
            e.ShowLine = e.PrevContent == null || e.NextContent == null ||
                FormatTotalCellValue(((ContentControl)e.NextContent).Content) != string.Empty ||
                FormatTotalCellValue(((ContentControl)e.PrevContent).Content) != string.Empty;
        }
        protected virtual void CreateGroupPanel() {
            groupPanel = GetGroupPanel();
        }

        protected void BuildHeadersPanelControls() {
            if(HeadersPanel == null) return;
            var builder = CreateColumnHeadersBuilder();
            builder.BuildElements();
            // The empty-header element shows its menu button only when the headers panel has no
            // children left after the build.
            HeadersPanelEmptyElement.ShowMenuButton = HeadersPanel.Children == null || HeadersPanel.Children.Count == 0;
        }

        #region IHeadersPanelEmptyElementOwner
        protected internal virtual DataGridHeadersPanelEmptyElement HeadersPanelEmptyElement
        {
            // Fetched from the template on first use and cached. ResetHeadersPanelEmptyElement
            // clears the cache so a new template is read again.
            get { return headersPanelEmptyElement ??
                (headersPanelEmptyElement = (DataGridHeadersPanelEmptyElement)GetTemplateChild(DATAGRID_elementHeadersPanelEmptyElementName)); }
        }
        #endregion

        protected void BuildTotalPanelControls() {
            if(TotalPanel == null) return;
            var builder = CreateTotalPanelBuilder();
            builder.BuildElements();
        }

        PanelColumnHeadersBuilder CreateColumnHeadersBuilder() {
            return new PanelColumnHeadersBuilder(VisibleColumns, HeadersPanel.Children);
        }
        PanelTotalBuilder CreateTotalPanelBuilder() {
            return new PanelTotalBuilder(VisibleColumns, TotalPanel.Children);
        }
        PanelGroupColumnHeadersBuilder CreateGroupColumnHeadersBuilder() {
            return new PanelGroupColumnHeadersBuilder(GroupedColumns, GroupPanel.Children);
        }
        void BuildGroupHeadersPanelControls() {
            if(GroupPanel == null) return;
            FrameworkElement emptyGroupPanel = null;
            // The placeholder is built only when nothing is grouped and a template is set. Its
            // data context is the localized empty-panel text. Otherwise null is passed, and the
            // builder gets no placeholder.
            if(GroupedColumnCount == 0 && EmptyGroupPanelTemplate != null) {
                emptyGroupPanel = EmptyGroupPanelTemplate.LoadContent() as FrameworkElement;
            }
            if(emptyGroupPanel != null)
                emptyGroupPanel.DataContext = AgDataGridLocalizer.GetString(AgDataGridStringId.GroupPanelEmptyText);
            PanelGroupColumnHeadersBuilder builder = CreateGroupColumnHeadersBuilder();
            builder.BuildElements(emptyGroupPanel);
        }

        protected void CreateDataPanel() {
            emptyDataPanel = GetNoDataPanel();

            // LayoutUpdated and SizeChanged are unhooked from the previous data panel before the
            // new one is fetched and hooked, so a reapplied template doesn't leave handlers on
            // stale panels.
            if (dataPanel != null) {
                dataPanel.LayoutUpdated -= dataPanel_LayoutUpdated;
                dataPanel.SizeChanged -= dataPanel_SizeChanged;
                dataPanel = null;
            }
            dataPanel = GetDataPanel();
            if (dataPanel != null) {
                dataPanel.LayoutUpdated += dataPanel_LayoutUpdated;
                dataPanel.SizeChanged += dataPanel_SizeChanged;
            }

            if (dataPanelClipper != null)
                dataPanelClipper = null;

            dataPanelClipper = GetDataPanelClipper();
        }

        void dataPanel_SizeChanged(object sender, SizeChangedEventArgs e) {
            RowsController.PerformVisibleElementsLayout();
        }
        void dataPanel_LayoutUpdated(object sender, System.EventArgs e) {
            // The index just past the last visible row. For example, top index 90 with 10 visible
            // rows gives 100, which equals a RowCount of 100, so the grid is scrolled to the end.
            int lastVisibleHandle = TopRowVisibleIndex + RowsController.VisibleRows.Count;
            // At the end of the data, and with rows taller than the clipper, the vertical scroll
            // range is recomputed.
            if (lastVisibleHandle >= RowCount &&
                RowsController.CalcVisibleRowsDesiredHeight() > dataPanelClipper.ActualHeight)
                VerticalScrollController.PerformLayout();

            Size dataPanelDesiredSize = DataPanel.DesiredSize;
            // A desired height of zero means the panel has not been measured yet. When it is
            // measured and still shorter than the clipper, the rows controller is asked to check
            // the free space.
            if (dataPanelDesiredSize.Height != 0 &&
                DataPanel.DesiredSize.Height < dataPanelClipper.ActualHeight)
                RowsController.TestFreeSpace();
        }

        protected void CreateFilterPanel() {
            filterPanel = GetFilterPanel();
            // Subscribing right after the fetch binds the filter panel controller's events to the
            // current template.
            FilterPanelController.SubscribeFilterPanelEvents();
        }
        protected void ResetHeadersPanelEmptyElement() {
            headersPanelEmptyElement = null;
        }

        protected virtual void UpdateChildrenAsync() {
            // Calls UpdateChildren directly, so the rebuild has finished before this returns.
            UpdateChildren();
        }

        void OnUpdateChildrenAsync(object sender, System.EventArgs e) {
            UpdateChildren();
        }

        protected virtual void UpdateChildren() {
            // Skips the whole rebuild when CanUpdateChildren is false.
            if (!CanUpdateChildren) 
                return;
            HideEditor();

            // The build steps sit between BeginUpdate and CancelUpdate. CancelUpdate is in
            // finally, so it runs even if a step throws.
            BeginUpdate();
            try {
                // The cached visible column list is cleared before the builders read
                // VisibleColumns. Rows are reset before the header, total and group panels are
                // rebuilt from the columns.
                ResetVisibleColumns();
                RowsController.Reset();
                BuildHeadersPanelControls();
                BuildTotalPanelControls();
                BuildGroupHeadersPanelControls();
                FilterPanelController.ResetFilterInfo();
                ColumnChooserController.Update();
                UpdateEmptyDataPanel();
            }
            finally {
                CancelUpdate();
            }
            // Layout runs only after the update block has ended.
            PerformLayout();
            RowsController.PerformVisibleElementsLayout();
        }

        protected virtual void UpdateEmptyDataPanel() {
            if (emptyDataPanel == null) return;
            if (EmptyDataPanelTemplate != null) {
                // Content is loaded again from the template on every call, so a template change
                // takes effect. Nothing changes when no template is set.
                emptyDataPanel.Content = EmptyDataPanelTemplate.LoadContent();
                emptyDataPanel.DataContext = AgDataGridLocalizer.GetString(AgDataGridStringId.DataPanelEmptyText);
            }
        }

        private void UpdateSortGroupList() {
            foreach (AgDataGridColumn column in Columns) {
                // Only sorted or grouped columns are sent. The sort index is used when there is
                // one, otherwise the group index. For example, GroupIndex 0 with SortIndex -1
                // sends index 0 with the grouped flag set.
                if (column.GroupIndex >= 0 || column.SortIndex >=0)
                    this.SortGroupColumnPropertiesChanged(column, column.SortOrder, (column.SortIndex >= 0) ? column.SortIndex : column.GroupIndex, (column.GroupIndex >= 0));
            }
        }
        internal protected virtual void PerformLayout() {
            // Header, total and group layout use the control's current size, and then the rows are
            // laid out.
            PerformLayout(new Size(ActualWidth, ActualHeight));
            PerformRowsLayout();
        }
        protected virtual void PerformLayout(Size finalSize) {
            if (!CanPerformLayout) return;

            BeginPerformLayout();
            try {
                // Headers are laid out, then totals. When ColumnsAutoWidth is on, headers are laid
                // out a second time, and the group panel comes last.
                PerformColumnHeadersLayout();
                PerformTotalLayout();
                if (ColumnsAutoWidth) PerformColumnHeadersLayout();
                PerformGroupedHeadersLayout();
            }
            finally {
                CancelPerformLayout();
            }
        }

        internal protected virtual void PerformRowsLayout() {
            if (!CanPerformLayout)
                return;

            BeginPerformLayout();
            try {
                // The horizontal scroll runs before the rows, and the vertical scroll runs after
                // the rows, the no-data panel and the auto filter row. Focus is updated last,
                // against the rows just laid out.
                HorizontalScrollController.PerformLayout();
                RowsController.PerformLayout();
                PerformNoDataPanelLayout();
                if (AutoFilterRow != null)
                    AutoFilterRow.PerformLayout();
                VerticalScrollController.PerformLayout();
                UpdateFocusedCell();
            }
            finally {
                CancelPerformLayout();
            }
        }

        protected virtual void PerformNoDataPanelLayout() {
            if (emptyDataPanel == null) return;
            // The no-data panel is visible only when the data controller has zero visible rows.
            emptyDataPanel.SetVisible(DataController.VisibleRowCount == 0);
        }
        protected virtual void PerformGroupedHeadersLayout() {
            if (GroupPanel != null)
                GroupPanel.InvalidateMeasureEx();
        }

        protected virtual void PerformColumnHeadersLayout() {
            if (HeadersPanel== null) return;
            // Auto widths are computed before the panel is invalidated, so its next measure uses
            // them.
            if (ColumnsAutoWidth)
                new ColumnsAutoWidthCalculator(this).Perform();
            HeadersPanel.InvalidateMeasureEx();
            UpdateFrozenColumnsWidths();
            // Each visible column with a header control refreshes its resize and filter
            // permissions, and both its header and its column chooser header update their filter
            // state.
            foreach (AgDataGridColumn visibleColumn in VisibleColumns) {
                if (visibleColumn.HeaderControl != null) {
                    visibleColumn.UpdateAllowResizing();
                    visibleColumn.UpdateAllowFiltering();

                    visibleColumn.HeaderControl.UpdateFilterState();
                    visibleColumn.ColumnChooserHeaderControl.UpdateFilterState();
                }
            }
        }
        protected virtual void PerformTotalLayout() {
            if (TotalPanel == null) return;
            foreach (AgDataGridColumn visibleColumn in VisibleColumns) {
                AgDataGridSummaryItemsList controlValue = TotalSummary.GetSummaryItemsList(visibleColumn.FieldName);
                // Tag holds the last text shown, so Content is replaced only when the formatted
                // summary text changes. For example, "Sum=10" stays in place until the summary
                // gives different text.
                string stringValue = FormatTotalCellValue(visibleColumn.TotalCellControl.Tag);
                if (FormatTotalCellValue(controlValue) != stringValue) {
                    visibleColumn.TotalCellControl.Content = controlValue;
                    visibleColumn.TotalCellControl.Tag = FormatTotalCellValue(controlValue);
                }
            }
            TotalPanel.InvalidateMeasureEx();
        }
        /// <summary>
        /// Null becomes the empty string. The total separators and the change check both compare
        /// against it.
        /// </summary>
        string FormatTotalCellValue(object value) {
            if (value != null)
                return value.ToString();
            return "";
        }
        protected virtual double GetAutoColumnWidth() {
            // Free header width minus the header indents and, when vertical lines show, one line
            // per column, with 0 as the floor. For example, 500 minus 20 minus 4 columns × 1 gives
            // 476.
            return Math.Max(0, GetHeadersPanelWidth() - GetColumnHeadersIndentsWidth() -
                (ShowVerticalLines ? VisibleColumns.Count * VerticalLineThickness : 0));
        }
        double GetColumnHeadersIndentsWidth() {
            // Gives NaN when ColumnsAutoWidth is off. Otherwise it sums, over the visible columns,
            // how much wider each header is than the column's ActualWidth.
            if(!ColumnsAutoWidth) return double.NaN;
            double result = 0;
            foreach (AgDataGridColumn visibleColumn in VisibleColumns)
                result += GetColumnHeaderWidth(visibleColumn) - visibleColumn.ActualWidth;
            return result;
        }

        protected virtual bool NeedToShowVerticalScrollBar {
            get {
                // True when fewer rows fit on screen than exist, for example 20 shown of 100.
                return VisibleRowCount < RowCount;
            }
        }

        protected internal double LineWidth {
            get {
                AgLineStackPanel panel = DataPanel as AgLineStackPanel;
                // Zero when the data panel is not an AgLineStackPanel or its lines are hidden.
                if (panel == null) return 0;
                return panel.ShowLines ? panel.LineWidth : 0;
            }
        }

        protected virtual void UpdateFocusedCell() {
            AgDataGridRowBase newFocusedRow = GetRow(FocusedRowHandle);
            // The previously focused row animates only if focus moved to another row. The new row
            // always animates. Both the row and the cell are then cached.
            if (focusedRow != newFocusedRow && focusedRow != null)
                focusedRow.AnimateCells();

            if (newFocusedRow != null)
                newFocusedRow.AnimateCells();

            focusedRow = newFocusedRow;
            focusedCell = GetCell(FocusedRowHandle, FocusedColumnVisibleIndex);
        }
        internal AgDataGridCell GetCell(int rowHandle, int columnVisibleIndex) {
            // Gives null for an out-of-range column index, or when the handle's row is not an
            // AgDataGridRow.
            if (columnVisibleIndex < 0 || VisibleColumns.Count <= columnVisibleIndex) return null;
            AgDataGridRow dataRow = GetRow(rowHandle) as AgDataGridRow;
            if (dataRow == null) return null;
            return dataRow.GetCell(VisibleColumns[columnVisibleIndex]);
        }
        protected virtual AgDataGridRow CreateGridDataRowCore(int handle) {
            var element = new AgDataGridRow(handle, this);
            // The template is set before DataRowCreated is raised, so handlers see the row with
            // its final template.
            if (DataRowTemplate != null)
                element.Template = DataRowTemplate;
            if (DataRowCreated != null)
                DataRowCreated(this, new DataRowCreatedEventArgs(DataController, element));
            return element;
        }
        protected virtual AgDataGridRowBase CreateGridDataRow(int handle) {
            return CreateGridDataRowCore(handle);
        }
        protected virtual AgDataGridRowBase CreateGridGroupRow(int rowHandle) {
            // The group row gets its display text and summary items when it is created. The grid's
            // GroupRowTemplate is applied through SetValueIfNotDefault.
            AgDataGridGroupRow row = new AgDataGridGroupRow(rowHandle, this, GetGroupRowDisplayText(rowHandle), GetGroupSummaryItems(rowHandle));
            row.SetValueIfNotDefault(TemplateProperty, GroupRowTemplate);
            return row;
        }

        public virtual object GetGroupRowDisplayText(int handle) {
            GroupRowInfo info = DataController.GroupInfo.GetGroupRowInfoByControllerRowHandle(handle);

            StringBuilder sb = new StringBuilder();
            // The group row's Level selects the sort entry of the grouping column. The text is
            // that column's ToString, then ": ", then the group value of this row.
            sb.Append(Columns[DataController.SortInfo[info.Level].Column.Name].ToString());
            sb.Append(": ").Append(DataController.GetGroupRowValue(handle));
            return sb.ToString();
        }
    }
}
