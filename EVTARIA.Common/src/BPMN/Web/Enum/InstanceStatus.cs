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
        Wait,
        Rollback,

        // Names the engine and the pages use for the same states.
        Inactive = NotStart,
        Start = Ongoing,
        Doing = Ongoing,
        Normal = Ongoing,
        Running = Ongoing,
        Skipped = Skip,
        Resolved = Finished,
        Finihed = Finished,
        Completed = Finished,
        Suspend = Pending,
        Suspended = Pending,
        Reject = Rejected,
        Waiting = Wait
    }
}
