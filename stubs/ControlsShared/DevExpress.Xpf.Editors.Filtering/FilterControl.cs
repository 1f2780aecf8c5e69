// Stand-in for the outside filter editor: the columns it offers and the criteria it edits, shown
// as text with the columns to insert. Plain: no clause builder.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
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
        /// <summary>
        /// ClauseClass is always Generic here, and nothing in this stub reads it; in DevExpress the
        /// column's clause class decides which operators the clause builder offers for that column.
        /// </summary>
        public virtual FilterColumnClauseClass ClauseClass { get { return FilterColumnClauseClass.Generic; } }
    }

    public class FilterControl : Control
    {
        readonly ObservableCollection<FilterColumn> filterColumns = new ObservableCollection<FilterColumn>();
        readonly TextBox text = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap, MinWidth = 300, MinHeight = 60 };
        readonly ListBox columns = new ListBox { MaxHeight = 150, DisplayMemberPath = "ColumnCaption" };

        public FilterControl()
        {
            columns.ItemsSource = filterColumns;
            columns.MouseDoubleClick += (s, e) =>
            {
                FilterColumn column = columns.SelectedItem as FilterColumn;
                if (column != null) text.SelectedText = "[" + column.FieldName + "]";
            };
            StackPanel panel = new StackPanel();
            panel.Children.Add(columns);
            panel.Children.Add(text);
            FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(ContentPresenter.ContentProperty, panel);
            Template = new ControlTemplate(typeof(FilterControl)) { VisualTree = content };
        }

        public ObservableCollection<FilterColumn> FilterColumns { get { return filterColumns; } }

        /// <summary>The column the list starts at.</summary>
        public string FocusedFieldName
        {
            get { FilterColumn column = columns.SelectedItem as FilterColumn; return column == null ? null : column.FieldName; }
            set { columns.SelectedItem = filterColumns.FirstOrDefault(c => c.FieldName == value); }
        }

        /// <summary>The criteria in the text box; text that does not parse gives null.</summary>
        public CriteriaOperator FilterCriteria
        {
            get { return CriteriaOperator.TryParse(text.Text); }
            set { text.Text = CriteriaOperator.ToString(value); }
        }
    }
}
