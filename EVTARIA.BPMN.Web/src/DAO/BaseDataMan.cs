/*
 * Imports tabular rows into the database in two ways. The generic path decodes column descriptors
 * with ImportInfo.GetInfos and turns each DataTable row into parameter values: constants,
 * converted cell text, or IDs looked up in referenced entity tables through GetRefValue. It then
 * runs a parameterised count query to choose between an insert and an update for each row. The
 * Excel path adds a processing-flag column and hands the table to the organisation, position or
 * employee importer. Those importers work through the entity context, resolve parents recursively
 * within the same sheet and call SaveChanges once at the end. Both paths report rejected rows
 * through the summary string they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Web;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Define.Const;
using EVTARIA.BPMN.Define.Enum;

namespace EVTARIA.BPMN.Web.DAO
{
    /// <summary>
    /// 数据导入导出管理
    /// </summary>
    public static class BaseDataMan
    {
        /// <summary>
        /// 结果统计信息
        /// </summary>
        private static string RESULT_MESSAGE = EVTARIA.BPMN.Web.AppGlobalResources.MainResource.BaseDataMan_1;

        #region 导入数据

        /// <summary>
        /// 已处理标记列名
        /// </summary>
        private const string DEALED_FLAG_COLUMN_NAME = "DEALED_FLAG_COLUMN_NAME";

        /// <summary>
        /// 数据导入
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">数据</param>
        /// <param name="info">要导入的列数据</param>
        /// <param name="primaryCols">唯一列</param>
        /// <param name="tableName">要导入的表名</param>
        /// <returns>导入完成信息</returns>
        internal static string ImportData(ObjectContext objContext, DataTable data, string info, IEnumerable<string> primaryCols, string tableName)
        {
            // The info string is decoded into descriptors first; see GetInfos for the separator
            // format and for the exceptions malformed input raises.
            var infos = BaseDataMan.ImportInfo.GetInfos(info);
            return ImportData(objContext, data, primaryCols, tableName, infos);
        }

        /// <summary>
        /// 数据导入
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">数据</param>
        /// <param name="primaryCols">唯一列</param>
        /// <param name="tableName">要导入的表名</param>
        /// <param name="infos">要导入的信息</param>
        /// <returns>导入完成信息</returns>
        public static string ImportData(ObjectContext objContext, DataTable data, IEnumerable<string> primaryCols, string tableName, IEnumerable<ImportInfo> infos)
        {
            // Collects one failure line per rejected row; the lines are appended to the final
            // summary after a form-feed separator.
            StringBuilder failureInfo = new StringBuilder();
            // Caches entity ID (the descriptor's DataType) to table name across all rows, so
            // MD_Entity is queried once per referenced entity per call; a null result is cached
            // too.
            Hashtable refTableName = new Hashtable();

            // loopCount counts rows that reached a SQL command; insertCount and updateCount add up
            // the affected-row counts returned by the insert and update commands.
            int loopCount = 0;
            int insertCount = 0;
            int updateCount = 0;

            // Each row is handled on its own; an empty table yields a summary with zero inserts
            // and zero updates.
            foreach (DataRow row in data.Rows)
            {
                // Maps field name to parameter value for this row. A descriptor that fails to add
                // a value leaves the map short, and the count check after the loop uses that to
                // skip the row. Two descriptors with the same FieldName make Hashtable.Add throw.
                Hashtable cols = new Hashtable();
                foreach (ImportInfo iif in infos)
                {
                    var item = string.Empty;
                    // Code "1001" means the descriptor's Value is written as a constant into every
                    // row, and the cell is ignored.
                    if (iif.DataSource == "1001")
                    {
                        cols.Add(iif.FieldName, iif.Value);
                        continue;
                    }
                    // Code "1000" means the descriptor's Value is itself looked up in the
                    // referenced entity table by its Name column, so every row gets the same
                    // resolved ID.
                    if (iif.DataSource == "1000")
                    {
                        // A false return means the referenced entity is unknown and the column is
                        // non-nullable. item then holds the error text, and the whole import stops
                        // here after earlier rows have already been written.
                        if (!GetRefValue(objContext, iif, iif.Value, "Name", refTableName, failureInfo, out item))
                        {
                            return item;
                        }
                        // An empty item means the lookup matched no row and a failure line was
                        // logged; break abandons this row.
                        if (item == string.Empty)
                        {
                            break;
                        }
                        cols.Add(iif.FieldName, ToRefDbValue(item));
                        continue;
                    }
                    // Any other DataSource is a column name of the DataTable; a name that is not
                    // in the table makes the indexer throw.
                    object iifValue = row[iif.DataSource];
                    object value;
                    if (iifValue is DBNull)
                    {
                        // A DBNull cell is accepted only for nullable descriptors.
                        if (!iif.AllowNull)
                        {
                            failureInfo.AppendFormat("列\"{0}\"不允许为空，但要导入的值为空，本行数据未导入", iif.Name);
                            failureInfo.AppendLine();
                            break;
                        }
                        value = DBNull.Value;
                    }
                    else
                    {
                        // A DataType above 10 is treated as an MD_Entity ID, so the cell holds a
                        // reference that is turned into a row ID of that entity's table.
                        if (iif.DataType > 10)
                        {
                            // An int cell is taken as the ID already and is stored without a
                            // lookup.
                            if (iifValue is int)
                            {
                                cols.Add(iif.FieldName, iifValue);
                                continue;
                            }

                            // Other cells are matched against the field named in Value, or against
                            // Name when Value is blank; numeric text also matches on ID, as
                            // GetRefValue shows.
                            if (!GetRefValue(objContext, iif, iifValue.ToString(), string.IsNullOrWhiteSpace(iif.Value) ? "Name" : iif.Value, refTableName, failureInfo, out item))
                            {
                                return item;
                            }
                            if (item == string.Empty)
                            {
                                break;
                            }
                            cols.Add(iif.FieldName, ToRefDbValue(item));
                            continue;
                        }
                        // DataType values that lie numerically from DATETIME through TIME are all
                        // handled as date/time.
                        if (iif.DataType >= (int)DataTypes.DATETIME && iif.DataType <= (int)DataTypes.TIME)
                        {
                            // ParseDate accepts both spreadsheet serial numbers and date text.
                            var dt = ParseDate(iifValue.ToString());
                            if (!dt.HasValue)
                            {
                                if (iif.AllowNull)
                                {
                                    cols.Add(iif.FieldName, DBNull.Value);
                                    continue;
                                }
                                failureInfo.AppendFormat("列\"{0}\"不允许为空，但要导入的值为空或不是有效时间类型数据，本行数据未导入", iif.Name);
                                failureInfo.AppendLine();
                                break;
                            }
                            // Milliseconds are dropped because the format stops at seconds.
                            value = string.Format("{0:yyyy-MM-dd HH:mm:ss}", dt.Value);
                        }
                        else if (iif.DataType == (int)DataTypes.BOOL)
                        {
                            // Booleans are stored as "1" or "0". A bool cell maps directly; any
                            // other cell gives "1" only when its text is exactly "1", so "true" or
                            // "yes" become "0".
                            value = iifValue is bool ? ((bool)iifValue ? "1" : "0") : (iifValue.ToString() == "1" ? "1" : "0");
                        }
                        else
                        {
                            // All remaining types are passed as the cell's text, and the database
                            // converts them.
                            value = iifValue.ToString();
                        }
                    }
                    cols.Add(iif.FieldName, value);
                }
                // A row where any descriptor broke out early has fewer entries than there are
                // descriptors, so it is skipped without touching loopCount; its reason, if any, is
                // already in failureInfo.
                if (cols.Count != infos.Count())
                {
                    continue;
                }

                // Parameter names follow the Hashtable's enumeration order, so three columns
                // become @p0, @p1 and @p2. Every statement reads the names back through this map,
                // so the order itself does not matter.
                Hashtable paramNames = new Hashtable();
                int paramIndex = 0;
                foreach (DictionaryEntry col in cols)
                {
                    paramNames[col.Key] = "@p" + paramIndex++;
                }

                //判断 update 还是 insert
                bool isInsert = true;
                string condition = string.Empty;
                // With no key columns every row is inserted. Key columns must be among the
                // descriptors' FieldName values, because their parameter names come from
                // paramNames.
                if (primaryCols.Count() > 0)
                {
                    foreach (var item in primaryCols)
                    {
                        if (condition.Length > 0)
                        {
                            condition += "and";
                        }
                        // For keys A and B this yields " [A]=@p0 and [B]=@p1 "; the spaces in the
                        // format keep the bare "and" separated from the column names.
                        condition += string.Format(" {0}={1} ", QuoteName(item), paramNames[item]);
                    }
                    // The row counts as new only when no existing row matches every key column;
                    // the target table must have an ID column for this count to run.
                    isInsert = objContext.ExecuteStoreQuery<int>(string.Format("select count(ID) from {0} where {1}", tableName, condition), CreateParameters(cols, paramNames)).FirstOrDefault() == 0;
                }
                if (isInsert)
                {
                    StringBuilder strNames = new StringBuilder();
                    strNames.AppendFormat("insert into {0}(", tableName);
                    StringBuilder strValues = new StringBuilder("values(");
                    foreach (DictionaryEntry item in cols)
                    {
                        strNames.AppendFormat("{0},", QuoteName((string)item.Key));
                        strValues.AppendFormat("{0},", paramNames[item.Key]);
                    }
                    // Trims the trailing comma after the last column name and after the last
                    // parameter.
                    strNames.Length -= 1;
                    strValues.Length -= 1;
                    strNames.Append(")");
                    strValues.Append(")");
                    // ExecuteStoreCommand returns the number of affected rows, normally 1 for each
                    // insert.
                    insertCount += objContext.ExecuteStoreCommand(strNames.ToString() + strValues.ToString(), CreateParameters(cols, paramNames));
                }
                else
                {
                    // An update rewrites every imported column, key columns included, in all rows
                    // that match the key condition.
                    StringBuilder updateStatement = new StringBuilder();
                    updateStatement.AppendFormat("update {0} set ", tableName);
                    foreach (DictionaryEntry item in cols)
                    {
                        updateStatement.AppendFormat("{0}={1},", QuoteName((string)item.Key), paramNames[item.Key]);
                    }
                    updateStatement.Length -= 1;
                    updateStatement.AppendFormat(" where {0}", condition);
                    // An update can touch several rows when the key is not unique, so updateCount
                    // may exceed the number of rows processed.
                    updateCount += objContext.ExecuteStoreCommand(updateStatement.ToString(), CreateParameters(cols, paramNames));
                }
                // Incremented only after a command ran, so loopCount - insertCount equals the rows
                // that took the update path when each insert affects one row.
                loopCount++;
            }
            // Reported updates are capped at the rows that took the update path. For example, 5
            // rows processed, 2 inserted and updates affecting 7 records report 3 updates. The
            // form feed separates the counts from the failure lines.
            return string.Format("导入完成，本次新增了{0}条数据，更新了{1}条数据{2}{3}", insertCount, Math.Min(updateCount, loopCount - insertCount), '\f', failureInfo);
        }

        /// <summary>
        /// 获取导入数据中的描述
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="iif">导入描述</param>
        /// <param name="refValue">引用值</param>
        /// <param name="queryFieldName">查询字段名</param>
        /// <param name="refTableName">引用表名缓存</param>
        /// <param name="failureInfo">失败信息的引用描述</param>
        /// <param name="value">值</param>
        /// <returns>是否成功获取</returns>
        private static bool GetRefValue(ObjectContext objContext, ImportInfo iif, string refValue, string queryFieldName, Hashtable refTableName, StringBuilder failureInfo, out string value)
        {
            // Resolves a reference value to a row ID in the table of the entity whose MD_Entity ID
            // is the descriptor's DataType. It returns false with an error message when the entity
            // is unknown and nulls are not allowed. It returns true with "NULL" when nothing
            // resolves but nulls are allowed. It returns true with an empty value after logging a
            // failure when no row matches a non-nullable column, and true with the ID text
            // otherwise.
            value = string.Empty;
            if (!refTableName.ContainsKey(iif.DataType))
            {
                var temp = objContext.ExecuteStoreQuery<string>("select TableName from MD_Entity where ID=@id", new SqlParameter("@id", iif.DataType)).FirstOrDefault();
                // A null table name is cached as well, so an unknown entity is reported for every
                // row without being queried again.
                refTableName.Add(iif.DataType, temp);
            }
            var tableName = (string)refTableName[iif.DataType];
            if (tableName == null)
            {
                if (!iif.AllowNull)
                {
                    value = string.Format("列{0}设置为根据值查找ID，但是未找到实体ID为{1}的实体，导入失败", iif.Name, iif.DataType);
                    return false;
                }
                value = "NULL";
            }
            else
            {
                int id = 0;
                // Numeric text may be a display value or an ID, so it is matched against both;
                // "42" finds a row whose field is "42" or whose ID is 42. FirstOrDefault takes one
                // row if several match.
                if (int.TryParse(refValue, out id))
                {
                    id = objContext.ExecuteStoreQuery<int>(string.Format("select ID from {0} where {1}=@name or ID=@name", tableName, QuoteName(queryFieldName)), new SqlParameter("@name", refValue)).FirstOrDefault();
                }
                else
                {
                    // Non-numeric text is compared only with the lookup field and never with the
                    // integer ID column.
                    id = objContext.ExecuteStoreQuery<int>(string.Format("select ID from {0} where {1}=@name", tableName, QuoteName(queryFieldName)), new SqlParameter("@name", refValue)).FirstOrDefault();
                }
                // Zero is the default when no row matches, so a real ID of 0 would also count as
                // not found.
                if (id == 0)
                {
                    if (!iif.AllowNull)
                    {
                        failureInfo.AppendFormat("根据值\"{0}\"未能从表\"{1}\"中查找到主键值，本行数据未导入", iif.Value, tableName);
                        failureInfo.AppendLine();
                        // Returning true with an empty value tells the caller to drop just this
                        // row instead of stopping the import.
                        return true;
                    }
                    value = "NULL";
                }
                else
                {
                    value = id.ToString();
                }
            }
            return true;
        }

        /// <summary>
        /// 将引用查找结果转换为参数值
        /// </summary>
        private static object ToRefDbValue(string value)
        {
            // Values here come from GetRefValue and are either "NULL" or digits; callers filter
            // out the empty-string case before this point.
            return value == "NULL" ? (object)DBNull.Value : int.Parse(value);
        }

        /// <summary>
        /// 为列名加上分隔符
        /// </summary>
        private static string QuoteName(string name)
        {
            // Wraps a name in square brackets and doubles any closing bracket, so "a]b" becomes
            // "[a]]b]" and is read as one identifier.
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 根据列值创建命令参数
        /// </summary>
        private static object[] CreateParameters(Hashtable cols, Hashtable paramNames)
        {
            // Builds one SqlParameter per column value, with DBNull passed through as SQL NULL; a
            // new set is built for each command.
            List<object> parameters = new List<object>();
            foreach (DictionaryEntry col in cols)
            {
                parameters.Add(new SqlParameter((string)paramNames[col.Key], col.Value));
            }
            return parameters.ToArray();
        }

        /// <summary>
        /// 从Excel中导入数据
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">数据源</param>
        /// <param name="type">数据类型</param>
        /// <returns>结果</returns>
        internal static string ImportData(ObjectContext objContext, DataTable data, ExcelDataType type)
        {
            // The flag column tracks per-row state for the recursive importers: DBNull means not
            // yet processed, "doing" marks a row whose parent is being resolved, and "done" marks
            // an imported row. Adding it to a table that already has this column throws.
            data.Columns.Add(DEALED_FLAG_COLUMN_NAME);
            string result = string.Empty;
            // A type that is not listed leaves the result empty. The casts require the context to
            // be an Entities instance.
            switch (type)
            {
                case ExcelDataType.ORG:// 组织机构
                    result = ImportOrgData((Entities)objContext, data);
                    break;
                case ExcelDataType.POS:// 职位
                    result = ImportPosData((Entities)objContext, data);
                    break;
                case ExcelDataType.EMP:// 员工
                    result = ImportEmpData((Entities)objContext, data);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 检查组织机构数据
        /// </summary>
        /// <param name="data">待检查数据</param>
        /// <returns>检查结果</returns>
        private static string CheckOrg(DataTable data)
        {
            // Returns empty, which the importer treats as passing the check.
            return string.Empty;
        }

        /// <summary>
        /// 检查职位数据
        /// </summary>
        /// <param name="data">待检查数据</param>
        /// <returns>检查结果</returns>
        private static string CheckPos(DataTable data)
        {
            // Same contract as CheckOrg: an empty string lets the position import go ahead.
            return string.Empty;
        }

        /// <summary>
        /// 检查员工数据
        /// </summary>
        /// <param name="data">待检查数据</param>
        /// <returns>检查结果</returns>
        private static string CheckEmp(DataTable data)
        {
            // Same contract as CheckOrg: an empty string lets the employee import go ahead.
            return string.Empty;
        }
        #region ==============方法/函数=====================
        /// <summary>
        /// 导入组织机构数据
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">组织机构数据源</param>
        /// <returns>导入结果</returns>
        private static string ImportOrgData(Entities objContext, DataTable data)
        {
            // A non-empty check result is returned as it is, and nothing is imported.
            string result = CheckOrg(data);
            if (string.IsNullOrEmpty(result))
            {
                int sc = 0;
                // New organisations are not returned by database queries until SaveChanges runs,
                // so they are kept here for parent lookups by later rows.
                List<HR_Organization> insertedOrgs = new List<HR_Organization>();
                foreach (DataRow row in data.Rows)
                {
                    // Rows already imported as the parent of an earlier row are marked done and
                    // skipped here, so each row is counted once.
                    ImportOrg(objContext, data, row, ref sc, insertedOrgs);
                }
                // Saves all inserts and updates in one call at the end; if an exception is thrown
                // in the loop, this save is not reached.
                objContext.SaveChanges();
                // For 10 rows with 7 imported, the message is formatted with 7 and 3. Rows skipped
                // for any reason, including a blank type, count toward the second number.
                result = string.Format(RESULT_MESSAGE, sc, data.Rows.Count - sc);
            }
            return result;
        }

        /// <summary>
        /// 导入一条组织机构数据
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">组织机构数据源</param>
        /// <param name="row">要导入的行</param>
        /// <param name="count">成功导入的数量</param>
        /// <param name="insertedOrgs">本次新建的组织机构</param>
        /// <returns>导入的组织机构，未导入时为空</returns>
        private static HR_Organization ImportOrg(Entities objContext, DataTable data, DataRow row, ref int count, List<HR_Organization> insertedOrgs)
        {
            // 当前是未处理的数据，并且 组织机构类型名称不为空
            if (row[DEALED_FLAG_COLUMN_NAME] is DBNull && !(row["组织机构类型"] is DBNull))
            {
                //获取组织机构类型
                int? oTypeID = GetOrgType(objContext, (string)row["组织机构类型"]);
                // An unknown type name skips the row and leaves its flag unset.
                if (!oTypeID.HasValue) return null;

                //获取组织机构，如果存在
                var number = (string)row["编码"];
                bool isInsert = true;
                // Organisations are matched by code; an existing one is updated in place through
                // the tracked entity.
                var dbOrg = objContext.HR_Organization.Where(o => o.Number == number);
                HR_Organization org = null;
                if (dbOrg.Count() > 0)
                {
                    //如果存在，则更新
                    org = dbOrg.First();
                    isInsert = false;
                }
                else
                {
                    //如果不存在，则创建
                    org = new HR_Organization();
                    org.Number = number;
                }

                // 获取 上级组织机构
                string parentNumber = GetColValue(row, "上级组织机构编码");
                if (!string.IsNullOrWhiteSpace(parentNumber))
                {
                    HR_Organization parent = null;
                    //在数据库中找
                    var dbParent = objContext.HR_Organization.Where(o => o.Number == parentNumber);
                    if (dbParent.Count() > 0)
                    {
                        parent = dbParent.First();
                    }
                    else
                    {
                        //在新建集合中找
                        var newParents = insertedOrgs.Where(o => o.Number == parentNumber);
                        if (newParents.Count() > 0)
                        {
                            //新建集合中找到
                            parent = newParents.First();
                        }
                        else
                        {
                            //在导入数据中找到
                            var pDataRows = data.AsEnumerable().Where(d => d.Field<string>("编码") == parentNumber);
                            if (pDataRows.Count() > 0)
                            {
                                //导入上级
                                row[DEALED_FLAG_COLUMN_NAME] = "doing";
                                // The parent's import increments count and marks its row done, so
                                // the outer loop skips that row later.
                                parent = ImportOrg(objContext, data, pDataRows.First(), ref count, insertedOrgs);
                                // Cleared again so this row can finish below; it becomes "done"
                                // only on success.
                                row[DEALED_FLAG_COLUMN_NAME] = DBNull.Value;
                            }
                        }

                    }
                    // A parent code that matches nothing, or a parent row that itself failed,
                    // rejects this row.
                    if (parent == null)
                    {
                        //找不到上级，导入不成功
                        return null;
                    }
                    org.HR_Organization2 = parent;
                }

                //赋值
                org.Name = (string)row["名称"];
                org.OrgTypeID = oTypeID.Value;
                // The cell is compared as text and only "1" disables.
                org.Forbidden = GetColValue(row, "禁用") == "1";
                // The description is overwritten only when the cell has a value, so a blank cell
                // keeps the existing description.
                if (row["备注"] != DBNull.Value)
                {
                    org.Description = (string)row["备注"];
                }

                //保存
                if (isInsert)
                {
                    // Only new organisations are added; existing ones are already tracked, and
                    // SaveChanges writes their changes.
                    objContext.HR_Organization.AddObject(org);
                    insertedOrgs.Add(org);
                }
                // Marked done only after every field is set; the entry check and the outer loop
                // rely on this flag.
                row[DEALED_FLAG_COLUMN_NAME] = "done";
                count++;
                return org;
            }
            return null;
        }

        /// <summary>
        /// 根据组织机构类型名称获取组织机构类型ID
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="name">要查询的组织机构结构名称</param>
        /// <returns>返回为空代表未获取到</returns>
        private static int? GetOrgType(Entities objContext, string name)
        {
            // Exact name match; if several types share the name, the first one returned is used.
            var oTypes = objContext.AD_OrganizationType.Where(a => a.Name == name);
            if (oTypes.Count() > 0)
            {
                return oTypes.First().ID;
            }
            return null;
        }

        /// <summary>
        /// 导入职位数据数据
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">职位数据源</param>
        /// <returns>导入结果</returns>
        private static string ImportPosData(Entities objContext, DataTable data)
        {
            // Same contract as in the organisation import: any non-empty check result stops the
            // import.
            string result = CheckPos(data);
            if (string.IsNullOrEmpty(result))
            {
                int sc = 0;
                // Plays the same role as insertedOrgs: it holds positions that were added but not
                // yet saved.
                List<HR_Position> insertedPoses = new List<HR_Position>();
                foreach (DataRow row in data.Rows)
                {
                    ImportPos(objContext, data, row, ref sc, insertedPoses);
                }
                objContext.SaveChanges();
                result = string.Format(RESULT_MESSAGE, sc, data.Rows.Count - sc);
            }
            return result;
        }

        /// <summary>
        /// 导入一条职位数据
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">职位数据源</param>
        /// <param name="row">要导入的行</param>
        /// <param name="count">成功导入的数量</param>
        /// <param name="insertedPoses">本次新建的职位</param>
        /// <returns>导入的职位，未导入时为空</returns>
        private static HR_Position ImportPos(Entities objContext, DataTable data, DataRow row, ref int count, List<HR_Position> insertedPoses)
        {
            // 当前是未处理的数据，并且 职位名称不为空
            if (row[DEALED_FLAG_COLUMN_NAME] is DBNull && !(row["名称"] is DBNull))
            {
                //获取职位，如果存在
                bool isInsert = true;
                // Positions are matched by name alone, whatever organisation they belong to.
                string name = (string)row["名称"];
                var dbPos = objContext.HR_Position.Where(o => o.Name == name);
                HR_Position pos = null;
                if (dbPos.Count() > 0)
                {
                    //如果存在，则更新
                    pos = dbPos.First();
                    isInsert = false;
                }
                else
                {
                    //如果不存在，则创建
                    pos = new HR_Position();
                    pos.Name = name;
                }

                // 获取组织机构，注意组织机构只能在此条记录出现之前导入才能获取到
                var orgNumber = GetColValue(row, "所属组织机构编码");
                // This query goes to the database, so the organisation must already be saved, not
                // just added in this run.
                var org = objContext.HR_Organization.Where(o => o.Number == orgNumber);
                if (org.Count() > 0)
                {
                    pos.HR_Organization = org.First();
                }
                else
                {
                    // Without a matching organisation the row is skipped before its parent is
                    // looked at.
                    return null;
                }

                // 获取 上级职位
                string parentName = GetColValue(row, "上级职位名称");
                if (!string.IsNullOrWhiteSpace(parentName))
                {
                    HR_Position parent = null;
                    //在数据库中找
                    var dbParent = objContext.HR_Position.Where(o => o.Name == parentName);
                    if (dbParent.Count() > 0)
                    {
                        parent = dbParent.First();
                    }
                    else
                    {
                        //在新建集合中找
                        var newPoses = insertedPoses.Where(o => o.Name == parentName);
                        if (newPoses.Count() > 0)
                        {
                            //新建集合中找到
                            parent = newPoses.First();
                        }
                        else
                        {
                            //在导入数据中找到
                            var pDataRows = data.AsEnumerable().Where(d => d.Field<string>("名称") == parentName);
                            if (pDataRows.Count() > 0)
                            {
                                //导入上级
                                row[DEALED_FLAG_COLUMN_NAME] = "doing";
                                parent = ImportPos(objContext, data, pDataRows.First(), ref count, insertedPoses);
                                row[DEALED_FLAG_COLUMN_NAME] = DBNull.Value;
                            }
                        }

                    }
                    if (parent == null)
                    {
                        //找不到上级，导入不成功
                        return null;
                    }
                    pos.HR_Position2 = parent;
                }
                //赋值
                pos.Forbidden = GetColValue(row, "禁用") == "1";
                pos.OrgOwner = GetColValue(row, "组织机构负责职位") == "1";
                // Blank remarks keep the existing description.
                if (row["备注"] != DBNull.Value)
                {
                    pos.Description = (string)row["备注"];
                }

                //保存
                if (isInsert)
                {
                    objContext.HR_Position.AddObject(pos);
                    insertedPoses.Add(pos);
                }
                row[DEALED_FLAG_COLUMN_NAME] = "done";
                count++;
                return pos;
            }
            return null;
        }

        /// <summary>
        /// 导入员工数据
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="data">员工数据源</param>
        /// <returns>导入结果</returns>
        private static string ImportEmpData(Entities objContext, DataTable data)
        {
            // Employee rows have no parent dependencies, so they are handled in one flat pass, and
            // the flag column is not used.
            string result = CheckEmp(data);
            if (string.IsNullOrEmpty(result))
            {
                int sc = 0;
                foreach (DataRow row in data.Rows)
                {
                    // 工号
                    if (!(row["工号"] is DBNull))
                    {
                        // A whitespace-only number also skips the row.
                        string number = GetColValue(row, "工号");
                        if (!string.IsNullOrWhiteSpace(number))
                        {
                            // 英文名
                            string eName = GetColValue(row, "英文名");
                            if (!string.IsNullOrWhiteSpace(eName))
                            {
                                //判断此工号和此英文名是否存在
                                bool isInsert = true;
                                // Two separate lookups, one by employee number and one by English
                                // name; both must agree before a row is accepted.
                                var dbEmps = objContext.HR_Employee.Where(e => e.Number == number);
                                var dbEmps2 = objContext.HR_Employee.Where(e => e.EngName == eName);
                                HR_Employee emp = null;
                                if (dbEmps.Count() > 0)
                                {
                                    emp = dbEmps.First();
                                    // An existing employee is updated only when the English name
                                    // is free or already belongs to that same employee.
                                    if (dbEmps2.Count() > 0 && dbEmps2.First().ID != emp.ID)
                                    {
                                        //英文名占用
                                        continue;
                                    }
                                    else
                                    {
                                        isInsert = false;
                                    }
                                }
                                else
                                {
                                    // A new employee needs an English name that is not in use.
                                    if (dbEmps2.Count() > 0)
                                    {
                                        //英文名占用
                                        continue;
                                    }
                                    emp = new HR_Employee();
                                    emp.Number = number;
                                    emp.EngName = eName;
                                }

                                // 获取职位
                                string pName = GetColValue(row, "职位");
                                // Each required value below (position, organisation, type for new
                                // employees, name) that is missing or unmatched skips the row
                                // silently; the row shows up only in the failure total.
                                if (pName != null)
                                {
                                    //获取职位ID
                                    var poses = objContext.HR_Position.Where(p => p.Name == pName);
                                    if (poses.Count() > 0)
                                    {
                                        emp.HR_Position = poses.First();

                                        string orgNumber = GetColValue(row, "所属组织机构编码");
                                        if (orgNumber != null)
                                        {
                                            var orgs = objContext.HR_Organization.Where(p => p.Number == orgNumber);
                                            if (orgs.Count() > 0)
                                            {
                                                emp.HR_Organization = orgs.First();

                                                //获取员工类型
                                                string eType = GetColValue(row, "员工类型名称");
                                                AD_EmpType empType = GetEmpTypeByName(objContext, eType);
                                                // New employees need a known type. An existing one
                                                // passes even when the type name is not found, and
                                                // its type is then set to null below.
                                                if (empType != null || !isInsert)
                                                {

                                                    var name = GetColValue(row, "姓名");
                                                    if (name != null)
                                                    {
                                                        emp.Name = name;
                                                        emp.AD_EmpType = empType;

                                                        //获取学历
                                                        emp.AD_Education = GetEductionByName(objContext, GetColValue(row, "学历名称"));
                                                        /// 获取性别
                                                        emp.AD_Gender = GetGenderByName(objContext, (string)row["姓名"]);

                                                        /// 获取婚姻状况
                                                        emp.AD_Married = GetMarriedByName(objContext, GetColValue(row, "婚姻状况名称"));

                                                        /// 获取职务
                                                        emp.AD_Job = GetJobByName(objContext, GetColValue(row, "职务名称"));

                                                        /// 获取职级
                                                        emp.HR_JobLevel = GetJobLevelByNumber(objContext, GetColValue(row, "职级编号"), GetColValue(row, "职级分类"));

                                                        /// 生日
                                                        string birthDay = GetColValue(row, "生日");
                                                        // A date cell that is present but cannot be parsed
                                                        // gives null from ParseDate and clears the stored
                                                        // value; an empty cell leaves the value unchanged.
                                                        if (birthDay != null)
                                                        {
                                                            emp.Birthday = ParseDate(birthDay);
                                                        }
                                                        // 入职日期
                                                        string hireDate = GetColValue(row, "入职日期");
                                                        if (hireDate != null)
                                                        {
                                                            emp.HireDate = ParseDate(hireDate);
                                                        }
                                                        // 离职日期
                                                        string fireDate = GetColValue(row, "离职日期");
                                                        if (fireDate != null)
                                                        {
                                                            emp.FireDate = ParseDate(fireDate);
                                                        }
                                                        // These text fields are assigned unconditionally, so
                                                        // a blank cell sets the value to null for existing
                                                        // employees too.
                                                        emp.JiGuan = GetColValue(row, "籍贯");
                                                        emp.Mobile = GetColValue(row, "手机号");
                                                        emp.IDCard = GetColValue(row, "身份证");
                                                        emp.BankAccount = GetColValue(row, "银行账号");
                                                        emp.Address = GetColValue(row, "联系地址");
                                                        emp.Email = GetColValue(row, "Email");
                                                        emp.SheBaoHao = GetColValue(row, "社保号");
                                                        emp.Hukou = GetColValue(row, "户口");
                                                        emp.QQ = GetColValue(row, "QQ");
                                                        emp.MSN = GetColValue(row, "MSN");
                                                        emp.Description = GetColValue(row, "备注");

                                                        string reserved1 = GetColValue(row, "预留字段一");
                                                        if (reserved1 != null)
                                                        {
                                                            // decimal.Parse throws on non-numeric text, which
                                                            // ends the import before SaveChanges runs.
                                                            emp.Reserved1 = decimal.Parse(reserved1);
                                                        }
                                                        emp.Reserved2 = GetColValue(row, "预留字段二");
                                                        emp.Reserved3 = GetColValue(row, "预留字段三");
                                                        emp.Reserved4 = GetColValue(row, "预留字段四");

                                                        if (isInsert)
                                                        {
                                                            objContext.HR_Employee.AddObject(emp);
                                                        }

                                                        // sc counts only the rows that reach this point.
                                                        sc++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // One save for all accepted rows.
                objContext.SaveChanges();
                result = string.Format(RESULT_MESSAGE, sc, data.Rows.Count - sc);
            }
            return result;
        }

        /// <summary>
        /// 获取行的值
        /// </summary>
        /// <param name="row">要读取的行</param>
        /// <param name="colName">列名</param>
        /// <returns>返回为空代表数据为空</returns>
        private static string GetColValue(DataRow row, string colName)
        {
            // Returns null only for DBNull or null; other values go through ToString, so a numeric
            // cell comes back as culture-formatted text. A column name that is not in the table
            // makes the indexer throw.
            var value = row[colName];
            if (value is DBNull || value == null) return null;
            return value.ToString();
        }

        /// <summary>
        /// 根据名称获取性别
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="name">名称</param>
        /// <returns>性别</returns>
        public static AD_Gender GetGenderByName(Entities objContext, string name)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                // Prefix match: the stored gender name must start with the given text, and the
                // first matching record is returned, so a short input can match several names.
                var gender = objContext.AD_Gender.Where(g => g.Name.StartsWith(name));
                if (gender.Count() > 0)
                {
                    return gender.First();
                }
            }
            return null;
        }

        /// <summary>
        /// 根据名称获取学历
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="name">名称</param>
        /// <returns>学历</returns>
        public static AD_Education GetEductionByName(Entities objContext, string name)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                // Exact match; blank input returns null without a query.
                var education = objContext.AD_Education.Where(g => g.Name == name);
                if (education.Count() > 0)
                {
                    return education.First();
                }
            }
            return null;
        }

        /// <summary>
        /// 根据名称获取员工类型
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="name">名称</param>
        /// <returns>员工类型</returns>
        public static AD_EmpType GetEmpTypeByName(Entities objContext, string name)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                // Same exact-match, null-on-blank pattern as GetEductionByName, applied to
                // employee types.
                var gender = objContext.AD_EmpType.Where(g => g.Name == name);
                if (gender.Count() > 0)
                {
                    return gender.First();
                }
            }
            return null;
        }

        /// <summary>
        /// 根据名称获取婚姻状况
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="name">名称</param>
        /// <returns>婚姻状况</returns>
        public static AD_Married GetMarriedByName(Entities objContext, string name)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                var gender = objContext.AD_Married.Where(g => g.Name == name);
                if (gender.Count() > 0)
                {
                    return gender.First();
                }
            }
            return null;
        }

        /// <summary>
        /// 根据名称获取职务
        /// </summary>
        /// <param name="objContext">数据上下文</param>
        /// <param name="name">名称</param>
        /// <returns>职务</returns>
        public static AD_Job GetJobByName(Entities objContext, string name)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                var gender = objContext.AD_Job.Where(g => g.Name == name);
                if (gender.Count() > 0)
                {
                    return gender.First();
                }
            }
            return null;
        }

        /// <summary>
        /// 根据编号获取职级
        /// </summary>
        public static HR_JobLevel GetJobLevelByNumber(Entities objContext, string number, string clsNo)
        {
            if (!string.IsNullOrWhiteSpace(number))
            {
                // Without a class number, only levels whose ClassNo is blank match; with one, both
                // the number and the class must match exactly.
                if (string.IsNullOrWhiteSpace(clsNo))
                {
                    return objContext.HR_JobLevel.FirstOrDefault(l => l.Number == number && string.IsNullOrWhiteSpace(l.ClassNo));
                }
                return objContext.HR_JobLevel.FirstOrDefault(l => l.Number == number && l.ClassNo == clsNo);
            }
            return null;
        }

        /// <summary>
        /// 将字符串转换成DateTime
        /// </summary>
        /// <param name="v">要转换的值</param>
        /// <returns></returns>
        private static DateTime? ParseDate(string v)
        {
            // Blank text yields null.
            if (string.IsNullOrWhiteSpace(v))
            {
                return null;
            }
            DateTime result;
            try
            {
                // Numeric text is read as an OLE Automation date, the serial form spreadsheets
                // use, so "1.5" means one and a half days after that base date. Non-numeric text
                // or an out-of-range number throws, and the catch falls back to general parsing.
                return DateTime.FromOADate(double.Parse(v));
            }
            catch
            {
                // General parsing uses the current culture's date formats; text it cannot read
                // gives null.
                if (DateTime.TryParse(v, out result))
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 将字符串转整数
        /// </summary>
        /// <param name="v">要转的字符串</param>
        /// <returns></returns>
        private static int? ParseInt(string v)
        {
            // Returns null for blank or unparsable text instead of throwing, so "12a" gives null.
            if (string.IsNullOrWhiteSpace(v))
            {
                return null;
            }
            int result;
            if (int.TryParse(v, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 将字符串转小数
        /// </summary>
        /// <param name="v">要转的字符串</param>
        /// <returns></returns>
        private static decimal? ParseDecimal(string v)
        {
            // Same null-on-failure contract as ParseInt, for decimals; parsing follows the current
            // culture.
            if (string.IsNullOrWhiteSpace(v))
            {
                return null;
            }
            decimal result;
            if (decimal.TryParse(v, out result))
            {
                return result;
            }
            return null;
        }
        #endregion
        #endregion

        #region helper classes


        /// <summary>
        /// 导入数据信息
        /// </summary>
        public class ImportInfo
        {
            /// <summary>
            /// 要插入的字段名
            /// </summary>
            public string FieldName { get; set; }

            /// <summary>
            /// 数据类型
            /// </summary>
            public int DataType { get; set; }

            /// <summary>
            /// 数据来源
            /// </summary>
            public string DataSource { get; set; }

            /// <summary>
            /// 值
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            /// 是否允许为空
            /// </summary>
            public bool AllowNull { get; set; }

            /// <summary>
            /// 列名称
            /// </summary>
            public string Name { get; set; }


            /// <summary>
            /// 是否是字符串
            /// </summary>
            public bool IsString { get; set; }

            /// <summary>
            /// 将参数中的信息转换为具体的数据信息
            /// </summary>
            /// <param name="info">用分隔符分割的要导入的信息</param>
            /// <returns>具体的项的信息</returns>
            public static IEnumerable<ImportInfo> GetInfos(string info)
            {
                // Records are separated by vertical tab and fields within a record by form feed;
                // the DataImport enum gives the field positions.
                var ccc = info.Split('\v');
                List<ImportInfo> infos = new List<ImportInfo>();
                foreach (var o in ccc)
                {
                    // Empty records, such as the one after a trailing separator, are skipped.
                    if (o.Length > 0)
                    {
                        // A record with too few fields makes the indexer throw, and a non-numeric
                        // data type makes int.Parse throw; either ends the whole decode.
                        var d = o.Split('\f');
                        // AllowNull is true only for "1". IsString is true when the data type text
                        // equals the number of one of seven types: string, the three date/time
                        // types, XML, text or paragraph.
                        infos.Add(new ImportInfo
                        {
                            FieldName = d[(int)DataImport.FieldName],
                            DataType = int.Parse(d[(int)DataImport.DataType]),
                            DataSource = d[(int)DataImport.DataSource],
                            Value = d[(int)DataImport.Value],
                            AllowNull = d[(int)DataImport.AllowNull] == "1",
                            Name = d[(int)DataImport.Name],
                            IsString = d[(int)DataImport.DataType] == Convert.ToString((int)DataTypes.STRING) || d[(int)DataImport.DataType] == Convert.ToString((int)DataTypes.DATETIME) || d[(int)DataImport.DataType] == Convert.ToString((int)DataTypes.DATE) || d[(int)DataImport.DataType] == Convert.ToString((int)DataTypes.TIME) || d[(int)DataImport.DataType] == Convert.ToString((int)DataTypes.XML) || d[(int)DataImport.DataType] == Convert.ToString((int)DataTypes.TEXT) || d[(int)DataImport.DataType] == Convert.ToString((int)DataTypes.PARAGRAPH)
                        });
                    }
                }
                // The list is fully built before it is returned, so enumerating it again does not
                // split the string again.
                return infos.AsEnumerable();
            }
        }
        #endregion
    }
}
