using System;

namespace EVTARIA.BPMN.Web.Enum
{
    /// <summary>
    /// 实例状态枚举
    /// </summary>
    public enum InstanceStatus
    {
        /// <summary>
        /// No values are given, so the order fixes the stored numbers, starting at 0 for NotStart.
        /// </summary>
        NotStart,
        Ongoing,
        Skip,
        Terminated,
        Finished,
        Pending,
        Rejected,
        Wait
    }
}
