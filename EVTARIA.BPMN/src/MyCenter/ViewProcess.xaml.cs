/*
 * Shows a flow in the designer on a new entity context. The flow definition is opened by id only
 * when no instance id is given and the flow id is positive.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.MyCenter
{
    public partial class ViewProcess : UserControl
    {
        public ViewProcess(int flowId, int flowInstanceId)
        {
            InitializeComponent();

            flowDesigner.SetEnviropment(new EntityContext(), null, flowInstanceId);

            if (flowInstanceId == 0 && flowId > 0)
            {
                flowDesigner.OpenFlow(flowId);
            }
        }
    }
}
