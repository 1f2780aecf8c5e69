using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only member of the generated FM_Elements: the outside database connections (the flow
    /// list binds the context's set here), which an adapter step chooses from.
    /// </summary>
    public partial class FM_Elements
    {
        public static IEnumerable<FM_DBConnection> DBConnections { get; set; }
    }
}
