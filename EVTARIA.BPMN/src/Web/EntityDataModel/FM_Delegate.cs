using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated FM_Delegate: the flow groups and flows a delegation can
    /// name (ID 0 "All" first), which MyDelegates fills from the user's released flows.
    /// </summary>
    public partial class FM_Delegate
    {
        public static List<MD_EntityGroup> FlowGroups { get; set; }

        public static List<FM_Flow> AllFlows { get; set; }
    }
}
