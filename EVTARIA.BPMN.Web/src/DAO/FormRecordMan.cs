/*
 * Saves a form's record from the JSON a form page submits: one row of the form's main entity
 * table, rows of its child tables and attachment names, between the form's before and after
 * triggers. The outer Save opens a transaction on the context's connection, runs the inner Save
 * and an optional extra step, and rolls everything back if either returns a message or throws. SQL
 * is built from the entity's column definitions, so only submitted columns present in the entity
 * are written, each converted by its data type. After commit the saved main row is read back for
 * the reply.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;
using EVTARIA.BPMN.Define.Constant;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.DAO
{
    /// <summary>
    /// 表单记录的保存：表单页（BaseInfoForm、BillForm）提交的主表一行和它的子表行，保存前后触发表单的业务规则。
    /// 提交的数据：{MainTable, Values:[{FieldName, Value}]（旧值为 Name_Original）, ChildDatas:[{TableName, Values:[[{FieldName, Value}]]}],
    /// Attachments（附件名，以 \ 分隔，附件有变化时才有）, SubFolder}
    /// </summary>
    internal static class FormRecordMan
    {
        /// <summary>
        /// Fields with this suffix hold a value's previous state and are never written.
        /// </summary>
        private const string OriginalSuffix = "_Original";

        /// <summary>
        /// 在一个事务里保存表单记录，more 在同一事务里接着做（如发起流程），返回非空即拒绝；
        /// 答复 {Error} 或 {ID, Record}（保存后的主表行）
        /// </summary>
        internal static object Save(int formId, int bizId, string json, string pid, Func<Entities, int, string> more = null)
        {
            // Checked before anything is read or opened.
            if (SessionHelper.CurrentUser == null)
            {
                return new { Error = "登录已过期，请重新登录" };
            }
            // Without data (a task whose form can't be edited) only more runs.
            Dictionary<string, object> data = string.IsNullOrEmpty(json) ? null : (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(json);
            // Form and entity come from two contexts; the entity context is used only to read
            // column definitions.
            Entities objContext = new Entities();
            FD_Forms form = CacheUtil.GetForm(objContext, formId);
            MD_Entity entity = new EntityDesignEntities().MD_Entity.Include("MD_EntityColumns").FirstOrDefault(e => e.ID == form.EntityID);
            if (entity == null)
            {
                return new { Error = string.Format("表单关联的实体未找到，该实体ID为{0}", form.EntityID) };
            }
            // Opening the connection by hand keeps one connection for the store commands and
            // SaveChanges alike, so the transaction begun on it covers all of them until Close in
            // finally.
            objContext.Connection.Open();
            DbTransaction trans = objContext.Connection.BeginTransaction();
            try
            {
                // bizId is passed by reference, so a new record's ID reaches more and the reply.
                string error = data == null ? null : Save(objContext, form, entity, ref bizId, data, pid);
                if (string.IsNullOrEmpty(error) && more != null)
                {
                    error = more(objContext, bizId);
                }
                // A message from either step undoes all writes, including SQL statements already
                // executed.
                if (!string.IsNullOrEmpty(error))
                {
                    trans.Rollback();
                    return new { Error = error };
                }
                objContext.SaveChanges();
                trans.Commit();
            }
            catch
            {
                // Any exception also rolls back and is rethrown to the caller.
                trans.Rollback();
                throw;
            }
            finally
            {
                objContext.Connection.Close();
            }
            // The record is read after commit on its own connection, so the reply shows the row as
            // stored.
            return new { ID = bizId, Record = ReadRecord(objContext, entity, bizId) };
        }

        /// <summary>
        /// 保存主表一行、子表各行和附件，前后触发表单的 BeforeMethodName、AfterMethodName；返回拒绝的文字，通过为空
        /// </summary>
        internal static string Save(Entities objContext, FD_Forms form, MD_Entity entity, ref int bizId, Dictionary<string, object> data, string pid)
        {
            // The before trigger gets the context, the current bizId (0 or less for a new record)
            // and the raw data; a non-empty string it returns rejects the save before any write.
            if (!string.IsNullOrWhiteSpace(form.BeforeMethodName))
            {
                string msg = TriggerEventHelper.Execute(objContext, form.BeforeMethodName, objContext, bizId, data) as string;
                if (!string.IsNullOrEmpty(msg))
                {
                    return msg;
                }
            }
            // An ID of 0 or below means insert.
            bool isNew = bizId <= 0;
            // Without a Values list the record is still inserted or updated, only with no field
            // values.
            Dictionary<string, string> values = ReadValues(data.ContainsKey("Values") ? (object[])data["Values"] : new object[0]);
            if (isNew)
            {
                // The auto-number field is filled only when the entity has it and the submission
                // left it empty, so a number given on the form is kept.
                if (entity.MD_EntityColumns.Any(c => c.FieldName == StringConstant.AUTO_NUM_FIELD_NAME)
                    && string.IsNullOrEmpty(values.ContainsKey(StringConstant.AUTO_NUM_FIELD_NAME) ? values[StringConstant.AUTO_NUM_FIELD_NAME] : null))
                {
                    values[StringConstant.AUTO_NUM_FIELD_NAME] = AutoNumMan.GetNumber(entity.ID, entity.TableName);
                }
                // pid："上级ID|字段"，列表里新建下级记录时带来
                string[] parent = (pid ?? string.Empty).Split('|');
                // For example pid "12|ParentID" sets ParentID to 12, overriding any submitted
                // value; an empty pid, or one with another number of bars, splits to another
                // length and is ignored.
                if (parent.Length == 2)
                {
                    values[parent[1]] = parent[0];
                }
                // Insert returns the new identity, which replaces bizId for child rows,
                // attachments and the after trigger.
                bizId = Insert(objContext, entity, values, null, 0);
            }
            else
            {
                // Update writes only submitted columns and skips the statement when there are
                // none.
                Update(objContext, entity, values, bizId, null);
            }

            if (data.ContainsKey("ChildDatas"))
            {
                foreach (Dictionary<string, object> child in (object[])data["ChildDatas"])
                {
                    // Each child table is handled on its own with the main record's ID.
                    SaveChildRows(objContext, entity, bizId, (string)child["TableName"], (object[])child["Values"]);
                }
            }

            if (data.ContainsKey("Attachments"))
            {
                string names = (string)data["Attachments"];
                // The same name list goes to both calls, deletion first; SubFolder is optional and
                // passed as null when absent.
                AttachmentMan.DeleteAttachments(objContext, bizId, entity.ID, names);
                AttachmentMan.SaveAttachment(objContext, bizId, entity.ID, data.ContainsKey("SubFolder") ? (string)data["SubFolder"] : null, names);
            }

            if (!string.IsNullOrWhiteSpace(form.AfterMethodName))
            {
                // The after trigger also learns whether the record was new; its string becomes the
                // rejection, so it can still roll back the whole save.
                return TriggerEventHelper.Execute(objContext, form.AfterMethodName, objContext, isNew, bizId, data) as string;
            }
            return null;
        }

        /// <summary>
        /// 子表：有 ID 的行修改，没有的新增，提交中没有的已有行删除
        /// </summary>
        private static void SaveChildRows(Entities objContext, MD_Entity main, int bizId, string tableName, object[] rows)
        {
            EntityDesignEntities design = new EntityDesignEntities();
            // The child table is found by name in a fresh design context.
            MD_Entity child = design.MD_Entity.Include("MD_EntityColumns").FirstOrDefault(e => e.TableName == tableName);
            // A child table links to the main entity through a column whose DataType equals the
            // main entity's ID; the first such column is used.
            MD_EntityColumns refCol = child == null ? null : child.MD_EntityColumns.FirstOrDefault(c => c.DataType == main.ID);
            if (refCol == null)
            {
                return;   // 不是此表单实体的子表（如会审意见），不在这里保存
            }
            List<int> kept = new List<int>();
            foreach (object[] row in rows)
            {
                Dictionary<string, string> values = ReadValues(row);
                int id;
                // Rows carrying a positive ID are updated only where the link column still points
                // at this main record; the rest are inserted with the link column set to bizId.
                if (values.ContainsKey("ID") && int.TryParse(values["ID"], out id) && id > 0)
                {
                    Update(objContext, child, values, id, refCol.FieldName + "=" + bizId);
                }
                else
                {
                    id = Insert(objContext, child, values, refCol.FieldName, bizId);
                }
                // Both updated and new IDs are kept so the delete below spares them.
                kept.Add(id);
            }
            List<SqlParameter> ps = new List<SqlParameter> { new SqlParameter("@biz", bizId) };
            // Each kept ID gets its own parameter, @k0, @k1 and so on.
            string keptList = string.Join(",", kept.Select((id, i) =>
            {
                ps.Add(new SqlParameter("@k" + i, id));
                return "@k" + i;
            }));
            // Worked example: existing children 5, 6 and 7, and a submission with row 5 and one
            // new row that gets ID 9, so kept is 5 and 9 and rows 6 and 7 of this parent are
            // deleted; an empty submission deletes every child of the parent.
            objContext.ExecuteStoreCommand(string.Format("delete from {0} where {1}=@biz{2}", child.TableName, refCol.FieldName,
                kept.Count == 0 ? string.Empty : " and ID not in (" + keptList + ")"), ps.ToArray());
        }

        private static Dictionary<string, string> ReadValues(object[] fields)
        {
            // Field names match case-insensitively and a repeated name keeps its last value; null
            // becomes an empty string, which ToDbValue turns into NULL, and numbers are formatted
            // with the invariant culture, e.g. 1.5 becomes "1.5".
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Dictionary<string, object> f in fields)
            {
                values[(string)f["FieldName"]] = f["Value"] == null ? string.Empty : Convert.ToString(f["Value"], CultureInfo.InvariantCulture);
            }
            return values;
        }

        /// <summary>
        /// 实体中有的、提交了的字段（旧值、ID 除外）及其参数
        /// </summary>
        private static List<KeyValuePair<string, SqlParameter>> ToParameters(MD_Entity entity, Dictionary<string, string> values)
        {
            // Parameters are named @p0, @p1 in column order, and the entity's own spelling of each
            // field name goes into the SQL.
            var ps = new List<KeyValuePair<string, SqlParameter>>();
            foreach (MD_EntityColumns col in entity.MD_EntityColumns)
            {
                // Original-value fields, photos and attachments are not written here; an entity
                // column left out of the submission keeps its stored value on update.
                if (col.FieldName == "ID" || !values.ContainsKey(col.FieldName) || col.FieldName.EndsWith(OriginalSuffix)
                    || col.DataType == (int)EntityDefine.DataType.Photo || col.DataType == (int)EntityDefine.DataType.Attachment)
                {
                    continue;
                }
                ps.Add(new KeyValuePair<string, SqlParameter>(col.FieldName, new SqlParameter("@p" + ps.Count, ToDbValue(col, values[col.FieldName]))));
            }
            return ps;
        }

        private static object ToDbValue(MD_EntityColumns col, string value)
        {
            // An empty string becomes NULL for every type.
            if (string.IsNullOrEmpty(value))
            {
                return DBNull.Value;
            }
            switch (col.DataType)
            {
                case (int)EntityDefine.DataType.String:
                case (int)EntityDefine.DataType.Memo:
                    return value;
                case (int)EntityDefine.DataType.Decimal:
                    return decimal.Parse(value, CultureInfo.InvariantCulture);
                case (int)EntityDefine.DataType.Date:
                case (int)EntityDefine.DataType.Time:
                case (int)EntityDefine.DataType.DateTime:
                    // A T between date and time is replaced by a space before invariant parsing;
                    // text that is not a date throws, and the outer Save rolls back.
                    return DateTime.Parse(value.Replace('T', ' '), CultureInfo.InvariantCulture);
                case (int)EntityDefine.DataType.Boolean:
                    // Only "1" or any casing of "true" is true; any other text is false.
                    return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
                default:
                    // 整数和引用（员工、部门、数据字典等的ID）；0 表示没有引用
                    int i = int.Parse(value, CultureInfo.InvariantCulture);
                    // Zero becomes NULL only for type codes above 10; lower codes keep 0;
                    // non-numeric text throws.
                    return i == 0 && col.DataType > 10 ? (object)DBNull.Value : i;
            }
        }

        private static int Insert(Entities objContext, MD_Entity entity, Dictionary<string, string> values, string refColName, int refId)
        {
            // The link column is written into the caller's dictionary, so it overrides any
            // submitted value for it.
            if (refColName != null)
            {
                values[refColName] = refId.ToString();
            }
            var ps = ToParameters(entity, values);
            // With no writable columns the row is inserted with default values.
            string sql = ps.Count == 0
                ? string.Format("insert into {0} default values", entity.TableName)
                : string.Format("insert into {0}({1}) values({2})", entity.TableName, string.Join(",", ps.Select(p => p.Key)), string.Join(",", ps.Select(p => p.Value.ParameterName)));
            // The appended select returns the new identity in the same batch; if no row was
            // inserted it returns nothing and First throws.
            return objContext.ExecuteStoreQuery<int>(sql + string.Format(" select ID from {0} where @@ROWCOUNT > 0 and ID = scope_identity()", entity.TableName),
                ps.Select(p => (object)p.Value).ToArray()).First();
        }

        private static void Update(Entities objContext, MD_Entity entity, Dictionary<string, string> values, int id, string condition)
        {
            var ps = ToParameters(entity, values);
            if (ps.Count == 0)
            {
                return;
            }
            // The ID parameter has a null key, so it is left out of the set list but still passed.
            ps.Add(new KeyValuePair<string, SqlParameter>(null, new SqlParameter("@id", id)));
            // For example, fields Name and Amount with a child condition give update T set
            // Name=@p0,Amount=@p1 where ID=@id and Ref=12.
            objContext.ExecuteStoreCommand(string.Format("update {0} set {1} where ID=@id{2}", entity.TableName,
                string.Join(",", ps.Where(p => p.Key != null).Select(p => p.Key + "=" + p.Value.ParameterName)), condition == null ? string.Empty : " and " + condition),
                ps.Select(p => (object)p.Value).ToArray());
        }

        /// <summary>
        /// 保存后的主表行，字段名到值
        /// </summary>
        private static Dictionary<string, object> ReadRecord(Entities objContext, MD_Entity entity, int id)
        {
            using (SqlConnection sc = new SqlConnection(((System.Data.EntityClient.EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
            {
                sc.Open();
                DataRow row = EntityMan.GetDataRow(sc, entity, id);
                // Returns null when no row has the ID; DBNull and binary values come back as null.
                return row == null ? null : row.Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => row[c] is DBNull || row[c] is byte[] ? null : row[c]);
            }
        }
    }
}
