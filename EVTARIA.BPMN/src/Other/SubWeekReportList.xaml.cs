/*
 * Lists the weekly reports of the current user's subordinates for a chosen week, and lets the user
 * view one report in a dialog or roll one back. The week list holds twelve Monday-to-Sunday
 * ranges, starting with the current week. Changing the week or typing in the employee box reruns
 * QueryData, which sends the range's first date as the week key.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Other
{
    public partial class SubWeekReportList : UserControl
    {
        private EntityContext _context;
        public SubWeekReportList(EntityContext context)
        {
            InitializeComponent();
            this._context = context;
            DateTime d = DateTime.Today;
            // Moves d back to Monday of the current week. Monday has no case and is left as is; a
            // Thursday goes back 3 days.
            switch (d.DayOfWeek)
            {
                case DayOfWeek.Tuesday:
                    d = d.AddDays(-1.0);
                    break;
                case DayOfWeek.Wednesday:
                    d = d.AddDays(-2.0);
                    break;
                case DayOfWeek.Thursday:
                    d = d.AddDays(-3.0);
                    break;
                case DayOfWeek.Friday:
                    d = d.AddDays(-4.0);
                    break;
                case DayOfWeek.Saturday:
                    d = d.AddDays(-5.0);
                    break;
                case DayOfWeek.Sunday:
                    d = d.AddDays(-6.0);
                    break;
            }
            List<string> weeks = new List<string>(12);
            // Twelve ranges, newest first, each a Monday plus six days; index 0 is the current
            // week.
            for (int i = 0; i < 12; i++)
            {
                weeks.Add(string.Format("{0:yyyy-MM-dd} -- {1:yyyy-MM-dd}", d, d.AddDays(6.0)));
                d = d.AddDays(-7.0);
            }
            this.ddlWeeks.ItemsSource = weeks;
            this.ddlWeeks.SelectedIndex = 0;
        }

        private void ddlWeeks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.QueryData();
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.QueryData();
        }

        /// <summary>
        /// 检索报告
        /// </summary>
        private void QueryData()
        {
            int userID = ((App)Application.Current).CurrentUser.ID;
            // The first 10 characters of the selected range are its Monday in yyyy-MM-dd form,
            // sent with the current user's ID and the employee filter text. Each keystroke in that
            // box starts a new query.
            LoadOperation<NumberNameEntity> lo = this._context.Load(this._context.GetSubordinateWeekReportQuery(userID, this.tbEmp.Text, this.ddlWeeks.SelectedItem.ToString().Substring(0, 10)));
            lo.Completed += (s, arg) => { this.dataGrid.ItemsSource = lo.Entities; };
        }

        /// <summary>
        /// 查看详细报告
        /// </summary>
        private void ViewReport()
        {
            // Fetches the full report by the row's ID and opens it in a 600 by 500 dialog titled
            // with the employee name and the week's start and end dates. Nothing opens if no
            // report comes back.
            if (this.dataGrid.SelectedItem != null)
            {
                NumberNameEntity nne = (NumberNameEntity)this.dataGrid.SelectedItem;
                LoadOperation<OT_WorkReport> lo = this._context.Load(this._context.GetOT_WorkReportByIdQuery(nne.ID));
                lo.Completed += (s, arg) =>
                {
                    OT_WorkReport wr = lo.Entities.FirstOrDefault();
                    if (wr is OT_WorkReport)
                    {
                        DateTime bd = wr.BeginDate;
                        CommonHelper.ShowDialog(this.LayoutRoot, new EditWeekReport(this._context, wr, true, null), string.Format(MainResource.SubWeekReportList_xaml_1, nne.Name, bd, bd.AddDays(6.0)), 600.0, 500.0);
                    }
                };
            }
        }

        #region Event

        private void dataGrid_DblClick(object sender, EventArgs e)
        {
            this.ViewReport();
        }

        private void ViewButton_Click(object sender, RoutedEventArgs e)
        {
            this.ViewReport();
        }

        /// <summary>
        /// 回滚周报修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RollbackButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.dataGrid.SelectedItem != null)
            {
                NumberNameEntity item = (NumberNameEntity)this.dataGrid.SelectedItem;
                if (CommonHelper.Comfirm(string.Format(MainResource.SubWeekReportList_xaml_2, item.Name)))
                {
                    // Runs only after confirmation; once the server call completes, the list is
                    // reloaded to show the rolled-back state.
                    this._context.RollbackWorkReport(item.ID, io => { this.QueryData(); }, null);
                }
            }
        }

        #endregion
    }
}
