using System.Windows.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Opened by the host page (target "ActivitySelector") to pick a step of a running flow: the
    /// instance's diagram in selection mode. A step chosen is handed to the page's SelectActivity
    /// function; when choosing where to send the task back (isRollback) only steps already run
    /// qualify, otherwise only steps not run yet, never the current step.
    /// </summary>
    public partial class SelectActivity : UserControl
    {
        public SelectActivity(int instanceId, int activityId, bool isRollback)
        {
            InitializeComponent();
            flowDesigner.FlowStatus = FlowStatus.ForSelect;
            flowDesigner.ActivityID = activityId;
            flowDesigner.IsRollbackSelector = isRollback;
            flowDesigner.SetEnviropment(new EntityContext(), null, instanceId);
        }
    }
}
