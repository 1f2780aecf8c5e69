/*
 * Reads and writes rows of business tables that are described by metadata, using plain SQL.
 * Besides ID, Number, Name and Forbidden, each column is mapped to the generic V1, V2, ... string
 * properties of BuziBaseDataEntity. MD_Entity and MD_EntityColumns supply the table name and the
 * column sequence. Position in that sequence is what ties a column to its V slot, so reads and
 * writes agree only while both enumerate the columns in the same order. Insert, update and delete
 * first resolve the table through GetTableName, then run the statement on the caller's context,
 * then add a UserLogMan entry on that same context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Data.SqlClient;
using System.Data;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class BuziBaseDataMan
    {
        /// <summary>
        /// Returns the rows of the table registered for entityId. An id above zero narrows the
        /// result to that row, and includeForbidden false keeps only Forbidden=0 rows. A context is
        /// created when none is passed, and First() throws when no MD_Entity has that ID.
        /// </summary>
        public static EntityCollection<BuziBaseDataEntity> GetBaseDataEntityByID(int entityId, bool includeForbidden, int id = 0, EntityDesignEntities objContext = null)
        {
            EntityCollection<BuziBaseDataEntity> list = new EntityCollection<BuziBaseDataEntity>();

            if (objContext == null) { objContext = new EntityDesignEntities(); }
            MD_Entity entity = objContext.MD_Entity.Where(e => e.ID == entityId).First();

            using (SqlConnection conn = new SqlConnection(((EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
            {
                conn.Open();
                string whereStr = string.Empty;
                // Examples: id=5 with includeForbidden=false gives " where ID = 5 and Forbidden=0
                // ", id=0 gives " where Forbidden=0 ", and id=0 with includeForbidden=true leaves
                // the table unfiltered.
                if (id > 0)
                {
                    whereStr = " where ID = " + id;
                }
                if (!includeForbidden)
                {
                    whereStr += id > 0 ? " and Forbidden=0 " : " where Forbidden=0 ";
                }
                SqlCommand cmd = new SqlCommand(string.Format("SELECT * FROM {0} {1}", entity.TableName, whereStr), conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                Type t = typeof(BuziBaseDataEntity);
                int len;
                BuziBaseDataEntity item;
                foreach (DataRow row in dt.Rows)
                {
                    len = 1;
                    // The four fixed columns are cast directly, so a NULL in Number or Name throws
                    // InvalidCastException.
                    item = new BuziBaseDataEntity { ID = (int)row["ID"]
                                                  , Number = (string)row["Number"]
                                                  , Name = (string)row["Name"]
                                                  , Forbidden = (bool)row["Forbidden"]
                                                  , TableName = entity.TableName };
                    foreach (MD_EntityColumns column in entity.MD_EntityColumns)
                    {
                        // Fixed columns are skipped so len counts only extra columns. For example,
                        // metadata columns ID, Number, Name, Forbidden, Color, Size put Color in
                        // V1 and Size in V2.
                        if (column.FieldName != "ID" && column.FieldName != "Number" && column.FieldName != "Name" && column.FieldName != "Forbidden")
                        {
                            // DBNull becomes null and other values go through ToString.
                            // GetProperty returns null past the last declared V property, so a
                            // table with more extra columns than V slots throws
                            // NullReferenceException here.
                            t.GetProperty("V" + (len++)).SetValue(item, row[column.FieldName] is DBNull ? null : row[column.FieldName].ToString(), null);
                        }
                    }
                    list.Add(item);
                }
            }
            return list;
        }               

        /// <summary>
        /// Confirms the table has at least one column row in the design metadata and returns the
        /// metadata's copy of the name. An unknown name throws ArgumentException before any SQL is
        /// built.
        /// </summary>
        private static string GetTableName(Entities objContext, string tableName)
        {
            string name = new EntityDesignEntities().MD_EntityColumns.Where(c => c.MD_Entity.TableName == tableName).Select(c => c.MD_Entity.TableName).FirstOrDefault();
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Unknown table name.", "tableName");
            }
            return name;
        }

        /// <summary>
        /// Builds "insert into T (cols) values(...)" from the metadata columns and leaves ID out of
        /// both lists.
        /// </summary>
        public static void InsertData(Entities objContext, BuziBaseDataEntity data)
        {
            string tableName = GetTableName(objContext, data.TableName);
            var columns = new EntityDesignEntities().MD_EntityColumns.Where(c => c.MD_Entity.TableName == data.TableName);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("insert into {0} (", tableName);
            StringBuilder sb2 = new StringBuilder();
            sb2.Append("values(");

            int j = 1; Type t = typeof(BuziBaseDataEntity); string value;
            List<SqlParameter> parameters = new List<SqlParameter>();
            foreach (var column in columns)
            {
                if (column.FieldName != "ID")
                {
                    sb.Append(column.FieldName);
                    sb.Append(",");

                    // Name, Number and Forbidden (as 1 or 0) come from the fixed properties. Any
                    // other column takes the next V property; j advances only on this branch,
                    // matching the numbering used when reading.
                    value = column.FieldName == "Name" ? data.Name
                          : column.FieldName == "Number" ? data.Number
                          : column.FieldName == "Forbidden" ? (data.Forbidden ? "1" : "0")
                          : (string)t.GetProperty("V" + (j++)).GetValue(data, null);

                    // Null or empty values are written as SQL NULL, so an empty string is never
                    // stored. Parameters are numbered by count: columns Number='N1', Name='A',
                    // Color='', Size='L' give values(@p0,@p1,NULL,@p2).
                    if (string.IsNullOrEmpty(value))
                    {
                        sb2.Append("NULL");
                    }
                    else
                    {
                        string paramName = "@p" + parameters.Count;
                        sb2.Append(paramName);
                        parameters.Add(new SqlParameter(paramName, value));
                    }
                    sb2.Append(",");
                }
            }
            // Removes the trailing comma the loop leaves on both lists before closing them.
            sb.Length -= 1; sb2.Length -= 1;
            sb.Append(")"); sb2.Append(")");

            objContext.ExecuteStoreCommand(sb.ToString() + sb2.ToString(), parameters.ToArray());

            // The log description is "Number - Name", written through the same context right after
            // the insert.
            UserLogMan.AddLog(data.TableName, string.Format("{0} - {1}", data.Number, data.Name), objContext, 2);
        }

        /// <summary>
        /// Uses the same column-to-value mapping as InsertData but emits col=value pairs. It
        /// targets the row whose ID equals data.ID, which is appended as a number rather than as a
        /// parameter.
        /// </summary>
        public static void UpdateData(Entities objContext, BuziBaseDataEntity data)
        {
            string tableName = GetTableName(objContext, data.TableName);
            var columns = new EntityDesignEntities().MD_EntityColumns.Where(c => c.MD_Entity.TableName == data.TableName);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("update {0} set ", tableName);

            int j = 1; Type t = typeof(BuziBaseDataEntity); string value;
            List<SqlParameter> parameters = new List<SqlParameter>();
            foreach (var column in columns)
            {
                if (column.FieldName != "ID")
                {
                    sb.Append(column.FieldName);
                    sb.Append("=");
                    value = column.FieldName == "Name" ? data.Name
                          : column.FieldName == "Number" ? data.Number
                          : column.FieldName == "Forbidden" ? (data.Forbidden ? "1" : "0")
                          : (string)t.GetProperty("V" + (j++)).GetValue(data, null);

                    // An empty value sets the column to NULL, as in InsertData.
                    if (string.IsNullOrEmpty(value))
                    {
                        sb.Append("NULL");
                    }
                    else
                    {
                        string paramName = "@p" + parameters.Count;
                        sb.Append(paramName);
                        parameters.Add(new SqlParameter(paramName, value));
                    }
                    sb.Append(",");
                }
            }
            // Removes the trailing comma before the where clause is appended.
            sb.Length -= 1;

            sb.Append(" where ID=");
            sb.Append(data.ID);

            objContext.ExecuteStoreCommand(sb.ToString(), parameters.ToArray());

            UserLogMan.AddLog(data.TableName, string.Format("{0} - {1}", data.Number, data.Name), objContext, 3);
        }

        /// <summary>
        /// Deletes by ID alone; Number and Name on data serve only as the log text.
        /// </summary>
        public static void DeleteData(Entities objContext, BuziBaseDataEntity data)
        {
            string tableName = GetTableName(objContext, data.TableName);
            objContext.ExecuteStoreCommand(string.Format("delete {0} where ID={1}", tableName, data.ID));
            UserLogMan.AddLog(data.TableName, string.Format("{0} - {1}", data.Number, data.Name), objContext, 4);
        }
    }
}
