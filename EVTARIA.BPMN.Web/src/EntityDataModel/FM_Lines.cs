using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.Common;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    public partial class FM_Lines
    {
        /// <summary>
        /// Whether the flow may take this line: its condition and its method, where set, hold.
        /// </summary>
        internal bool IsMatchConditon(FM_FlowInstance fi)
        {
            return EvaluateCondition(fi, Condition, MethodName);
        }

        /// <summary>
        /// A condition is an expression over the form's fields (##Entity.Field##) that must come
        /// out true; a method is a trigger event, called with the flow instance, that must return
        /// true. What is not set does not hold the flow back.
        /// </summary>
        public static bool EvaluateCondition(FM_FlowInstance fi, string condition, string methodName)
        {
            if (!string.IsNullOrWhiteSpace(condition)
                && !CalculateHelper.IsTrue(CalculateHelper.GetCalculatedValue(FlowUtil.EntityOjbContext, condition, fi, true)))
            {
                return false;
            }
            return string.IsNullOrWhiteSpace(methodName) || TriggerEventHelper.Execute(fi.ObjContext, methodName, fi) as bool? == true;
        }
    }
}
