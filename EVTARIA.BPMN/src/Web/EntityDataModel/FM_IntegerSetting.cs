using System.Collections.Generic;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated FM_IntegerSetting: what a setting chooses from, loaded
    /// by the settings list: the defined flows (and their "number - name" texts), the database
    /// connections and the schedules.
    /// </summary>
    public partial class FM_IntegerSetting
    {
        public static IEnumerable<NumberNameEntity> FM_Flows { get; set; }

        public static IEnumerable<string> Flows { get; set; }

        public static IEnumerable<FM_DBConnection> Conns { get; set; }

        public static IEnumerable<Sys_ScheduleSetting> Schedules { get; set; }

        public IEnumerable<NumberNameEntity> FlowList
        {
            get { return FM_Flows; }
        }

        public IEnumerable<FM_DBConnection> ConnList
        {
            get { return Conns; }
        }
    }
}
