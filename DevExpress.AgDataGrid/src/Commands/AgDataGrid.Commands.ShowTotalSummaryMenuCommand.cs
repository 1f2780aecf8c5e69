/*
 * Shows a checkable menu of total summary types for the column under a footer total cell. Clicking
 * an item does not close the menu, so several types can be toggled, and nothing is written to the
 * column while the menu is up. On Release the checked items are gathered back into the column's
 * TotalSummaryList by matching each item's Tag against the SummaryItemType member names.
 */
using System;
using System.Windows;
using DevExpress.Data;
using DevExpress.Xpf.Core;
using System.Collections;
using System.Collections.Generic;
using DevExpress.AgMenu;
using System.Reflection;
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
    public class ShowTotalSummaryMenuCommand : ShowMenuCommandBase {
        const string ResourceNamePrefix = "Item";
        /// <summary>
        /// Fixed display order of the items. None is included as an item but gets no icon resource.
        /// </summary>
        List<SummaryItemType> AllTotalSummaryList;
        AgDataGridTotalCell totalCell;
        public ShowTotalSummaryMenuCommand(AgDataGrid control, AgDataGridTotalCell totalCell)
            : base(control) {
            AllTotalSummaryList = new List<SummaryItemType> { SummaryItemType.Average, SummaryItemType.Count, SummaryItemType.Max, SummaryItemType.Min, SummaryItemType.Sum, SummaryItemType.None };
            this.totalCell = totalCell;
        }
        public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
            // Executing again while this instance's menu exists does nothing, so each command
            // instance shows only one menu at a time.
            if(ContextMenu != null) return;
            base.ForceExecute(state);
        }
        protected internal override AgDataGridStringId MenuCaptionStringId { get { return AgDataGridStringId.MenuCmd_ShowTotalSummaryMenu; } }
        protected internal override AgDataGridStringId DescriptionStringId { get { return AgDataGridStringId.MenuCmd_ShowTotalSummaryMenuDescription; } }
        protected AgDataGridColumn Column { get { return totalCell == null ? null : totalCell.Column; } }
        protected override Rect ControlBounds { get { return Control.GetBounds(); } }
        protected override Rect OriginRect { get { return GetOriginControl().GetBounds(); } }
        protected override bool RaiseEventShowing(AgPopupMenu contextMenu) {
            return Column.RaiseTotalMenuShowing(contextMenu);
        }
        /// <summary>
        /// Every item is made checkable and stays open on click, so checks accumulate until the
        /// menu closes.
        /// </summary>
        protected override AgMenuItem CreateMenuItem(Action handler, string content, string fileName, bool enabled) {
            AgMenuItem res = base.CreateMenuItem(handler, content, fileName, enabled);
            res.IsCheckable = true;
            res.ClosePopupOnClick = false;
            return res;
        }
        protected override void BuildItems(IList items) {
            foreach(SummaryItemType totalSummary in AllTotalSummaryList) {
                // Types listed in the column's UnavailableList are disabled. The resource name is
                // the prefix plus the type name, so Sum gives ItemSum.
                AgMenuItem agcItem = CreateMenuItem(totalSummary.ToString(), totalSummary == SummaryItemType.None ? null : ResourceNamePrefix + totalSummary.ToString(), !Column.UnavailableList.Contains(totalSummary));
                agcItem.IsChecked = Column.TotalSummaryList.Contains(totalSummary);
                items.Add(agcItem);
            }
        }
        /// <summary>
        /// The column's list is replaced wholesale by the checked items, so unchecking every item
        /// leaves it empty.
        /// </summary>
        protected override void Release() {
            Column.TotalSummaryList = GetCheckedTotalSummaryList();
            base.Release();
        }
        protected override FrameworkElement GetOriginControl() {
            return totalCell;
        }
        protected AgMenuItem CreateMenuItem(string content, string fileName, bool enabled) {
            AgMenuItem res = CreateMenuItem(null, content, fileName, enabled);
            // Tag keeps the header built from content, which is the enum member name, and Header
            // is then replaced by the localized string whose AgDataGridStringId has the same name,
            // matched case-insensitively. GetMenuItem later finds items by this Tag.
            res.Tag = res.Header;
            res.Header = AgDataGridLocalizer.GetString((AgDataGridStringId)Enum.Parse(typeof(AgDataGridStringId), content, true));

            return res;
        }
        List<SummaryItemType> GetCheckedTotalSummaryList() {
            List<SummaryItemType> res = new List<SummaryItemType>();
            // GetFields returns public fields. The FieldType test keeps the enum's constants and
            // drops its underlying instance value field, and GetRawConstantValue yields each
            // constant's value.
            FieldInfo[] fields = typeof(SummaryItemType).GetFields();
            foreach(FieldInfo field in fields) {
                if(field.FieldType == typeof(SummaryItemType) && IsChecked(GetMenuItem(field.Name))) {
                    res.Add((SummaryItemType)field.GetRawConstantValue());
                }
            }
            return res;
        }
        bool IsChecked(AgMenuItem agMenuItem) {
            return agMenuItem != null && agMenuItem.IsCheckable && agMenuItem.IsChecked;
        }
        AgMenuItem GetMenuItem(string sumaryItemName) {
            foreach(AgMenuItem menuItem in ContextMenu.Items) {
                if((menuItem.Tag as string) == sumaryItemName)
                    return menuItem;
            }
            return null;
        }
    }
}
