/*
 * Code-behind for a page derived from BasePage. Its load handler is empty, so the server does no
 * setup on load.
 */
using AjaxControlToolkit;
using System.Data.Objects;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EVTARIA.BPMN.Web
{
    public partial class FolderSelector : BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
