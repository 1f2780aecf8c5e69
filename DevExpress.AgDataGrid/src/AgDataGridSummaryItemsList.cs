/*
 * Observable list of summary items, with per-column queries and a way to replace one column's
 * summary types. The display lookup uses IsShownInColumn, while the type list and the replacement
 * use IsInColumn, so they can disagree when ShowInColumn is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.Data;

namespace DevExpress.AgDataGrid {
    public class AgDataGridSummaryItemsList : ObservableCollection<AgDataGridSummaryItem> {
        /// <summary>
        /// Equal when both lists have the same count and pairwise equal items in the same order.
        /// </summary>
        public override bool Equals(object obj) {
            AgDataGridSummaryItemsList list = obj as AgDataGridSummaryItemsList;
            if(list == null) return false;
            if(list.Count != this.Count) return false;
            for(int i = 0; i < this.Count; i++)
                if(!object.Equals(list[i], this[i])) return false;
            return true;
        }
        protected internal virtual AgDataGridSummaryItemsList GetSummaryItemsList(string columnName) {
            AgDataGridSummaryItemsList list = new AgDataGridSummaryItemsList();
            foreach(AgDataGridSummaryItem item in this)
                if(item.IsShownInColumn(columnName))
                    list.Add(item);
            return list;
        }
        protected internal virtual List<SummaryItemType> GetSummaryItemTypesList(string columnName) {
            List<SummaryItemType> result = new List<SummaryItemType>();
            foreach(AgDataGridSummaryItem item in this)
                if(item.IsInColumn(columnName))
                    result.Add(item.SummaryType);
            return result;
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        protected internal virtual void SetSummaryList(string columnName, List<SummaryItemType> value) {
            // Walks backwards so RemoveAt does not shift items still to be visited. Items of the
            // column whose type is not requested are removed. Matched types are struck from value,
            // which changes the caller's list and leaves only the types to add. Example: existing
            // Sum and Max for "Price" with value {Sum, Count}: Max is removed and Count is added.
            for(int i = this.Count - 1; i >= 0; i--) {
                AgDataGridSummaryItem si = this[i];
                if(si.IsInColumn(columnName)) {
                    if(!value.Contains(si.SummaryType))
                        this.RemoveAt(i);
                    else value.Remove(si.SummaryType);
                }
            }
            foreach(SummaryItemType summaryType in value) {
                AgDataGridSummaryItem item = new AgDataGridSummaryItem(summaryType, columnName);
                // Averages get two fixed decimals, e.g. 2.5 shows as "2.50".
                if(summaryType == SummaryItemType.Average)
                    item.DisplayFormat = "#.00";
                if(!Contains(item)) Add(item);
            }
        }
        public override string ToString() {
            string str = string.Empty;
            foreach(var item in this) {
                // Items are separated by newlines, with no trailing newline.
                if(!string.IsNullOrEmpty(str)) str += "\n";
                str += item.ToString();
            }
            return str;
        }
    }
}
