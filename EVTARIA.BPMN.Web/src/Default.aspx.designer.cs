namespace EVTARIA.BPMN.Web
{
    public partial class Default
    {
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
