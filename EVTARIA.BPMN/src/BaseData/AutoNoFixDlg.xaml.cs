/*
 * Dialog that edits the text passed to its constructor: double-clicking a list item inserts that
 * item's Tag at the caret, and every change recomputes a preview through Sys_AutoNo.CalculateFix.
 */
#region Usings

using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.EntityDataModel;

#endregion

namespace EVTARIA.BPMN.BaseData
{
    public partial class AutoNoFixDlg : EVTARIA.BPMN.Controls.ChildWindowEx
    {
        public AutoNoFixDlg(string fix)
        {
            InitializeComponent();
            tbFix.Text = fix;
            Preview();
        }

        #region Methods

        private void Preview()
        {
            // The preview text is a resource label followed by the calculated result.
            tbPreview.Text =EVTARIA.BPMN.Resource.MainResource.AutoNoFixDlg_xaml_1 + Sys_AutoNo.CalculateFix(tbFix.Text);
        }
        #endregion

        #region Events

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void lbItems_DblClick(object sender, System.EventArgs e)
        {
            if (lbItems.SelectedItem != null)
            {
                // SelectedText replaces the current selection, or inserts at the caret when
                // nothing is selected, and the inserted value is the item's Tag rather than its
                // displayed content.
                tbFix.SelectedText = ((ListBoxItem)lbItems.SelectedItem).Tag.ToString();
            }
        }

        private void tbFix_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.Preview();
        }
        #endregion
    }
}
