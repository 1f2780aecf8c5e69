using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Other
{
    /// <summary>
    /// One day of a weekly report (written from EditWeekReport, which
    /// puts one in each day's tab, and DailyReportItemDetailControl, its lines): the report's daily
    /// entries of that day (DayWeek 1 Monday to 7 Sunday), lines added and the checked ones deleted,
    /// and the day's total time, which Sum recounts whenever a line's time changes.
    /// </summary>
    public partial class DailyReportItemControl : UserControl
    {
        private readonly OT_WorkReport _report;
        private readonly int _dayWeek;
        private readonly bool _viewMode;

        public DailyReportItemControl(OT_WorkReport report, int dayWeek, bool viewMode)
        {
            InitializeComponent();
            _report = report;
            _dayWeek = dayWeek;
            _viewMode = viewMode;
            if (viewMode)
            {
                spAction.Visibility = Visibility.Collapsed;
            }
            foreach (OT_DailyReport item in report.OT_DailyReport.Where(d => d.DayWeek == dayWeek).OrderBy(d => d.ID))
            {
                spItems.Children.Add(new DailyReportItemDetailControl(this, item, viewMode));
            }
            Sum();
        }

        /// <summary>Shows the day's total of the lines' times.</summary>
        internal void Sum()
        {
            decimal sum = spItems.Children.OfType<DailyReportItemDetailControl>().Sum(c => c.Item.Cost ?? 0);
            lblSum.Text = string.Format("合计：{0}", sum);
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            OT_DailyReport item = new OT_DailyReport { DayWeek = _dayWeek };
            _report.OT_DailyReport.Add(item);
            spItems.Children.Add(new DailyReportItemDetailControl(this, item, _viewMode));
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (DailyReportItemDetailControl line in spItems.Children.OfType<DailyReportItemDetailControl>().Where(c => c.IsChecked).ToList())
            {
                _report.OT_DailyReport.Remove(line.Item);
                spItems.Children.Remove(line);
            }
            Sum();
        }
    }
}
