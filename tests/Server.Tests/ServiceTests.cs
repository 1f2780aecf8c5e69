/*
 * Runs the domain services the way a web client would, but inside a hosted web request. Each fact
 * passes the name of its static Body method to WebSession.Run, which by default signs the session
 * in as user 1. A body builds an entity graph whose names end in a fresh NewTag, so runs do not
 * collide with data from earlier runs. It inserts the graph as one insert change set and then
 * reads it back through a second, separate service instance, so every assertion sees what was
 * persisted rather than the writer's objects. TableColumns reads the system catalog to follow the
 * physical table that the design service creates, alters and drops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Server;
using System.Text;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// The jobs of EntityService and EntityDesignService called as the Silverlight client calls
    /// them: queries and invokes by name, changes as a change set handed to Submit.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// Formats a new GUID with "N", which gives 32 hex digits and no hyphens, and keeps the
        /// first 8 of them as a short suffix for names.
        /// </summary>
        internal static string NewTag()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Wraps every argument in an Insert entry with no original, which is how new entities
        /// arrive from the client. The bool returned is the service's own Submit result.
        /// </summary>
        internal static bool Submit(System.ServiceModel.DomainServices.Server.DomainService service, params object[] entitiesToInsert)
        {
            // The lambda captures id and increments it as the ChangeSet enumerates the entries, so
            // the entries get ids 0, 1, 2 and so on in argument order.
            int id = 0;
            return service.Submit(new ChangeSet(entitiesToInsert.Select(e => new ChangeSetEntry(id++, e, null, DomainOperation.Insert))));
        }

        [Fact]
        public void LoginChecksThePasswordThenTheLicence()
        {
            // With asAdmin false nobody is signed in, and the last assertion of the body relies on
            // that, because it expects no session user after a refused licence.
            WebSession.Run(typeof(ServiceTests), nameof(LoginChecksThePasswordThenTheLicenceBody), asAdmin: false);
        }

        public static void LoginChecksThePasswordThenTheLicenceBody()
        {
            using (var service = new EntityService())
            {
                // The password travels as Base64 of its ASCII bytes. With a wrong password the
                // service returns null instead of a user list.
                Assert.Null(service.GetValidatedUsers("admin", Convert.ToBase64String(Encoding.ASCII.GetBytes("wrong")), "zh-Hans"));
                // An unknown user number also gives null, even with an empty password.
                Assert.Null(service.GetValidatedUsers("nobody", string.Empty, "zh-Hans"));

                // The administrator's password is empty. There is no licence file (~/license.qfl),
                // so the licence check refuses (-1): the user's data comes back, but no session starts.
                Sys_User user = service.GetValidatedUsers("admin", string.Empty, "zh-Hans").Single();
                Assert.Equal("系统管理员", user.Name);
                Assert.Equal(-1, user.LicenseAmount);
                Assert.Null(SessionHelper.CurrentUser);
            }
        }

        [Fact]
        public void UserAndRoleAreSavedAndTheUserGetsTheRolesFunctions()
        {
            WebSession.Run(typeof(ServiceTests), nameof(UserAndRoleAreSavedAndTheUserGetsTheRolesFunctionsBody));
        }

        public static void UserAndRoleAreSavedAndTheUserGetsTheRolesFunctionsBody()
        {
            string tag = NewTag();
            var module = new Sys_Module { Name = "模块" + tag, ModuleGroupID = 18, ClassName = "EVTARIA.BPMN.Test" + tag, NeedPermission = true, ModuleOrder = 1 };
            var view = new Sys_ModuleFunc { Name = "查看", ControlID = "btnView", Sys_Module = module };
            var delete = new Sys_ModuleFunc { Name = "删除", ControlID = "btnDelete", Sys_Module = module };
            var roleGroup = new Sys_RoleGroup { Name = "角色组" + tag };
            // Three roles are compared: one in force until 30 days from today, one marked
            // Forbidden, and one whose InvalidateOn passed 30 days ago.
            var role = new Sys_Role { Name = "角色" + tag, Sys_RoleGroup = roleGroup, InvalidateOn = DateTime.Today.AddDays(30) };
            var forbidden = new Sys_Role { Name = "停用" + tag, Sys_RoleGroup = roleGroup, Forbidden = true };
            var expired = new Sys_Role { Name = "过期" + tag, Sys_RoleGroup = roleGroup, InvalidateOn = DateTime.Today.AddDays(-30) };
            // The stored password is the SecurityHelper encryption of the plain text, not the
            // plain text itself.
            var user = new Sys_User { Number = "U" + tag, Name = "李四", Password = SecurityHelper.EncryptString("123"), GroupID = 1 };
            using (var service = new EntityService())
            {
                // Everything goes in one change set. The link rows refer to their role, function
                // and user only through navigation properties. btnView goes to the valid role
                // only, and btnDelete to the other two.
                Assert.True(Submit(service, module, view, delete, roleGroup, role, forbidden, expired, user,
                    new Sys_RoleFunc { Sys_Role = role, Sys_ModuleFunc = view },
                    new Sys_RoleFunc { Sys_Role = forbidden, Sys_ModuleFunc = delete },
                    new Sys_RoleFunc { Sys_Role = expired, Sys_ModuleFunc = delete },
                    new Sys_UserRole { Sys_User = user, Sys_Role = role },
                    new Sys_UserRole { Sys_User = user, Sys_Role = forbidden },
                    new Sys_UserRole { Sys_User = user, Sys_Role = expired }));
            }

            using (var service = new EntityService())
            {
                Sys_User saved = service.GetSys_UserByNumber("U" + tag).Single();
                Assert.Equal("李四", saved.Name);
                // AsEnumerable moves the sort into memory, and the ordinal comparison orders by
                // UTF-16 code units. The expected order therefore depends on neither the database
                // collation nor the culture.
                Assert.Equal(new[] { "停用" + tag, "角色" + tag, "过期" + tag }, service.GetSys_UserRole().Where(ur => ur.UserID == saved.ID).Select(ur => ur.Sys_Role.Name).AsEnumerable().OrderBy(n => n, StringComparer.Ordinal));

                // Only the role in force (until its InvalidateOn) grants: the forbidden and the expired role's function is left out.
                var funcs = service.GetFuncsByUserID(saved.ID).ToList();
                Assert.Equal(new[] { "btnView" }, funcs.Select(f => f.ControlID));
                // module.ClassName and module.ID come from the object that was submitted earlier,
                // so this relies on Submit writing the generated key back onto that object.
                Assert.Equal(module.ClassName, funcs[0].ClassFullName);
                Assert.Equal(module.ID, funcs[0].ModuleID);

                // The change set was logged under the signed-in user.
                Assert.Contains(service.GetSys_UserLog(string.Empty), l => l.UserID == 1 && l.Detail.Contains("角色" + tag));
            }
        }

        [Fact]
        public void FlowIsSavedExportedAndImported()
        {
            WebSession.Run(typeof(ServiceTests), nameof(FlowIsSavedExportedAndImportedBody));
        }

        /// <summary>
        /// Round-trips a flow through export and import, and then shows that an import is refused
        /// when no form carries the name the export records.
        /// </summary>
        public static void FlowIsSavedExportedAndImportedBody()
        {
            string tag = NewTag();
            var form = new FD_Forms { Name = "表单" + tag, Creator = 1, CreateDate = DateTime.Now, EntityID = 1, GroupID = 1 };
            var flow = new FM_Flow { Number = "F" + tag, Name = "请假" + tag, FD_Forms = form, Creator = 1, CreateDate = DateTime.Now, GroupID = 1, IsDefine = true };
            var start = new FM_Elements { Name = "开始", ElementType = 0, FM_Flow = flow, Left = 10, Top = 20 };
            var task = new FM_Elements { Name = "审批", ElementType = 2, FM_Flow = flow, Left = 110, Top = 20 };
            var end = new FM_Elements { Name = "结束", ElementType = 1, FM_Flow = flow, Left = 210, Top = 20 };
            using (var service = new EntityService())
            {
                // In each line FM_Elements is the source and FM_Elements1 the target, which the
                // "source>target" check after the import reads back. The condition text must
                // survive verbatim.
                Assert.True(Submit(service, form, flow, start, task, end,
                    new FM_Lines { FM_Flow = flow, FM_Elements = start, FM_Elements1 = task, Name = "提交" },
                    new FM_Lines { FM_Flow = flow, FM_Elements = task, FM_Elements1 = end, Condition = "##金额## > 100" }));
            }

            string exported;
            using (var service = new EntityService())
            {
                // The element and line counts are read from the navigation collections that this
                // query returns together with the flow.
                var saved = service.GetFM_FlowByID(flow.ID, true).Single();
                Assert.Equal(3, saved.FM_Elements.Count);
                Assert.Equal(2, saved.FM_Lines.Count);
                // The export is a Base64 string, which is why the import is given
                // Convert.FromBase64String of it.
                exported = service.ExportFlow(flow.ID);
            }

            using (var service = new EntityService())
            {
                // The import goes into group 2, and the whole returned message is compared. That
                // includes the space before the closing quote, so any change to the message
                // wording breaks this assertion.
                Assert.Equal(string.Format("导入流程\"F{0} - 请假{0} \"成功", tag), service.ImportFlow(Convert.FromBase64String(exported), 2));
                // Single needs exactly one flow with this number in group 2, and the fresh tag
                // guarantees that.
                var copy = service.GetFM_FlowByGroupID(2).Single(f => f.Number == "F" + tag);
                Assert.NotEqual(flow.ID, copy.ID);
                // The copy points at the existing form rather than a new one. The import looks
                // forms up by name, as the refusal below shows.
                Assert.Equal(form.ID, copy.FormID);
                Assert.False(copy.IsReleased);
                var loaded = service.GetFM_FlowByID(copy.ID, true).Single();
                Assert.Equal(new[] { "审批", "开始", "结束" }, loaded.FM_Elements.Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
                // Each line joins the copies of the elements it joined.
                Assert.Equal(new[] { "审批>结束", "开始>审批" }, loaded.FM_Lines.Select(l => l.FM_Elements.Name + ">" + l.FM_Elements1.Name).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal("##金额## > 100", loaded.FM_Lines.Single(l => l.FM_Elements.Name == "审批").Condition);
            }

            // A flow whose form this system lacks is refused, naming the form.
            using (var ctx = new Entities())
            {
                // Renames the form directly through the Entities context, bypassing the service,
                // so the form name stored in the export no longer exists in the system.
                ctx.FD_Forms.Single(f => f.ID == form.ID).Name = "改名" + tag;
                ctx.SaveChanges();
            }
            using (var service = new EntityService())
            {
                // The refusal names the form as it was when exported, not the new name.
                Assert.Equal(string.Format("要导入的流程引用了表单\"表单{0}\"，但是当前系统未找到同名表单，请先建立表单", tag), service.ImportFlow(Convert.FromBase64String(exported), 2));
            }
        }

        [Fact]
        public void EntityDesignCreatesAndAltersItsTable()
        {
            WebSession.Run(typeof(ServiceTests), nameof(EntityDesignCreatesAndAltersItsTableBody));
        }

        public static void EntityDesignCreatesAndAltersItsTableBody()
        {
            // One name serves as both the entity's TableName and the table that TableColumns looks
            // up.
            string table = "T_" + NewTag();
            var group = new MD_EntityGroup { Name = "分组" + table };
            var entity = new MD_Entity { Name = "客户" + table, TableName = table, EntityType = 0, MD_EntityGroup = group };
            // The catalog check after the submit pairs these DataType codes with SQL types: 0 with
            // int, 2 with nvarchar and 1 with decimal. Later, 5 pairs with datetime.
            var id = new MD_EntityColumns { Name = "ID", FieldName = "ID", DataType = 0, FieldOrder = 0, MD_Entity = entity };
            var number = new MD_EntityColumns { Name = "编号", FieldName = "Number", DataType = 2, FieldLength = 20, FieldOrder = 1, MD_Entity = entity };
            var amount = new MD_EntityColumns { Name = "金额", FieldName = "Amount", DataType = 1, FieldLength = 18, FloatLength = 2, FieldOrder = 2, AllowNull = true, MD_Entity = entity };
            using (var service = new EntityDesignService())
            {
                Assert.True(Submit(service, group, entity, id, number, amount));
            }
            // Each entry is name:type:nullable, lowercased and sorted. Amount is nullable (1)
            // because AllowNull is true, while ID and Number are NOT NULL (0).
            Assert.Equal(new[] { "amount:decimal:1", "id:int:0", "number:nvarchar:0" }, TableColumns(table));

            // The design changes: a column is added, one becomes required, the other is dropped.
            List<MD_EntityColumns> columns;
            using (var service = new EntityDesignService())
            {
                // The columns are read back so that the updates and deletes below carry the keys
                // the insert assigned.
                columns = service.GetMD_EntityColumns(entity.ID).ToList();
            }
            // Copy keeps only scalar properties, so these objects have no navigation links, just
            // like the entities the client sends back.
            var entityBack = WebSession.Copy(entity);
            var amountBack = WebSession.Copy(columns.Single(c => c.FieldName == "Amount"));
            amountBack.AllowNull = false;
            var numberBack = WebSession.Copy(columns.Single(c => c.FieldName == "Number"));
            // The new column points at its entity through EntityID alone, since a client-built
            // object has no navigation properties.
            var date = new MD_EntityColumns { Name = "日期", FieldName = "SignDate", DataType = 5, FieldOrder = 3, AllowNull = true, EntityID = entity.ID };
            using (var service = new EntityDesignService())
            {
                // This is one change set with four entries. The entity is updated against an
                // identical original. Amount is updated against its unchanged original, so
                // AllowNull is the only difference. Number is deleted and SignDate is inserted.
                Assert.True(service.Submit(new ChangeSet(new[]
                {
                    new ChangeSetEntry(0, entityBack, WebSession.Copy(entity), DomainOperation.Update),
                    new ChangeSetEntry(1, amountBack, WebSession.Copy(columns.Single(c => c.FieldName == "Amount")), DomainOperation.Update),
                    new ChangeSetEntry(2, numberBack, null, DomainOperation.Delete),
                    new ChangeSetEntry(3, date, null, DomainOperation.Insert)
                })));
            }
            // Amount is now NOT NULL, Number is gone, and SignDate was added as a nullable
            // datetime column.
            Assert.Equal(new[] { "amount:decimal:0", "id:int:0", "signdate:datetime:1" }, TableColumns(table));

            // Removed, the entity goes with its columns, and its table is dropped.
            using (var service = new EntityDesignService())
            {
                // The columns are read again so that SignDate's delete carries the key its insert
                // received.
                columns = service.GetMD_EntityColumns(entity.ID).ToList();
            }
            // The list holds the columns first and the entity last, and every item becomes a
            // Delete entry.
            var removal = columns.Select(c => (object)WebSession.Copy(c)).Concat(new[] { WebSession.Copy(entity) });
            using (var service = new EntityDesignService())
            {
                int n = 0;
                Assert.True(service.Submit(new ChangeSet(removal.Select(e => new ChangeSetEntry(n++, e, null, DomainOperation.Delete)))));
            }
            // Once the table is dropped, the sysobjects subquery finds no id, so the catalog query
            // returns no rows.
            Assert.Empty(TableColumns(table));
        }

        /// <summary>The table's columns as the catalog shows them: name, type, nullable.</summary>
        private static string[] TableColumns(string table)
        {
            using (var ctx = new EntityDesignEntities())
            {
                // Joins syscolumns to systypes on xusertype and selects the columns of the user
                // table (type 'U') named by @p0. Lowercasing and sorting the result makes the
                // comparison independent of name case and column order.
                return ctx.ExecuteStoreQuery<string>(@"select c.name + ':' + t.name + ':' + convert(varchar(1), c.isnullable) from syscolumns c
inner join systypes t on c.xusertype = t.xusertype where c.id = (select id from sysobjects where name = @p0 and type = 'U')", table)
                    .Select(s => s.ToLower()).OrderBy(s => s).ToArray();
            }
        }
    }
}
