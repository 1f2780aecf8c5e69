/*
 * Hosts the supplied ListChart inside the dialog's layout root and forwards Print and Export
 * clicks to that chart, while OK only closes with a true result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace EVTARIA.BPMN.Define
{
    public partial class ListChartDlg : EVTARIA.BPMN.Controls.ChildWindowEx
    {
        private ListChart _chart;
        public ListChartDlg(ListChart chart)
        {
            InitializeComponent();
            _chart = chart;
            // A UI element can have only one parent, so the chart passed in must not already sit
            // in another panel.
            LayoutRoot.Children.Add(_chart);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            _chart.Print();
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            _chart.Export();
        }
    }
}
