/*
 * A mobile page that lists the current user's own applications in a paged grid, newest start time
 * first. BindData loads one page of rows and, in the same call, caches the user's pending task
 * owners in _owners before binding. RowDataBound then fills column 5 of each row from that cache.
 * Each page change calls BindData again with the new index, which also reloads the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.OtherEntity;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using EVTARIA.Common;
using EVTARIA.BPMN.Web.Properties;
using System.Text;

namespace EVTARIA.BPMN.Web.Mobile
{
    /// <summary>
    /// 我的申请
    /// </summary>
    public partial class ApplicationList : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by BindData just before DataBind so RowDataBound can read it; it is not kept
        /// across postbacks.
        /// </summary>
        private List<NumberNameEntity> _owners = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var list = BindData(0);
                // This counts the rows BindData returned for page 0, which GetMyApplication
                // fetched with gvApps.PageSize. Paging is turned off when there are 10 rows or
                // fewer.
                int count = list.Count();

                lbInfo.Text = string.Format("我的申请 ({0}):", count);
                if (count <= 10)
                    gvApps.AllowPaging = false;

                this.Title = string.Format("{0} - 我的申请", Settings.Default.ProductName);
            }
        }

        /// <summary>
        /// Passes the page index and page size to GetMyApplication, then sorts by StartTime
        /// descending. The result is materialized once, so the same list is both bound and
        /// returned.
        /// </summary>
        private List<MyApplication> BindData(int pageIndex)
        {
            Entities db = new Entities();

            _owners = FlowMan.GetUndealTaskOwners(db, SessionHelper.CurrentUser.ID);
            
            var source = FlowMan.GetMyApplication(db, 
                string.Empty, SessionHelper.CurrentUser.ID, pageIndex, gvApps.PageSize).OrderByDescending(a => a.StartTime);

            var list = source.ToList();
            gvApps.PageIndex = pageIndex;
            gvApps.DataSource = list;
            gvApps.DataBind();

            return list;
        }

        /// <summary>
        /// Maps an InstanceStatus value to its display label, and any other value to an empty
        /// string. The argument must be a boxed value of the enum or its underlying type, or the
        /// cast throws.
        /// </summary>
        protected string BuildState(object state)
        {
            switch ((EVTARIA.BPMN.Web.Enum.InstanceStatus)state)
            {
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Completed: return "已完成";
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Inactive: return "未启动";
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Running: return "进行中";
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Suspended: return "挂起";
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Rejected: return "被拒绝";
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Skipped: return "被跳过";
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Terminated: return "被终止";
                case EVTARIA.BPMN.Web.Enum.InstanceStatus.Waiting: return "等待";
                default: return string.Empty;
            }
        }

        protected void gvApps_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            BindData(e.NewPageIndex);
        }

        protected void gvApps_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            object obj = e.Row.DataItem;
            if (obj != null && obj is MyApplication)
            {
                // The index depends on the grid's column order; the owner names go into the sixth
                // column.
                var ownersCell = e.Row.Cells[5];
                ownersCell.Text = GetUndealedOwners((MyApplication)obj);
            }
        }

        /// <summary>
        /// Joins, with ";", the names of every cached owner whose ID equals the application ID. For
        /// example, owners A and B give "A;B". The Length decrement drops the trailing separator,
        /// and no owners gives an empty string.
        /// </summary>
        private string GetUndealedOwners(MyApplication ma)
        {
            StringBuilder strBuilder = new StringBuilder();
            var items = _owners.Where(o => o.ID == ma.ID);

            foreach (var item in items)
            {
                strBuilder.Append(item.Name);
                strBuilder.Append(";");
            }
            if (strBuilder.Length > 0)
            {
                strBuilder.Length--;
            }
            return strBuilder.ToString();
        }
    }
}
