/*
 * Reads and edits a grid's filter criteria one column at a time, builds and reads back auto-filter
 * criteria, and produces filter display text. Per-column operations split the grid's whole
 * FilterCriteria into parts keyed by column with CriteriaColumnAffinityResolver. They read or
 * change one entry and write back the AND of the parts, so each edit replaces the grid's whole
 * criteria. The auto-filter helpers turn a typed value and condition into an Equal or Like
 * BinaryOperator, and turn such an operator back into the typed value. Display text first goes to
 * RaiseCustomFilterDisplayText and otherwise to DisplayCriteriaGenerator, fed by
 * FilterColumnCollection, which maps field names to header captions. GridFilterColumn picks a
 * filter clause class from a column's editor settings and type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Editors.Filtering;
using DevExpress.Data.Filtering;
using System.Collections;
using DevExpress.Xpf.Editors.Filtering.Localization;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.AgDataGrid.Internal {
    public class DataGridFilterHelper {
        private AgDataGrid Grid { get; set; }
        /// <summary>
        /// Reads and writes go straight to the grid, so assigning here replaces the grid's filter.
        /// </summary>
        private CriteriaOperator FilterCriteria {
            get {
                return Grid.FilterCriteria;
            }
            set {
                Grid.FilterCriteria = value;
            }
        }
        /// <summary>
        /// Equals compares against the raw value; every other condition builds a Like pattern from
        /// the value's string form.
        /// </summary>
        public static CriteriaOperator CreateAutoFilterCriteria(string fieldName, AutoFilterCondition condition, object value) {
            if(condition == AutoFilterCondition.Equals)
                return new BinaryOperator(fieldName, value, BinaryOperatorType.Equal);
            return new BinaryOperator(fieldName, CreateAutoFilterLike(value.ToString(), condition), BinaryOperatorType.Like);
        }
        /// <summary>
        /// Maps an operator back to the value for a condition: Equals with an Equal operator gives
        /// the operand as is, a Like operator goes through GetAutoFilterString, and any other
        /// combination gives null.
        /// </summary>
        public static object GetAutoFilterValue(BinaryOperator op, AutoFilterCondition condition) {
            object rightOperand = GetOperandValue(op);
            if(rightOperand == null)
                return null;
            if(condition == AutoFilterCondition.Equals && op.OperatorType == BinaryOperatorType.Equal)
                return rightOperand;
            if(op.OperatorType == BinaryOperatorType.Like) {
                return GetAutoFilterString(rightOperand, condition);
            }
            return null;
        }
        public DataGridFilterHelper(AgDataGrid grid) {
            Grid = grid;
        }
        public CriteriaOperator GetColumnFilterCriteria(string fieldName) {
            CriteriaOperator columnFilter;
            // A column that no part of the criteria refers to gives null.
            if(CriteriaColumnAffinityResolver.SplitByColumns(FilterCriteria).TryGetValue(new OperandProperty(fieldName), out columnFilter))
                return columnFilter;
            return null;
        }
        public CriteriaOperator GetColumnFilterCriteria(AgDataGridColumn column) {
            return GetColumnFilterCriteria(column.FieldName);
        }
        public string GetColumnFilterString(string fieldName) {
            CriteriaOperator criteria = GetColumnFilterCriteria(fieldName);
            if(ReferenceEquals(criteria, null))
                return null;
            return criteria.ToString();
        }
        public string GetColumnFilterString(AgDataGridColumn column) {
            return GetColumnFilterString(column.FieldName);
        }
        public void MergeColumnFilters(CriteriaOperator filterCriteria) {
            // The current split is copied so the incoming parts can be written over it. A column
            // found in the new criteria replaces the old part for that column, and the other
            // columns are kept. Example: old [A] > 1 and [B] = 2, merged with [B] = 3, gives [A] >
            // 1 and [B] = 3.
            Dictionary<OperandProperty, CriteriaOperator> old = new Dictionary<OperandProperty, CriteriaOperator>(CriteriaColumnAffinityResolver.SplitByColumns(FilterCriteria));
            IDictionary<OperandProperty, CriteriaOperator> filters = CriteriaColumnAffinityResolver.SplitByColumns(filterCriteria);
            foreach(var filter in filters)
                old[filter.Key] = filter.Value;
            FilterCriteria = CriteriaOperator.And(old.Values);
        }
        public void MergeColumnFilters(string filterString) {
            MergeColumnFilters(CriteriaOperator.TryParse(filterString));
        }
        public void ClearColumnFilter(string fieldName) {            
            IDictionary<OperandProperty, CriteriaOperator> splitted = CriteriaColumnAffinityResolver.SplitByColumns(FilterCriteria);
            // Removing a column that has no filter part leaves the rest as it was; the remaining
            // parts are ANDed again.
            splitted.Remove(new OperandProperty(fieldName));
            FilterCriteria = CriteriaOperator.And(splitted.Values);
        }
        public void ClearColumnFilter(AgDataGridColumn column) {
            ClearColumnFilter(column.FieldName);
        }
        /// <summary>
        /// An empty value gives "%". Contains prefixes "%" to the starts-with pattern. For other
        /// conditions, a leading "%" or "_" is kept as a wildcard, and only the rest of the text is
        /// passed to LikeData.CreateStartsWithPattern.
        /// </summary>
        static string CreateAutoFilterLike(string value, AutoFilterCondition condition) {
            if(string.IsNullOrEmpty(value))
                return "%";
            if(condition == AutoFilterCondition.Contains)
                return "%" + LikeData.CreateStartsWithPattern(value);
            switch(value[0]) {
                case '%': return "%" + LikeData.CreateStartsWithPattern(value.Substring(1));
                case '_': return "_" + LikeData.CreateStartsWithPattern(value.Substring(1));
            }
            return LikeData.CreateStartsWithPattern(value);
        }
        /// <summary>
        /// Only a constant right operand gives a value; a null operator or any other kind of right
        /// operand gives null.
        /// </summary>
        static object GetOperandValue(BinaryOperator op) {
            if(ReferenceEquals(op, null))
                return null;
            OperandValue ov = op.RightOperand as OperandValue;
            if(ReferenceEquals(ov, null))
                return null;
            return ov.Value;
        }
        /// <summary>
        /// Reads a Like pattern back as typed text. For Contains the pattern needs "%" at both ends
        /// and the text between is returned, so "%ab%" gives "ab". For Like and Starts a trailing
        /// "%" is dropped, so "ab%" gives "ab". A non-string, an empty string or any other shape
        /// gives null.
        /// </summary>
        static string GetAutoFilterString(object value, AutoFilterCondition condition) {
            string svalue = value as string;
            if(string.IsNullOrEmpty(svalue))
                return null;
            if(condition == AutoFilterCondition.Contains) {
                // When svalue is the single character "%", both checks would hit the same
                // character, so it is read back as the empty value.
                if(svalue.Length == 1 && svalue[0] == '%')
                    return string.Empty;
                if(svalue[0] == '%' && svalue[svalue.Length - 1] == '%')
                    return svalue.Substring(1, svalue.Length - 2);
                return null;
            } else if(condition == AutoFilterCondition.Like || condition == AutoFilterCondition.Starts) {
                if(svalue[svalue.Length - 1] == '%')
                    return svalue.Substring(0, svalue.Length - 1);
                return null;
            }
            return null;
        }
        #region from dxgrid
        /// <summary>
        /// If a handler sets Handled, its Value is used as is, whether criteria or text. Otherwise
        /// DisplayCriteriaGenerator replaces field names with captions, using a new column
        /// collection that is disposed afterwards.
        /// </summary>
        object GetFilterDataToDisplay(CriteriaOperator filterCriteria) {
            FilterDisplayTextEventArgs args = new FilterDisplayTextEventArgs(filterCriteria);
            Grid.RaiseCustomFilterDisplayText(args);
            if (args.Handled)
                return args.Value;
            using (var names = CreateFilterColumnCollection()) {
                return DisplayCriteriaGenerator.Process(names, filterCriteria);
            }
        }
        internal string GetFilterDisplayText(CriteriaOperator filterCriteria) {
            object value = GetFilterDataToDisplay(filterCriteria);
            // A criteria result is turned into localized text; any other result is returned as a
            // string, or as null if it is not one.
            var criteriaOp = value as CriteriaOperator;
            if (ReferenceEquals(criteriaOp, null))
                return value as string;
            return LocalaizableCriteriaToStringProcessor.Process(criteriaOp).ToString();
        }
        FilterColumnCollection CreateFilterColumnCollection() {
            return new FilterColumnCollection(Grid);
        }
        #endregion
    }
    /// <summary>
    /// Holds the grid's columns as taken when it is built, so later column changes are not seen. It
    /// also supplies captions and value text to the display generator.
    /// </summary>
    public class FilterColumnCollection : CollectionBase, IDisplayCriteriaGeneratorNamesSource, IDisposable {
        AgDataGrid Grid { get; set; }
        public FilterColumnCollection(AgDataGrid grid) {
            this.Grid = grid;
            Fill();
        }
        /// <summary>
        /// Linear scan that returns the first column with a matching field name, or null.
        /// </summary>
        public FilterColumn this[string fieldName] {
            get {
                foreach(FilterColumn filterColumn in this) {
                    if(filterColumn.FieldName == fieldName)
                        return filterColumn;
                }
                return null;
            }
        }
        public FilterColumn this[OperandProperty property] {
            get {
                // A null property gives null instead of a lookup.
                if(ReferenceEquals(property, null)) return null;
                return this[property.PropertyName];
            }
        }
        void Fill() {
            foreach(AgDataGridColumn column in Grid.Columns) {
                InnerList.Add(CreateFilterColumn(column));
            }
        }
        object CreateFilterColumn(AgDataGridColumn column) {
            // Creates a plain FilterColumn whose caption is the header content object, or null if
            // the column has none.
            return new FilterColumn() { FieldName = column.FieldName, ColumnCaption = (column.HeaderContent != null) ? (column.HeaderContent) : null };
        }
        #region IDisplayCriteriaGeneratorNamesSource Members
        /// <summary>
        /// Uses the caption's string form when there is one, and the field name otherwise.
        /// </summary>
        string IDisplayCriteriaGeneratorNamesSource.GetDisplayPropertyName(OperandProperty property) {
            FilterColumn filterColumn = this[property];
            if (filterColumn != null && filterColumn.ColumnCaption != null)
                return filterColumn.ColumnCaption.ToString();
            return property.PropertyName;
        }
        string IDisplayCriteriaGeneratorNamesSource.GetValueScreenText(OperandProperty property, object value) {
            // A null value is shown as an empty string.
            return value != null ? value.ToString() : string.Empty;
        }
        #endregion
        void IDisposable.Dispose() {
        }
    }
    public class GridFilterColumn : FilterColumn {
        internal AgDataGridColumn GridColumn { get; set; }
        public GridFilterColumn(AgDataGridColumn column) {
            GridColumn = column;
        }
        /// <summary>
        /// Combo box and list box editor settings give Lookup before the type is checked. After
        /// that, string gives String, DateTime and nullable DateTime give DateTime, and every other
        /// type gives Generic.
        /// </summary>
        public override FilterColumnClauseClass ClauseClass {
            get {
                if (GridColumn.EditSettings is ComboBoxEditSettings || GridColumn.EditSettings is ListBoxEditSettings)
                    return FilterColumnClauseClass.Lookup;
                if (ColumnType == typeof(string))
                    return FilterColumnClauseClass.String;
                else if ((ColumnType == typeof(DateTime)) || (ColumnType == typeof(DateTime?)))
                    return FilterColumnClauseClass.DateTime;
                return FilterColumnClauseClass.Generic;
            }
        }
    }
    /// <summary>
    /// Passes a FilterControl to handlers; the property can only be set by the constructor.
    /// </summary>
    public class FilterEditorEventArgs: EventArgs {
        public FilterEditorEventArgs(FilterControl control) {
            FilterControl = control;
        }
        public FilterControl FilterControl { get; private set; }
    }
}
