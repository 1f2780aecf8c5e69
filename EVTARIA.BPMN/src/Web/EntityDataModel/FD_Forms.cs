using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only member of the generated FD_Forms: the business entities an office binding of a
    /// form can fill (loaded once by the form settings).
    /// </summary>
    public partial class FD_Forms
    {
        public static IEnumerable<MD_Entity> Entities { get; set; }
    }
}
