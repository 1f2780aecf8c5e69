/*
 * A mobile page that shows the current user's undealt messages of Type 1 as pending tasks, newest
 * first. Each message's sender Sys_User is loaded with Include so RowDataBound can write its Name
 * into column 2. The same query is rebuilt on each page change instead of being kept. BuildImg and
 * BuildPassedHour format the importance icon and the elapsed-hours color.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.OtherEntity;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using EVTARIA.Common;
using EVTARIA.BPMN.Web.Properties;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.Mobile
{
    /// <summary>
    /// 待办任务
    /// </summary>
    public partial class TaskList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var source = new Entities().Sys_Message.Include("Sys_User").Where(u => u.Receiver == SessionHelper.CurrentUser.ID
                    && u.Type == 1 && !u.IsDealed).OrderByDescending(u => u.SendTime);

                gvTask.DataSource = source;
                gvTask.DataBind();

                // Count sends its own query over the whole filtered set, so this is the total
                // number of tasks, not the size of one page. At 10 or fewer, paging is turned off.
                int count = source.Count();

                lbInfo.Text = string.Format("待处理任务 ({0}):", count);
                if (count <= 10)
                    gvTask.AllowPaging = false;

                this.Title = string.Format("{0} - 待处理任务", Settings.Default.ProductName);
            }
        }

        /// <summary>
        /// Importance "1" gives the low-priority icon and "3" the urgent icon; any other value,
        /// such as "2", gives no icon. A null argument throws on ToString.
        /// </summary>
        protected string BuildImg(object importance)
        {
            switch (importance.ToString())
            {
                case "1":
                    return "<img src=\"../Images/msg_lowPriority.png\"/>";
                case "3":
                    return "<img src=\"../Images/msg_urgent.png\"/>";
            }

            return string.Empty;
        }

        /// <summary>
        /// Colors the elapsed hours by the ratio passed/task. Both arguments must be boxed
        /// decimals, and a zero task value throws on division. A null passed value uses 0.1 and
        /// shows green. Between 1 and 2, red is 255 times the larger of (p-1, 2-p) and green is 255
        /// times the smaller: 1.25 gives (191, 63, 0). Above 2 the color is pure red.
        /// </summary>
        protected string BuildPassedHour(object taskHour, object passedHour)
        {
            decimal percent = .1M;
            if (passedHour != null)
            {
                percent = (decimal)passedHour / (decimal)taskHour;
            }
            Color c;
            if (percent <= 1)
            {
                c = Color.FromArgb(255, 80, 160, 80);
            }
            else if (percent <= 2)
            {
                decimal sub1 = Math.Max(percent - 1, 2 - percent);
                decimal sub2 = Math.Min(percent - 1, 2 - percent);
                c = Color.FromArgb(255, (byte)(255M * sub1), (byte)(255M * sub2), 0);
            }
            else
            {
                c = Color.FromArgb(255, 255, 0, 0);
            }
            return string.Format("<span style=\"color:{0} \">{1}</span>", System.Drawing.ColorTranslator.ToHtml(c), passedHour);
        }

        protected void gvTask_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            var source = new Entities().Sys_Message.Include("Sys_User").Where(u => u.Receiver == SessionHelper.CurrentUser.ID
                && u.Type == 1 && !u.IsDealed).OrderByDescending(u => u.SendTime);

            // PageIndex is set before DataBind so the grid renders the requested page of the
            // re-run query.
            gvTask.PageIndex = e.NewPageIndex;
            gvTask.DataSource = source;
            gvTask.DataBind();
        }

        protected void gvTask_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            object obj = e.Row.DataItem;
            if (obj != null && obj is Sys_Message)
            {
                var creatorCell = e.Row.Cells[2];
                // Sys_User is available here because the query used Include, and column 2 holds
                // the sender name.
                creatorCell.Text = ((Sys_Message)obj).Sys_User.Name;
            }
        }
    }
}
