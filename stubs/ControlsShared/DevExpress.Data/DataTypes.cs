// Stand-in for the outside data library's plain types that the grid (DevExpress.AgDataGrid) and its client (EVTARIA.BPMN)
// use: sort order, summary types, data columns read from the list's element type, summary items
// and the event arguments of custom summaries and selection changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DevExpress.Data.Filtering;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    /// <summary>A field of the list's rows: its name, type and whether it can be written.</summary>
    public abstract class DataColumn
    {
        protected DataColumn(string name, Type type) { Name = name; Type = type; }

        public string Name { get; private set; }

        public Type Type { get; protected set; }

        public virtual bool ReadOnly { get { return false; } }

        protected internal abstract object GetValue(DataController controller, int listSourceRow, object row);

        protected internal virtual void SetValue(object row, object value) { }
    }

    /// <summary>A field read through the row type's property descriptor.</summary>
    public class DataColumnBound : DataColumn
    {
        readonly PropertyDescriptor property;

        public DataColumnBound(PropertyDescriptor property) : base(property.Name, property.PropertyType)
        {
            this.property = property;
            Attributes = new DataColumnAttributes(property.Attributes);
        }

        public DataColumnAttributes Attributes { get; private set; }

        public override bool ReadOnly { get { return property.IsReadOnly; } }

        protected internal override object GetValue(DataController controller, int listSourceRow, object row) { return row == null ? null : property.GetValue(row); }

        protected internal override void SetValue(object row, object value) { property.SetValue(row, value); }
    }

    /// <summary>A field that no row holds: its value is an expression over the row's fields, which
    /// the visual client may replace (CalcUnboundColumnEvent).</summary>
    public class DataColumnUnbound : DataColumn
    {
        CriteriaOperator criteria;

        public DataColumnUnbound(string name, Type type, string expression) : base(name, type ?? typeof(object)) { UpdateCriteria(expression); }

        public void UpdateCriteria(string expression) { criteria = CriteriaOperator.TryParse(expression); }

        protected internal override object GetValue(DataController controller, int listSourceRow, object row)
        {
            object value = ReferenceEquals(criteria, null) ? null : criteria.Evaluate(field => controller.GetListSourceRowValue(listSourceRow, field));
            return controller.VisualClient == null ? value : controller.VisualClient.CalcUnboundColumnEvent(Name, listSourceRow, value);
        }
    }

    /// <summary>What the row type's data annotations say about a field.</summary>
    public class DataColumnAttributes
    {
        public DataColumnAttributes(AttributeCollection attributes)
        {
            DisplayAttribute display = attributes.OfType<DisplayAttribute>().FirstOrDefault();
            EditableAttribute editable = attributes.OfType<EditableAttribute>().FirstOrDefault();
            if (editable != null) AllowEdit = editable.AllowEdit;
            if (display != null)
            {
                AutoGenerateField = display.GetAutoGenerateField();
                Order = display.GetOrder();
                ShortName = display.GetShortName();
                Description = display.GetDescription();
            }
        }

        public bool? AllowEdit { get; private set; }
        public bool? AutoGenerateField { get; private set; }
        public int? Order { get; private set; }
        public string ShortName { get; private set; }
        public string Description { get; private set; }
    }

    public class DataColumnCollection : IEnumerable<DataColumn>
    {
        readonly List<DataColumn> columns = new List<DataColumn>();

        public DataColumn this[string name] { get { return columns.FirstOrDefault(c => c.Name == name); } }

        public int Count { get { return columns.Count; } }

        public void Add(DataColumn column) { columns.Add(column); }

        public void Clear() { columns.Clear(); }

        public IEnumerator<DataColumn> GetEnumerator() { return columns.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DataColumnSortInfo
    {
        public DataColumnSortInfo(DataColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }

        public DataColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sort columns in order; the first GroupCount of them group the rows.</summary>
    public class DataColumnSortInfoCollection : List<DataColumnSortInfo>
    {
        public int GroupCount { get; set; }
    }

    /// <summary>A summary the controller computes: over Column's values, of SummaryType; Key is the
    /// caller's own item.</summary>
    public class SummaryItem
    {
        public SummaryItem(DataColumn column, SummaryItemType summaryType, object key)
        {
            Column = column;
            SummaryType = summaryType;
            Key = key;
        }

        public DataColumn Column { get; private set; }

        public SummaryItemType SummaryType { get; private set; }

        public object Key { get; private set; }

        public object SummaryValue { get; set; }
    }

    public class SummaryItemCollection : List<SummaryItem>
    {
    }

    /// <summary>Orders the group rows of a group level by the value of one group summary.</summary>
    public class GroupSummarySortInfo
    {
        public GroupSummarySortInfo(SummaryItem summaryItem, int groupLevel, ColumnSortOrder sortOrder)
        {
            SummaryItem = summaryItem;
            GroupLevel = groupLevel;
            SortOrder = sortOrder;
        }

        public SummaryItem SummaryItem { get; private set; }
        public int GroupLevel { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(CustomSummaryProcess summaryProcess, SummaryItem item, int rowHandle, object fieldValue, object totalValue, int groupRowHandle, int groupLevel)
        {
            SummaryProcess = summaryProcess;
            Item = item;
            RowHandle = rowHandle;
            FieldValue = fieldValue;
            TotalValue = totalValue;
            GroupRowHandle = groupRowHandle;
            GroupLevel = groupLevel;
        }

        public CustomSummaryProcess SummaryProcess { get; private set; }
        public SummaryItem Item { get; private set; }
        public int RowHandle { get; private set; }
        public object FieldValue { get; private set; }
        public object TotalValue { get; set; }
        public int GroupRowHandle { get; private set; }
        public int GroupLevel { get; private set; }
        public bool IsTotalSummary { get { return GroupLevel < 0; } }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(NotifyCollectionChangedAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public NotifyCollectionChangedAction Action { get; private set; }

        public int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>What the data controller asks of the control that shows its rows.</summary>
    public interface IDataControllerVisualClient
    {
        object CalcUnboundColumnEvent(string fieldName, int rowHandle, object value);
        void OnDataSourceChanging();
        void UpdateLayout();
        void InvalidateRowsDataContext();
        void OnBeforeRefresh();
        bool RowDeleting(int listSourceRow);
        void RowDeleted(int listSourceRow);
        object CalcCustomSummary(object sender, CustomSummaryEventArgs summaryCalculateArgs);
        bool IsCustomSummaryExists(Helpers.GroupRowInfo groupRow, SummaryItem summaryItem);
        int CalcCustomColumnSort(DataColumn column, int listSourceRow1, int listSourceRow2, object value1, object value2, ColumnSortOrder sortOrder);
        bool CellEditing(int controllerRow);
        void CellEdited(int controllerRow, Dictionary<DataColumn, object> savedValues, bool cancel);
        void SelectionChanged(SelectionChangedEventArgs e);
        bool FocusedRowChanging(int oldControllerRow, int newControllerRow);
        void FocusedRowChanged(int oldControllerRow, int newControllerRow);
    }

    /// <summary>The selected rows (controller row handles), each with an object the caller keeps for it.</summary>
    public class SelectionController
    {
        readonly DataController controller;
        readonly Dictionary<int, object> selected = new Dictionary<int, object>();

        public SelectionController(DataController controller) { this.controller = controller; }

        public int Count { get { return selected.Count; } }

        public bool GetSelected(int rowHandle) { return selected.ContainsKey(rowHandle); }

        public object GetSelectedObject(int rowHandle)
        {
            object state;
            return selected.TryGetValue(rowHandle, out state) ? state : null;
        }

        public int[] GetSelectedRows() { return selected.Keys.OrderBy(h => controller.GetVisibleIndex(h)).ToArray(); }

        public void SetSelected(int rowHandle, bool select) { SetSelected(rowHandle, select, null); }

        public void SetSelected(int rowHandle, bool select, object state)
        {
            if (!controller.IsValidControllerRowHandle(rowHandle)) return;
            bool was = selected.ContainsKey(rowHandle);
            if (select) selected[rowHandle] = state;
            else selected.Remove(rowHandle);
            if (was != select)
                Raise(select ? NotifyCollectionChangedAction.Add : NotifyCollectionChangedAction.Remove, rowHandle);
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            int start = controller.GetVisibleIndex(startRowHandle), end = controller.GetVisibleIndex(endRowHandle);
            if (start > end) { int t = start; start = end; end = t; }
            for (int i = Math.Max(start, 0); i <= end; i++)
                SetSelected(controller.GetControllerRowHandle(i), true, GetSelectedObject(controller.GetControllerRowHandle(i)));
        }

        public void SelectAll()
        {
            for (int i = 0; i < controller.VisibleRowCount; i++)
            {
                int handle = controller.GetControllerRowHandle(i);
                if (!selected.ContainsKey(handle)) selected[handle] = null;
            }
            Raise(NotifyCollectionChangedAction.Reset, DataController.InvalidRow);
        }

        public void Clear()
        {
            if (selected.Count == 0) return;
            selected.Clear();
            Raise(NotifyCollectionChangedAction.Reset, DataController.InvalidRow);
        }

        void Raise(NotifyCollectionChangedAction action, int rowHandle)
        {
            if (controller.VisualClient != null)
                controller.VisualClient.SelectionChanged(new SelectionChangedEventArgs(action, rowHandle));
        }
    }
}
