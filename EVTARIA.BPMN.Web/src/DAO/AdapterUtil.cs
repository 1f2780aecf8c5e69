/*
 * Runs the system-task adapters of a flow instance in the background. AddAdapter queues activity
 * instances, and RunAdapter starts a thread that takes the queued ones for one flow instance, runs
 * each adapter's configured SQL, copies mapped data into a destination table over OLE DB, or calls
 * a configured web service. SQL text and web-service arguments come from CalculatedValue, which
 * finds the business record through md_entity and evaluates an expression against it. DoCopyData
 * reads source rows through the entity context's SQL Server connection, fills '#field#'
 * placeholders into INSERT statements, and can store destination values as FM_3rdPRecord rows for
 * later type-4 mappings. The shared queue _ai is guarded by locking on itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.SqlClient;
using EVTARIA.BPMN.Web.Common;
using log4net;
using System.Threading;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class AdapterUtil
    {
        /// <summary>
        /// Opens and disposes an OLE DB connection; the only result is whether Open throws, so a
        /// bad connection string or unreachable server surfaces as the exception.
        /// </summary>
        public static void TestDBConnection(string connectionStr)
        {
            using (OleDbConnection local = new OleDbConnection(connectionStr))
            {
                local.Open();
            }
        }

        /// <summary>
        /// 获取数据表的所有栏位
        /// </summary>
        public static string GetTableColumns(string connectionStr, Entities objContext, string tableName)
        {
            string str = null;
            DataTable tempdt = new DataTable();
            // The 'where 1=0' filter matches no rows, so Fill loads only the column schema into
            // tempdt.
            string cmdTableName = String.Format("select * from {0} where 1=0", tableName);
            // With an entity context, the SQL Server connection string behind its EntityConnection
            // is used and connectionStr is ignored; otherwise connectionStr is opened through OLE
            // DB.
            if (objContext != null)
            {
                using (SqlConnection conn = new SqlConnection(((System.Data.EntityClient.EntityConnection)
                    objContext.Connection).StoreConnection.ConnectionString))
                {
                    conn.Open();
                    SqlDataAdapter cmd = new SqlDataAdapter(cmdTableName, conn);
                    cmd.Fill(tempdt);
                }
            }
            else
            {
                using (OleDbConnection conn = new OleDbConnection(connectionStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand(cmdTableName, conn);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                    adapter.Fill(tempdt);
                }
            }
            StringBuilder colmunStr = new StringBuilder();
            foreach (DataColumn col in tempdt.Columns)
            {
                colmunStr.Append(col.ColumnName);
                // 栏位字符串以'\f'作为分隔符
                colmunStr.Append('\f');
            }
            // Drops the trailing '\f', e.g. columns ID and Name give "ID\fName".
            colmunStr.Length--;
            str = colmunStr.ToString();
            return str;
        }

        /// <summary>
        /// Returns at once; Run processes the queued entries for flowInstanceId on a new thread, so
        /// AddAdapter must be called for them before this call for them to be included.
        /// </summary>
        public static void RunAdapter(int flowInstanceId)
        {
            Thread th = new Thread(new ParameterizedThreadStart(Run));
            th.Start(flowInstanceId);
        }

        private static void Run(object state)
        {
            // state is the boxed flow instance ID passed by RunAdapter.
            int flowInstanceId = (int)state;
            List<FM_ActivityInstance> ais;
            // Copies the matching entries under the lock so the adapters run without holding it.
            lock (_ai)
            {
                // Sorted by descending ID while the loop walks from the end, so activities run in
                // ascending ID order, e.g. IDs 5, 7, 9 are listed 9, 7, 5 and run 5, 7, 9.
                ais = (from a in _ai
                      where a.FlowInstanceID == flowInstanceId
                      orderby a.ID descending
                      select a).ToList();
            }
            for (int i = ais.Count() - 1; i >= 0; i--)
            {
                FM_ActivityInstance ai = ais.ElementAt(i);
                // Only the element's first adapter property is used.
                var ap = ai.FM_Elements.FM_AdapterProp.FirstOrDefault();
                try
                {
                    // The lifted negation makes a null UseSameConnection count as false, so the
                    // SQL and the copy run unless it is explicitly true.
                    if (!ap.UseSameConnection ?? true)
                    {
                        RunSQL(ai);
                        CopyData(ai);
                    }
                    // A null WebCallMode counts as false, so the web service is called only when
                    // it is explicitly true, independent of the SQL branch.
                    if (ap.WebCallMode??false)
                    {
                        InvokeWebService(ai);
                    }
                }
                catch (Exception ex)
                {
                    // An exception in one activity is logged and the loop moves to the next one.
                    _log.Error(ex);
                }
                // Each processed entry leaves the shared queue whether or not it succeeded.
                lock (_ai)
                {
                    _ai.Remove(ai);
                }
            }
        }

        /// <summary>
        /// Queues an activity instance for a later RunAdapter call on its flow instance; entries
        /// stay queued until Run processes them.
        /// </summary>
        public static void AddAdapter(FM_ActivityInstance ai)
        {
            lock (_ai)
            {
                _ai.Add(ai);
            }
        }

        // 从“系统任务节点的定义”里取得要运行的 SQL
        internal static string BuildSQL(FM_ActivityInstance ai)
        {
            var ap = ai.FM_Elements.FM_AdapterProp.FirstOrDefault();
            // Both SourceTable and RunSQL must be non-blank; otherwise the empty string is
            // returned and RunSQL executes nothing.
            if (!string.IsNullOrWhiteSpace(ap.SourceTable) && !string.IsNullOrWhiteSpace(ap.RunSQL))
            {
                return CalculatedValue(ai, ap.RunSQL, ap.SourceTable);
            }
            return string.Empty;
        }

        /// <summary>
        /// Looks up the md_entity ID for sourceTable, picks the business record ID for that entity,
        /// and evaluates expression through CalculateHelper for that record; returns the empty
        /// string when the table is not registered or no positive record ID is found.
        /// </summary>
        private static string CalculatedValue(FM_ActivityInstance ai, string expression, string sourceTable)
        {
            int? eID = ai.FM_FlowInstance.ObjContext.ExecuteStoreQuery<int?>("select ID from md_entity where TableName = @tn",
                new SqlParameter("@tn", sourceTable)).FirstOrDefault();
            if (eID > 0 && eID != null)
            {
                int? objID;
                // If the activity itself belongs to that entity its own BizID is used; otherwise
                // the first BizID of an activity in the same flow instance whose entity has that
                // table name is taken.
                if (ai.EntityID == eID)
                {
                    objID = ai.BizID;
                }
                else
                {
                    string sql = @"select BizID from FM_ActivityInstance ai
                                inner join md_entity e on ai.EntityID = e.ID
                                where e.TableName = @tn and ai.FlowInstanceID=@fid";
                    objID = ai.FM_FlowInstance.ObjContext.ExecuteStoreQuery<int?>(sql,
                        new SqlParameter("@tn", sourceTable),
                        new SqlParameter("@fid", ai.FlowInstanceID)).FirstOrDefault();
                }
                if (objID > 0 && objID != null)
                {
                    // A new FM_FlowInstance carrying only the context and CurBizID makes the
                    // expression evaluate for objID.
                    return CalculateHelper.GetCalculatedValue(Engine.FlowUtil.EntityOjbContext,
                        expression, new FM_FlowInstance { ObjContext = ai.FM_FlowInstance.ObjContext, CurBizID = objID.Value }, false);
                }
            }

            return string.Empty;
        }

        // 执行 sql
        private static void RunSQL(FM_ActivityInstance ai)
        {
            var ap = ai.FM_Elements.FM_AdapterProp.FirstOrDefault();
            // The statement runs on ap.FM_DBConnection.ConnStr over OLE DB, not on the entity
            // context's database, and without a transaction.
            if (ap.FM_DBConnection != null)
            {
                string sql = BuildSQL(ai);
                // An empty string from BuildSQL means there is nothing to run.
                if (sql.Length > 0)
                {
                    using (var conn = new System.Data.OleDb.OleDbConnection(ap.FM_DBConnection.ConnStr))
                    {
                        conn.Open();
                        var cmd = new OleDbCommand();
                        cmd.Connection = conn;
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        // 执行数据拷贝
        private static void CopyData(FM_ActivityInstance ai)
        {
            var ap = ai.FM_Elements.FM_AdapterProp.FirstOrDefault();
            // Skipped when there is no target connection or no column mapping.
            if (ap.FM_DBConnection != null && ap.FM_AdapterMapping.Count > 0)
            {
                using (var conn = new System.Data.OleDb.OleDbConnection(ap.FM_DBConnection.ConnStr))
                {
                    conn.Open();
                    // All inserts and the read-back in DoCopyData share this transaction, which is
                    // committed only if DoCopyData returns without throwing; an exception leaves
                    // it uncommitted when the connection is disposed.
                    var trn = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                    var omd = new OleDbCommand();
                    omd.Transaction = trn;
                    omd.Connection = conn;
                    DoCopyData(ai, omd);
                    trn.Commit();
                }
            }
        }

        /// <summary>
        /// Builds one INSERT into ap.DestinationTable from the adapter mappings, fills it once per
        /// source row, and runs it on omd inside CopyData's transaction or, when omd is null,
        /// through the entity context.
        /// </summary>
        internal static void DoCopyData(FM_ActivityInstance ai, OleDbCommand omd)
        {
            // sbFound builds the source SELECT, sbInsert the destination columns to read back,
            // sbQuery the WHERE that finds the inserted row, sbColumn the INSERT column list and
            // sbValue the VALUES list.
            StringBuilder sbFound = new StringBuilder();
            StringBuilder sbInsert = new StringBuilder();
            StringBuilder sbQuery = new StringBuilder();
            StringBuilder sbColumn = new StringBuilder();
            StringBuilder sbValue = new StringBuilder("values(");

            var ap = ai.FM_Elements.FM_AdapterProp.FirstOrDefault();
            sbColumn.AppendFormat("Insert into {0} (", ap.DestinationTable);
            // ht maps each type-1 source field (map.Value) to its destination column; a repeated
            // source field makes Add throw.
            Hashtable ht = new Hashtable();
            string findByID = null;
            foreach (var map in ap.FM_AdapterMapping)
            {
                // ValueType 0 or below is ignored, and values other than 1 to 4 match no case and
                // add nothing.
                if (map.ValueType > 0)
                {
                    string v;
                    switch (map.ValueType)
                    {
                        // Type 1 copies source field map.Value: it joins the source SELECT, and
                        // the placeholder goes into VALUES and the lookup WHERE, e.g. Value Code
                        // with ColumnName ExtCode gives '#Code#', and " ExtCode = '#Code#' and".
                        case 1:
                            sbFound.Append(map.Value);
                            sbFound.Append(",");
                            ht.Add(map.Value, map.ColumnName);
                            sbValue.AppendFormat("'#{0}#',", map.Value);
                            sbQuery.AppendFormat(" {0} = '#{1}#' and", map.ColumnName, map.Value);
                            sbColumn.Append(map.ColumnName);
                            sbColumn.Append(",");
                            break;
                        case 2:
                            // Type 2 inserts map.Value as literal SQL text; a blank value becomes
                            // the empty string literal ''.
                            v = map.Value;
                            if (string.IsNullOrWhiteSpace(v))
                            {
                                v = "''";
                            }
                            // 根据userID获取用户编号
                            if (v.IndexOf("##UserNumber##") > 0)
                            {
                                // The flow starter's Sys_User.Number replaces the token; if no
                                // such user exists the token stays.
                                int uid = ai.FM_FlowInstance.Starter;
                                var Sys_User = ai.FM_FlowInstance.ObjContext.Sys_User.FirstOrDefault(u => u.ID == uid);
                                if (Sys_User != null)
                                {
                                    v = v.Replace("##UserNumber##", Sys_User.Number);
                                }
                            }

                            sbValue.AppendFormat("{0},", v);
                            sbColumn.Append(map.ColumnName);
                            sbColumn.Append(",");
                            break;
                        case 3:
                            // Type 3 adds an optional literal value as in type 2, but the column
                            // always goes into sbInsert so it is read back from the destination
                            // after the insert.
                            if (!string.IsNullOrWhiteSpace(map.Value))
                            {
                                sbValue.AppendFormat("{0},", map.Value);
                                sbColumn.Append(map.ColumnName);
                                sbColumn.Append(",");
                            }
                            sbInsert.AppendFormat("{0},", map.ColumnName);
                            break;
                        case 4:
                            // Type 4 expects map.Value as three comma-separated parts (main table,
                            // field, key column); it inserts the FM_3rdPRecord stored earlier in
                            // this flow instance for that table and field, and the key column
                            // replaces ID in the source WHERE even if no record is found.
                            if (!string.IsNullOrWhiteSpace(map.Value))
                            {
                                string[] values = map.Value.Split(',');
                                if (values.Length == 3)
                                {
                                    string destMainTabel = values[0];
                                    string destMainPField = values[1];
                                    findByID = values[2];
                                    int fid = ai.FM_FlowInstance.ID;
                                    var refRecord = ai.FM_FlowInstance.ObjContext.FM_3rdPRecord.FirstOrDefault(r =>
                                        r.FlowInstanceID == fid
                                        && r.MainTable == destMainTabel
                                        && r.PField == destMainPField);
                                    if(refRecord != null)
                                    {
                                        // Single quotes are doubled so the value stays inside its
                                        // string literal.
                                        sbValue.AppendFormat("'{0}',", refRecord.Value.Replace("'","''"));
                                        sbColumn.Append(map.ColumnName);
                                        sbColumn.Append(",");
                                    }
                                }
                            }
                            break;
                    }
                }
            }

            // Nothing is inserted unless at least one type-1 mapping exists, because only those
            // build the source query.
            if (sbFound.Length > 0)
            {
                // Trims the trailing comma, e.g. "Code,Name," becomes "Select Code,Name from Src
                // where ID=42" for BizID 42.
                sbFound.Length--;
                sbFound.Insert(0, "Select ");
                sbFound.AppendFormat(" from {0}", ap.SourceTable);
                // The source row is matched on ID, or on the key column from a type-4 mapping (the
                // last one wins), against the activity's BizID.
                if (findByID == null)
                {
                    sbFound.AppendFormat(" where ID={0}", ai.BizID);
                }
                else
                {
                    sbFound.AppendFormat(" where {0}={1}", findByID, ai.BizID);
                }

                DataTable tempdt = new DataTable();
                // The source is read from the entity context's SQL Server database, not from the
                // OLE DB target.
                using (SqlConnection conn = new SqlConnection(((System.Data.EntityClient.EntityConnection)
                    ai.FM_FlowInstance.ObjContext.Connection).StoreConnection.ConnectionString))
                {
                    conn.Open();
                    var cmd = new SqlCommand(sbFound.ToString(), conn);
                    var sda = new SqlDataAdapter(cmd);
                    sda.Fill(tempdt);
                }
                // With no source row nothing is inserted and no third-party record is stored.
                if (tempdt.Rows.Count == 0)
                {
                    return;
                }
                // Trailing commas are trimmed once here because sbValue is reused as a template
                // for every row.
                sbValue.Length--;
                sbColumn.Length--;
                // Each source row gives one INSERT; values starts as a fresh copy of the template,
                // but sbQuery is edited in place, so it keeps the first row's values.
                foreach (DataRow sdr in tempdt.Rows)
                {
                    string values = sbValue.ToString();
                    foreach (DictionaryEntry de in ht)
                    {
                        string key = (string)de.Key;
                        if (sdr[key] is DBNull)
                        {
                            // A null field becomes NULL in VALUES and 'is NULL' in the lookup,
                            // since '= NULL' matches nothing in SQL.
                            values = values.Replace(string.Format("'#{0}#'", key), "NULL");
                            sbQuery = sbQuery.Replace(string.Format("= '#{0}#'", key), " is NULL");
                        }
                        else
                        {
                            // Otherwise the placeholder becomes the field's text with quotes
                            // doubled, inside the quotes the template already holds.
                            values = values.Replace(string.Format("#{0}#", key), sdr[key].ToString().Replace("'", "''"));
                            sbQuery = sbQuery.Replace(string.Format("#{0}#", key), sdr[key].ToString().Replace("'", "''"));
                        }
                    }
                    // The first ')' closes the column list and the second the values, e.g. ExtCode
                    // from Code 'A1' plus a blank type-2 Remark give "Insert into Dst
                    // (ExtCode,Remark)values('A1','')".
                    string cmdTableName = string.Format("{0}){1})", sbColumn, values);
                    if (omd != null)
                    {
                        omd.CommandText = cmdTableName;
                        omd.ExecuteNonQuery();
                    }
                    else
                    {
                        ai.FM_FlowInstance.ObjContext.ExecuteStoreCommand(cmdTableName);
                    }
                }

                // 附加第三方数据：记录到DC数据库里，以供WF查询备用
                if (sbInsert.Length > 0)
                {
                    // sbInsert holds the type-3 columns, e.g. "Select NewID from Dst where
                    // ExtCode = 'A1'" after the lookup is finished below.
                    sbInsert.Length--;
                    sbInsert.Insert(0, "Select ");
                    sbInsert.AppendFormat(" from {0}", ap.DestinationTable);
                    if (sbQuery.Length > 0)
                    {
                        // Removes the last condition's trailing "and"; the space before it
                        // remains.
                        sbQuery.Length -= 3;
                        sbQuery.Insert(0, " where ");
                    }
                    string querysql = string.Format("{0}{1}", sbInsert, sbQuery);
                    DataTable tempdt2 = new System.Data.DataTable();
                    // With omd the read-back runs on the OLE DB connection inside the open
                    // transaction, so the uncommitted inserts are visible to it; otherwise it
                    // queries the entity context's database.
                    if (omd != null)
                    {
                        omd.CommandText = querysql;
                        var sda = new System.Data.OleDb.OleDbDataAdapter(omd);
                        sda.Fill(tempdt2);
                    }
                    else
                    {
                        using (SqlConnection conn = new SqlConnection(((System.Data.EntityClient.EntityConnection)
                            ai.FM_FlowInstance.ObjContext.Connection).StoreConnection.ConnectionString))
                        {
                            conn.Open();
                            var cmd = new SqlCommand(querysql, conn);
                            var sda = new SqlDataAdapter(cmd);
                            sda.Fill(tempdt2);
                        }
                    }
                    // Each column of the last returned row becomes an FM_3rdPRecord for this flow
                    // instance and destination table, which later type-4 mappings look up.
                    if (tempdt2.Rows.Count > 0)
                    {
                        foreach (DataColumn dc in tempdt2.Columns)
                        {
                            ai.FM_FlowInstance.ObjContext.FM_3rdPRecord.AddObject(new FM_3rdPRecord
                            {
                                FlowInstanceID = ai.FM_FlowInstance.ID,
                                MainTable = ap.DestinationTable,
                                PField = dc.ColumnName,
                                Value = tempdt2.Rows[tempdt2.Rows.Count - 1][dc].ToString()
                            });
                        }
                        // Records are saved only on the OLE DB path; with omd null they are just
                        // added to the context here.
                        if(omd != null)
                            ai.FM_FlowInstance.ObjContext.SaveChanges();
                    }
                }
            }
        }

        // 执行web服务
        internal static void InvokeWebService(FM_ActivityInstance ai)
        {
            // Exceptions are logged and not passed on to the caller.
            try
            {
                var ap = ai.FM_Elements.FM_AdapterProp.FirstOrDefault();
                if (!String.IsNullOrEmpty(ap.WSURL) &&
                    !String.IsNullOrEmpty(ap.WebMethod))
                {
                    // One argument per FM_WSParam in collection order, each computed by
                    // CalculatedValue against the source table.
                    object[] Parameters = new object[ap.FM_WSParam.Count];
                    for (int i = 0; i < Parameters.Length; i++)
                    {
                        FM_WSParam param = ap.FM_WSParam.ElementAt(i);
                        var paramStr = CalculatedValue(ai, param.Value, ap.SourceTable);
                        // Blank results become 0, 0.0m or DateTime.MinValue; text that fails to
                        // parse throws, so the call is skipped. Bool is true only for "1", and an
                        // unknown ParamType leaves the argument null.
                        switch (param.ParamType)
                        {
                            case (int)WSParamType.Integer32:
                                Parameters[i] = string.IsNullOrEmpty(paramStr) ? 0 : int.Parse(paramStr);
                                break;
                            case (int)WSParamType.Decimal:
                                Parameters[i] = string.IsNullOrEmpty(paramStr) ? 0.0m : decimal.Parse(paramStr);
                                break;
                            case (int)WSParamType.String:
                                Parameters[i] = paramStr;
                                break;
                            case (int)WSParamType.DateTime:
                                Parameters[i] = string.IsNullOrEmpty(paramStr) ? DateTime.MinValue : DateTime.Parse(paramStr);
                                break;
                            case (int)WSParamType.Bool:
                                Parameters[i] = paramStr == "1";
                                break;
                        }
                    }
                    CommonHelper.InvokeWebService(ap.WSURL, ap.WebMethod, Parameters);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Queue of activity instances waiting for adapter runs, shared across threads; every
        /// access locks on the list itself.
        /// </summary>
        private static List<FM_ActivityInstance> _ai = new List<FM_ActivityInstance>();
        private static ILog _log = LogManager.GetLogger(typeof(AdapterUtil));

    }
}
