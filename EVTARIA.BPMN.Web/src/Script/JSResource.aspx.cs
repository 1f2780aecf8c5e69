/*
 * Sets the request thread's UI culture to the session's culture, which GetDBEntity can set.
 * Resource lookups made while this page renders then follow the user's language.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Web.Common;
using System.Threading;

namespace EVTARIA.BPMN.Web.Script
{
    public partial class JSResource : System.Web.UI.Page
    {
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = SessionHelper.CultureInfo;
        }
    }
}
