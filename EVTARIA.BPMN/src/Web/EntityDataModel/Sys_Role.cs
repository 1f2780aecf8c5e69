using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated Sys_Role: RoleEdit's field-control settings per list ID
    /// while the role is edited, in the server's two layouts (ColumnVisible): FullFieldControls as
    /// ReadFieldControl returns them, FieldControls as DoSaveFieldControl takes them.
    /// </summary>
    public partial class Sys_Role
    {
        public Dictionary<int, string> FullFieldControls { get; set; }

        public Dictionary<int, string> FieldControls { get; set; }
    }
}
