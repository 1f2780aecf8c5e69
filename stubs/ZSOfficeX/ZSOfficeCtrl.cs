// Stand-in for the ZSOfficeX control (an in-browser Word/Excel editor that can't be had): the page
// sets its server and save addresses and opens a document; the stand-in shows which document opens,
// in which mode and for whom, with a link to the document. Nothing is edited.
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ZSOfficeX
{
    public enum enumWorkMode
    {
        WORKMODE_EDIT,
        WORKMODE_VIEW,
        WORKMODE_EDITREAD
    }

    public class ZSOfficeCtrl : WebControl
    {
        private string _document, _userName, _progId;
        private enumWorkMode _mode;

        public string ServerURL { get; set; }

        public string SaveDocURL { get; set; }

        public bool Menubar { get; set; }

        public bool Titlebar { get; set; }

        /// <summary>Opens a document (a URL relative to the page) in a mode, for a user, as a Word or Excel document.</summary>
        public void WebOpen(string documentUrl, enumWorkMode mode, string userName, string progId)
        {
            _document = documentUrl;
            _mode = mode;
            _userName = userName;
            _progId = progId;
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (_document == null) return;
            writer.Write(HttpUtility.HtmlEncode(string.Format("{0} {1} {2} ", _progId, _mode, _userName)));
            writer.AddAttribute(HtmlTextWriterAttribute.Href, _document);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write(HttpUtility.HtmlEncode(_document));
            writer.RenderEndTag();
        }
    }
}
