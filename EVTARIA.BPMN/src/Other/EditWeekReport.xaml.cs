/*
 * Edits one weekly work report, with one tab per day, and treats Status 1 as submitted: then the
 * text and daily items are read-only and there is no save or submit. Save stores the report with
 * status 0 and submit with status 1. Both attach a new report to the context, send only when there
 * are changes and ask the parent MsgCenter to reload when the report is new or its status changed.
 * Copy replaces the text and daily items with those of the parent's LastWeekReport and rebuilds
 * the tabs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Helper;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Other
{
    public partial class EditWeekReport : UserControl
    {
        private OT_WorkReport _report;
        private EntityContext _context;
        private BaseData.MsgCenter _parent;
        public EditWeekReport(EntityContext context, OT_WorkReport report, bool viewMode, BaseData.MsgCenter parent = null)
        {
            InitializeComponent();

            _context = context;
            _report = report;
            _parent = parent;

            LoadDailyReport(report, viewMode);

            // Save and submit appear only for an editable report, and copy only for one not yet
            // saved (ID <= 0).
            if (report.Status != 1 && !viewMode)
            {
                SaveButton.Visibility = Visibility.Visible;
                SubmitButton.Visibility = Visibility.Visible;

                if (report.ID <= 0)
                    CopyButton.Visibility = Visibility.Visible;
            }

            tbReport.IsReadOnly = viewMode || report.Status == 1;
            this.DataContext = _report;
        }

        private void LoadDailyReport(OT_WorkReport report, bool viewMode)
        {
            // Each tab gets a DailyReportItemControl with a 1-based index in tab order: the first
            // tab is 1, the second 2.
            int i = 1;
            foreach (TabItem ti in tab.Items)
            {
                ti.Content = new DailyReportItemControl(report, i++, viewMode || report.Status == 1);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CommonHelper.CloseDialog(this);
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            Save(1);
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            Save(0);
        }

        private void Save(int status)
        {
            lblMessage.Text = string.Empty;

            // A new report is attached before HasChanges is read, so adding it counts as a change.
            if (!_context.OT_WorkReports.Contains(_report))
                _context.OT_WorkReports.Add(_report);

            // Read before Status is overwritten. Submitting a saved draft (0 to 1) gives true;
            // saving that draft again with 0 gives false.
            bool needRefresh = _report.ID <= 0 || !(_report.Status == status);
            _report.Status = status;

            // With no changes the dialog closes without calling the server.
            if (_context.HasChanges)
                _context.SubmitChanges(so =>
                {
                    if (!so.HasError)
                    {
                        if (needRefresh && _parent != null)
                            _parent.LoadReports();
                        CommonHelper.CloseDialog(this);
                    }
                    else
                    {
                        lblMessage.Text = MainResource.EditWeekReport_xaml_1;
                        so.MarkErrorAsHandled();
                    }
                }, null);
            else
                CommonHelper.CloseDialog(this);
        }

        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            if (_parent != null && _parent.LastWeekReport != null)
            {
                OT_WorkReport LastWeekRport = _parent.LastWeekReport;
                _report.Report = LastWeekRport.Report;

                // Removes by index from the end, so a removal does not shift items not yet
                // visited.
                for (int i = _report.OT_DailyReport.Count - 1; i >= 0; i--)
                {
                    _report.OT_DailyReport.Remove(_report.OT_DailyReport.ElementAt(i));
                }
                foreach (var item in LastWeekRport.OT_DailyReport)
                {
                    // A new OT_DailyReport takes only DayWeek, Cost and Item from last week.
                    _report.OT_DailyReport.Add(new OT_DailyReport() { DayWeek = item.DayWeek, Cost = item.Cost, Item = item.Item });
                }

                // Tabs are rebuilt editable, because copy is shown only for a report that can be
                // edited.
                this.LoadDailyReport(_report, false);
            }
        }
    }
}
