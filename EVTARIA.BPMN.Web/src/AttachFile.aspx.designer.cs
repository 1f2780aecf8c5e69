namespace EVTARIA.BPMN.Web
{
    public partial class AttachFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
