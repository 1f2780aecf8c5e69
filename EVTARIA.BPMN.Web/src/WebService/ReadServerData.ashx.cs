/*
 * Answers a search with JSON: up to twenty ID/Name rows for an entity, with the query built from
 * that entity's column metadata. ProcessRequest maps the dt code to an entity ID and asks GetSql
 * for a query. GetSql returns a cached template or has BuildSql build one, then AppendRightFilter
 * adds a clause for the current user on each call. The template keeps '#' for the search text and
 * '~' for the ID clause, and ProcessRequest fills both in.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Script.Serialization;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Web.Common;
using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.WebService
{
    public class ReadServerData : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Used only when there is no HttpContext. Each web request instead gets its own context,
        /// stored in HttpContext.Items.
        /// </summary>
        [ThreadStatic]
        private static EntityDesignEntities _objContext = null;
        private const string ContextItemKey = "ReadServerData.ObjContext";
        public static EntityDesignEntities ObjContext
        {
            get
            {
                HttpContext httpContext = HttpContext.Current;
                if (httpContext != null)
                {
                    // Created on first use in a request and reused by later calls in that request,
                    // including BuildSql's metadata query.
                    EntityDesignEntities requestContext = httpContext.Items[ContextItemKey] as EntityDesignEntities;
                    if (requestContext == null)
                    {
                        requestContext = new EntityDesignEntities();
                        httpContext.Items[ContextItemKey] = requestContext;
                    }
                    return requestContext;
                }
                if (_objContext == null)
                {
                    _objContext = new EntityDesignEntities();
                }
                return _objContext;
            }
        }

        /// <summary>
        /// 重置上下文，确保新数据。
        /// </summary>
        public static void ResetContext()
        {
            // Clears both the thread's context and the request's context, so the next ObjContext
            // read creates a new one.
            _objContext = null;
            if (HttpContext.Current != null)
            {
                HttpContext.Current.Items.Remove(ContextItemKey);
            }
        }

        /// <summary>
        /// Query templates keyed by entity ID and shared by all requests for the life of the
        /// process.
        /// </summary>
        private static Dictionary<int, string> _sqls = new Dictionary<int, string>();

        public void ProcessRequest(HttpContext context)
        {
            string text = context.Request["s"];
            string entityIdString = context.Request["dt"];
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(entityIdString))
            {
                // With no search text or no entity code, the response body stays empty.
                return;
            }
            // A record asked for by its ID alone: the ID goes to the query as a parameter.
            string id = context.Request["id"];
            // When id is blank, '~' is replaced by nothing and @id is still passed as 0.
            string filter = string.IsNullOrWhiteSpace(id) ? string.Empty : " and ID=@id";

            context.Response.ContentType = "application/json";
            context.Response.Buffer = true;

            // Codes 1, 2 and 3 become entity IDs 27, 20 and 26. Any other number is used as the
            // entity ID as it is.
            int eId = int.Parse(entityIdString);
            if (eId == 1)
            {
                eId = 27;
            }
            else if (eId == 2)
            {
                eId = 20;
            }
            else if (eId == 3)
            {
                eId = 26;
            }
            string sql = GetSql(eId);
            // An empty query means the entity has no key columns, so nothing is written.
            if (sql.Length > 0)
            {
                // Quotes in the search text are doubled before it replaces '#'. For example,
                // O'Neil with key column Name gives Name like '%O''Neil%'.
                List<NumberNameEntity> results = ObjContext.ExecuteStoreQuery<NumberNameEntity>(sql.Replace("#", text.Replace("'", "''")).Replace("~", filter),
                    new System.Data.SqlClient.SqlParameter("@id", filter.Length > 0 ? int.Parse(id) : 0)).ToList();

                // 向客户端写入数据。
                JavaScriptSerializer jss = new JavaScriptSerializer();
                string jsonStr = jss.Serialize(results);
                context.Response.Write(jsonStr);
            }
        }

        /// <summary>
        /// 得到查询语句，用于快速查询。没有则创建。
        /// </summary>
        internal static string GetSql(int entityId)
        {
            // Cached templates still go through AppendRightFilter, because that clause depends on
            // the session user.
            if (_sqls.ContainsKey(entityId))
            {
                return AppendRightFilter(entityId, _sqls[entityId]);
            }
            return BuildSql(entityId);
        }

        private static string BuildSql(int entityId)
        {
            string sql = string.Empty;
            var keys = from c in ObjContext.MD_EntityColumns
                       where c.IsKeyCol && c.EntityID == entityId
                       orderby c.FieldOrder
                       select c;
            if (keys.Count() > 0)
            {
                string filter = string.Empty;
                var entity = keys.First().MD_Entity;
                var table = entity.TableName;
                bool addDisable = (entity.Type == EVTARIA.BPMN.Define.Enum.EntityType.Option || entityId == 20 || entityId == 26);
                foreach (var item in keys)
                {
                    if (item.DataType == (int)EntityDefine.DataType.String || item.DataType == (int)EntityDefine.DataType.Memo)
                    {
                        if (item.DataType == (int)EntityDefine.DataType.String)
                        {
                            // String key columns are joined, in FieldOrder, into Name. For
                            // example, Code and Title give isnull(Code,'')+' - '+isnull(Title,'').
                            // Memo columns are searched but not shown.
                            sql += string.Format("{0}isnull({1},'')", sql == string.Empty ? string.Empty : "+' - '+", item.FieldName);
                        }
                        filter += (filter == string.Empty ? string.Empty : " or ") + item.FieldName + " like '%#%'";
                    }
                }
                // The table is aliased as its name plus '0'. Forbidden=0 is added for option
                // entities and for entities 20 and 26, and entity 27 excludes EmpType 4.
                sql = string.Format("select top 20 ID, {0} as Name, '0' as Number from {1} {1}0 where ({2}) {3} {4}~",
                    sql, table, filter, addDisable ? " and Forbidden=0 " : string.Empty, entityId == 27 ? " and EmpType != 4 " : string.Empty);
                lock (_sqls)
                {
                    // If another thread stored a template first, that one is kept.
                    if (!_sqls.ContainsKey(entityId))
                    {
                        _sqls.Add(entityId, sql);
                    }
                }
                // The rights clause is added after caching, so the cached template is the same for
                // every user.
                sql = AppendRightFilter(entityId, sql);
            }
            return sql;
        }

        private static string AppendRightFilter(int entityId, string sql)
        {
            // Only users with an ID above 1, and only entities 20, 26 and 27, are limited by
            // dbo.IsBelongToOrgs, each on a different column.
            if (SessionHelper.CurrentUser.ID > 1)
            {
                if (entityId == 20)
                {
                    sql = string.Format("{0} and dbo.IsBelongToOrgs(ID, ',{1}')=1", sql, SessionHelper.CurrentUserOrgs);
                }
                else if (entityId == 26)
                {
                    sql = string.Format("{0} and dbo.IsBelongToOrgs(OrganizationID, ',{1}')=1", sql, SessionHelper.CurrentUserOrgs);
                }
                else if (entityId == 27)
                {
                    sql = string.Format("{0} and dbo.IsBelongToOrgs(Organization, ',{1}')=1", sql, SessionHelper.CurrentUserOrgs);
                }
            }
            return sql;
        }

        public bool IsReusable
        {
            get
            {
                return true;
            }
        }
    }
}
