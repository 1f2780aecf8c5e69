namespace EVTARIA.BPMN.Web.Mobile
{
    public partial class ApplicationList
    {
        /// <summary>
        /// lbInfo 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lbInfo;

        /// <summary>
        /// gvApps 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvApps;
    }
}
