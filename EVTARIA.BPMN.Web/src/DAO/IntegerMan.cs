/*
 * Lists the tables of entities that have a column whose DataType equals the entity ID of a flow's
 * form, each name followed by a \x0C separator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;

using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class IntegerMan
    {
        internal static string GetChildTables(Entities objContext, int flowId)
        {
            // Throws when no flow has this ID, because FirstOrDefault then yields null.
            int entityId = objContext.FM_Flow.FirstOrDefault(f => f.ID == flowId).FD_Forms.EntityID;

            string sql = "select TableName from MD_Entity where ID in ( select distinct EntityID from MD_EntityColumns where DataType = @EID)";
            DbParameter param = new SqlParameter("@EID", entityId);
            List<string> tables = objContext.ExecuteStoreQuery<string>(sql, param).ToList();

            string tablesName = string.Empty;
            foreach (var table in tables)
            {
                tablesName += table + '\x0C';
            }

            return tablesName;
        }
    }
}
