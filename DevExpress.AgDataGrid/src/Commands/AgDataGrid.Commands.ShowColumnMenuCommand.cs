/*
 * Builds and drives the drop-down menu opened from a column header's menu button, or from the
 * header panel's empty area when no header is given. BuildItems assembles the items from the
 * column's grouping, sorting, visibility, unbound, frozen and filter state, plus the grid-wide
 * group panel and column chooser settings. Each item runs a lambda against the column or the grid
 * and then closes the popup. Initialize suspends the header's state and Release resumes it, so
 * that state is held for the whole time the menu exists.
 */
using System;
using System.Windows;
using DevExpress.Data;
using DevExpress.AgMenu;
using System.Collections;
using DevExpress.Xpf.Core;
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
    public class ShowColumnMenuCommand : ShowMenuCommandBase {
        const string ResourceNameClearGrouping = "ItemClearGrouping";
        const string ResourceNameClearSorting = "ItemClearSorting";
        const string ResourceNameColumnChooser = "ItemColumnChooser";
        const string ResourceNameFullCollapse = "ItemFullCollapse";
        const string ResourceNameFullExpand = "ItemFullExpand";
        const string ResourceNameGroupBox = "ItemGroupBox";
        const string ResourceNameGroupColumn = "ItemGroupColumn";
        const string ResourceNameSortAscending = "ItemSortAscending";
        const string ResourceNameSortDescending = "ItemSortDescending";
        const string ResourceNameUnGroupColumn = "ItemUnGroupColumn";
        const string ResourceNameShowFilterEditor = "FilterEditor";
        const string ResourceNameClearFilter = "ClearFilter";
        /// <summary>
        /// Null when the menu comes from the empty header panel, and cleared in Release.
        /// </summary>
        AgDataGridColumnHeader columnHeader;
        public ShowColumnMenuCommand(AgDataGrid control, AgDataGridColumnHeader columnHeader)
            : base(control) {
            this.columnHeader = columnHeader;
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_ShowHeadersPanelMenu; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_ShowHeadersPanelMenuDescription; } }
        /// <summary>
        /// The lambdas built in BuildItems read this property when they run, not when the menu is
        /// built.
        /// </summary>
        protected AgDataGridColumn Column {
            get {
                if (columnHeader == null) return null;
                return columnHeader.Column;
            }
        }
        protected override Rect ControlBounds { get { return Control.GetBounds(); } }
        protected override Rect OriginRect { get { return GetOriginControl().GetBounds(); } }
        /// <summary>
        /// With no column it returns true without raising any event. Otherwise the result comes
        /// from the column's header-menu-showing event.
        /// </summary>
        protected override bool RaiseEventShowing(AgPopupMenu contextMenu) {
            if(Column == null) return true;
            return Column.RaiseHeaderMenuShowing(contextMenu);
        }
        /// <summary>
        /// Sections appear in this order: expand and collapse for a grouped column, sorting,
        /// grouping, the group panel toggle, visibility, unbound expression, column chooser, frozen
        /// styles, filtering. Without a column, only the group panel toggle (when grouping is
        /// allowed), a separator and the column chooser item appear.
        /// </summary>
        protected override void BuildItems(IList items) {
            if(items == null) return;
            if(Column != null) {
                // A negative GroupIndex means the column is not grouped. Expand and collapse act
                // on the whole grid, not just this column's groups.
                if(Column.GroupIndex >= 0) {
                    items.Add(CreateMenuItem(() => Control.ExpandAll(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_FullExpand), ResourceNameFullExpand, true));
                    items.Add(CreateMenuItem(() => Control.CollapseAll(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_FullCollapse), ResourceNameFullCollapse, true));
                    items.Add(CreateSeparatorMenuItem());
                }
                if(Column.CanUserSort) {
                    items.Add(CreateMenuItem(() => Column.SortOrder = ColumnSortOrder.Ascending, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_SortAscending), ResourceNameSortAscending, true));
                    items.Add(CreateMenuItem(() => Column.SortOrder = ColumnSortOrder.Descending, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_SortDescending), ResourceNameSortDescending, true));
                    // Clear sorting is enabled only when the column is sorted. For example,
                    // Ascending enables it and None disables it.
                    items.Add(CreateMenuItem(() => Column.SortOrder = ColumnSortOrder.None, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_ClearSorting), ResourceNameClearSorting, Column.SortOrder != ColumnSortOrder.None));
                    items.Add(CreateSeparatorMenuItem());
                }
                if(Column.GroupIndex >= 0) {
                    items.Add(
                        CreateMenuItem(() => Column.Ungroup(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_Ungroup), ResourceNameUnGroupColumn, true));
                    items.Add(CreateMenuItem(() => Control.ClearGrouping(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_ClearGrouping), ResourceNameClearGrouping, true));
                } else {
                    // This item is always shown for an ungrouped column, and CanUserGroup only
                    // decides whether it is enabled.
                    items.Add(CreateMenuItem(() => Column.Group(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_GroupByThisColumn), ResourceNameGroupColumn, Column.CanUserGroup));
                }
            }
            // The label follows the current state: with the group panel shown the item hides it,
            // and with the panel hidden it shows it.
            if(Control.AllowColumnGrouping) {
                if(Control.ShowGroupPanel)
                    items.Add(CreateMenuItem(() => Control.ShowGroupPanel = false, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_HideGroupBox), ResourceNameGroupBox, true));
                else
                    items.Add(CreateMenuItem(() => Control.ShowGroupPanel = true, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_ShowGroupBox), ResourceNameGroupBox, true));
            }
            items.Add(CreateSeparatorMenuItem());
            if(Column != null) {
                // A visible column can be moved to the chooser only when ShowInColumnChooser
                // allows it. A hidden column is made visible directly.
                if(Column.Visible)
                    items.Add(CreateMenuItem(() => Column.MoveToColumnChooser(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_RemoveThisColumn), Column.ShowInColumnChooser));
                else
                    items.Add(CreateMenuItem(() => Column.Visible = true, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_ShowThisColumn), true));
            }
            if(Column != null && Column.UnboundType != UnboundColumnType.Bound && Column.AllowUnboundExpressionEditor)
                items.Add(CreateMenuItem(() => Column.ShowUnboundExpressionEditor(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_EditUnboundExpression), true));
            // This item is disabled while a column chooser already exists, so a second one cannot
            // be opened from here.
            items.Add(CreateMenuItem(() => Control.ShowColumnChooser(), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_ShowColumnChooser), ResourceNameColumnChooser, Control.ColumnChooser == null));
            if(Column != null && Control.IsColumnMenuFrozenItemsEnabled) {
                items.Add(CreateSeparatorMenuItem());
                // Each frozen item is disabled for the style the column already has. For example,
                // a Left-frozen column leaves only Not frozen and Frozen right active.
                items.Add(CreateMenuItem(() => Column.FrozenStyle = FrozenStyle.None, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_NotFrozen), Column.FrozenStyle != FrozenStyle.None));
                items.Add(CreateMenuItem(() => Column.FrozenStyle = FrozenStyle.Left, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_FrozenLeft), Column.FrozenStyle != FrozenStyle.Left));
                items.Add(CreateMenuItem(() => Column.FrozenStyle = FrozenStyle.Right, AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_FrozenRight), Column.FrozenStyle != FrozenStyle.Right));
            }
            if(Column != null) {
                // The filter separator and items appear only when the column is filtered or
                // filterable. Clear filter needs an active filter, and the editor needs filtering
                // to be allowed.
                if(Column.IsFiltered || Column.IsFilterAllowed) {
                    items.Add(CreateSeparatorMenuItem());
                    if(Column.IsFiltered) {
                        items.Add(
                            CreateMenuItem(() => Column.Owner.FilterHelper.ClearColumnFilter(Column), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_ClearFilter), ResourceNameClearFilter, true));
                    }
                    if(Column.IsFilterAllowed) {
                        // Casts the column's Owner to AgDataGrid in order to open the filter
                        // editor for this column.
                        items.Add(CreateMenuItem(() => ((AgDataGrid)Column.Owner).ShowFilterEditor(Column), AgDataGridLocalizer.GetString(AgDataGridStringId.MenuCmd_ShowFilterEditor), ResourceNameShowFilterEditor, true));
                    }
                }
            }
        }
        /// <summary>
        /// Pairs with ResumeState in Release. Both check Column, so a menu opened from the empty
        /// panel touches no header.
        /// </summary>
        protected override void Initialize() {
            base.Initialize();
            if(Column != null)
                Column.HeaderControl.SuspendState();
        }
        protected override FrameworkElement GetOriginControl() {
            if(columnHeader != null)
                return columnHeader.MenuButton;
            else return Control.HeadersPanelEmptyElement.MenuButton;
        }
        /// <summary>
        /// The base handler runs the item's action first, and the popup closes only afterwards.
        /// </summary>
        protected override void MenuItemClick(object sender, Action action) {
            base.MenuItemClick(sender, action);
            ClosePopup();
        }
        /// <summary>
        /// The header is resumed before columnHeader is cleared, because Column is reached through
        /// columnHeader and would be null afterwards.
        /// </summary>
        protected override void Release() {
            if(Column != null)
                Column.HeaderControl.ResumeState();
            columnHeader = null;
            base.Release();
        }
        AgMenuItem CreateMenuItem(Action handler, string content, bool enabled) {
            return CreateMenuItem(handler, content, null, enabled);
        }
        void ClosePopup() {
            ContextMenu.CloseUp();
        }
        AgMenuSeparator CreateSeparatorMenuItem() {
            return new AgMenuSeparator();
        }
    }
}
