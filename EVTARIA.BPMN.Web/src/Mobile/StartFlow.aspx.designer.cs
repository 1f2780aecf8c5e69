namespace EVTARIA.BPMN.Web.Mobile
{
    public partial class StartFlow
    {
        protected global::System.Web.UI.WebControls.Label lbInfo;
        protected global::System.Web.UI.WebControls.PlaceHolder phFlows;
    }
}
