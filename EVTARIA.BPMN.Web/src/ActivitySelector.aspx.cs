/*
 * Code-behind for a page whose load handler does nothing; its controls come from the markup and
 * shared behaviour from BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EVTARIA.BPMN.Web
{
    public class ActivitySelector : EVTARIA.BPMN.Web.Common.BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
