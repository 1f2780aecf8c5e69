namespace EVTARIA.BPMN.Web.OfficeX
{
    public partial class OpenDoc
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
