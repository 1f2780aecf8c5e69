namespace EVTARIA.BPMN.Web
{
    public partial class FolderSelector
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
