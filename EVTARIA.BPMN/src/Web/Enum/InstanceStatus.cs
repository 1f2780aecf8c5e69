using System;

namespace EVTARIA.BPMN.Web.Enum
{
    /// <summary>
    /// State of a process instance; the explicit numbers fix each state's value.
    /// </summary>
    public enum InstanceStatus
    {
        /// <summary>
        /// 未起动
        /// </summary>
        NotStart = 0,
        /// <summary>
        /// 进行中
        /// </summary>
        Ongoing = 1,

        /// <summary>
        /// 跳过
        /// </summary>
        Skip = 2,

        /// <summary>
        /// 中止
        /// </summary>
        Terminated = 3,

        /// <summary>
        /// 完毕
        /// </summary>
        Finished = 4,

        /// <summary>
        /// 阻隔
        /// </summary>
        Pending= 5,

        /// <summary>
        /// 否决
        /// </summary>
        Rejected=6,


        /// <summary>
        /// 等待活动实例
        /// </summary>
        Wait = 7
    }
}
