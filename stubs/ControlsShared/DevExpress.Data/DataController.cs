// Stand-in for the outside data controller behind the grid (DevExpress.AgDataGrid). It holds the bound list, keeps
// the rows a filter criteria lets through, sorts them by the sort columns, groups them by the first
// GroupCount of those, computes total and group summaries, and maps the visible rows (group rows
// and the data rows of expanded groups) to controller row handles: a data row's handle is its
// position in the sorted rows, a group row's is negative (-1 for the first group). It tells its
// visual client (the grid) about refreshes, edits, deletions, focus and selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Helpers;

namespace DevExpress.Data
{
    /// <summary>What the data columns of a field describe (the unbound-expression editor's controller).</summary>
    public class DataControllerBase
    {
        readonly DataColumnCollection columns = new DataColumnCollection();

        public DataColumnCollection Columns { get { return columns; } }
    }

    public class DataController : DataControllerBase
    {
        public const int InvalidRow = int.MinValue + 1;

        IList listSource;
        Type rowType;
        List<int> rows = new List<int>();
        readonly GroupRowInfoCollection groupInfo = new GroupRowInfoCollection();
        readonly List<int> visibleRows = new List<int>();
        readonly DataColumnSortInfoCollection sortInfo = new DataColumnSortInfoCollection();
        readonly SummaryItemCollection totalSummary = new SummaryItemCollection();
        readonly SummaryItemCollection groupSummary = new SummaryItemCollection();
        readonly List<GroupSummarySortInfo> groupSummarySortInfo = new List<GroupSummarySortInfo>();
        readonly HashSet<string> expandedGroups = new HashSet<string>();
        readonly SelectionController selection;
        CriteriaOperator filterCriteria;
        int focusedControllerRowIndex = InvalidRow;
        int editingRow = InvalidRow;
        Dictionary<DataColumn, object> savedValues;

        public DataController() { selection = new SelectionController(this); }

        public IDataControllerVisualClient VisualClient { get; set; }

        public SelectionController Selection { get { return selection; } }

        public DataColumnSortInfoCollection SortInfo { get { return sortInfo; } }

        public GroupRowInfoCollection GroupInfo { get { return groupInfo; } }

        public SummaryItemCollection TotalSummary { get { return totalSummary; } }

        public SummaryItemCollection GroupSummary { get { return groupSummary; } }

        /// <summary>Group rows of a level ordered by one of their group summaries.</summary>
        public List<GroupSummarySortInfo> GroupSummarySortInfo { get { return groupSummarySortInfo; } }

        public IList ListSource { get { return listSource; } }

        /// <summary>The bound rows: a list is kept as it is, any other sequence is copied.</summary>
        public object DataSource
        {
            get { return listSource; }
            set
            {
                if (VisualClient != null) VisualClient.OnDataSourceChanging();
                IEnumerable items = value as IEnumerable;
                listSource = value as IList ?? (items == null ? null : items.Cast<object>().ToList());
                rowType = GetRowType(value);
                expandedGroups.Clear();
                selection.Clear();
                focusedControllerRowIndex = InvalidRow;
                ResetColumns();
                DoRefresh();
            }
        }

        static Type GetRowType(object source)
        {
            if (source == null) return null;
            Type enumerable = source.GetType().GetInterfaces().Concat(new[] { source.GetType() })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (enumerable != null && enumerable.GetGenericArguments()[0] != typeof(object)) return enumerable.GetGenericArguments()[0];
            object first = ((IEnumerable)source).Cast<object>().FirstOrDefault();
            return first == null ? null : first.GetType();
        }

        /// <summary>Reads the bound columns from the row type again; unbound columns stay.</summary>
        public void ResetColumns()
        {
            List<DataColumn> unbound = Columns.OfType<DataColumnUnbound>().Cast<DataColumn>().ToList();
            Columns.Clear();
            if (rowType != null)
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(rowType))
                    Columns.Add(new DataColumnBound(property));
            foreach (DataColumn column in unbound)
                if (Columns[column.Name] == null) Columns.Add(column);
        }

        public CriteriaOperator FilterCriteria
        {
            get { return filterCriteria; }
            set
            {
                filterCriteria = value;
                DoRefresh();
            }
        }

        public bool IsAllowSorting(string fieldName) { return Columns[fieldName] != null; }

        public bool IsAllowEditing { get { return listSource != null && !listSource.IsReadOnly; } }

        public bool IsAllowAdding { get { return IsAllowEditing && !listSource.IsFixedSize && rowType != null && rowType.GetConstructor(Type.EmptyTypes) != null; } }

        #region rows
        public int ListSourceRowCount { get { return listSource == null ? 0 : listSource.Count; } }

        public int VisibleRowCount { get { return visibleRows.Count; } }

        public bool IsGroupRow(int controllerRow) { return controllerRow < 0 && groupInfo.GetGroupRowInfoByControllerRowHandle(controllerRow) != null; }

        bool IsDataRow(int controllerRow) { return controllerRow >= 0 && controllerRow < rows.Count; }

        public bool IsValidControllerRowHandle(int controllerRow) { return IsDataRow(controllerRow) || IsGroupRow(controllerRow); }

        public int GetControllerRowHandle(int visibleIndex) { return visibleIndex >= 0 && visibleIndex < visibleRows.Count ? visibleRows[visibleIndex] : InvalidRow; }

        public int GetVisibleIndex(int controllerRow) { return visibleRows.IndexOf(controllerRow); }

        public int GetListSourceRowIndex(int controllerRow) { return IsDataRow(controllerRow) ? rows[controllerRow] : -1; }

        public int GetControllerRow(int listSourceRow) { return rows.IndexOf(listSourceRow); }

        /// <summary>The row object of a data row; null for group rows.</summary>
        public object GetRowValue(int controllerRow) { return IsDataRow(controllerRow) ? listSource[rows[controllerRow]] : null; }

        public object GetRowValue(int controllerRow, string fieldName)
        {
            if (IsGroupRow(controllerRow)) return GetGroupRowValue(controllerRow);
            return IsDataRow(controllerRow) ? GetListSourceRowValue(rows[controllerRow], fieldName) : null;
        }

        public object GetListSourceRowValue(int listSourceRow, string fieldName)
        {
            DataColumn column = Columns[fieldName];
            return column == null ? null : column.GetValue(this, listSourceRow, listSource[listSourceRow]);
        }

        public object GetGroupRowValue(int controllerRow)
        {
            GroupRowInfo group = groupInfo.GetGroupRowInfoByControllerRowHandle(controllerRow);
            return group == null ? null : group.GroupValue;
        }

        /// <summary>A data row's level is the group count; a group row's is its group level.</summary>
        public int GetControllerRowLevel(int controllerRow)
        {
            GroupRowInfo group = groupInfo.GetGroupRowInfoByControllerRowHandle(controllerRow);
            return group != null ? group.Level : sortInfo.GroupCount;
        }

        /// <summary>The row <paramref name="diff"/> visible rows away, kept inside the visible rows.</summary>
        public int MoveNextRow(int controllerRow, int diff)
        {
            if (visibleRows.Count == 0) return InvalidRow;
            int index = GetVisibleIndex(controllerRow);
            return visibleRows[Math.Max(0, Math.Min(visibleRows.Count - 1, (index < 0 ? 0 : index) + diff))];
        }
        #endregion

        #region groups
        public bool IsRowExpanded(int controllerRow)
        {
            GroupRowInfo group = groupInfo.GetGroupRowInfoByControllerRowHandle(controllerRow);
            return group != null && group.Expanded;
        }

        public void ExpandRow(int controllerRow, bool recursive) { SetExpanded(controllerRow, true, recursive); }

        public void CollapseRow(int controllerRow, bool recursive) { SetExpanded(controllerRow, false, recursive); }

        public void ExpandAll() { SetAllExpanded(true); }

        public void CollapseAll() { SetAllExpanded(false); }

        void SetExpanded(int controllerRow, bool expanded, bool recursive)
        {
            GroupRowInfo group = groupInfo.GetGroupRowInfoByControllerRowHandle(controllerRow);
            if (group == null) return;
            foreach (GroupRowInfo g in groupInfo)
                if (g == group || recursive && IsChildGroup(g, group)) SetExpandedCore(g, expanded);
            BuildVisibleRows();
            UpdateClient();
        }

        void SetAllExpanded(bool expanded)
        {
            foreach (GroupRowInfo g in groupInfo) SetExpandedCore(g, expanded);
            BuildVisibleRows();
            UpdateClient();
        }

        void SetExpandedCore(GroupRowInfo group, bool expanded)
        {
            group.Expanded = expanded;
            if (expanded) expandedGroups.Add(GroupKey(group));
            else expandedGroups.Remove(GroupKey(group));
        }

        static bool IsChildGroup(GroupRowInfo group, GroupRowInfo parent)
        {
            for (GroupRowInfo g = group.ParentGroup; g != null; g = g.ParentGroup)
                if (g == parent) return true;
            return false;
        }

        static string GroupKey(GroupRowInfo group)
        {
            return (group.ParentGroup == null ? "" : GroupKey(group.ParentGroup) + "\u0001") + Convert.ToString(group.GroupValue);
        }
        #endregion

        #region refresh
        /// <summary>Filters, sorts, groups and summarizes the rows again, then has the client lay them out.</summary>
        public void DoRefresh()
        {
            if (VisualClient != null) VisualClient.OnBeforeRefresh();
            rows = new List<int>();
            for (int i = 0; i < ListSourceRowCount; i++)
            {
                int row = i;
                if (CriteriaOperator.Fit(filterCriteria, field => GetListSourceRowValue(row, field)))
                    rows.Add(i);
            }
            List<DataColumnSortInfo> sorts = sortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
            if (sorts.Count > 0)
            {
                List<int> source = rows, order = Enumerable.Range(0, rows.Count).ToList();
                order.Sort((a, b) => CompareRows(sorts, source[a], source[b], a, b));
                rows = order.Select(i => source[i]).ToList();
            }
            BuildGroups();
            CalcSummaries();
            if (SortGroupsBySummary())
            {
                BuildGroups();
                CalcSummaries();
            }
            BuildVisibleRows();
            UpdateClient();
        }

        /// <summary>Orders the rows again so that, at each level with a summary sort, sibling groups
        /// follow their summary values; other levels keep their order. False when nothing applies.</summary>
        bool SortGroupsBySummary()
        {
            List<GroupSummarySortInfo> infos = groupSummarySortInfo.Where(i => i.GroupLevel < Math.Min(sortInfo.GroupCount, sortInfo.Count) && groupSummary.Contains(i.SummaryItem)).ToList();
            if (infos.Count == 0 || groupInfo.Count == 0) return false;
            int levels = Math.Min(sortInfo.GroupCount, sortInfo.Count);
            GroupRowInfo[][] rowGroups = new GroupRowInfo[rows.Count][];
            foreach (GroupRowInfo group in groupInfo)
                for (int r = group.ChildControllerRow; r < group.ChildControllerRow + group.ChildControllerRowCount; r++)
                    (rowGroups[r] ?? (rowGroups[r] = new GroupRowInfo[levels]))[group.Level] = group;
            Comparison<int> compare = (a, b) =>
            {
                for (int level = 0; level < levels; level++)
                {
                    GroupRowInfo groupA = rowGroups[a][level], groupB = rowGroups[b][level];
                    if (groupA == groupB) continue;
                    GroupSummarySortInfo info = infos.FirstOrDefault(i => i.GroupLevel == level);
                    if (info != null)
                    {
                        object valueA, valueB;
                        groupA.Summary.TryGetValue(info.SummaryItem, out valueA);
                        groupB.Summary.TryGetValue(info.SummaryItem, out valueB);
                        int result = Comparer.Default.Compare(valueA, valueB);
                        if (info.SortOrder == ColumnSortOrder.Descending) result = -result;
                        if (result != 0) return result;
                    }
                    return groupA.ChildControllerRow.CompareTo(groupB.ChildControllerRow);
                }
                return a.CompareTo(b);
            };
            List<int> order = Enumerable.Range(0, rows.Count).ToList();
            order.Sort(compare);
            List<int> source = rows;
            rows = order.Select(i => source[i]).ToList();
            return true;
        }

        int CompareRows(List<DataColumnSortInfo> sorts, int row1, int row2, int position1, int position2)
        {
            foreach (DataColumnSortInfo sort in sorts)
            {
                object value1 = GetListSourceRowValue(row1, sort.Column.Name), value2 = GetListSourceRowValue(row2, sort.Column.Name);
                int result = VisualClient == null ? InvalidRow : VisualClient.CalcCustomColumnSort(sort.Column, row1, row2, value1, value2, sort.SortOrder);
                if (result == InvalidRow)
                    result = Comparer.Default.Compare(value1 is IComparable || value1 == null ? value1 : value1.ToString(), value2 is IComparable || value2 == null ? value2 : value2.ToString());
                if (sort.SortOrder == ColumnSortOrder.Descending) result = -result;
                if (result != 0) return result;
            }
            return position1.CompareTo(position2);
        }

        void BuildGroups()
        {
            groupInfo.Clear();
            int groupCount = Math.Min(sortInfo.GroupCount, sortInfo.Count);
            GroupRowInfo[] open = new GroupRowInfo[groupCount];
            for (int r = 0; r < rows.Count; r++)
            {
                for (int level = 0; level < groupCount; level++)
                {
                    object value = GetListSourceRowValue(rows[r], sortInfo[level].Column.Name);
                    GroupRowInfo current = open[level];
                    if (current != null && Equals(current.GroupValue, value) && (level == 0 || current.ParentGroup == open[level - 1]))
                        continue;
                    GroupRowInfo group = new GroupRowInfo(-groupInfo.Count - 1, level, r, level == 0 ? null : open[level - 1], value);
                    group.Expanded = expandedGroups.Contains(GroupKey(group));
                    groupInfo.Add(group);
                    open[level] = group;
                    for (int deeper = level + 1; deeper < groupCount; deeper++) open[deeper] = null;
                }
                foreach (GroupRowInfo group in open) group.ChildControllerRowCount++;
            }
        }

        void CalcSummaries()
        {
            foreach (SummaryItem item in totalSummary)
                item.SummaryValue = CalcSummary(item, 0, rows.Count, null);
            foreach (GroupRowInfo group in groupInfo)
            {
                group.Summary.Clear();
                foreach (SummaryItem item in groupSummary)
                    if (item.SummaryType != SummaryItemType.Custom || VisualClient == null || VisualClient.IsCustomSummaryExists(group, item))
                        group.Summary[item] = CalcSummary(item, group.ChildControllerRow, group.ChildControllerRowCount, group);
            }
        }

        object CalcSummary(SummaryItem item, int firstRow, int count, GroupRowInfo group)
        {
            if (item.SummaryType == SummaryItemType.None) return null;
            int groupHandle = group == null ? InvalidRow : group.Handle, level = group == null ? -1 : group.Level;
            if (item.SummaryType == SummaryItemType.Custom)
            {
                if (VisualClient == null) return null;
                CustomSummaryEventArgs e = new CustomSummaryEventArgs(CustomSummaryProcess.Start, item, InvalidRow, null, null, groupHandle, level);
                VisualClient.CalcCustomSummary(this, e);
                for (int r = firstRow; r < firstRow + count; r++)
                {
                    CustomSummaryEventArgs calc = new CustomSummaryEventArgs(CustomSummaryProcess.Calculate, item, r, GetSummaryFieldValue(item, r), e.TotalValue, groupHandle, level);
                    VisualClient.CalcCustomSummary(this, calc);
                    e.TotalValue = calc.TotalValue;
                }
                CustomSummaryEventArgs finish = new CustomSummaryEventArgs(CustomSummaryProcess.Finalize, item, InvalidRow, null, e.TotalValue, groupHandle, level);
                return VisualClient.CalcCustomSummary(this, finish);
            }
            List<object> values = Enumerable.Range(firstRow, count).Select(r => GetSummaryFieldValue(item, r)).Where(v => v != null && !(v is DBNull)).ToList();
            if (item.SummaryType == SummaryItemType.Count) return values.Count;
            if (item.SummaryType == SummaryItemType.Min) return values.Count == 0 ? null : values.OrderBy(v => v).First();
            if (item.SummaryType == SummaryItemType.Max) return values.Count == 0 ? null : values.OrderBy(v => v).Last();
            List<decimal> numbers = values.Select(v => Convert.ToDecimal(v)).ToList();
            if (item.SummaryType == SummaryItemType.Sum) return numbers.Sum();
            return numbers.Count == 0 ? (object)null : numbers.Average();
        }

        object GetSummaryFieldValue(SummaryItem item, int controllerRow) { return item.Column == null ? null : GetListSourceRowValue(rows[controllerRow], item.Column.Name); }

        /// <summary>Group rows, each followed by its content when it is expanded; all data rows when nothing is grouped.</summary>
        void BuildVisibleRows()
        {
            visibleRows.Clear();
            if (groupInfo.Count == 0)
            {
                visibleRows.AddRange(Enumerable.Range(0, rows.Count));
                return;
            }
            int deepest = Math.Min(sortInfo.GroupCount, sortInfo.Count) - 1;
            foreach (GroupRowInfo group in groupInfo)
            {
                if (!IsShown(group)) continue;
                visibleRows.Add(group.Handle);
                if (group.Level == deepest && group.Expanded)
                    visibleRows.AddRange(Enumerable.Range(group.ChildControllerRow, group.ChildControllerRowCount));
            }
        }

        static bool IsShown(GroupRowInfo group)
        {
            for (GroupRowInfo g = group.ParentGroup; g != null; g = g.ParentGroup)
                if (!g.Expanded) return false;
            return true;
        }

        void UpdateClient()
        {
            if (VisualClient != null) VisualClient.UpdateLayout();
        }
        #endregion

        #region focus and editing
        public int FocusedControllerRowIndex
        {
            get { return focusedControllerRowIndex; }
            set
            {
                if (focusedControllerRowIndex == value) return;
                int old = focusedControllerRowIndex;
                if (VisualClient != null && !VisualClient.FocusedRowChanging(old, value)) return;
                focusedControllerRowIndex = value;
                if (VisualClient != null) VisualClient.FocusedRowChanged(old, value);
            }
        }

        /// <summary>Starts editing the focused row when the client allows it.</summary>
        public bool BeginEdit()
        {
            if (!IsAllowEditing || !IsDataRow(focusedControllerRowIndex)) return false;
            if (editingRow == focusedControllerRowIndex) return true;
            if (VisualClient != null && !VisualClient.CellEditing(focusedControllerRowIndex)) return false;
            editingRow = focusedControllerRowIndex;
            savedValues = new Dictionary<DataColumn, object>();
            return true;
        }

        public void EndEdit() { FinishEdit(false); }

        /// <summary>Writes back the values the edit changed.</summary>
        public void CancelEdit() { FinishEdit(true); }

        void FinishEdit(bool cancel)
        {
            if (editingRow == InvalidRow) return;
            int row = editingRow;
            Dictionary<DataColumn, object> values = savedValues;
            if (cancel && IsDataRow(row))
                foreach (KeyValuePair<DataColumn, object> pair in values)
                    pair.Key.SetValue(GetRowValue(row), pair.Value);
            editingRow = InvalidRow;
            savedValues = null;
            if (VisualClient != null)
            {
                VisualClient.CellEdited(row, values, cancel);
                VisualClient.InvalidateRowsDataContext();
            }
        }

        public void SetRowValue(int controllerRow, string fieldName, object value)
        {
            DataColumn column = Columns[fieldName];
            if (column == null || !IsDataRow(controllerRow)) return;
            object row = GetRowValue(controllerRow);
            if (controllerRow == editingRow && savedValues != null && !savedValues.ContainsKey(column))
                savedValues[column] = column.GetValue(this, rows[controllerRow], row);
            column.SetValue(row, value);
        }

        /// <summary>Adds a new row object to the list; its handle, or InvalidRow when the list takes none.</summary>
        public int AddNewRow()
        {
            if (!IsAllowAdding) return InvalidRow;
            int listIndex = listSource.Add(Activator.CreateInstance(rowType));
            DoRefresh();
            return GetControllerRow(listIndex);
        }

        public bool DeleteRow(int controllerRow)
        {
            if (!IsDataRow(controllerRow) || !IsAllowEditing || listSource.IsFixedSize) return false;
            int listIndex = rows[controllerRow];
            if (VisualClient != null && !VisualClient.RowDeleting(listIndex)) return false;
            listSource.RemoveAt(listIndex);
            selection.Clear();
            DoRefresh();
            if (VisualClient != null) VisualClient.RowDeleted(listIndex);
            return true;
        }

        /// <summary>Deletes the selected data rows; false when one of them could not be deleted.</summary>
        public bool DeleteSelectedRows()
        {
            List<object> objects = selection.GetSelectedRows().Where(IsDataRow).Select(GetRowValue).ToList();
            bool result = true;
            foreach (object row in objects)
            {
                int controllerRow = GetControllerRow(listSource.IndexOf(row));
                if (!DeleteRow(controllerRow)) result = false;
            }
            return result;
        }
        #endregion
    }
}
