/*
 * Shows work reports and opens the selected one in a week-report editor on double-click.
 */
#region Usings

using System;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Helper;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Web.Contract;

#endregion

namespace EVTARIA.BPMN.Other
{
    public partial class WorkReportList : UserControl
    {
        // 构造函数
        public WorkReportList(EntityContext objContext)
        {
            this.InitializeComponent();
        }

        private void dataGrid_DblClick(object sender, System.EventArgs e)
        {
            if (dataGrid.SelectedItem != null)
            {
                OT_WorkReport report = (OT_WorkReport)dataGrid.SelectedItem;
                DateTime date = report.BeginDate;
                // The editor shares the data source's context and opens at 600 by 500; the title
                // formats the begin date and the date six days later, so a report beginning on day
                // 1 is titled through day 7.
                CommonHelper.ShowDialog(new EditWeekReport((EntityContext)formDataSource.DomainContext, report, false, null)
                    , string.Format(
                    EVTARIA.BPMN.Resource.MainResource.MsgCenter_xaml_7, 
                    date,
                    date.AddDays(6)), 600, 500);
            }

        }

    }
}
