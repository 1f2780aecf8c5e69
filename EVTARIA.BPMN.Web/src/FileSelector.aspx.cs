/*
 * Code-behind for the file selector page, built on BasePage. Its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EVTARIA.BPMN.Web
{
    public partial class FileSelector : Common.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
