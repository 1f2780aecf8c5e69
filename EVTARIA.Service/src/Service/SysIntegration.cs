/*
 * Copies new rows from external databases over OLE DB into local entity tables and starts a
 * workflow for each imported main row. Integrate walks the FM_IntegerSetting records loaded into
 * the shared static context. For each one it opens the setting's connection and selects the view
 * rows whose key is above CurValue, then finds the target table through the flow's form entity.
 * SychnData inserts those rows, imports child rows for each one and starts the flow, and returns
 * the highest source key. CurValue is moved forward from that key and saved, so the next run
 * resumes after it.
 */
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace EVTARIA.Service
{
    class SysIntegration
    {

        /// <summary>
        /// One context is shared by every Integrate call; _settings is a deferred query, so each
        /// foreach runs it again against this context.
        /// </summary>
        private static Entities _objContext;
        private static IEnumerable<FM_IntegerSetting> _settings;

        static SysIntegration()
        {
            _objContext = new Entities();
            _settings = _objContext.FM_IntegerSetting.Include("FM_IntegerSettingChild");
        }

        /// <summary>
        /// 系统集成
        /// </summary>
        internal static void Integrate()
        {
            
            OleDbConnection conn = null;
            int? connid = 0;
            string sql = string.Empty;
            int entityId;
            DbParameter sp;
            string tableName;
            long maxId;
            try
            {
            foreach (FM_IntegerSetting setting in _settings)
            {
                #region
                // A new connection is opened only when ConnID differs from the previous setting's,
                // so consecutive settings with the same ConnID reuse one connection.
                if (conn == null || (connid != setting.ConnID))
                {
                    if (conn != null && conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    conn = new OleDbConnection(setting.FM_DBConnection.ConnStr);
                    conn.Open();
                    connid = setting.ConnID;
                }
                // For example, view V with key Id and CurValue 100 gives "select * from V where Id
                // > '100' order by Id". A null CurValue becomes 0, so the first run takes every
                // row with a key above 0.
                sql = string.Format("select * from {0} where {1} > '{2}' order by {1}",setting.ViewName,setting.PrimaryKey,setting.CurValue ?? 0);
                #endregion
                #region 查询目标表
                // The target table is reached through flow, then form, then EntityID, then
                // MD_Entity.TableName; a setting with no matching MD_Entity row is skipped.
                entityId = _objContext.FM_Flow.FirstOrDefault(f => f.ID == setting.FlowID).FD_Forms.EntityID;
                sp=new SqlParameter("@EID",entityId);
                tableName = _objContext.ExecuteStoreQuery<string>("select TableName from MD_Entity where ID=@EID",sp).FirstOrDefault();
                #endregion
                if (tableName != null)
                {
                    maxId = SychnData(conn, sql, tableName,setting.PrimaryKey, setting);
                    // CurValue only ever moves forward; an empty result returns 0 and leaves it
                    // unchanged.
                    if (setting.CurValue == null || (int)setting.CurValue < maxId)
                        setting.CurValue = int.Parse(maxId.ToString());
                }
            }
            }
            finally
            {
                // Saving in finally keeps the CurValue updates already made for earlier rows when
                // a later row or setting throws, so those rows are not selected again.
                _objContext.SaveChanges();
            }
            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                conn.Close();
            }
        }


        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="queryDataSql"></param>
        /// <param name="tableName"></param>
        /// <param name="setting"></param>
        private static long SychnData(OleDbConnection conn, string queryDataSql, string tableName, string primaryKey, FM_IntegerSetting setting = null, string foreignKey = "", int mainTablePId = 0)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter(queryDataSql, conn);
            DataTable data = new DataTable();
            adapter.Fill(data);
            long maxId = 0;
            // The column list is built once. It drops the primary key and, for main rows,
            // CodeField, and the per-row loop applies the same rules, so columns and values line
            // up.
            if (data.Rows.Count > 0)
            {
                StringBuilder insertSql = new StringBuilder();
                insertSql.AppendFormat("insert into {0}(", tableName);
                foreach (DataColumn col in data.Columns)
                {
                    if (col.ColumnName.ToUpper() == primaryKey.ToUpper())
                        continue;
                    if (setting != null && setting.CodeField.ToUpper()==col.ColumnName.ToUpper())
                        continue;
                    insertSql.Append(col.ColumnName);
                    insertSql.Append(",");
                }
                // This removes the trailing comma.
                insertSql.Length -= 1;
                insertSql.Append(")values(");
                foreach (DataRow row in data.Rows)
                {
                    List<DbParameter> lstSP = new List<DbParameter>();
                    StringBuilder values = new StringBuilder();
                    int i = 0;
                    if (setting != null)
                    {
                        // The unboxing cast requires the key column to be Int64 in the DataTable.
                        long currentPId = (long)row[setting.PrimaryKey];
                        if (currentPId > maxId)
                            maxId = currentPId;
                    }
                    foreach (DataColumn col in data.Columns)
                    {
                        if (col.ColumnName.ToUpper() == primaryKey.ToUpper())
                            continue;
                        if (setting != null && setting.CodeField.ToUpper() == col.ColumnName.ToUpper())
                            continue;
                        // In child rows the foreign-key column receives the new parent ID as a
                        // literal. The other columns become @p0, @p1 and so on, and i advances
                        // only for parameters.
                        if (col.ColumnName.ToUpper() == foreignKey.ToUpper())
                        {
                            values.Append(mainTablePId);
                        }
                        else
                        {
                            lstSP.Add(new SqlParameter("@p" + i, row[col]));
                            values.Append("@p" + i);
                            i++;
                        }
                        values.Append(",");
                    }
                    values.Length -= 1;
                    values.Append(")");
                    if (setting != null)
                    {
                        // The appended select returns the identity of the row just inserted, and
                        // @@ROWCOUNT > 0 makes sure a row was actually written.
                        values.AppendFormat(" select ID from {0} where @@ROWCOUNT > 0 and ID = scope_identity()",tableName);
                        int newPId = _objContext.ExecuteStoreQuery<int>(insertSql.ToString() + values.ToString(), lstSP.ToArray()).First();
                        // Each child view's rows whose ForeignField equals this row's source key
                        // are inserted into EntityTable. Passing null as setting stops further
                        // nesting and flow starts, and an empty primaryKey skips no column.
                        foreach (FM_IntegerSettingChild child in setting.FM_IntegerSettingChild)
                        {
                            queryDataSql = string.Format(@"select * from {0} where {1} = {2}",
                              child.ViewName, child.ForeignField, row[setting.PrimaryKey]);
                            SychnData(conn, queryDataSql, child.EntityTable, string.Empty, null, child.ForeignField, newPId);
                        }
                        // CurValue is advanced after each row so progress is recorded row by row;
                        // int.Parse throws when maxId exceeds the int range.
                        if (setting.CurValue == null || (int)setting.CurValue < maxId)
                            setting.CurValue = int.Parse(maxId.ToString());
                        // The CodeField value, kept out of the insert, names the user number of
                        // the flow initiator.
                        StartFlow(row[setting.CodeField].ToString(), newPId, setting);
                    }
                    else
                    {
                        _objContext.ExecuteStoreCommand(insertSql.ToString() + values.ToString(), lstSP.ToArray());
                    }
                }
            }
            return maxId;
        }

        /// <summary>
        /// 启动流程
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="bizId"></param>
        /// <param name="userNumber"></param>
        private static void StartFlow(string userNumber, int bizId, FM_IntegerSetting setting)
        {
            // If no user has this Number, an exception is thrown; it leaves Integrate after the
            // finally block has saved progress.
            Sys_User initiator = _objContext.Sys_User.FirstOrDefault(u => u.Number == userNumber);
            if (initiator != null)
            {
                FlowUtil.StartFlow(_objContext, setting.FlowID, 0, bizId, initiator.ID);
            }
            else
            {
                throw new Exception(string.Format("在系统中找不到用户代码为\"{0}\"的用户，流程启动失败!", userNumber));
            }
        }

    }
}
