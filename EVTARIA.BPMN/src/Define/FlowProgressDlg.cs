/*
 * Child window that hands the context and a flow instance id to its flowDesigner control, passing
 * null for the middle argument.
 */
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.Define
{
    public partial class FlowProgressDlg : ChildWindowEx
    {
        public FlowProgressDlg(EntityContext objContext, int flowInstanceId)
        {
            InitializeComponent();
            flowDesigner.SetEnviropment(objContext, null, flowInstanceId);
        }

    }
}
