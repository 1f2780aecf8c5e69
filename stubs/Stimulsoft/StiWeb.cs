// Stand-in for Stimulsoft's web designer and viewer (Stimulsoft.Report.Web), report controls that
// can't be had. The designer shows the report's layout (the stand-in's XML) in a text box with a
// save button; a post of that box raises SaveReport with the report read from it. The viewer shows
// each data source of its report with the parameter values it is read with. Nothing is rendered.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Stimulsoft.Report.Web
{
    public static class StiWebDesignerOptions
    {
        public static readonly StiMenuOptions Menu = new StiMenuOptions();

        /// <summary>
        /// The designer in this stub never reads these menu settings, whereas in the real designer
        /// they change which menu commands are offered.
        /// </summary>
        public class StiMenuOptions
        {
            public StiMenuOptions()
            {
                NewEnabled = true;
                SaveAs = true;
            }

            public bool NewEnabled { get; set; }

            public bool SaveAs { get; set; }
        }
    }

    public class StiWebDesigner : WebControl, IPostBackDataHandler
    {
        private StiReport _report;
        private string _postedLayout;

        public class StiSaveReportEventArgs : EventArgs
        {
            public StiSaveReportEventArgs(StiReport report)
            {
                Report = report;
            }

            public StiReport Report { get; private set; }
        }

        public delegate void StiSaveReportEventHandler(object sender, StiSaveReportEventArgs e);

        public event StiSaveReportEventHandler SaveReport;

        /// <summary>Opens a new, empty report.</summary>
        public void Design()
        {
            Design(new StiReport());
        }

        public void Design(StiReport report)
        {
            _report = report;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresPostBack(this);
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            _postedLayout = postCollection[UniqueID];
            // Any postback that carries the text box raises SaveReport, whether or not the layout
            // changed. The real designer raises SaveReport only when its save command is used.
            return _postedLayout != null;
        }

        public void RaisePostDataChangedEvent()
        {
            var report = new StiReport();
            report.Load(System.Text.Encoding.UTF8.GetBytes(_postedLayout));
            _report = report;
            if (SaveReport != null)
            {
                SaveReport(this, new StiSaveReportEventArgs(report));
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (_report == null) return;
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "20");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "100");
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            writer.Write(HttpUtility.HtmlEncode(System.Text.Encoding.UTF8.GetString(_report.SaveToByteArray())));
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, "Save");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }

    public class StiWebViewer : WebControl
    {
        public StiReport Report { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Report == null) return;
            writer.RenderBeginTag(HtmlTextWriterTag.Dl);
            foreach (var ds in Report.DataSources)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Dt);
                writer.Write(HttpUtility.HtmlEncode(ds.Name));
                writer.RenderEndTag();
                foreach (var p in ds.Parameters)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Dd);
                    writer.Write(HttpUtility.HtmlEncode(string.Format("{0} = {1}", p.Name, p.ParameterValue)));
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
        }
    }
}
