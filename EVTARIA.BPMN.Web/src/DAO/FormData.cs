/*
 * Reads, copies and rewrites form definitions in FD_Forms together with their rows for bound
 * controls, hideable containers and child-table drop-downs. Listing and upgrade run SQL directly.
 * Export serializes a form with the table and field names of its entity, and import uses those
 * names to relink the copy to the entities and columns of the target system. Saving designer
 * content parses the HTML for tagged elements, brings the control and container rows in line with
 * it, and writes everything with one SaveChanges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.UserPreference;
using EVTARIA.Common;

namespace EVTARIA.BPMN.Web.DAO
{
    /// <summary>
    /// 表单数据：表单列表、表单引用的表、表单的导出导入和升级
    /// </summary>
    internal static class FormData
    {
        /// <summary>
        /// 取一个分组的表单，带创建人和实体名称
        /// </summary>
        internal static IEnumerable<FD_Forms> GetData(DbConnection connection, int groupId)
        {
            // Reads through a plain SqlConnection built from the entity connection's store
            // connection string, so the joined user and entity names come back in one query; the
            // list is fully built before the connection is disposed.
            using (var conn = new SqlConnection(((EntityConnection)connection).StoreConnection.ConnectionString))
            {
                conn.Open();
                // Left joins keep forms whose creator or entity row is missing; their UserName and
                // EntityName then come back null.
                var cmd = new SqlCommand(@"select f.ID, f.Name, f.Content, f.Creator, f.CreateDate, f.Description, f.EntityID, f.BeforeSubmitJS, f.HasAttachment,
f.AfterMethodName, f.BeforeMethodName, f.PagePath, f.Width, f.Height, f.GroupID, u.Name as UserName, e.Name as EntityName
from FD_Forms f
left join Sys_User u on f.Creator = u.ID
left join MD_Entity e on f.EntityID = e.ID
where f.GroupID = @groupId", conn);
                cmd.Parameters.AddWithValue("@groupId", groupId);
                var forms = new List<FD_Forms>();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns read with a cast must be non-null or the cast throws on DBNull;
                        // columns read with as, including Width and Height, become null instead.
                        forms.Add(new FD_Forms
                        {
                            ID = (int)reader["ID"],
                            Name = (string)reader["Name"],
                            Content = reader["Content"] as string,
                            Creator = (int)reader["Creator"],
                            CreateDate = (DateTime)reader["CreateDate"],
                            Description = reader["Description"] as string,
                            EntityID = (int)reader["EntityID"],
                            BeforeSubmitJS = reader["BeforeSubmitJS"] as string,
                            HasAttachment = (bool)reader["HasAttachment"],
                            AfterMethodName = reader["AfterMethodName"] as string,
                            BeforeMethodName = reader["BeforeMethodName"] as string,
                            PagePath = reader["PagePath"] as string,
                            Width = reader["Width"] as int?,
                            Height = reader["Height"] as int?,
                            GroupID = (int)reader["GroupID"],
                            UserName = reader["UserName"] as string,
                            EntityName = reader["EntityName"] as string
                        });
                    }
                }
                return forms;
            }
        }

        /// <summary>
        /// 表单所用实体的表名，以换页符分隔（自动活动的数据源表）
        /// </summary>
        internal static string GetFormsTable(Entities objContext, List<int> formIds)
        {
            // Several forms on one entity count once; each entity's table name is then looked up
            // separately, and entities without an MD_Entity row give null and are dropped.
            var entityIds = objContext.FD_Forms.Where(f => formIds.Contains(f.ID)).Select(f => f.EntityID).Distinct().ToList();
            var tables = entityIds.Select(id => objContext.ExecuteStoreQuery<string>("select TableName from MD_Entity where ID=@id", new SqlParameter("@id", id)).FirstOrDefault())
                .Where(t => t != null);
            // Names are joined with a form feed, so forms on entities with tables A, A and B give
            // "A\fB"; an empty formIds list gives an empty string.
            return string.Join("\f", tables.Distinct().ToArray());
        }

        /// <summary>
        /// 导出表单：表单及其控件、容器、子表下拉设置，和它所用实体的表名及字段名（导入时按名称对应）
        /// </summary>
        internal static string ExportFrom(Entities objContext, int id)
        {
            FD_Forms form = objContext.FD_Forms.FirstOrDefault(f => f.ID == id);
            if (form == null)
            {
                return null;
            }
            // Key 0 holds the form's table name; every other key is a column ID bound by a
            // control, mapped to that column's field name, so import can find the same table and
            // fields by name in another database.
            Hashtable names = new Hashtable();
            names.Add(0, objContext.ExecuteStoreQuery<string>("select TableName from MD_Entity where ID=@id", new SqlParameter("@id", form.EntityID)).FirstOrDefault());
            foreach (FD_ControlColumn cc in form.FD_ControlColumn.ToArray())
            {
                // Controls without a column, and column IDs already mapped, are skipped, so each
                // column is looked up once.
                if (cc.ColumnID.HasValue && !names.ContainsKey(cc.ColumnID.Value))
                {
                    names.Add(cc.ColumnID.Value, objContext.ExecuteStoreQuery<string>("select FieldName from MD_EntityColumns where ID=@id", new SqlParameter("@id", cc.ColumnID.Value)).FirstOrDefault());
                }
            }
            // The results are discarded; enumerating these collections loads their rows onto the
            // form so they go into the serialized graph with it.
            form.FD_ContainerVisible.ToArray();
            form.FD_ChildTableDDL.ToArray();
            // The payload is a one-entry Hashtable whose key is the name table and whose value is
            // the form, the shape ImportForm unpacks.
            return Convert.ToBase64String(SerializeUtil.Serialize(new Hashtable { { names, form } }));
        }

        /// <summary>
        /// 导入表单到指定分组；表单所用实体须已存在（按表名对应），控件对应的字段按字段名对应
        /// </summary>
        internal static string ImportForm(Entities objContext, byte[] data, int groupId)
        {
            string res = null;
            // Entries are handled in turn and each is saved before the next, so a message returned
            // for a later entry leaves earlier forms imported.
            Hashtable forms = SerializeUtil.Deserialize<Hashtable>(data);
            foreach (DictionaryEntry v in forms)
            {
                Hashtable names = (Hashtable)v.Key;
                FD_Forms f = (FD_Forms)v.Value;
                string tableName = (string)names[0];
                // The target entity is found by the exported table name; without it nothing of
                // this form is added and the message is returned at once.
                int? entityId = objContext.ExecuteStoreQuery<int?>("select ID from MD_Entity where TableName=@tn", new SqlParameter("@tn", tableName)).FirstOrDefault();
                if (entityId == null)
                {
                    return string.Format("要导入的表单引用了表\"{0}\"，但是当前系统未找到该表的实体，请先建立实体", tableName);
                }

                // A new form is built instead of adding the deserialized one, so it gets a new
                // identity ID, the target group, and the current user and time as creator; a user
                // must be in the session.
                FD_Forms df = new FD_Forms
                {
                    Name = f.Name,
                    Content = f.Content,
                    Description = f.Description,
                    EntityID = entityId.Value,
                    BeforeSubmitJS = f.BeforeSubmitJS,
                    HasAttachment = f.HasAttachment,
                    AfterMethodName = f.AfterMethodName,
                    BeforeMethodName = f.BeforeMethodName,
                    PagePath = f.PagePath,
                    Width = f.Width,
                    Height = f.Height,
                    GroupID = groupId,
                    Creator = SessionHelper.CurrentUser.ID,
                    CreateDate = DateTime.Now
                };
                foreach (FD_ControlColumn cc in f.FD_ControlColumn)
                {
                    // A bound control's column is found by its exported field name within the
                    // matched entity, e.g. exported column 105 named Amount maps to the ID of
                    // Amount there; a name not found leaves ColumnID null, and a name missing from
                    // the table is searched as an empty string.
                    df.FD_ControlColumn.Add(new FD_ControlColumn
                    {
                        ColumnID = cc.ColumnID.HasValue ? objContext.ExecuteStoreQuery<int?>("select ID from MD_EntityColumns where EntityID=@eid and FieldName=@fn",
                            new SqlParameter("@eid", entityId.Value), new SqlParameter("@fn", (string)names[cc.ColumnID.Value] ?? string.Empty)).FirstOrDefault() : null,
                        ControlName = cc.ControlName,
                        ShowName = cc.ShowName,
                        ControlType = cc.ControlType,
                        DataType = cc.DataType,
                        DataSource = cc.DataSource,
                        ReadableBefor = cc.ReadableBefor,
                        AssociateWithStart = cc.AssociateWithStart
                    });
                }
                foreach (FD_ContainerVisible cv in f.FD_ContainerVisible)
                {
                    df.FD_ContainerVisible.Add(new FD_ContainerVisible { ContainerName = cv.ContainerName, VisibleBefore = cv.VisibleBefore, VisibleAfter = cv.VisibleAfter });
                }
                foreach (FD_ChildTableDDL ddl in f.FD_ChildTableDDL)
                {
                    df.FD_ChildTableDDL.Add(new FD_ChildTableDDL { ControlName = ddl.ControlName, ReferredEntity = ddl.ReferredEntity, AllowNull = ddl.AllowNull });
                }

                objContext.FD_Forms.AddObject(df);
                UserLogMan.AddLog("FD_Forms", df.Name, objContext, 2);
                objContext.SaveChanges();
                // res keeps the message of the last entry saved, and an empty payload returns
                // null.
                res = string.Format("导入表单\"{0}\"成功", df.Name);
            }
            return res;
        }

        /// <summary>
        /// 保存表单设计器编辑的内容和大小。内容中绑定字段的控件（columnid）和子表（ischild）是表单的控件，可隐藏的（canhide="1"）
        /// 是容器：新的加入（其设置在表单设置中改），不再有的删除；子表下拉框（FormUtil.BuildBillContent 换页符后的 JSON）
        /// 替换表单原有的，为 null 时不变
        /// </summary>
        internal static void SaveContent(Entities objContext, int formId, string content, int? width, int? height, string dropDowns)
        {
            // First throws when formId has no form.
            FD_Forms form = objContext.FD_Forms.First(f => f.ID == formId);
            form.Content = content;
            form.Width = width;
            form.Height = height;
            var controls = new Dictionary<string, FD_ControlColumn>();
            var containers = new HashSet<string>();
            // Only opening tags with whitespace after the tag name match; attribute values must be
            // double-quoted, names are lower-cased, and a repeated attribute keeps its first
            // value, HTML-decoded.
            foreach (Match tag in Regex.Matches(content ?? string.Empty, @"<(\w+)\s([^>]*)>"))
            {
                var attrs = Regex.Matches(tag.Groups[2].Value, @"([\w-]+)\s*=\s*""([^""]*)""").Cast<Match>()
                    .GroupBy(a => a.Groups[1].Value.ToLower()).ToDictionary(a => a.Key, a => HttpUtility.HtmlDecode(a.First().Groups[2].Value));
                string id, columnId, dataType, name = tag.Groups[1].Value.ToLower();
                // Tags without an id are ignored, and a tag whose id already names a control is
                // skipped, so the first control with an id wins.
                if (!attrs.TryGetValue("id", out id) || controls.ContainsKey(id)) continue;
                // A hideable element becomes a container whether or not it is also a bound
                // control.
                if (attrs.ContainsKey("canhide") && attrs["canhide"] == "1") containers.Add(id);
                attrs.TryGetValue("datatype", out dataType);
                // Worked example: <input id="txtAmount" columnid="105" datatype="1"
                // lablename="Amount"> gives control txtAmount shown as Amount, column 105, type 0
                // and data type 1; a non-numeric columnid or datatype makes int.Parse throw before
                // anything is saved.
                if (attrs.TryGetValue("columnid", out columnId) || attrs.ContainsKey("ischild"))
                {
                    // 控件类型：子表、下拉框、多行文本；小于下拉框的是输入框（文本 0、复选 1、单选 2），图片 4
                    int type = attrs.ContainsKey("ischild") ? (int)ControlType.Repeater : name == "select" ? (int)FormControlType.SelectControlType
                        : name == "textarea" ? (int)ControlType.TextArea : name == "image" || name == "img" ? 4 : name == "table" ? 2
                        : attrs.ContainsKey("type") && attrs["type"].ToLower() == "checkbox" ? 1 : 0;
                    controls.Add(id, new FD_ControlColumn
                    {
                        ControlName = id,
                        ShowName = attrs.ContainsKey("lablename") ? attrs["lablename"] : id,
                        ColumnID = columnId == null ? (int?)null : int.Parse(columnId),
                        ControlType = type,
                        DataType = dataType == null ? 0 : int.Parse(dataType)
                    });
                }
            }
            // Controls are matched to stored rows by name: vanished names are deleted and new
            // names added, while names already present keep their stored row unchanged.
            var oldControls = objContext.FD_ControlColumn.Where(c => c.FormID == formId).ToList();
            oldControls.Where(c => !controls.ContainsKey(c.ControlName)).ToList().ForEach(objContext.FD_ControlColumn.DeleteObject);
            controls.Values.Where(c => !oldControls.Any(o => o.ControlName == c.ControlName)).ToList().ForEach(form.FD_ControlColumn.Add);
            // Containers follow the same rule; a new one starts visible both before and after.
            var oldContainers = objContext.FD_ContainerVisible.Where(c => c.FormID == formId).ToList();
            oldContainers.Where(c => !containers.Contains(c.ContainerName)).ToList().ForEach(objContext.FD_ContainerVisible.DeleteObject);
            foreach (string name in containers.Where(n => !oldContainers.Any(o => o.ContainerName == n)))
            {
                form.FD_ContainerVisible.Add(new FD_ContainerVisible { ContainerName = name, VisibleBefore = true, VisibleAfter = true });
            }
            // null leaves the drop-down rows alone; an empty string deletes them all and adds
            // none; otherwise each JSON object must carry ControlName, RefEntityID and AllowNull,
            // with AllowNull "1" meaning true, or the key lookup or int.Parse throws.
            if (dropDowns != null)
            {
                objContext.FD_ChildTableDDL.Where(d => d.FormID == formId).ToList().ForEach(objContext.FD_ChildTableDDL.DeleteObject);
                foreach (var ddl in dropDowns.Length == 0 ? new List<Dictionary<string, string>>() : new JavaScriptSerializer().Deserialize<List<Dictionary<string, string>>>(dropDowns))
                {
                    form.FD_ChildTableDDL.Add(new FD_ChildTableDDL { ControlName = ddl["ControlName"], ReferredEntity = int.Parse(ddl["RefEntityID"]), AllowNull = ddl["AllowNull"] == "1" });
                }
            }
            // All deletions, additions and content changes above are written together here.
            objContext.SaveChanges();
        }

        /// <summary>
        /// 数据库升级：用升级包中的系统表单（ID在 idFrom 到 idTo 之间）替换当前的同ID表单，没有的按原ID新增
        /// </summary>
        internal static void UpgradeForm(EntityDesignEntities objContext, int idFrom, int idTo, FD_Forms[] forms)
        {
            // Only forms with IDs from idFrom to idTo inclusive are applied, e.g. with 1 and 100 a
            // packaged form with ID 150 is skipped.
            foreach (FD_Forms f in forms.Where(x => x.ID >= idFrom && x.ID <= idTo))
            {
                // Null optional fields are sent as DBNull, since a SqlParameter whose value is
                // null counts as not supplied.
                var values = new[]
                {
                    new SqlParameter("@ID", f.ID), new SqlParameter("@Name", f.Name), new SqlParameter("@Content", (object)f.Content ?? DBNull.Value),
                    new SqlParameter("@Creator", f.Creator), new SqlParameter("@CreateDate", f.CreateDate), new SqlParameter("@Description", (object)f.Description ?? DBNull.Value),
                    new SqlParameter("@EntityID", f.EntityID), new SqlParameter("@BeforeSubmitJS", (object)f.BeforeSubmitJS ?? DBNull.Value), new SqlParameter("@HasAttachment", f.HasAttachment),
                    new SqlParameter("@AfterMethodName", (object)f.AfterMethodName ?? DBNull.Value), new SqlParameter("@BeforeMethodName", (object)f.BeforeMethodName ?? DBNull.Value),
                    new SqlParameter("@PagePath", (object)f.PagePath ?? DBNull.Value), new SqlParameter("@Width", (object)f.Width ?? DBNull.Value),
                    new SqlParameter("@Height", (object)f.Height ?? DBNull.Value), new SqlParameter("@GroupID", f.GroupID)
                };
                // An existing form keeps its Creator and CreateDate and has every other column
                // replaced; a missing one is inserted under its packaged ID by turning
                // IDENTITY_INSERT on around the insert. Each statement runs at once, without
                // SaveChanges.
                objContext.ExecuteStoreCommand(@"if exists(select ID from FD_Forms where ID=@ID)
update FD_Forms set Name=@Name, Content=@Content, Description=@Description, EntityID=@EntityID, BeforeSubmitJS=@BeforeSubmitJS, HasAttachment=@HasAttachment,
AfterMethodName=@AfterMethodName, BeforeMethodName=@BeforeMethodName, PagePath=@PagePath, Width=@Width, Height=@Height, GroupID=@GroupID where ID=@ID
else
begin
SET IDENTITY_INSERT [FD_Forms] ON
insert into FD_Forms (ID, Name, Content, Creator, CreateDate, Description, EntityID, BeforeSubmitJS, HasAttachment, AfterMethodName, BeforeMethodName, PagePath, Width, Height, GroupID)
values (@ID, @Name, @Content, @Creator, @CreateDate, @Description, @EntityID, @BeforeSubmitJS, @HasAttachment, @AfterMethodName, @BeforeMethodName, @PagePath, @Width, @Height, @GroupID)
SET IDENTITY_INSERT [FD_Forms] OFF
end", values);
            }
        }
    }
}
