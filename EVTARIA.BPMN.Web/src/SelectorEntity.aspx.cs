/*
 * Code-behind for a picker page that sets the page title from the type request value, choosing one
 * of three localized resource strings for Employee, Position and Organization.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.Objects.DataClasses;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Define;
using System.Web.Services;

namespace EVTARIA.BPMN.Web
{
    public class BaseDataSelector : EVTARIA.BPMN.Web.Common.BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Request["type"] searches the query string, form, cookies and server variables; any
            // other value, or none, leaves the title set in the markup.
            switch (Request["type"])
            {
                case "Employee":
                    this.Title = AppGlobalResources.MainResource.BaseDataSelector_aspx_1;
                    break;
                case "Position":
                    this.Title = AppGlobalResources.MainResource.BaseDataSelector_aspx_2;
                    break;
                case "Organization":
                    this.Title = AppGlobalResources.MainResource.BaseDataSelector_aspx_3;
                    break;
            }
        }
    }
}
