/*
 * Records user activity as Sys_UserLog entities and reads the log back. Writes go through
 * AddObject on the caller's Entities context, so nothing is stored until that context is saved.
 * Login entries are added only when the cached _recordLogin setting is true, while the
 * string-based AddLog adds an entry on every call. The ChangeSetEntry overload filters entries and
 * then calls that string-based AddLog, which builds the Detail text from a resource prefix and the
 * quoted content. GetData reads the log through ADO.NET and maps each row into a Sys_UserLog by
 * hand.
 */
namespace EVTARIA.BPMN.Web.DAO
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Net;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Data.Objects.DataClasses;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Enum;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.AppGlobalResources;
    using System.ServiceModel.DomainServices.Server;

    /// <summary>
    /// 提供用户日志服务的方法
    /// </summary>
    public static class UserLogMan
    {
        // 是否记录用户登录日志，缓存以提高性能
        private static bool? _recordLogin = null;

        /// <summary>
        /// 加载系统设置
        /// </summary>
        private static void LoadSetting(Entities objContext)
        {
            // 读取是否记录用户登录日志设置
            if (_recordLogin == null)
            {
                // 读取profileId=57的设置，因为自己无法再添加记录，故用硬编码
                Sys_Profile profile = objContext.Sys_Profile.FirstOrDefault(p => p.ID == 57);
                // If profile 57 is missing, _recordLogin stays null, so the query runs again on
                // every call and login logging counts as off. Once set, the value stays in the
                // static field for the life of the process, so a later change to the setting is
                // not picked up.
                if (profile != null)
                {
                    // Only the exact text "1" turns login logging on; any other value caches
                    // false.
                    _recordLogin = profile.Value == "1";
                }
            }
        }

        /// <summary>
        /// 获取用户日志数据
        /// </summary>
        /// <param name="connection">数据库连接，使用此方法是为了经过Entity的封装</param>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        internal static EntityCollection<Sys_UserLog> GetData(DbConnection connection, string condition)
        {
            // 考虑到有时Entity似乎存在缓存导致没有最新数据，所以这里使用ADO.NET
            using (SqlConnection conn = new SqlConnection(((System.Data.EntityClient.EntityConnection)connection).StoreConnection.ConnectionString))
            {
                conn.Open();
                // {0} becomes "top 200" when no condition is given, which limits the unfiltered
                // list to the 200 newest entries. {1} is inserted verbatim between the joins and
                // the order by, so a condition must be SQL valid in that position, such as a where
                // clause. The inner join drops log rows whose user is not in Sys_User, and the
                // left join keeps rows whose table is not in MD_Entity.
                string strSQL = @"select {0} l.*, u.Name as UserName, e.Name as EntityName from Sys_UserLog l
inner join Sys_User u on l.UserID = u.ID
left join MD_Entity e on l.EntityTable = e.TableName
{1}
order by l.OccurTime desc";
                SqlDataAdapter da = new SqlDataAdapter(
                    string.Format(strSQL, string.IsNullOrEmpty(condition) ? "top 200" : string.Empty, condition), conn);
                DataTable dt = new DataTable();
                da.Fill(dt);
                EntityCollection<Sys_UserLog> logs = new EntityCollection<Sys_UserLog>();
                foreach (DataRow row in dt.Rows)
                {
                    // EntityTable stays null for DBNull so the EntityName fallback below can tell
                    // the difference.
                    string entityTable = row["EntityTable"] == DBNull.Value ? null : (string)row["EntityTable"];
                    // ID, UserID, UserName, Operation and OccurTime are cast directly, so a DBNull
                    // in any of them throws; Detail and Machine fall back to empty strings.
                    // EntityName uses the joined MD_Entity name when there is one. Otherwise it
                    // uses a resource string for the MD_Entity and MD_EntityGroup tables
                    // themselves, and null for any other table.
                    logs.Add(new Sys_UserLog
                        {
                            ID = (int)row["ID"],
                            UserID = (int)row["UserID"],
                            UserName = (string)row["UserName"],
                            Detail = row["Detail"] == DBNull.Value ? string.Empty : (string)row["Detail"],
                            Operation = (int)row["Operation"],
                            OccurTime = (DateTime)row["OccurTime"],
                            Machine = row["Machine"] == DBNull.Value ? string.Empty : (string)row["Machine"],
                            EntityTable = entityTable,
                            // 数据库有默认值控制，所以只要为null就是空数据
                            EntityName = row["EntityName"] == DBNull.Value ?
                                    (entityTable == null ? null :
                                        (entityTable == "MD_Entity" ? MainResource.FormDesigner_15 :
                                            (entityTable == "MD_EntityGroup" ? MainResource.UserLogMan_1 : null))) :
                                    (string)row["EntityName"]
                        });
                }

                // The collection is built outside any context, and the using block closes the
                // connection on return.
                return logs;
            }
        }

        #region 对外使用的方法

        /// <summary>
        /// 添加用户登录日志
        /// </summary>
        internal static bool AddUserLoginLog(Entities objContext, int userId)
        {
            // 初始化设置
            LoadSetting(objContext);

            // 记录
            if (_recordLogin == true)
            {
                // Machine is the client host taken from the request, or the server's own host name
                // when there is no HTTP context.
                objContext.Sys_UserLog.AddObject(
                    new Sys_UserLog
                    {
                        UserID = userId,
                        Operation = (int)OperationType.Login,
                        Machine = HttpContext.Current == null ? Dns.GetHostName() : HttpContext.Current.Request.UserHostName,
                        OccurTime = DateTime.Now
                    });
            }
            // Returns whether an entry was queued; the caller must still save objContext for it to
            // be stored.
            return _recordLogin == true;
        }

        /// <summary>
        /// 添加用户操作实体类日志
        /// </summary>
        internal static void AddLog(ChangeSetEntry entry, Entities objContext)
        {
            // 插入和修改操作不要接受传入的参数，始终自动确定
            int operation = (int)entry.Operation;
            // 采用此种判断方式
            if (operation >= (int)OperationType.Insert && operation <= (int)OperationType.Delete)
            {
                // The table name logged is the entity's CLR type name. The content is its ToString
                // text, and an entity whose ToString returns its full type name, as the default
                // Object.ToString does, is not logged.
                Type t = entry.Entity.GetType();
                // 类型全名
                string content = entry.Entity.ToString();
                // 因为其它地方如类别使用树形表类型时用法比较怪异，设计上有问题，因此采用这种不太严格的方式来判断是否为树形表，如果设计有问题，则后面可能需要修改
                // 多处记录日志的地方都使用这个判断
                if (content != t.FullName)
                {
                    AddLog(t.Name, content, objContext, operation);
                }
            }
        }

        /// <summary>
        /// 添加用户操作实体类日志
        /// </summary>
        /// <param name="operation">操作类型：2新增、3修改、4删除</param>
        internal static void AddLog(string tableName, string content, Entities objContext, int operation)
        {
            // 无论是否记录登录日志，但永远记录用户操作，因为默认设置会生成Log数据
            Sys_UserLog log = new Sys_UserLog
                {
                    Operation = operation,
                    UserID = SessionHelper.CurrentUser.ID,
                    Machine = HttpContext.Current == null ? Dns.GetHostName() : HttpContext.Current.Request.UserHostName,
                    OccurTime = DateTime.Now
                };
            // Any operation other than Insert or Update, including unrecognised values, gets the
            // delete prefix.
            string desc;
            switch ((OperationType)operation)
            {
                case OperationType.Insert:
                    desc = MainResource.UserLogMan_2 + "\"{0}\"";
                    break;
                case OperationType.Update:
                    desc = MainResource.UserLogMan_3 + "\"{0}\"";
                    break;
                case OperationType.Delete:
                default:
                    desc = MainResource.UserLogMan_4 + "\"{0}\"";
                    break;
            }
            // The content is placed in double quotes after the prefix, e.g. content Sales gives
            // the prefix followed by "Sales".
            log.Detail = string.Format(desc, content);

            log.EntityTable = tableName;
            // The entry is only queued on the caller's context. SessionHelper.CurrentUser must be
            // set when this runs, because its ID is read above.
            objContext.Sys_UserLog.AddObject(log);
        }
        #endregion
    }
}
