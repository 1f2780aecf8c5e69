/*
 * Page code-behind whose Page_Load is empty, so loading adds nothing beyond BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Web.Common;

namespace EVTARIA.BPMN.Web
{
    public partial class ViewChatRecord : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
