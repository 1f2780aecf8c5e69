using System;
using System.Collections.Generic;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Names a computed field of a child table and writes its expression over the table's fields
    /// (tbName, tbExpression, read by the form's entity tree when accepted).
    /// </summary>
    public partial class CalFieldDlg : ChildWindowEx
    {
        public CalFieldDlg(IEnumerable<MD_EntityColumns> columns)
        {
            InitializeComponent();
            lbColumns.ItemsSource = columns;
        }

        private void lbColumns_DblClick(object sender, EventArgs e)
        {
            var col = lbColumns.SelectedItem as MD_EntityColumns;
            if (col != null)
            {
                tbExpression.SelectedText = string.Format(" [{0}] ", col.FieldName);
                tbExpression.Focus();
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbName.Text) || string.IsNullOrWhiteSpace(tbExpression.Text))
            {
                CommonHelper.ShowMsg("名称和表达式不能为空");
                return;
            }
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
