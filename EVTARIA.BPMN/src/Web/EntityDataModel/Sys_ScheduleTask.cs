using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated Sys_ScheduleTask: what a scheduled task chooses from,
    /// loaded by the task list: the released flows it starts and the schedules it runs on.
    /// </summary>
    public partial class Sys_ScheduleTask
    {
        public static IEnumerable<FM_Flow> Flows { get; set; }

        public static IEnumerable<Sys_ScheduleSetting> Schedules { get; set; }

        public IEnumerable<FM_Flow> FlowList
        {
            get { return Flows; }
        }

        public IEnumerable<Sys_ScheduleSetting> ScheduleList
        {
            get { return Schedules; }
        }
    }
}
