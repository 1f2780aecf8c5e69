using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated FD_ControlColumn: the fields of the form's entity (set
    /// by the form settings), which a control is bound to.
    /// </summary>
    public partial class FD_ControlColumn
    {
        public static IEnumerable<MD_EntityColumns> Columns { get; set; }

        public IEnumerable<MD_EntityColumns> EntityColumns
        {
            get { return Columns; }
        }
    }
}
