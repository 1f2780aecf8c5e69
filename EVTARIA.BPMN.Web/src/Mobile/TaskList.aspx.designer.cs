namespace EVTARIA.BPMN.Web.Mobile
{
    public partial class TaskList
    {
        /// <summary>
        /// lbInfo 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lbInfo;

        /// <summary>
        /// gvTask 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvTask;
    }
}
