/*
 * Dialog page that shows one image: on load it URL-decodes the title and src request values,
 * HTML-encodes the title for the page heading and points the image control at src.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EVTARIA.BPMN.Web.Dialog
{
    /// <summary>
    /// 用于预览图片的页面
    /// </summary>
    public class ImageViewer : Page
    {
        protected HtmlForm form1;
        protected Image img;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = Server.HtmlEncode(Server.UrlDecode(Request["title"]));

            img.ImageUrl = Server.UrlDecode(Request["src"]);
        }
    }
}
