using System;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Other;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.DesktopPanel
{
    /// <summary>
    /// The desktop's work-report panel (written from MsgCenter and
    /// EditWeekReport): the user's weekly reports of the last month (GetRecentlyOT_WorkReport), this
    /// week's first (a new, unsaved one when none is written yet). A report opens in EditWeekReport,
    /// which reloads the panel after saving and copies from LastWeekReport, the report of the week
    /// before this one.
    /// </summary>
    public partial class WorkReportPanel : UserControl
    {
        private readonly EntityContext _context;
        private readonly MsgCenter _center;

        public WorkReportPanel(EntityContext context, MsgCenter center)
        {
            InitializeComponent();
            _context = context;
            _center = center;
            LoadReports();
        }

        internal OT_WorkReport LastWeekReport { get; private set; }

        /// <summary>The Monday of the week of the given day.</summary>
        internal static DateTime WeekStart(DateTime day)
        {
            return day.Date.AddDays(-(((int)day.DayOfWeek + 6) % 7));
        }

        internal void LoadReports()
        {
            _context.Load(_context.GetRecentlyOT_WorkReportQuery(), LoadBehavior.RefreshCurrent, lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                DateTime monday = WeekStart(DateTime.Today);
                var reports = lo.Entities.OrderByDescending(r => r.BeginDate).ToList();
                LastWeekReport = reports.FirstOrDefault(r => r.BeginDate.Date == monday.AddDays(-7));
                var current = reports.FirstOrDefault(r => r.BeginDate.Date == monday);
                if (current == null)
                {
                    current = new OT_WorkReport { BeginDate = monday, UserID = ((App)Application.Current).CurrentUser.ID };
                    reports.Insert(0, current);
                }
                lbReports.Items.Clear();
                foreach (var report in reports)
                {
                    var link = new HyperlinkButton { Content = string.Format(MainResource.MsgCenter_xaml_7, report.BeginDate, report.BeginDate.AddDays(6)) + (report.Status == 1 ? string.Empty : " *"), Tag = report };
                    link.Click += (s, e) => Open((OT_WorkReport)((FrameworkElement)s).Tag);
                    lbReports.Items.Add(link);
                }
            }, null);
        }

        private void Open(OT_WorkReport report)
        {
            CommonHelper.ShowDialog(new EditWeekReport(_context, report, false, _center),
                string.Format(MainResource.MsgCenter_xaml_7, report.BeginDate, report.BeginDate.AddDays(6)), 600, 500);
        }
    }
}
