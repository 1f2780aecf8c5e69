using System.Linq;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.Service
{
    /// <summary>
    /// 等待活动处理: a wait step that found its condition false when it started holds its flow
    /// (FM_Elements.NeedFinish); each pass tries the condition and method of its wait property
    /// again, as the user who moved the flow there, and a step whose condition now holds finishes
    /// and lets the flow go on.
    /// </summary>
    class WaitActivityHandle
    {
        public static void Handle()
        {
            Entities objContext = new Entities();
            int running = (int)InstanceStatus.Ongoing;
            int wait = (int)ActivityType.Wait;
            var ais = objContext.FM_ActivityInstance.Where(a => a.State == running && a.FM_Elements.ElementType == wait && a.FM_FlowInstance.State == running).ToList();
            foreach (FM_ActivityInstance ai in ais)
            {
                FM_WaitActivityProp prop = ai.FM_Elements.FM_WaitActivityProp.FirstOrDefault();
                FM_FlowInstance fi = ai.FM_FlowInstance;
                fi.ObjContext = objContext;
                fi.CurrentUser = ai.UpdateUserID;
                if (prop == null || FM_Lines.EvaluateCondition(fi, prop.Condition, prop.MethodName))
                {
                    ai.FM_Elements.Finish(fi, ai);
                    fi.UpdateState();
                }
            }
            objContext.SaveChanges();
        }
    }
}
