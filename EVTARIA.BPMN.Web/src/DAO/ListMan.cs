/*
 * Builds and runs raw SQL for configured list views (an RM_List and its RM_Columns), turns the
 * result rows into ListQueryDataEntity objects, and maintains the related configuration: cascading
 * record deletion, tree lookups, module permission rows and list copying. QueryData builds the
 * select clause one column at a time and collects left joins in a LeftJoinUtil list ordered by
 * dependency. It then appends the caller's condition, the organization filters from
 * AppendRightFilter and the list's FixCondition, pages the rows with ROW_NUMBER, and formats cells
 * through GetCellValue. The ref count argument picks one of three query shapes: one aggregate row,
 * a plain row listing, or a page window. Permission maintenance joins SQL fragments from
 * BuildInsertListFuncs and BuildUpdateListFunc into one batch for each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.SqlClient;
using EVTARIA.BPMN.Web.Common;
using System.Data;
using System.Reflection;
using System.Data.Common;
using System.Data.Objects.DataClasses;
using System.Web;
using EVTARIA.BPMN.Web.AppGlobalResources;
using System.Data.EntityClient;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Web.DAO
{
    internal static class ListMan
    {
        /// <summary>
        /// Alias of the ROW_NUMBER column in paged queries. The final filter compares against it,
        /// and the row mapper skips any result column whose name starts with this text.
        /// </summary>
        private const string SQLAutoNum = "SQLAutoNum";

        /// <summary>
        /// 查询一览表数据
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="listId"></param>
        /// <param name="condition"></param>
        /// <param name="count">=-1表示查询总记录条数；=0表示计算当前页及后续所有页记录数；&gt;0表示需要分页，表示计算出的总记录数</param>
        /// <param name="pageSize">=0表示无分页</param>
        /// <param name="bizId">查询指定记录</param>
        /// <returns></returns>
        internal static IEnumerable<ListQueryDataEntity> QueryData(Entities objContext, int listId, string condition, string order,
            ref int count, int pageSize = 0, int bizId = 0)
        {
            // The main table is aliased as its own name followed by 0 throughout the generated
            // SQL, so a main table Orders becomes Orders0.
            RM_List mainList = CacheUtil.GetList(objContext, listId);

            //SQL Server 2000 不支持ROW_NUMBER() Over() 来分页，也不支持with递归语句。
            StringBuilder sqlQueryData = new StringBuilder();
            // With count -1 the query returns one aggregate row: its ID column holds the count of
            // main rows, and each column is wrapped in the aggregate from GetStaticFunc.
            if (count == -1)
            {
                // This replaces the builder outright, which is equivalent to appending here
                // because the builder is still empty.
                sqlQueryData = new StringBuilder(string.Format("select count({0}0.ID) as ID,", mainList.MainTableName));
            }
            else if (count == 0)
            {
                sqlQueryData.AppendFormat("select {0}0.ID,", mainList.MainTableName);
            }
            else
            {
                // For count > 0 the inner select takes only the first count rows (top count). It
                // adds a constant 0 column for ROW_NUMBER to order by, and the closing filter
                // appended at the end keeps the rows numbered above count - pageSize.
                sqlQueryData.AppendFormat("select * from( select ROW_NUMBER() over (order by {0}0) as {0}, * from (select top {1}  0 as {0}0, {2}0.ID,",
                   SQLAutoNum, count, mainList.MainTableName);
            }
            // The literal marker 100$004 inside the condition signals that the caller joined the
            // flow table; further down the marker is replaced by the main table's MD_Entity ID.
            bool withFlowTable = condition.IndexOf("100$004") > -1;
            // Only row queries select the flow instance; the aggregate query has no such column
            // and the mapper reads its count instead.
            if (withFlowTable && count > -1)
            {
                sqlQueryData.Append("isnull(flow.FlowInstanceID,0) as FlowInstanceID,");
            }
            // Joins are kept distinct and ordered so that every alias is defined before another
            // join refers to it.
            List<LeftJoinUtil> leftJoins = new List<LeftJoinUtil>();
            // Next value slot number: selected columns are aliased V1, V2, … in FOrder order.
            int i = 1;
            // Maps a slot alias such as V3 to its column definition, so the mapper can format that
            // cell by DataType.
            Dictionary<string, RM_Columns> colDic = new Dictionary<string, RM_Columns>();//存放改造后的字段名与该字段对应实体字段。
            // Key is the join alias (table name + ColumnID) and value is the table name;
            // AppendRightFilter uses it to add organization restrictions.
            Dictionary<string, string> orgFilter = new Dictionary<string, string>();
            // When field controls exist for this list, only the columns named in them are
            // selected; every other column is skipped.
            List<RM_FieldControl> filterFields = UserMan.GetListFieldControl(objContext, listId);
            foreach (RM_Columns col in mainList.RM_Columns.OrderBy(c => c.FOrder))
            {
                // Org-role columns are recorded even when hidden, so the organization filter still
                // applies; ContainsKey drops repeated aliases.
                if (col.OrgRole && !orgFilter.ContainsKey(col.TableName + col.ColumnID))
                {
                    orgFilter.Add(col.TableName + col.ColumnID, col.TableName);
                }
                if (filterFields != null && filterFields.Count() > 0)
                {
                    // The column is hidden from this user. An org-role column from another table
                    // still gets its join, because the org filter refers to its alias.
                    if (filterFields.Count(f => f.ControlName == col.ColumnName) == 0)
                    {
                        if (col.OrgRole && string.IsNullOrWhiteSpace(col.CustomCol) && col.TableName != mainList.MainTableName)
                        {
                            new LeftJoinUtil() { LeftJoin = string.Format(" left join {0} {0}{1} on {0}{1}.[ID]={2}.[{3}]",
                                col.TableName, col.ColumnID, col.FTableName, col.FFieldName), FTableName = col.FTableName, TableName = col.TableName + col.ColumnID }.AddToList(leftJoins);
                        }
                        continue;
                    }
                }
                // A custom column is a SQL expression inserted verbatim instead of a table field.
                if (!string.IsNullOrWhiteSpace(col.CustomCol))
                {
                    // In aggregate mode a column whose StaticType has no function is left out, yet
                    // i still advances below. Slot numbers therefore match the row layout: with a
                    // SUM column and then a column with StaticType 9, only SUM(...) as V1 is
                    // emitted and the next column becomes V3.
                    if (count == -1)
                    {
                        string staticFunc = GetStaticFunc(col);
                        if (staticFunc != null)
                        {
                            sqlQueryData.AppendFormat("{0}({1}) as V{2},", staticFunc, col.CustomCol, i);
                            colDic.Add("V" + i, col);
                        }
                    }
                    else
                    {
                        sqlQueryData.AppendFormat("{0} as V{1},", col.CustomCol, i);
                        colDic.Add("V" + i, col);
                    }
                    i++;
                }
                else
                {
                    // The ID field gets no value slot because the main ID is already selected, but
                    // its table join is still added below.
                    if (col.FieldName != "ID")
                    {
                        if (count == -1)
                        {
                            string staticFunc = GetStaticFunc(col);
                            if (staticFunc != null)
                            {
                                sqlQueryData.AppendFormat("{0}({1}.[{2}]) as V{3},", staticFunc, col.TableName + col.ColumnID, col.FieldName, i);
                                colDic.Add("V" + i, col);
                            }
                        }
                        else
                        {
                            sqlQueryData.AppendFormat("{0}.[{1}] as V{2},", col.TableName + col.ColumnID, col.FieldName, i);
                            colDic.Add("V" + i, col);
                        }
                        i++;
                    }

                    //自定义列表中可能存在外连接表没有涉及的情况，SQLServer不会自动处理，这个地方就需要由程序来判断，
                    //如果不是一览表主表的字段，就需要该表的每个一览表列都需要外连接。
                    if (col.TableName != mainList.MainTableName)
                    {
                        // The alias joins the table name and ColumnID, so one table reached
                        // through two different columns gets two aliases; for example HR_Employee
                        // for ColumnID 7 becomes HR_Employee7.
                        LeftJoinUtil leftJoin = new LeftJoinUtil() { LeftJoin = string.Format(" left join {0} {0}{1} on {0}{1}.[ID]={2}.[{3}]",
                            col.TableName, col.ColumnID, col.FTableName, col.FFieldName), FTableName = col.FTableName, TableName = col.TableName + col.ColumnID };
                        leftJoin.AddToList(leftJoins);
                    }
                }
            }
            // Removes the trailing comma that every select item leaves behind.
            sqlQueryData.Length -= 1;
            if (withFlowTable)
            {
                if (count > -1)
                {
                    // Row queries append the resource text ListMan_1 right after the column list,
                    // ahead of the from clause.
                    sqlQueryData.Append(AppGlobalResources.MainResource.ListMan_1);
                }
                DbParameter dbPara = new SqlParameter("@tn", mainList.MainTableName);
                // First() requires an MD_Entity row for the main table; the query throws when
                // there is none.
                condition = condition.Replace("100$004",
                    objContext.ExecuteStoreQuery<int>("select ID from MD_Entity Where TableName=@tn", dbPara).First().ToString());
            }
            sqlQueryData.AppendFormat(" from {0} {0}0", mainList.MainTableName);
            // Joins are written in list order, which AddToList has already arranged by dependency.
            LeftJoinUtil.BuildLeftJoinPart(leftJoins, sqlQueryData);
            // The result is null for users with ID 1 or below; otherwise every clause in it starts
            // with " and ".
            StringBuilder rightFilter = AppendRightFilter(orgFilter);
            bool hasWhere;
            if (rightFilter != null && rightFilter.Length > 0)
            {
                if (string.IsNullOrWhiteSpace(condition))
                {
                    // Remove(0, 4) strips the leading " and" so the first clause can follow "
                    // where " instead.
                    condition = rightFilter.Remove(0, 4).Insert(0, " where ").ToString();
                }
                else if (withFlowTable)
                {
                    // With the flow table the condition is expected to contain flow.BizID, and
                    // only a "where" after that position counts. Without it the start index would
                    // be -1, which IndexOf rejects.
                    int ff = condition.IndexOf("flow.BizID");
                    if (condition.IndexOf("where", ff) > -1)
                    {
                        condition += rightFilter.ToString();
                    }
                    else
                    {
                        condition += rightFilter.Remove(0, 4).Insert(0, " where ").ToString();
                    }
                }
                else
                {
                    condition += rightFilter.ToString();
                }
                // hasWhere decides whether later clauses are joined with and or begin a new where.
                hasWhere = true;
            }
            else
            {
                if (withFlowTable)
                {
                    int f = condition.IndexOf("flow.BizID");
                    hasWhere = condition.IndexOf("where", f) > -1;
                }
                else
                {
                    //条件表达式中，前后都不为空（即条件表达式才为空）时才能执行and
                    hasWhere = !string.IsNullOrWhiteSpace(condition);
                }
            }
            sqlQueryData.Append(condition);
            if (!string.IsNullOrWhiteSpace(mainList.FixCondition))
            {
                // Placeholders in FixCondition: @@UserID@@ becomes the current user's ID and
                // @@CurDate@@ becomes the SQL getdate() call.
                string userTableSeq = mainList.FixCondition.Replace("@@UserID@@", SessionHelper.CurrentUser.ID.ToString()).Replace("@@CurDate@@", "getdate()");
                if (hasWhere)
                {
                    sqlQueryData.AppendFormat(" and ({0})", userTableSeq);
                }
                else
                {
                    // When there is no where clause yet, a FixCondition starting with "inner join"
                    // is appended as a join, and hasWhere stays false.
                    if (userTableSeq.Trim().StartsWith("inner join"))
                    {
                        sqlQueryData.Append(userTableSeq);
                    }
                    else
                    {
                        sqlQueryData.AppendFormat(" where {0}", userTableSeq);
                        hasWhere = true;
                    }
                }
            }
            // The aggregate query takes no record filter, ordering or paging.
            if (count > -1)
            {
                // For a single record no ordering is applied; in paged mode the wrapper is closed
                // without a row-number filter.
                if (bizId > 0)
                {
                    sqlQueryData.AppendFormat(hasWhere ? " and {0}0.ID={1}" : " where {0}0.ID={1}", mainList.MainTableName, bizId);
                    if (count > 0)
                    {
                        sqlQueryData.Append(") b) a");
                    }
                }
                else
                {
                    // The caller's order text wins, and the list's DefaultOrder is used only when
                    // it is empty.
                    if (!string.IsNullOrEmpty(order))
                    {
                        sqlQueryData.AppendFormat(" order by {0}", order);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(mainList.DefaultOrder))
                        {
                            sqlQueryData.AppendFormat(" order by {0}", mainList.DefaultOrder);
                        }
                    }

                    if (count > 0)
                    {
                        // Example: page index 2 with size 20 gives count 60, so rows 41 to 60
                        // survive the filter a.SQLAutoNum > 40.
                        sqlQueryData.AppendFormat(") b) a where a.{0} > {1}", SQLAutoNum, count - pageSize);
                    }
                }
            }

            // The query runs on its own SqlConnection, opened from the Entity Framework store
            // connection string rather than through the context.
            using (SqlConnection conn = new SqlConnection(((EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
            {
                conn.Open();
                using (SqlCommand comm = new SqlCommand(sqlQueryData.ToString(), conn))
                using (SqlDataAdapter da = new SqlDataAdapter(comm))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    List<ListQueryDataEntity> ret = new List<ListQueryDataEntity>();
                    Type t = typeof(ListQueryDataEntity);
                    IEnumerable<RM_Columns> cols = mainList.RM_Columns.Where(c => c.FieldName != "ID").OrderBy(c => c.FOrder);
                    foreach (DataRow row in dt.Rows)
                    {
                        int j = 1;
                        // In aggregate mode the ID column holds the count, so the item's ID is set
                        // to 0.
                        ListQueryDataEntity item = new ListQueryDataEntity()
                        {
                            ID = (count == -1 ? 0 : (int)row["ID"])
                        };
                        if (count > -1 && withFlowTable != false)
                        {
                            item.FlowInstanceID = (int)row["FlowInstanceID"];
                        }
                        else if (count == -1)
                        {
                            // The aggregate row's count is reported through FlowInstanceID.
                            item.FlowInstanceID = (int)row["ID"];
                        }
                        // Result columns arrive in select order. j counts the value slots it has
                        // seen, and only slots below i, the next unused number, are formatted
                        // through colDic.
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (column.ColumnName != "ID" && column.ColumnName != "FlowInstanceID" && !column.ColumnName.StartsWith("SQLAutoNum"))
                            {
                                //一览表数据库实体没有绑定的列用来作为备用。
                                if (j < i)
                                {
                                    if (colDic.ContainsKey(column.ColumnName))
                                    {
                                        // A DBNull cell becomes null; binary cells hold real data
                                        // only when a single record is requested (bizId > 0).
                                        t.GetProperty(column.ColumnName).SetValue(item, row[column.ColumnName] is DBNull ? null : GetCellValue(colDic[column.ColumnName], row[column.ColumnName], bizId > 0), null);
                                    }
                                    j++;
                                }
                                else
                                {
                                    // Columns beyond the numbered slots are copied into property
                                    // V{j} without formatting.
                                    t.GetProperty("V" + j).SetValue(item, row[column.ColumnName], null);
                                }
                            }
                            // Scanning stops once j passes 55, so no property beyond that slot
                            // number is looked up.
                            if (j > 55)
                            {
                                break;
                            }
                        }
                        ret.Add(item);
                    }
                    return ret.AsEnumerable();
                }
            }
        }

        /// <summary>
        /// Returns null for users whose ID is 1 or below, meaning no restriction. Otherwise it
        /// builds one " and dbo.IsBelongToOrgs(...)=1 " clause for each organization, position or
        /// employee alias, passing the current user's org list with a leading comma. Aliases of any
        /// other table add nothing, so the builder may come back empty.
        /// </summary>
        private static StringBuilder AppendRightFilter(Dictionary<string, string> orgFilter)
        {
            if (SessionHelper.CurrentUser.ID > 1)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var item in orgFilter)
                {
                    switch (item.Value.ToLower())
                    {
                        case "hr_organization":
                            sb.AppendFormat(" and dbo.IsBelongToOrgs({0}.ID, ',{1}')=1 ", item.Key, SessionHelper.CurrentUserOrgs);
                            break;
                        case "hr_position":
                            sb.AppendFormat(" and dbo.IsBelongToOrgs({0}.OrganizationID, ',{1}')=1 ", item.Key, SessionHelper.CurrentUserOrgs);
                            break;
                        case "hr_employee":
                            sb.AppendFormat(" and dbo.IsBelongToOrgs({0}.Organization, ',{1}')=1 ", item.Key, SessionHelper.CurrentUserOrgs);
                            break;
                        default:
                            continue;
                    }
                }
                return sb;
            }
            return null;
        }

        /// <summary>
        /// Maps StaticType 0 to 4 onto SUM, MIN, MAX, COUNT and AVG. Any other value returns null,
        /// which drops the column from the aggregate query.
        /// </summary>
        private static string GetStaticFunc(RM_Columns col)
        {
            string staticFunc = null;
            switch (col.StaticType)
            {
                case 0:
                    staticFunc = "SUM";
                    break;
                case 1:
                    staticFunc = "MIN";
                    break;
                case 2:
                    staticFunc = "MAX";
                    break;
                case 3:
                    staticFunc = "COUNT";
                    break;
                case 4:
                    staticFunc = "AVG";
                    break;
            }
            return staticFunc;
        }

        /// <summary>
        /// Converts a zero-based page index into the row limit that paged QueryData expects: index
        /// 0 with size 20 gives count 20, which keeps rows 1 to 20.
        /// </summary>
        internal static IEnumerable<ListQueryDataEntity> QueryData(Entities objContext, int listId, string condition, string order,
            int currentPageIndex, int pageSize)
        {
            int count = (currentPageIndex + 1) * pageSize;
            return QueryData(objContext, listId, condition, order, ref count, pageSize);
        }

        /// <summary>
        /// 根据数据类型查找对应内容
        /// </summary>
        /// <param name="col"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private static string GetCellValue(RM_Columns col, object v, bool loadRealValue)
        {
            string ret;
            switch (col.DataType)
            {
                case 0:
                    ret = ((int)v).ToString("N0");
                    break;
                case 1:
                    ret = string.Format("{0:N}", v);
                    break;
                case 3:
                    DateTime dt = (DateTime)v;
                    ret = dt.Year > 1900 ? string.Format("{0:yyyy-MM-dd}", v) : string.Empty;
                    break;
                case 4:
                    ret = string.Format("{0:HH:mm}", v);
                    break;
                case 5:
                    ret = ((DateTime)v).Year > 1900 ? string.Format("{0:yyyy-MM-dd HH:mm}", v) : string.Empty;
                    break;
                case 6:
                    ret = (bool)v ? AppGlobalResources.MainResource.ListMan_2 : AppGlobalResources.MainResource.ListMan_3;
                    break;
                case 7:
                case 8:
                    ret = loadRealValue ? Convert.ToBase64String((byte[])v) : AppGlobalResources.MainResource.ListMan_4;
                    break;
                default:
                    ret = v.ToString();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 根据一览表的主表名来获取【关联一览表】
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="mainTableName"></param>
        /// <returns></returns>
        public static IEnumerable<RM_ChildList> GetChildListByMainTableName(Entities objContext, string mainTableName)
        {
            //SQL Server 2000 不支持ROW_NUMBER() Over() 来分页
            return objContext.ExecuteStoreQuery < RM_ChildList>(@"select CONVERT(int, ROW_NUMBER() over (order by l.id)) as ID, l.ID as ChildListID,l.Name,ec.FieldName as ColumnName,me.TableName, 0 as ListID, 1 as DeleteOp, 0 as LOrder
from RM_List l
inner join MD_Entity me on l.MainTableName=me.TableName
inner join MD_EntityColumns ec on me.ID=ec.EntityID
inner join MD_Entity e on e.ID=ec.DataType
where e.TableName=@tn", new SqlParameter("@tn", mainTableName)).ToList();
        }


        /// <summary>
        /// 根据一览表的主表名来获取【取得数据来源】可能会涉及的一览表。
        /// 常规一览表中禁止配置关联自己的字段
        /// 自定义一览表中没有主表名
        /// 树形一览表字段关联范围是本身一览表，不需要显示。
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="mainTableName"></param>
        /// <returns></returns>
        public static IEnumerable<RM_List> GetListByMainTableName(Entities objContext, string mainTableName)
        {
            // Unions ListType 1 lists, matched through their main list's table, with ListType 0
            // lists matched through their own main table. union all keeps a list once for every
            // referencing column.
            return objContext.ExecuteStoreQuery<RM_List>(
@"select l.*
from RM_List l
inner join RM_List l2 on l.MainListID=l2.ID
inner join MD_Entity me on l2.MainTableName=me.TableName
inner join MD_EntityColumns ec on me.ID=ec.EntityID
inner join MD_Entity e on e.ID=ec.DataType
where l.ListType=1 and e.TableName=@tn
union all
select l.*
from RM_List l
inner join MD_Entity me on l.MainTableName=me.TableName
inner join MD_EntityColumns ec on me.ID=ec.EntityID
inner join MD_Entity e on e.ID=ec.DataType
where l.ListType=0 and e.TableName=@tn", new SqlParameter("@tn", mainTableName)).ToList();
        }

        /// <summary>
        /// Raises the BeforeDeleteListData trigger event; a non-null result becomes the hint text
        /// that blocks deletion.
        /// </summary>
        private static string BeforeDeleteData(Entities objContext, int id, string tableName)
        {
            object result = TriggerEventHelper.Execute(objContext, "BeforeDeleteListData", objContext, id, tableName);
            if (result == null)
            {
                return null;
            }
            return result.ToString();
        }

        public static void RemovBziData(Entities objContext, int id, string tableName, int mcListId, int flowInstanceId)
        {
            //如果有数据依赖则禁止删除
            string hint = BeforeDeleteData(objContext, id, tableName);
            if (!string.IsNullOrEmpty(hint))
            {
                throw new Exception(hint);
            }
            //删除关联表中的数据  
            StringBuilder sb = new StringBuilder();
            if (mcListId > 0)
            {
                // Each row is packed as "table|column|op", and CONVERT(char(1)) keeps a single
                // character of DeleteOp.
                List<string> fields = objContext.ExecuteStoreQuery<string>(
                    "select TableName + '|' + ColumnName + '|' + CONVERT(char(1),DeleteOp) from RM_ChildList where ListID=@lid",
                    new SqlParameter("@lid", mcListId)).ToList();
                foreach (var field in fields)
                {
                    string[] strs = field.Split('|');
                    // Op 1 deletes the referencing rows, op 2 sets their reference to null, and
                    // any other op adds nothing; these run before the main row is deleted.
                    switch (strs[2])
                    {
                        //级联删除
                        case "1":
                            sb.AppendLine(string.Format("delete {0} where {1} = @ID", strs[0], strs[1]));
                            break;
                        //级联置空
                        case "2":
                            sb.AppendLine(string.Format("update {0} set {1} = null where {1} = @ID", strs[0], strs[1]));
                            break;
                        default:
                            continue;
                    }
                }
            }
            //删除数据表记录   
            sb.AppendLine(string.Format("delete from {0} where ID = @ID", tableName));
            //删除流程附加信息
            int eid = objContext.ExecuteStoreQuery<int>("select ID from MD_Entity where TableName = @tn", new SqlParameter("@tn", tableName)).FirstOrDefault();
            if (eid > 0)
            {
                // Without a flow instance only the FM_FlowBiz link row is removed; otherwise the
                // full flow cleanup is appended and @fid is passed as well.
                if (flowInstanceId == 0 )
                {
                    sb.AppendLine("delete from FM_FlowBiz where BizID=@ID and EntityID=@eid");
                    //用ID去删除所有附属记录
                    objContext.ExecuteStoreCommand(sb.ToString(), new SqlParameter("@ID", id), new SqlParameter("@eid", eid));
                }
                else
                {
                    BuildRemoveFlowDataSQL(sb);
                    //用ID去删除所有附属记录
                    objContext.ExecuteStoreCommand(sb.ToString(), new SqlParameter("@ID", id), new SqlParameter("@fid", flowInstanceId), new SqlParameter("@eid", eid));
                }
            }
            else
            {
                objContext.ExecuteStoreCommand(sb.ToString(), new SqlParameter("@ID", id));
            }
        }

        private static void BuildRemoveFlowDataSQL(StringBuilder sb)
        {
            sb.AppendLine(@"
delete sys_message where flowinstanceid=@fid
delete FM_JointHearingDetail where jointhearingid in (select ID from FM_JointHearing where entityid=@eid and bizid=@ID)                                    
delete FM_JointHearing where entityid=@eid and bizid=@ID
delete FM_ActivityInstance where flowinstanceid=@fid
delete FM_LineInstance  where flowinstanceid=@fid
delete FM_FlowInstance where id=@fid
delete AM_Attachment where entityid=@eid and bizid=@ID");
        }

        /// <summary>
        /// Returns rows whose ParentID equals parentId, or the roots when parentId is null, with
        /// fixCondition joined by and and Number fixed at '0'.
        /// </summary>
        public static IEnumerable<NumberNameEntity> GetTreeData(Entities objContext, string tableName, string fixCondition, int? parentId)
        {
            return objContext.ExecuteStoreQuery<NumberNameEntity>
                (string.Format("select ID,Name,'0' as Number from {0} where ParentID {1} {2}",
                tableName, (parentId == null) ? " is null" : "=" + parentId.Value,
                string.IsNullOrWhiteSpace(fixCondition) ? string.Empty : string.Format(" and ({0})", fixCondition))).ToList();
        }

        /// <summary>
        /// 更新模块权限分配
        /// 对于CustomModuleDesigner,FormDesigner,ListViewer创建的一览表，只有独立模块式才维护权限；不然权限由父模块继承
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="currentRM_List"></param>
        internal static void UpdateListPermission(Entities objContext, RM_List currentRM_List)
        {
            if (currentRM_List.PermissionType == 2 || currentRM_List.PermissionType == 4)
            {
                objContext.ExecuteStoreCommand(" delete Sys_ModuleFunc where ModuleID in (select ID from Sys_Module where ListID=@ID) " +
                    "delete Sys_Module where ListID=@ID" +
                    " delete RM_FieldControl where  ListID=@ID",
                      new SqlParameter("@ID", currentRM_List.ID));
            }
            else
            {
                Sys_Module module = objContext.Sys_Module.FirstOrDefault(m => m.ListID == currentRM_List.ID);
                if (module != null)
                {
                    if (currentRM_List.PermissionType == 1)//仅作为嵌入式列表
                    {
                        // Switching to embedded drops the functions and sets NeedPermission to 0,
                        // and only when the module currently needs permission.
                        if (module.NeedPermission)//更新为不需要分配权限。 
                        {
                            objContext.ExecuteStoreCommand(" delete Sys_ModuleFunc where ModuleID in (select ID from Sys_Module where ListID=@ID) " +
                                " update Sys_Module set NeedPermission=0 where ListID=@ID" +
                                " delete RM_FieldControl where  ListID=@ID", new SqlParameter("@ID", currentRM_List.ID));
                        }
                    }
                    else
                    {
                        // Template slots: {0} holds an extra set clause, {1} the function
                        // statements, and {2} the field-control delete, which PermissionType 5
                        // leaves out.
                        string updateSQL = " update Sys_Module set Name=@name {0} where ListID=@ID {1} {2}";
                        if (!module.NeedPermission)//修改模块需要分配权限时，需要插入一些权限功能（如查询、新建等）
                        {
                            // A module that had no permissions gets NeedPermission=1, a ViewList
                            // function, and one function for each enabled flag; PermissionType 3
                            // gets ViewList only.
                            updateSQL = string.Format(updateSQL, ",NeedPermission=1",
                                string.Format("insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('ViewList','允许查询一览表','查询',{0}) {1}",
                                    module.ID, currentRM_List.PermissionType == 3 ? string.Empty : BuildInsertListFuncs(currentRM_List, module.ID)),
                            currentRM_List.PermissionType == 5 ? string.Empty : "delete RM_FieldControl where  ListID=@ID");
                        }
                        else
                        {
                            //仅仅对于非用户桌面显示一览表，修改权限其他。
                            updateSQL = string.Format(updateSQL, string.Empty, BuildUpdateListFunc(currentRM_List, module),
                                currentRM_List.PermissionType == 5 ? string.Empty : "delete RM_FieldControl where  ListID=@ID");
                        }
                        // PermissionType 3 adds a desktop suffix to the module name, the same
                        // suffix used when a module is created.
                        DbParameter namePara = new SqlParameter("@name", currentRM_List.Name + (currentRM_List.PermissionType == 3 ? "(用于用户桌面)" : string.Empty));
                        DbParameter dbPara = new SqlParameter("@ID", currentRM_List.ID);
                        objContext.ExecuteStoreCommand(updateSQL, namePara, dbPara);
                    }
                }
                else
                {
                    // Inserts the module and reads its identity back in the same batch;
                    // FirstOrDefault yields 0 if no row came back.
                    int newModuleId  =  objContext.ExecuteStoreQuery<int>("insert into Sys_Module(ModuleGroupID,Name,NeedPermission,ClassName,ListID,ModuleOrder) " +
                        "values(@p1,@p2,@p3,@p4,@p5,0) " +
                       "select ID from Sys_Module where @@ROWCOUNT > 0 and ID = scope_identity()",
                        new SqlParameter("@p1", currentRM_List.ModuleGroupID),
                        new SqlParameter("@p2", currentRM_List.Name + (currentRM_List.PermissionType == 3 ? "(用于用户桌面)" : string.Empty)),
                        new SqlParameter("@p3", currentRM_List.PermissionType == 1 ? 0 : 1),
                        new SqlParameter("@p4", currentRM_List.ListType == 0 ? "ListViewer" : (currentRM_List.ListType == 1 ? "MCListViewer" : "TreeListViewer")),
                        new SqlParameter("@p5", currentRM_List.ID)
                        ).FirstOrDefault();
                    // Only non-embedded modules receive the ViewList function plus one function
                    // per enabled flag.
                    if (newModuleId > 0 && currentRM_List.PermissionType != 1)//作为单独模块时，创建3个权限功能选项
                    {
                        objContext.ExecuteStoreCommand(string.Format("insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('ViewList','允许查询一览表','查询',{0}) {1}",
                            newModuleId, currentRM_List.PermissionType == 3 ? string.Empty : BuildInsertListFuncs(currentRM_List, newModuleId)));
                    }
                }
            }
        }

        /// <summary>
        /// For PermissionType 3 it deletes every function except ViewList. Otherwise it compares
        /// each Allow flag with the rows already attached to the module and emits one insert or
        /// delete for each flag that changed.
        /// </summary>
        private static string BuildUpdateListFunc(RM_List currentRM_List, Sys_Module module)
        {
            if (currentRM_List.PermissionType == 3)
            {
                return string.Format(" delete Sys_ModuleFunc where ControlID != 'ViewList' and ModuleID={0}",
                    module.ID);
            }
            else
            {
                EntityCollection<Sys_ModuleFunc> funcs = module.Sys_ModuleFunc;
                StringBuilder sbFunc = new StringBuilder();
                bool hasNew = funcs.Count(f => f.ControlID == "New") > 0,
                    hasEdit = funcs.Count(f => f.ControlID == "Edit") > 0,
                    hasDel = funcs.Count(f => f.ControlID == "Delete") > 0,
                    hasIm = funcs.Count(f => f.ControlID == "Import") > 0,
                    hasEx = funcs.Count(f => f.ControlID == "Export") > 0;
                BuildUpdateListFunc(sbFunc, currentRM_List.AllowAdd, hasNew, "新增", "New", module.ID);
                BuildUpdateListFunc(sbFunc, currentRM_List.AllowEdit, hasEdit, "修改", "Edit", module.ID);
                BuildUpdateListFunc(sbFunc, currentRM_List.AllowDelete, hasDel, "删除", "Delete", module.ID);
                BuildUpdateListFunc(sbFunc, currentRM_List.AllowImport, hasIm, "导入", "Import", module.ID);
                BuildUpdateListFunc(sbFunc, currentRM_List.AllowExport, hasEx, "导出", "Export", module.ID);
                return sbFunc.ToString();
            }
        }

        /// <summary>
        /// Emits SQL only when the flag and the current row disagree. AllowEdit true with no Edit
        /// row gives an insert, AllowDelete false with a Delete row gives a delete, and equal
        /// values give nothing.
        /// </summary>
        private static void BuildUpdateListFunc(StringBuilder sbFunc, bool newOp, bool oldOp, string name, string controlId, int moduleId)
        {
            if (newOp != oldOp)
            {
                if (newOp)
                {
                    sbFunc.AppendFormat(" insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('{0}','允许{1}','{1}',{2})",
                        controlId, name, moduleId);
                }
                else
                {
                    sbFunc.AppendFormat(" delete Sys_ModuleFunc where ControlID='{0}' and ModuleID={1}", controlId, moduleId);
                }
            }
        }

        /// <summary>
        /// One insert is appended for each enabled Allow flag, using the fixed control IDs New,
        /// Edit, Delete, Import and Export.
        /// </summary>
        private static string BuildInsertListFuncs(RM_List currentRM_List, int moduleId)
        {
            StringBuilder sbFunc = new StringBuilder();
            if (currentRM_List.AllowAdd)
            {
                sbFunc.AppendFormat(" insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('New','允许新增','新增',{0})", moduleId);
            }
            if (currentRM_List.AllowEdit)
            {
                sbFunc.AppendFormat(" insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('Edit','允许修改','修改',{0})", moduleId);
            }
            if (currentRM_List.AllowDelete)
            {
                sbFunc.AppendFormat(" insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('Delete','允许删除','删除',{0})", moduleId);
            }
            if (currentRM_List.AllowImport)
            {
                sbFunc.AppendFormat(" insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('Import','允许导入','导入',{0})", moduleId);
            }
            if (currentRM_List.AllowExport)
            {
                sbFunc.AppendFormat(" insert into Sys_ModuleFunc(ControlID,Description,Name,ModuleID)values('Export','允许导出','导出',{0})", moduleId);
            }
            return sbFunc.ToString();
        }

        /// <summary>
        /// Copies a list with its columns, extra functions and child lists into new entities
        /// stamped with the current user and time, and returns the new ID, or 0 when listId is not
        /// found. A module is added for PermissionType 0, 1 or 3, and only the ViewList function is
        /// created for it.
        /// </summary>
        public static int CopyList(Entities objContext, int listId)
        {
            RM_List oldList = objContext.RM_List.FirstOrDefault(l => l.ID == listId);
            if (oldList != null)
            {
                RM_List item = new RM_List()
                {
                    AllowAdd = oldList.AllowAdd,
                    AllowDelete = oldList.AllowDelete,
                    AllowEdit = oldList.AllowEdit,
                    CreateTime = DateTime.Now,
                    Creator = SessionHelper.CurrentUser.ID,
                    DefaultOrder = oldList.DefaultOrder,
                    Description = oldList.Description,
                    FormID = oldList.FormID,
                    FixCondition = oldList.FixCondition,
                    ListType = oldList.ListType,
                    MainListID = oldList.MainListID,
                    MainTableName = oldList.MainTableName,
                    ModuleGroupID = oldList.ModuleGroupID,
                    Name = oldList.Name,
                    PermissionType = oldList.PermissionType,
                    ShowWFStatus = oldList.ShowWFStatus,
                    ChartAnalysis = oldList.ChartAnalysis,
                    AllowExport = oldList.AllowExport,
                    AllowImport = oldList.AllowImport
                };
                foreach (RM_Columns col in oldList.RM_Columns)
                {
                    item.RM_Columns.Add(new RM_Columns()
                    {
                        OrgRole = col.OrgRole,
                        ColumnID = col.ColumnID,
                        ColumnName = col.ColumnName,
                        ColWidth = col.ColWidth,
                        CustomCol = col.CustomCol,
                        DataType = col.DataType,
                        FFieldName = col.FFieldName,
                        FieldName = col.FieldName,
                        FOrder = col.FOrder,
                        FTableName = col.FTableName,
                        IsFilter = col.IsFilter,
                        StaticType = col.StaticType,
                        TableName = col.TableName
                    });
                }
                foreach (RM_ListExFuncs func in oldList.RM_ListExFuncs)
                {
                    item.RM_ListExFuncs.Add(new RM_ListExFuncs()
                    {
                        FOrder = func.FOrder,
                        JSMethod = func.JSMethod,
                        Name = func.Name
                    });
                }
                foreach (RM_ChildList childList in oldList.RM_ChildList)
                {
                    item.RM_ChildList.Add(new RM_ChildList()
                    {
                        ChildListID = childList.ChildListID,
                        ColumnName = childList.ColumnName,
                        DeleteOp = childList.DeleteOp,
                        LOrder = childList.LOrder,
                        Name = childList.Name,
                        TableName = childList.TableName
                    });
                }
                // Children are attached through navigation collections, so adding the list
                // registers the whole graph for insertion.
                objContext.RM_List.AddObject(item);
                if (item.PermissionType < 2 || item.PermissionType == 3)//默认列表或作为单独模块的列表
                {
                    Sys_Module module = new Sys_Module() { 
                        RM_List = item, ModuleGroupID = item.ModuleGroupID, 
                        Name = item.Name + (item.PermissionType == 3 ? "(用于用户桌面)" : string.Empty), 
                        NeedPermission = item.PermissionType == 0 || item.PermissionType == 3, 
                        ClassName = item.ListType == 0 ? "ListViewer" : (item.ListType == 1 ? "MCListViewer" : "TreeListViewer") };
                    if (item.PermissionType == 0 || item.PermissionType == 3)
                    {
                        Sys_ModuleFunc func = new Sys_ModuleFunc();
                        func.ControlID = "ViewList";
                        func.Description = "允许查询一览表";
                        func.Name = "查询";
                        // Setting the navigation property attaches the function to the module, so
                        // SaveChanges inserts it without a separate AddObject.
                        func.Sys_Module = module;
                    }
                    objContext.Sys_Module.AddObject(module);
                }
                objContext.SaveChanges();
                // The ID is available only after SaveChanges has inserted the row.
                return item.ID;
            }
            return 0;
        }

        /// <summary>
        /// Holds one left join clause, the alias it defines (TableName) and the alias it joins from
        /// (FTableName).
        /// </summary>
        private class LeftJoinUtil
        {
            public string LeftJoin { get; set; }
            public string TableName { get; set; }
            public string FTableName { get; set; }

            /// <summary>
            /// Join text identical to one already in the list is ignored. If an existing join hangs
            /// off this join's alias, this one is inserted just before the first such join so its
            /// alias is defined first; otherwise it is appended. For example, adding HR_Employee2
            /// when a join from HR_Employee2 is already listed places it ahead of that join.
            /// </summary>
            public void AddToList(List<LeftJoinUtil> leftJoins)
            {
                //如果已经包含将不做处理
                foreach (LeftJoinUtil item in leftJoins)
                {
                    if (item.LeftJoin == LeftJoin)
                    {
                        return;
                    }
                }
                //如果一个左连接表影响另一个左连接表的查询，则需要将其放在之前。
                for (int i = 0; i < leftJoins.Count; i++)
                {
                    LeftJoinUtil item = leftJoins[i];
                    if (item.FTableName == TableName)
                    {
                        leftJoins.Insert(i, this);
                        return;
                    }
                }
                //追加到表的末尾
                leftJoins.Add(this);
            }

            /// <summary>
            /// Appends the join clauses in list order with no separators, because each clause
            /// begins with a space.
            /// </summary>
            public static void BuildLeftJoinPart(List<LeftJoinUtil> leftJoins, StringBuilder sql)
            {
                foreach (LeftJoinUtil item in leftJoins)
                {
                    sql.Append(item.LeftJoin);
                }
            }
        }

    }
}
