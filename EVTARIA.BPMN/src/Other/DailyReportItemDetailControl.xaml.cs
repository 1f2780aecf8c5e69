/*
 * Shows one OT_DailyReport entry as a detail row and gives the owning DailyReportItemControl its
 * check state and entry. View mode hides the select box and locks the content and cost boxes, and
 * every cost edit makes the owner run Sum.
 */
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Other
{
    public partial class DailyReportItemDetailControl : UserControl
    {
        private OT_DailyReport _item;
        private DailyReportItemControl _parent;

        public DailyReportItemDetailControl(DailyReportItemControl parent,OT_DailyReport item,bool viewMode)
        {
            InitializeComponent();
            _item = item;
            _parent = parent;
            if (viewMode)
            {
                cbSelect.Visibility = Visibility.Collapsed;
                tbContent.IsReadOnly = true;
                tbCost.IsReadOnly = true;
            }
            this.DataContext = item;
        }

        public bool IsChecked { get { return cbSelect.IsChecked ?? false; } } 
        public OT_DailyReport Item
        {
            get { return _item; }
        }

        private void tbCost_TextChanged(object sender, TextChangedEventArgs e)
        {
            decimal r;
            // Non-empty text that fails decimal parsing is cleared, so "12a" becomes empty.
            // Clearing raises TextChanged again, and that nested call passes the empty check and
            // runs Sum too.
            if (tbCost.Text != string.Empty && !decimal.TryParse(tbCost.Text, out r))//非数字
                tbCost.Text = string.Empty;

            _parent.Sum();
        }
    }
}
