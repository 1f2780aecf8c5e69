/*
 * Runs raw SQL against simple lookup tables that have ID, Name, Description, Forbidden and
 * ParentID columns, and checks table names against MD_Entity before use. InsertData, UpdateData
 * and DeleteData each resolve the table through GetTableName and run one store command at once.
 * Each then queues a Sys_UserLog entry through UserLogMan.AddLog on the same context, and that
 * entry is stored only when the caller later saves the context. GetData reads the enabled rows of
 * the table registered under an entity ID, with an optional parent filter, and GetDrilldownData
 * turns that list into a JSON array string.
 */
namespace EVTARIA.BPMN.Web.DAO
{
    using EVTARIA.BPMN.Enum;
    using EVTARIA.BPMN.Web.Common;
    using EVTARIA.BPMN.Web.EntityDataModel;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// 适用于系统辅助数据，如部门职务类型的通用数据库操作
    /// </summary>
    public class AssistantData
    {
        #region 对模型类库的调用

        /// <summary>
        /// 获取在MD_Entity中登记的表名
        /// </summary>
        private static string GetTableName(Entities objContext, string tableName)
        {
            // The lookup is an exact match on TableName, so an unregistered name returns no row. A
            // null tableName is sent as an empty string, so the parameter always carries a value.
            string name = objContext.ExecuteStoreQuery<string>("SELECT TableName FROM MD_Entity WHERE TableName=@name",
                new SqlParameter("@name", tableName ?? string.Empty))
                .FirstOrDefault();
            // A missing or empty result throws here, before any SQL built from the name can run in
            // InsertData, UpdateData or DeleteData.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Table is not defined in MD_Entity.", "tableName");
            }
            return name;
        }

        /// <summary>
        /// 添加一条数据
        /// </summary>
        public static void InsertData(Entities objContext, AssistantDataEntity data)
        {
            // Forbidden is written as the literal 1 or 0, and ParentID as its integer text or the
            // keyword NULL; only Name and Description are sent as parameters. Example: Forbidden
            // true and no ParentID give values(@name,@description,1,NULL).
            objContext.ExecuteStoreCommand(string.Format(
                "insert into {0}(Name, Description, Forbidden, ParentID) values(@name,@description,{1},{2})", GetTableName(objContext, data.TableName),
                    data.Forbidden ? 1 : 0, !data.ParentID.HasValue ? "NULL" : data.ParentID.Value.ToString()),
                new SqlParameter("@name", data.Name),
                // 因为各数据库表均设置放在Description不为null的限制，因此这里要作处理
                new SqlParameter("@description", string.IsNullOrWhiteSpace(data.Description) ? string.Empty : data.Description));
            // 记录操作日志
            UserLogMan.AddLog(data.TableName, data.Name, objContext, (int)OperationType.Insert);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void UpdateData(Entities objContext, AssistantDataEntity data)
        {
            // Uses the same literal scheme as InsertData, with the row matched by data.ID. The
            // affected row count is not checked, so an ID with no row changes nothing and raises
            // no error.
            objContext.ExecuteStoreCommand(string.Format(
                "update {0} set Name=@name, Description=@description, Forbidden={1}, ParentID={2} where ID={3}",
                    GetTableName(objContext, data.TableName), data.Forbidden ? 1 : 0,
                    !data.ParentID.HasValue ? "NULL" : data.ParentID.Value.ToString(), data.ID),
                new SqlParameter("@name", data.Name),
                new SqlParameter("@description", string.IsNullOrWhiteSpace(data.Description) ? string.Empty : data.Description));
            // 记录操作日志
            UserLogMan.AddLog(data.TableName, data.Name, objContext, (int)OperationType.Update);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void DeleteData(Entities objContext, AssistantDataEntity data)
        {
            // Only ID selects the row; Name is used just for the log entry text.
            objContext.ExecuteStoreCommand(string.Format("delete {0} where ID={1}", GetTableName(objContext, data.TableName), data.ID));
            // 记录操作日志
            UserLogMan.AddLog(data.TableName, data.Name, objContext, (int)OperationType.Delete);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="objContext">对象Context</param>
        /// <param name="entityId">实体类ID</param>
        public static List<OtherEntity.NumberNameEntity> GetData(Entities objContext, int entityId)
        {
            // A parentId of 0 means no ParentID filter, so every row with Forbidden 0 is returned.
            return GetData(objContext, entityId, 0);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="objContext">对象Context</param>
        /// <param name="entityId">实体类ID</param>
        /// <param name="parentId">父ID</param>
        private static List<OtherEntity.NumberNameEntity> GetData(Entities objContext, int entityId, int parentId)
        {
            // Here the table is found by MD_Entity.ID rather than by name, and an unknown ID
            // raises no exception.
            string tableName = objContext.ExecuteStoreQuery<string>("SELECT TableName FROM MD_Entity WHERE ID=@id",
                new SqlParameter("@id", entityId))
                .FirstOrDefault();
            if (tableName != null)
            {
                // Number is selected as an empty string so each row maps onto NumberNameEntity. A
                // nonzero parentId appends a filter, e.g. parentId 5 gives "where Forbidden = 0
                // and ParentID = 5".
                return
                     objContext.ExecuteStoreQuery<OtherEntity.NumberNameEntity>(
                     string.Format("SELECT ID, Name, '' as Number FROM {0} where Forbidden = 0 {1}", tableName,
                     parentId == 0 ? string.Empty : " and ParentID = " + parentId))
                     .ToList();
            }
            // An unknown entity ID gives null, not an empty list, so callers must check for null.
            return null;
        }

        /// <summary>
        /// 获取钻取数据的Json字符串用于控件处理
        /// </summary>
        public static string GetDrilldownData(int entityId, int parentId)
        {
            // Opens a new Entities context and calls the private overload so that parentId is
            // applied.
            List<OtherEntity.NumberNameEntity> data = AssistantData.GetData(new Entities(), entityId, parentId);
            if (data == null || data.Count == 0)
            {
                // No rows give an empty string, not "[]".
                return string.Empty;
            }
            StringBuilder str = new StringBuilder("[");
            foreach (OtherEntity.NumberNameEntity item in data)
            {
                // Each item is written as {"ID":n,"Name":"..."} followed by a comma, with Name
                // passed through CommonHelper.EncodeJSON.
                str.Append("{\"ID\":");
                str.Append(item.ID);
                str.Append(",\"Name\":\"");
                str.Append(CommonHelper.EncodeJSON(item.Name));
                str.Append("\"},");
            }
            // Drops the comma after the last item; the empty case has already returned, so at
            // least one comma is present. Example: two items give
            // [{"ID":1,"Name":"A"},{"ID":2,"Name":"B"}].
            str.Length -= 1;
            str.Append("]");

            return str.ToString();
        }

        #endregion
    }
}
