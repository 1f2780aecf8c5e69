/*
 * Sets up an office document control for the request. Saving is pointed at SaveDoc.aspx with the
 * request's tn, cn, type, formid and sd values. A document is opened through OpenDoc.aspx when id
 * is given and not "0"; otherwise a template file named after the type is opened.
 */
using System;

namespace EVTARIA.BPMN.Web.OfficeX
{
    public class OfficeForm : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ZSOfficeX.ZSOfficeCtrl ZSOfficeCtrl;

        protected string Ops = "000";

        protected void Page_Load(object sender, EventArgs e)
        {
            string type = Request["type"];

            ZSOfficeCtrl.ServerURL = "ZSServer/server.aspx";
            ZSOfficeCtrl.SaveDocURL = string.Format("SaveDoc.aspx?tn={0}&cn={1}&type={2}&formid={3}&sd={4}",
                Request["tn"], Request["cn"], type, Request["formid"], Request["sd"]);
            ZSOfficeCtrl.Menubar = false;
            ZSOfficeCtrl.Titlebar = false;
            string id = Request["id"];
            string filePath;
            if (id != null && id != "0")
            {
                filePath = string.Format("OpenDoc.aspx?id={0}&tn={1}&cn={2}&type={3}",
                        id, Request["tn"], Request["cn"], type);
            }
            else
                filePath = string.Format("template.{0}", type);

            string oo = Request["oo"];
            // type must be present in the request or this call throws. Types starting with doc
            // open as a Word document in edit mode and copy a three-character oo into Ops; other
            // types open as an Excel sheet, in view mode when oo is "0".
            if (type.StartsWith("doc"))
            {
                if (oo != null)
                {
                    if (oo.Length == 3)
                    {
                        Ops = oo;
                    }
                }

                ZSOfficeCtrl.WebOpen(filePath, ZSOfficeX.enumWorkMode.WORKMODE_EDIT, Common.SessionHelper.CurrentUser.Name, "Word.Document");
            }
            else
            {
                ZSOfficeCtrl.WebOpen(filePath, oo == "0" ? ZSOfficeX.enumWorkMode.WORKMODE_VIEW : ZSOfficeX.enumWorkMode.WORKMODE_EDITREAD, Common.SessionHelper.CurrentUser.Name, "Excel.Sheet");
            }
        }
    }
}
