/*
 * Shows the current user's received messages of type 1 as tasks in a paged grid, filtered either
 * by handled state through three radio buttons or by a search form. Each refresh first asks the
 * EntityContext for a matching count, sizes the pager from it at 25 rows per page, and then loads
 * the rows of the current page. Page changes skip the count and load rows directly. Whether the
 * search panel is visible decides which of the two query paths runs, and a task is opened by
 * calling a script function in the hosting page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Text;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.BaseData;

namespace EVTARIA.BPMN.DesktopPanel
{
    public partial class TaskPanel : UserControl
    {
        private EntityContext _context;
        private MsgCenter _center;

        /// <summary>
        /// InitializeComponent runs before the fields are set, so Checked events raised while the
        /// XAML loads see a null _center and return early; the first load comes from Refresh(false)
        /// at the end.
        /// </summary>
        public TaskPanel(EntityContext context, MsgCenter center)
        {
            InitializeComponent();

            _context = context;
            _center = center;

            this.Refresh(false);
        }

        /// <summary>
        /// isDeal is false for unhandled tasks, true for handled tasks and null for all of them.
        /// </summary>
        private void Refresh(bool? isDeal)
        {
            Sys_User user = ((App)App.Current).CurrentUser;

            _context.StaticTaskCount(user.ID, isDeal,
                io =>
                {
                    if (!io.HasError)
                    {
                        // 更新右上角待办数量
                        if (isDeal == false)
                        {
                            ((App)App.Current).MainPage.lblTask.Text = io.Value.ToString();
                        }

                        int pageIndex = dpGrid.PageIndex;

                        // Page count is the count divided by 25, rounded up: 51 tasks give 3 pages
                        // and 0 tasks give 0.
                        CommonHelper.PageData(
                            int.Parse(Math.Ceiling(Convert.ToDouble(io.Value) / Convert.ToDouble(25)).ToString()),
                            dpGrid);

                        // 如果正在搜索，会有另一个地方取数据
                        if (pageIndex == dpGrid.PageIndex)
                        {
                            LoadTask(isDeal);
                        }
                    }
                },
                null);
        }

        /// <summary>
        /// A PageIndex of -1 is sent as page 0; RefreshCurrent makes the server's values replace
        /// entities already cached in the context.
        /// </summary>
        private void LoadTask(bool? isDeal)
        {
            Sys_User user = ((App)App.Current).CurrentUser;

            _context.Load(
                _context.GetTaskByReceiverIdQuery(user.ID, isDeal, dpGrid.PageIndex == -1 ? 0 : dpGrid.PageIndex),
                LoadBehavior.RefreshCurrent,
                lo =>
                {
                    dgTask.ItemsSource = lo.Entities;
                },
                null);
        }

        private void TaskRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (_center == null)
            {
                return;
            }

            if (taskSearchGrid.Visibility == Visibility.Collapsed)
            {
                RadioButton rb = (RadioButton)sender;

                // The Tag values "0" and "1" map to unhandled and handled; any other tag means no
                // handled filter.
                switch (rb.Tag.ToString())
                {
                    case "0":
                        this.Refresh(false);

                        break;
                    case "1":
                        this.Refresh(true);

                        break;
                    default:
                        this.Refresh(null);

                        break;
                }
            }
            else // 如果正在搜索
            {
                // While the search panel is visible, switching the radio button re-runs the
                // search, which picks up the new handled filter through GetHandledCondition.
                btnSearchTask_Click(null, null);
            }
        }

        /// <summary>
        /// Uses the same count, pager and load order as Refresh, but with the condition built from
        /// the search form.
        /// </summary>
        private void btnSearchTask_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder condition;
            List<DateTime> parameters;

            this.CombineCondition(out condition, out parameters);

            _context.StaticTaskCountByCondition(
                condition.ToString(),
                parameters.ToArray(),
                io =>
                {
                    if (!io.HasError)
                    {
                        int pageIndex = dpGrid.PageIndex;

                        CommonHelper.PageData(
                            int.Parse(Math.Ceiling(Convert.ToDouble(io.Value) / Convert.ToDouble(25)).ToString()),
                            dpGrid);

                        // 与上一次页面数一致时才搜索
                        if (pageIndex == dpGrid.PageIndex)
                        {
                            this.LoadTaskByCondition();
                        }
                    }
                },
                null);
        }

        private void LoadTaskByCondition()
        {
            StringBuilder condition;
            List<DateTime> parameters;

            // The condition is rebuilt from the current form values, so edits made after the
            // search button was pressed take effect on the next page load.
            this.CombineCondition(out condition, out parameters);

            _context.Load(
                _context.GetTasksByCondtionQuery(condition.ToString(), parameters.ToArray(), dpGrid.PageIndex == -1 ? 0 : dpGrid.PageIndex),
                LoadBehavior.RefreshCurrent,
                lo =>
                {
                    dgTask.ItemsSource = lo.Entities;
                },
                null);
        }

        private void CombineCondition(out StringBuilder condition, out List<DateTime> d)
        {
            Sys_User user = ((App)App.Current).CurrentUser;

            condition = new StringBuilder(" it.Type=1 and it.Receiver=" + user.ID);
            condition.Append(this.GetHandledCondition());

            long flowInstanceId;
            // Text that does not parse as a long is skipped instead of failing the search.
            if (!string.IsNullOrWhiteSpace(tbTaskID.Text) && long.TryParse(tbTaskID.Text.Trim(), out flowInstanceId))
            {
                condition.Append(" and it.FlowInstanceID=" + flowInstanceId);
            }

            if (!string.IsNullOrWhiteSpace(tbSubject.Text))
            {
                // Single quotes are doubled so the subject can sit inside the quoted like pattern.
                condition.Append(" and it.Subject like '%" + tbSubject.Text.Trim().Replace("'", "''") + "%'");
            }

            if (!string.IsNullOrWhiteSpace(tbUser.Text))
            {
                // The sender id comes from the Tag set by UserTree_Closed; the text box only
                // decides whether the clause is added.
                condition.Append(" and it.Sender=" + tbUser.Tag.ToString());
            }

            d = new List<DateTime>();
            // Placeholders are numbered only for dates that are set, in the order below; with only
            // DealTimeTo and SendTimeFrom set, they become @d1 and @d2.
            int i = 1;

            if (dpDealTimeFrom.SelectedDate != null)
            {
                condition.Append(" and it.DealedTime>= @d" + (i++));
                d.Add(dpDealTimeFrom.SelectedDate.Value);
            }

            if (dpDealTimeTo.SelectedDate != null)
            {
                condition.Append(" and it.DealedTime< @d" + (i++));
                // The upper bound uses the next day's midnight with a strict less-than, so the
                // whole chosen end day is included.
                d.Add(dpDealTimeTo.SelectedDate.Value.AddDays(1));
            }

            if (dpSendTimeFrom.SelectedDate != null)
            {
                condition.Append(" and it.SendTime>= @d" + (i++));
                d.Add(dpSendTimeFrom.SelectedDate.Value);
            }

            if (dpSendTimeTo.SelectedDate != null)
            {
                condition.Append(" and it.SendTime< @d" + (i++));
                d.Add(dpSendTimeTo.SelectedDate.Value.AddDays(1));
            }
        }

        /// <summary>
        /// tbUser.Tag is not cleared, but the empty text keeps CombineCondition from adding the
        /// sender clause.
        /// </summary>
        private void btnResetTask_Click(object sender, RoutedEventArgs e)
        {
            tbTaskID.Text = string.Empty;
            tbSubject.Text = string.Empty;
            tbUser.Text = string.Empty;
            dpDealTimeFrom.SelectedDate = null;
            dpDealTimeTo.SelectedDate = null;
            dpSendTimeFrom.SelectedDate = null;
            dpSendTimeTo.SelectedDate = null;
        }

        /// <summary>
        /// The strings match the radio buttons; with neither rbT0 nor rbT1 checked, no IsDealed
        /// filter is added.
        /// </summary>
        private string GetHandledCondition()
        {
            if (rbT0.IsChecked == true)
            {
                return " and it.IsDealed = False ";
            }
            else if (rbT1.IsChecked == true)
            {
                return " and it.IsDealed = True ";
            }
            else
            {
                return "";
            }
        }

        private void OpenTask()
        {
            if (dgTask.SelectedItem != null)
            {
                // Passes the selected message's ID to the page's RunFlow script function and then
                // shows the waiting dialog; with no selection nothing happens.
                HtmlPage.Window.Invoke("RunFlow", ((Sys_Message)dgTask.SelectedItem).ID);

                WaittingDlg.Instance.Show();
            }
        }

        private void SearchUserButton_Click(object sender, RoutedEventArgs e)
        {
            UserSelectDlg userSelectDlg = new UserSelectDlg(this._context, null, false, false, null);
            userSelectDlg.Closed += new EventHandler(this.UserTree_Closed);
            userSelectDlg.Show();
        }

        private void UserTree_Closed(object sender, EventArgs e)
        {
            UserSelectDlg userSelectDlg = (UserSelectDlg)sender;
            // Only the first selected user is used; closing with no selection leaves the current
            // sender unchanged.
            if (userSelectDlg.Users != null && userSelectDlg.Users.Count > 0)
            {
                Sys_User user = userSelectDlg.Users.First();

                this.tbUser.Text = user.Name;
                this.tbUser.Tag = user.ID;
            }
        }

        /// <summary>
        /// Re-runs whichever mode is active by passing the checked radio button to the Checked
        /// handler; rbT2 is the fallback when neither of the others is checked.
        /// </summary>
        internal void Refresh()
        {
            RadioButton target;

            if (rbT0.IsChecked == true)
            {
                target = rbT0;
            }
            else if (rbT1.IsChecked == true)
            {
                target = rbT1;
            }
            else
            {
                target = rbT2;
            }

            this.TaskRadioButton_Checked(target, null);
        }

        private void SearchTaskButton_Click(object sender, RoutedEventArgs e)
        {
            // Toggling the panel also switches the mode that refreshes and page changes use later.
            taskSearchGrid.Visibility = (taskSearchGrid.Visibility == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Loads the new page for the active mode without recounting, so the number of pages stays
        /// as last computed.
        /// </summary>
        private void dpGrid_PageIndexChanged(object sender, EventArgs e)
        {
            if (taskSearchGrid.Visibility == Visibility.Collapsed)
            {
                RadioButton target;

                if (rbT0.IsChecked == true)
                {
                    target = rbT0;
                }
                else if (rbT1.IsChecked == true)
                {
                    target = rbT1;
                }
                else
                {
                    target = rbT2;
                }

                switch (target.Tag.ToString())
                {
                    case "0":
                        this.LoadTask(false);

                        break;
                    case "1":
                        this.LoadTask(true);

                        break;
                    default:
                        this.LoadTask(null);

                        break;
                }
            }
            else
            {
                this.LoadTaskByCondition();
            }
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            OpenTask();
        }
    }
}
