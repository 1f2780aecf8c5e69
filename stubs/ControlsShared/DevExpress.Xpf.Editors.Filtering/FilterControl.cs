// Stand-in for the outside filter editor: the columns it offers and the criteria it edits, shown
// as text. Plain: no clause builder.
using System;
using System.Windows.Controls;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpf.Editors.Filtering
{
    public enum FilterColumnClauseClass { Generic, String, DateTime, Lookup, Blob }

    public class FilterColumn
    {
        public string FieldName { get; set; }
        public object ColumnCaption { get; set; }
        public Type ColumnType { get; set; }
        public virtual FilterColumnClauseClass ClauseClass { get { return FilterColumnClauseClass.Generic; } }
    }

    public class FilterControl : Control
    {
        public CriteriaOperator FilterCriteria { get; set; }
    }
}
