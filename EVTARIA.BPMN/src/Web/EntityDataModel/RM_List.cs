using System.Collections.Generic;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// Client-only members of the generated RM_List: what the list editors choose from, loaded by
    /// the list design screen: the business entities (a single list's main table), the tree
    /// entities (a tree list's tree) and the single lists (a master-child list's parts).
    /// </summary>
    public partial class RM_List
    {
        public static IEnumerable<MD_Entity> MD_Entities { get; set; }

        public static IEnumerable<MD_Entity> MD_TreeEntities { get; set; }

        public static IEnumerable<NumberNameEntity> AllSingleLists { get; set; }

        public IEnumerable<MD_Entity> Entities
        {
            get { return MD_Entities; }
        }

        public IEnumerable<MD_Entity> TreeEntities
        {
            get { return MD_TreeEntities; }
        }

        public IEnumerable<NumberNameEntity> SingleLists
        {
            get { return AllSingleLists; }
        }
    }
}
