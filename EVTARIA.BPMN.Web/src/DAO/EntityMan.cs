/*
 * Keeps SQL Server tables in line with entity definitions (an MD_Entity with its
 * MD_EntityColumns), and also builds entity definitions from existing tables. UpdateTable is the
 * entry point: it looks the table up in sysobjects and either creates it or alters it column by
 * column. It then adds or removes the entity's Sys_AutoNo row according to the entity type.
 * GetFieldType and GetFieldInfo map between entity DataType codes and SQL types in opposite
 * directions. GetTablesFromDB returns table names separated by form feeds, in the shape that
 * BuildEntities takes back as its tables argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.EntityDataModel.OtherEntity;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class EntityMan
    {
        /// <summary>
        /// Builds one CREATE TABLE statement: an identity ID column, then each entity column, then
        /// a clustered primary key on ID named PK_ plus the trimmed table name. Example: a String
        /// column Name with FieldLength 50 and AllowNull false gives "[Name] [nvarchar] (50) NOT
        /// NULL,".
        /// </summary>
        private static void CreateTable(EntityDesignEntities objContext, MD_Entity entity)
        {
            StringBuilder cmdCreate = new StringBuilder("CREATE TABLE ");
            cmdCreate.Append(entity.TableName.Trim());
            cmdCreate.AppendLine("(");
            cmdCreate.AppendLine("[ID] [int] IDENTITY(1,1) NOT NULL,");
            foreach (MD_EntityColumns col in entity.MD_EntityColumns)
            {
                // Only a field named exactly "ID" (case-sensitive, untrimmed) is skipped, because
                // the identity ID column is already written above.
                if (col.FieldName == "ID") continue;
                cmdCreate.AppendFormat("[{0}] {1} {2} NULL,"
                    , col.FieldName.Trim()
                    , GetFieldType(col)
                    , col.AllowNull ? string.Empty : "NOT");
            }
            cmdCreate.AppendFormat(@"CONSTRAINT [PK_{0}] PRIMARY KEY CLUSTERED 
                        (
                        	[ID] ASC
                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                        ) ON [PRIMARY]", entity.TableName.Trim());

            objContext.ExecuteStoreCommand(cmdCreate.ToString());
        }

        /// <summary>
        /// 逻辑编号重复
        /// </summary>
        private static bool IsDuplicateColumn(System.Data.Objects.DataClasses.EntityCollection<MD_EntityColumns> columns, MD_EntityColumns column)
        {
            // Compares trimmed names case-sensitively against every other column object in the
            // collection, so a name that appears once elsewhere counts as a duplicate. Reference
            // equality keeps the column from matching itself.
            foreach (var col in columns)
            {
                if (!object.ReferenceEquals(col,column))
                {
                    if (col.FieldName.Trim() == column.FieldName.Trim())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 在数据库中创建对应的表
        /// </summary>
        internal static void UpdateTable(EntityDesignEntities objContext, MD_Entity entity)
        {
            // Existence of the table decides between altering and creating it. The Sys_AutoNo step
            // runs in both cases, after the schema change.
            if (ExistTable(entity.TableName, objContext))
            {
                AlterTable(objContext, entity);
            }
            else
            {
                CreateTable(objContext, entity);
            }
            UpdateAutoNoTable(objContext, entity);
        }

        /// <summary>
        /// A Business entity gets one auto-number row, seeded with length 6 and current number 1,
        /// only when it has none. An existing row is left untouched, so running UpdateTable again
        /// does not reset the counter. Any other entity type has its rows deleted.
        /// </summary>
        private static void UpdateAutoNoTable(EntityDesignEntities objContext, MD_Entity entity)
        {
            List<int> ns = objContext.ExecuteStoreQuery<int>(string.Format("select ID from Sys_AutoNo where EntityID={0}", entity.ID)).ToList();
            if (entity.Type == EVTARIA.BPMN.Define.Enum.EntityType.Business)
            {
                if (ns.Count == 0)
                {
                    objContext.ExecuteStoreCommand(@"insert into Sys_AutoNo(EntityID,Prefix,NoLength,CurrentNo,Surfix,ChangeRule) values({0},NULL,6,1,NULL,0)", entity.ID);
                }
            }
            else
            {
                if (ns.Count > 0)
                {
                    objContext.ExecuteStoreCommand(@"delete Sys_AutoNo where EntityID = {0}", entity.ID);
                }
            }
        }

        /// <summary>
        /// The column schema is read once on entry, so both the drop loop and the add-or-alter loop
        /// work from the columns as they were before any change.
        /// </summary>
        private static void AlterTable(EntityDesignEntities objContext, MD_Entity entity)
        {
            List<TableField> tableColumns = GetTableSchema(entity.TableName.Trim(), objContext);
            // 删除列
            foreach (TableField col in tableColumns)
            {
                // A table column is dropped when its name, ignoring case and surrounding spaces,
                // matches no entity column. This includes the table's ID column unless the entity
                // lists a column named ID.
                if (!DataEntityExistColumn(entity, col.Name))
                {
                    AddCommand_DropColumn(objContext, entity, col.Name);
                }
            }

            foreach (MD_EntityColumns col in entity.MD_EntityColumns)
            {
                if (col.FieldName == "ID") continue;
                string s = col.FieldName;
                // Matching ignores case, so a name that differs only in case alters the existing
                // column in place instead of adding a new one.
                if (TableExistColumn(tableColumns, s.Trim()))
                {
                    AddCommand_AlterColumn(objContext, entity, col, tableColumns);
                }
                else
                {
                    AddCommand_AddColumn(objContext, entity, col);
                }
            }
        }

        /// <summary>
        /// Re-declares an existing column with the entity's current type. For a nullable target it
        /// runs one ALTER ... NULL. For a NOT NULL target over a column that is nullable now, it
        /// goes through AlterColumn so existing NULLs are filled first. If the column is already
        /// NOT NULL, it alters it directly.
        /// </summary>
        private static void AddCommand_AlterColumn(EntityDesignEntities objContext, MD_Entity entity, MD_EntityColumns col, List<TableField> rows)
        {
            TableField tableCol = GetTableColumnSchema(rows, col.FieldName.Trim());
            if (tableCol != null)
            {
                if (col.AllowNull)
                {
                    objContext.ExecuteStoreCommand(string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] {2} NULL", entity.TableName.Trim(), col.FieldName.Trim(), GetFieldType(col)));
                }
                else
                {
                    // syscolumns reports isnullable as 1 for a column that currently allows NULL.
                    if (tableCol.IsNullable == 1 && tableCol.IsNullable != null)
                    {
                        AlterColumn(entity, col, objContext);
                    }
                    else
                    {
                        objContext.ExecuteStoreCommand(string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] {2} NOT NULL", entity.TableName.Trim(), col.FieldName.Trim(), GetFieldType(col)));
                    }
                }
            }
        }

        /// <summary>
        /// A new column is always added as nullable first, because existing rows have no value for
        /// it. A non-nullable column is then filled and tightened by AlterColumn.
        /// </summary>
        private static void AddCommand_AddColumn(EntityDesignEntities objContext, MD_Entity entity, MD_EntityColumns col)
        {
            objContext.ExecuteStoreCommand(string.Format("ALTER TABLE [{0}] ADD [{1}] {2} NULL", entity.TableName.Trim(), col.FieldName.Trim(), GetFieldType(col)));
            if (!col.AllowNull)
            {
                AlterColumn(entity, col, objContext);
            }
        }

        /// <summary>
        /// The order matters: the UPDATE replaces NULLs with a type default before ALTER ... NOT
        /// NULL, which would fail while any row still holds NULL. Example: a Boolean column Active
        /// on table T runs "UPDATE [T] SET [Active] = 0 where [Active] IS NULL", then "ALTER TABLE
        /// [T] ALTER COLUMN [Active] [bit] NOT NULL".
        /// </summary>
        private static void AlterColumn(MD_Entity entity, MD_EntityColumns col, EntityDesignEntities objContext)
        {
            objContext.ExecuteStoreCommand(string.Format("UPDATE [{0}] SET [{1}] = {2} where [{1}] IS NULL", entity.TableName.Trim(), col.FieldName.Trim(), GetDefaultValue(col.DataType)));
            objContext.ExecuteStoreCommand(string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] {2} NOT NULL", entity.TableName.Trim(), col.FieldName.Trim(), GetFieldType(col)));
        }

        /// <summary>
        /// Returns a SQL literal to splice into the UPDATE, not a .NET value. Date types get a
        /// fixed far-past datetime, binary types get the empty binary literal 0x, and Integer and
        /// any unlisted code get 0.
        /// </summary>
        private static string GetDefaultValue(int dataType)
        {
            switch (dataType)
            {
                case (int)EntityDefine.DataType.Decimal:
                    return "0.0";
                case (int)EntityDefine.DataType.String:
                case (int)EntityDefine.DataType.Memo:
                    return "''";
                case (int)EntityDefine.DataType.Date:
                case (int)EntityDefine.DataType.Time:
                case (int)EntityDefine.DataType.DateTime:
                    return "'1799-01-01 00:00:00'";
                case (int)EntityDefine.DataType.Boolean:
                    return "0";
                case (int)EntityDefine.DataType.Photo:
                case (int)EntityDefine.DataType.Attachment:
                    return "0x";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Upper-cases both sides, so Name and NAME match. The caller trims colName, but the schema
        /// name is used as stored.
        /// </summary>
        private static bool TableExistColumn(List<TableField> rows, string colName)
        {
            foreach (var row in rows)
            {
                string s = row.Name;
                if (s.ToUpper().Equals(colName.ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除在表中存在但是实体中不存在的字段.
        /// </summary>
        private static void AddCommand_DropColumn(EntityDesignEntities objContext, MD_Entity entity, string colName)
        {
            objContext.ExecuteStoreCommand(string.Format("alter table {0} drop column [{1}]", entity.TableName.Trim(), colName));
        }

        /// <summary>
        /// Trims and upper-cases both names, so neither case nor surrounding spaces count as a
        /// difference.
        /// </summary>
        private static bool DataEntityExistColumn(MD_Entity entity, string colName)
        {
            foreach (MD_EntityColumns col in entity.MD_EntityColumns)
            {
                if (col.FieldName.Trim().ToUpper() == colName.Trim().ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same case-insensitive match as TableExistColumn, but returns the first matching
        /// schema row, or null when no row matches.
        /// </summary>
        private static TableField GetTableColumnSchema(List<TableField> rows, string colName)
        {
            foreach (var row in rows)
            {
                string s = row.Name;
                if (s.ToUpper().Equals(colName.ToUpper()))
                {
                    return row;
                }
            }
            return null;
        }

        private static List<TableField> GetTableSchema(string tableName, EntityDesignEntities objContext)
        {
            // Reads name, type name and isnullable for each column of the user table with exactly
            // this name, from the syscolumns, systypes and sysobjects views. The type name comes
            // from systypes joined on xusertype.
            List<TableField> results = objContext.ExecuteStoreQuery<TableField>(@"SELECT 
                                name = c.name,
                                type = t.name,
                                c.isnullable 
                                FROM syscolumns c
                                INNER JOIN systypes t ON c.xusertype=t.xusertype 
                                WHERE c.id=(SELECT id FROM sysobjects WHERE name={0} AND type='U')", tableName).ToList();
            return results;
        }

        private static bool ExistTable(string tableName, EntityDesignEntities objContext)
        {
            // The table counts as existing only as a user table (type 'U') with this exact,
            // untrimmed name.
            return objContext.ExecuteStoreQuery<object>("SELECT * FROM sysobjects WHERE type = 'U' AND name = {0}", tableName).Count() > 0;
        }

        internal static void DeleteTable(EntityDesignEntities objContext, MD_Entity entity)
        {
            StringBuilder sb = new StringBuilder();
            // Sends one batch. The IF EXISTS guard covers only the DROP, so a missing table is not
            // an error. The Sys_AutoNo delete after the line break runs either way, and only for a
            // saved (ID > 0) Business entity.
            sb.AppendFormat("IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[{0}]') AND type in (N'U'))", entity.TableName);
            sb.AppendFormat("DROP TABLE [{0}]", entity.TableName);
            if (entity.ID > 0 && entity.Type == EVTARIA.BPMN.Define.Enum.EntityType.Business)
            {
                sb.AppendLine();
                sb.AppendFormat("delete Sys_AutoNo where EntityID={0}", entity.ID);
            }
            objContext.ExecuteStoreCommand(sb.ToString());
        }

        /// <summary>
        /// Time, Date and DateTime all become datetime, and Integer or any unknown code becomes
        /// int. Example: a Decimal column with FieldLength 18 and FloatLength 2 gives "[decimal]
        /// (18,2)".
        /// </summary>
        private static string GetFieldType(MD_EntityColumns column)
        {
            switch (column.DataType)
            {
                case (int)EntityDefine.DataType.Decimal:
                    return "[decimal] (" + column.FieldLength + "," + column.FloatLength + ")";

                case (int)EntityDefine.DataType.String:
                    return "[nvarchar] (" + column.FieldLength + ")";

                case (int)EntityDefine.DataType.Time:
                case (int)EntityDefine.DataType.Date:
                case (int)EntityDefine.DataType.DateTime:
                    return "[datetime]";
                case (int)EntityDefine.DataType.Boolean:
                    return "[bit]";
                case (int)EntityDefine.DataType.Photo:
                    return "[image]";
                case (int)EntityDefine.DataType.Attachment:
                    return "[varbinary] (max)";
                case (int)EntityDefine.DataType.Memo:
                    return "[ntext]";
                default:
                    return "[int]";
            }
        }

        /// <summary>
        /// The reverse of GetFieldType for imported columns: sets DataType and, where it applies,
        /// the lengths on col. A SQL type not listed here leaves col's DataType as it was.
        /// </summary>
        private static void GetFieldInfo(string type, int? length, int? scale, MD_EntityColumns col)
        {
            string t = type.ToLower();
            switch (t)
            {
                case "decimal":
                    col.DataType = (int)EntityDefine.DataType.Decimal;
                    col.FieldLength = length;
                    col.FloatLength = scale;
                    break;
                case "float":
                    col.DataType = (int)EntityDefine.DataType.Decimal;
                    // Example: a float whose length arrives as 8 gets FieldLength 9, and its scale
                    // is copied unchanged.
                    col.FieldLength = length == null ? null : length + 1;
                    col.FloatLength = scale;
                    break;
                case "nvarchar":
                    col.DataType = (int)EntityDefine.DataType.String;
                    // syscolumns gives nvarchar length in bytes, two per character, so a length of
                    // 100 becomes FieldLength 50.
                    col.FieldLength = length == null ? null : length / 2;
                    break;
                case "varchar":
                    col.DataType = (int)EntityDefine.DataType.String;
                    col.FieldLength = length;
                    break;
                case "datetime":
                    col.DataType = (int)EntityDefine.DataType.DateTime;
                    break;
                case "bit":
                    col.DataType = (int)EntityDefine.DataType.Boolean;
                    break;
                case "image":
                    col.DataType = (int)EntityDefine.DataType.Photo;
                    break;
                case "text":
                case "ntext":
                    col.DataType = (int)EntityDefine.DataType.Memo;
                    break;
                case "int":
                    col.DataType = (int)EntityDefine.DataType.Integer;
                    break;
            }
        }

        /// <summary>
        /// 使用指定的连接得到某个表中指定ID的实体
        /// </summary>
        internal static System.Data.DataRow GetDataRow(SqlConnection sc, MD_Entity entity, int bizId)
        {
            // Runs on the caller's connection. SqlDataAdapter.Fill opens a closed connection and
            // closes it again afterwards. Only the first row is returned, or null when no row has
            // that ID.
            SqlCommand cmd = new SqlCommand(string.Format("select * from {0} where ID= {1}", entity.TableName, bizId), sc);
            System.Data.DataTable table = new System.Data.DataTable();
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
            adapter.Fill(table);
            if (table.Rows.Count > 0)
            {
                return table.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// 得到子实体的集合。
        /// </summary>
        internal static System.Data.Objects.DataClasses.EntityCollection<MD_Entity> GetChildEntities(EntityDesignEntities objContext, int parentEntityId)
        {
            // Child entities are those with at least one column whose DataType holds the parent's
            // ID. The parent itself and entities with EntityType 1 are excluded, and distinct
            // removes the repeats caused by several matching columns.
            string sql = string.Format(@"select distinct e.ID, e.Name, e.TableName from MD_Entity e
inner join MD_EntityColumns c on e.ID=c.EntityID
where c.DataType={0} and e.ID != {0} and e.EntityType != 1", parentEntityId);

            // Opens its own SqlConnection from the context's store connection string. The returned
            // MD_Entity objects are newly built and carry only ID, Name and TableName.
            using (SqlConnection thisConnection = new SqlConnection(((System.Data.EntityClient.EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
            {
                thisConnection.Open();
                SqlCommand cmd = new SqlCommand(sql, thisConnection);
                SqlDataReader reader = cmd.ExecuteReader();
                System.Data.Objects.DataClasses.EntityCollection<MD_Entity> entities = new System.Data.Objects.DataClasses.EntityCollection<MD_Entity>();
                while (reader.Read())
                {
                    entities.Add(new MD_Entity
                    {
                        ID = reader.GetInt32(0),
                        Name = reader.GetString(1),
                        TableName = reader.GetString(2)
                    });
                }
                reader.Close();
                return entities;
            }
        }

        #region 从数据库得到实体。
        /// <summary>
        /// 从sql server数据库文件中得到用户表，返回一个字符串，用\f分隔
        /// </summary>
        /// <param name="connStr"></param>
        internal static string GetTablesFromDB(string connStr)
        {
            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connStr))
            {
                conn.Open();
                // Each user table name is followed by a form feed, so the result ends with one,
                // and a database with no user tables gives an empty string.
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT name FROM sys.objects WHERE type in (N'U') order by name", conn);
                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                StringBuilder sb = new StringBuilder();
                while (reader.Read())
                {
                    sb.Append(reader.GetString(0));
                    sb.Append('\f');
                }
                reader.Close();
                return sb.ToString();
            }
        }

        /// <summary>
        /// 根据数据库中的表建立实体。
        /// </summary>
        internal static System.Collections.Generic.List<MD_Entity> BuildEntities(int groupId, string connStr, string tables)
        {
            List<MD_Entity> entities = new List<MD_Entity>();
            // The trailing form feed from GetTablesFromDB leaves an empty last piece, which the
            // loop skips.
            string[] tableList = tables.Split('\f');

            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(connStr))
            {
                conn.Open();
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                cmd.Connection = conn;
                foreach (string tb in tableList)
                {
                    if (string.IsNullOrEmpty(tb))
                    {
                        continue;
                    }
                    // Decimal columns report their precision as length, other types their stored
                    // length. The single ? placeholder takes the table name from the one
                    // parameter, and rows come back in column order. The WHERE excludes a column
                    // only when colstat is 1 and xtype is 56 together.
                    cmd.CommandText = @"
                            SELECT  t.name as Type,c.name as Name,CASE WHEN t.name = 'decimal' THEN c.prec ELSE c.length END as length,c.scale,c.isnullable FROM syscolumns c
                            INNER JOIN systypes t ON c.xusertype=t.xusertype 
                            WHERE (c.colstat!= 1 or c.xtype != 56) and c.id=(SELECT id FROM sysobjects WHERE name=? AND type='U')
                            order by c.colorder";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("name", tb);
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    // Each table becomes a non-system entity named after the table. It gets a
                    // hand-built, non-null Integer ID column at order 1, and imported columns
                    // follow from order 2.
                    MD_Entity entity = new MD_Entity
                    {
                        Name = tb,
                        TableName = tb,
                        IsSystem = false,
                        EntityType = 0,
                        EntityGroupID = groupId,
                        Description = "由表导入的实体"
                    };
                    entity.MD_EntityColumns.Add(new MD_EntityColumns
                    {
                        AllowNull = false,
                        DataType = (int)EntityDefine.DataType.Integer,
                        Description = "主键列",
                        FieldName = "ID",
                        FieldOrder = 1,
                        Name = "主键列"
                    });
                    int i = 2;
                    while (reader.Read())
                    {
                        string colName = reader.GetString(1);
                        object isNullable = reader.GetValue(4);
                        MD_EntityColumns col = new MD_EntityColumns
                        {
                            AllowNull = isNullable is DBNull || (int)isNullable == 0 ? false : true,
                            FieldOrder = i++,
                            FieldName = colName,
                            Name = colName
                        };
                        object len = reader.GetValue(2);
                        object scale = reader.GetValue(3);
                        // Length is unboxed as a short and scale as an int, and DBNull becomes 0.
                        // Example: a decimal(18,2) column reads length 18 (its precision) and
                        // scale 2, so GetFieldInfo sets FieldLength 18 and FloatLength 2.
                        GetFieldInfo(reader.GetString(0), len is DBNull ? (short)0 : (short)len, scale is DBNull ? 0 : (int)scale, col);
                        entity.MD_EntityColumns.Add(col);
                    }
                    reader.Close();
                    entities.Add(entity);
                }
            }
            return entities;
        }
        #endregion
    }
}
