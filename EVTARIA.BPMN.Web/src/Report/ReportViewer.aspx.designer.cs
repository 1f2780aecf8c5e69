namespace EVTARIA.BPMN.Web.Report
{
    public partial class ReportViewer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Stimulsoft.Report.Web.StiWebViewer RptViewer;
    }
}
