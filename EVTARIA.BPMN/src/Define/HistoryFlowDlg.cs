using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// The earlier released versions of a flow: the flow list in its history mode, which lists
    /// them and shows the one chosen.
    /// </summary>
    public class HistoryFlowDlg : ChildWindowEx
    {
        public HistoryFlowDlg(EntityContext context, FM_Flow flow)
        {
            Title = string.Format("{0} - {1}", flow.Name, "历史版本");
            Width = 900;
            Height = 600;
            Content = new FlowList(context, flow);
        }
    }
}
