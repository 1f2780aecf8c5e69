/*
 * Code-behind for a BasePage page that declares its head and form controls and does nothing when
 * the page loads.
 */
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.UI.HtmlControls;

namespace EVTARIA.BPMN.Web
{
    public class FormEntityTree : BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
