// Stand-in for the outside editors library's expression editor that the grid (DevExpress.AgDataGrid) opens for an
// unbound column: a text box for the expression, the other columns' names to insert, and OK/Cancel
// in a floating window. Plain: no function lists or syntax check.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Editors.ExpressionEditor
{
    public class ExpressionEditorControl : Control
    {
        readonly TextBox text = new TextBox { AcceptsReturn = true, MinWidth = 300, MinHeight = 80 };
        readonly StackPanel panel = new StackPanel();

        public ExpressionEditorControl(IDataColumnInfo column)
        {
            Column = column;
            ListBox fields = new ListBox { ItemsSource = column.Columns.Select(c => "[" + c.Name + "]").ToList(), MaxHeight = 120 };
            fields.MouseDoubleClick += (s, e) => { if (fields.SelectedItem != null) text.SelectedText = (string)fields.SelectedItem; };
            panel.Children.Add(text);
            panel.Children.Add(fields);
            FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(ContentPresenter.ContentProperty, panel);
            Template = new ControlTemplate(typeof(ExpressionEditorControl)) { VisualTree = content };
        }

        public IDataColumnInfo Column { get; private set; }

        public string Expression { get { return text.Text; } set { text.Text = value; } }

        internal StackPanel Panel { get { return panel; } }
    }
}

namespace DevExpress.Xpf.Editors.ExpressionEditor.Native
{
    public static class ExpressionEditorHelper
    {
        /// <summary>Shows the editor with OK and Cancel; <paramref name="closed"/> gets true for OK, false otherwise.</summary>
        public static void ShowExpressionEditor(ExpressionEditorControl editor, FrameworkElement owner, Action<bool?> closed)
        {
            DXWindow window = new DXWindow { Title = editor.Column.Caption };
            bool? result = false;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            Button ok = new Button { Content = "OK", IsDefault = true, MinWidth = 60 }, cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 60 };
            ok.Click += (s, e) => { result = true; window.Hide(); };
            cancel.Click += (s, e) => window.Hide();
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            if (!editor.Panel.Children.Contains(buttons)) editor.Panel.Children.Add(buttons);
            window.Content = editor;
            window.Closed += (s, e) => closed(result);
            window.ShowDialog();
        }
    }
}
