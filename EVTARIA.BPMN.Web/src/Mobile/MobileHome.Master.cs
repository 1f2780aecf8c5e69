/*
 * Master page for mobile pages: sends requests without a signed-in user to login.aspx, and greets
 * the current user by name on the first load.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using  EVTARIA.BPMN.Web.Common;

namespace EVTARIA.BPMN.Web.Mobile
{
    public partial class Moblie : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (!IsPostBack || SessionHelper.CurrentUser == null)
            {
                if (SessionHelper.CurrentUser == null)
                {
                    // Passing true ends the response, so the greeting never runs without a user.
                    Response.Redirect("login.aspx", true);
                    return;
                }
                lblWel.Text = string.Format("{0}，您好。欢迎使用", SessionHelper.CurrentUser.Name);
            }
        }
    }
}
