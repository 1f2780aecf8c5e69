namespace EVTARIA.BPMN.Web.Report
{
    public partial class ReportDesigner
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Stimulsoft.Report.Web.StiWebDesigner WebDesigner;
    }
}
