/*
 * Runs the office jobs end to end against the database. Each fact passes its public static body,
 * by type and name, to WebSession.Run. The body submits entities through a domain service, reads
 * them back through the service's query methods or a fresh context, and asserts on what comes
 * back. Every body takes a tag from NewTag and puts it into numbers, names and table names, so
 * that rows from earlier runs don't match. One service instance serves each submit or each query,
 * and Query readies an instance for query operations before use. AsUser switches the current user
 * only for the calls given to it, SetProfile rewrites one setting, and Smtp answers the mail side
 * of a single session.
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
    /// The office jobs of EntityService and DBAdminService as the client calls them: forms, lists,
    /// reports, HR, base data and import, documents, collaboration, settings and DB administration.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The tag and submit helpers are shared with ServiceTests, so both test classes build
        /// their data the same way.
        /// </summary>
        private static string NewTag() { return ServiceTests.NewTag(); }

        private static bool Submit(DomainService service, params object[] entities) { return ServiceTests.Submit(service, entities); }

        /// <summary>The service as the host readies it for a query the client sends (no lazy loading).</summary>
        private static T Query<T>(T service) where T : DomainService
        {
            // The context has a null service provider and the Query operation type, the state the
            // host sets up before it answers a client query.
            service.Initialize(new DomainServiceContext(null, DomainOperationType.Query));
            return service;
        }

        /// <summary>An entity with its columns, as entity design left it (the row alone, no table).</summary>
        private static MD_Entity NewEntity(string table, params string[] fields)
        {
            // The context is disposed on return, so the entity and its columns are handed back
            // detached, with the IDs the save assigned.
            using (var ctx = new EntityDesignEntities())
            {
                var entity = new MD_Entity { Name = "实体" + table, TableName = table };
                for (int i = 0; i < fields.Length; i++)
                {
                    // Each column gets the same string as display name and field name, DataType 2,
                    // and its index as FieldOrder, e.g. Title 0 and Amount 1.
                    entity.MD_EntityColumns.Add(new MD_EntityColumns { Name = fields[i], FieldName = fields[i], DataType = 2, FieldOrder = i });
                }
                ctx.MD_Entity.AddObject(entity);
                ctx.SaveChanges();
                // The column collection is enumerated while the context is still open, because
                // callers read the columns and their IDs from the returned entity afterwards.
                entity.MD_EntityColumns.ToList();
                return entity;
            }
        }

        [Fact]
        public void FormIsSavedLoadedExportedAndImported()
        {
            // The fact itself holds no logic; the work is in the body, which is named here with
            // nameof so that a rename keeps the two in step.
            WebSession.Run(typeof(JobTests), nameof(FormIsSavedLoadedExportedAndImportedBody));
        }

        public static void FormIsSavedLoadedExportedAndImportedBody()
        {
            string tag = NewTag();
            var entity = NewEntity("T_" + tag, "Title", "Amount");
            // Creator 1 is the user that GetFD_Forms reports as 系统管理员 below; the form starts in
            // group 1 and points at the new entity.
            var form = new FD_Forms { Name = "表单" + tag, Content = "<table/>", Creator = 1, CreateDate = DateTime.Now, EntityID = entity.ID, GroupID = 1 };
            using (var service = new EntityService())
            {
                // The form and its two children go in one submit; the children reference the form
                // object, not an ID, and form.ID holds the assigned key afterwards.
                Assert.True(Submit(service, form,
                    new FD_ControlColumn { FD_Forms = form, ColumnID = entity.MD_EntityColumns.Single(c => c.FieldName == "Amount").ID, ControlName = "txtAmount", ControlType = 1 },
                    new FD_ContainerVisible { FD_Forms = form, ContainerName = "divDetail", VisibleAfter = true }));
            }

            string exported;
            using (var service = new EntityService())
            {
                // GetFD_Forms is given group 1, and the saved form is picked out of that group's
                // forms by its ID; UserName and EntityName are filled in from the creator and the
                // entity.
                var saved = service.GetFD_Forms(1).Single(f => f.ID == form.ID);
                Assert.Equal("系统管理员", saved.UserName);
                Assert.Equal("实体T_" + tag, saved.EntityName);
                Assert.Equal("<table/>", saved.Content);
                // ReadFormsTable is given a list of form IDs and returns the table name of the
                // entity behind them, here T_ plus the tag.
                Assert.Equal("T_" + tag, service.ReadFormsTable(new List<int> { form.ID }));
                // The export comes back as Base64 text, which ImportForm below takes as decoded
                // bytes together with a target group ID.
                exported = service.ExportForm(form.ID);
            }

            // Imported into another group, the copy's controls point at the same fields by name.
            using (var service = new EntityService())
            {
                // ImportForm reports its outcome as a message string rather than throwing; on
                // success the message quotes the form's name.
                Assert.Equal(string.Format("导入表单\"表单{0}\"成功", tag), service.ImportForm(Convert.FromBase64String(exported), 2));
                var copy = service.GetFD_Forms(2).Single(f => f.Name == "表单" + tag);
                Assert.Equal(entity.ID, copy.EntityID);
                // The copy has exactly one control column and one visible container, as the
                // original did.
                var control = service.GetFD_ControlColumnByFormID(copy.ID).Single();
                Assert.Equal("txtAmount", control.ControlName);
                // The column ID matches the original's, because the copy's entity is the same one
                // and its Amount field resolves to the same column.
                Assert.Equal(entity.MD_EntityColumns.Single(c => c.FieldName == "Amount").ID, control.ColumnID);
                Assert.Equal("divDetail", service.GetFD_ContainerVisibleByFormID(copy.ID).Single().ContainerName);
            }

            // Where no entity has the form's table, the import is refused.
            using (var ctx = new EntityDesignEntities())
            {
                // Renaming the entity's table leaves the exported form naming T_ plus the tag with
                // no entity behind it.
                ctx.MD_Entity.Single(e => e.ID == entity.ID).TableName = "X_" + tag;
                ctx.SaveChanges();
            }
            using (var service = new EntityService())
            {
                // The refusal is the returned message, naming the table that has no entity;
                // nothing is thrown.
                Assert.Equal(string.Format("要导入的表单引用了表\"T_{0}\"，但是当前系统未找到该表的实体，请先建立实体", tag), service.ImportForm(Convert.FromBase64String(exported), 2));
            }
        }

        [Fact]
        public void ListIsSavedQueriedByPageAndCopied()
        {
            WebSession.Run(typeof(JobTests), nameof(ListIsSavedQueriedByPageAndCopiedBody));
        }

        public static void ListIsSavedQueriedByPageAndCopiedBody()
        {
            string tag = NewTag();
            using (var ctx = new Entities())
            {
                // Three job levels, A, B and C with the tag, are the only rows the list's filter
                // will match.
                foreach (string n in new[] { "A", "B", "C" })
                {
                    ctx.HR_JobLevel.AddObject(new HR_JobLevel { Number = n + tag, Name = "职级" + n + tag });
                }
                ctx.SaveChanges();
            }

            // The list as the list designer saves it: its columns, its module, and a user's filter with an order.
            var list = new RM_List { Name = "一览表" + tag, MainTableName = "HR_JobLevel", ModuleGroupID = 24, CreateTime = DateTime.Now, Creator = 1, AllowAdd = true };
            var number = new RM_Columns { RM_List = list, TableName = "HR_JobLevel", FieldName = "Number", ColumnName = "编号", DataType = 2, FOrder = 1, IsFilter = true, StaticType = 3 };
            var name = new RM_Columns { RM_List = list, TableName = "HR_JobLevel", FieldName = "Name", ColumnName = "名称", DataType = 2, FOrder = 2, IsFilter = true, StaticType = -1 };
            // The module points at the list through its navigation property; after the submit, the
            // list's ModuleID reads back as the module's ID.
            var module = new Sys_Module { RM_List = list, ModuleGroupID = 24, Name = list.Name, NeedPermission = true, ClassName = "ListViewer", ModuleOrder = 100 };
            var filter = new RM_ListFilter { Name = "筛选" + tag, RM_List = list, UserID = 1, WFOption = string.Empty };
            using (var service = new EntityService())
            {
                // One submit saves the list, its columns, its module with one function, and the
                // filter with one item and one order; the items carry ColumnID 0 as given.
                Assert.True(Submit(service, list, number, name, module, filter,
                    new Sys_ModuleFunc { ControlID = "ViewList", Name = "查询", Sys_Module = module },
                    new RM_FilterItem { RM_ListFilter = filter, ColumnID = 0, Operate = 6, Value = tag, FOrder = 1 },
                    new RM_OrderItem { RM_ListFilter = filter, ColumnID = 0, AscDir = false, COrder = 1 }));
            }

            using (var service = Query(new EntityService()))
            {
                // The loaded list carries its columns and its saved filter, and the filter carries
                // its item and its order, all read below through navigation properties.
                var loaded = service.GetRM_List(list.ID).Single();
                Assert.Equal(new[] { "编号", "名称" }, loaded.RM_Columns.OrderBy(c => c.FOrder).Select(c => c.ColumnName));
                var saved = loaded.RM_ListFilter.Single();
                Assert.Equal(tag, saved.RM_FilterItem.Single().Value);
                Assert.False(saved.RM_OrderItem.Single().AscDir);
                // The link is made in the other direction: the module referenced the list, and the
                // list's ModuleID now holds the module's key.
                Assert.Equal(module.ID, loaded.ModuleID);
            }

            // The queries as the list view sends them for this filter (its condition and order), each
            // a request of its own: the count, then pages of two.
            string condition = string.Format(" where (HR_JobLevel0.[Name] like '%{0}%')", tag), order = "HR_JobLevel0.[Name] desc";
            // Condition and order are raw SQL fragments over the alias HR_JobLevel0; the like on
            // the tag matches exactly this run's three levels.
            using (var service = Query(new EntityService()))
            {
                // With a page size of 2, the one count row carries the row count, 3, both in
                // FlowInstanceID and as text in V1.
                var count = service.GetRM_ListDataPageCount(list.ID, condition, order, 2).Single();
                Assert.Equal(3, count.FlowInstanceID);
                Assert.Equal("3", count.V1);
            }
            using (var service = Query(new EntityService()))
            {
                // Page 0 of size 2, in descending name order, gives the C level then the B level;
                // V2 holds the second column, Name.
                Assert.Equal(new[] { "职级C" + tag, "职级B" + tag }, service.GetRM_ListData(list.ID, condition, order, 0, 2).Select(r => r.V2));
            }
            using (var service = Query(new EntityService()))
            {
                // Page 1 holds the one remaining row, level A, whose Number is in V1; the row's ID
                // comes back positive.
                var last = service.GetRM_ListData(list.ID, condition, order, 1, 2).Single();
                Assert.Equal("A" + tag, last.V1);
                Assert.True(last.ID > 0);
            }

            // The copy has the list's columns and a module of its own that grants the query.
            int copyId;
            using (var service = new EntityService())
            {
                // CopyList returns the new list's ID, which the checks below use to find the copy
                // and its module.
                copyId = service.CopyList(list.ID);
            }
            using (var ctx = new Entities())
            {
                var copy = ctx.RM_List.Include("RM_Columns").Single(l => l.ID == copyId);
                Assert.Equal(list.Name, copy.Name);
                // The field names are sorted before the comparison, so the copy's column order
                // doesn't matter here.
                Assert.Equal(new[] { "Name", "Number" }, copy.RM_Columns.Select(c => c.FieldName).OrderBy(n => n));
                // The copy's module is found by ListID and carries a single function, the ViewList
                // that the original's module had.
                var copyModule = ctx.Sys_Module.Include("Sys_ModuleFunc").Single(m => m.ListID == copyId);
                Assert.Equal("ViewList", copyModule.Sys_ModuleFunc.Single().ControlID);
            }
        }

        [Fact]
        public void ReportIsSavedListedWithItsParametersChangedAndDeleted()
        {
            WebSession.Run(typeof(JobTests), nameof(ReportIsSavedListedWithItsParametersChangedAndDeletedBody));
        }

        public static void ReportIsSavedListedWithItsParametersChangedAndDeletedBody()
        {
            string tag = NewTag();
            // A layout as the report designer saves it: a data source with two parameters.
            byte[] layout = Encoding.UTF8.GetBytes("<Report Name=\"r\"><DataSource Name=\"ds\"><Parameter Name=\"BeginDate:开始日期\" Type=\"4\" /><Parameter Name=\"OrgID\" Type=\"8\" /></DataSource></Report>");
            // The layout is stored as raw bytes in Content; UserID 1 is the user listed as 系统管理员
            // below.
            var report = new RM_Report { Content = layout, UserID = 1, CreateDate = DateTime.Today, Description = "月报" };
            var module = new Sys_Module { RM_Report = report, ModuleGroupID = 18, Name = "报表" + tag, NeedPermission = true, ClassName = "ReportViewer", ModuleOrder = 1 };
            using (var service = new EntityService())
            {
                Assert.True(Submit(service, report, module, new Sys_ModuleFunc { ControlID = "ViewList", Name = "查询", Sys_Module = module }));
            }

            RM_Report listed;
            using (var service = Query(new EntityService()))
            {
                // GetRM_Reports is given module group 18, the group the module was put in; the
                // report's Name comes from its module.
                listed = service.GetRM_Reports(18).Single(r => r.ID == report.ID);
                Assert.Equal("报表" + tag, listed.Name);
                Assert.Equal("系统管理员", listed.UserName);
                Assert.Equal("月报", listed.Description);
            }
            using (var service = Query(new EntityService()))
            {
                // Parameters come out numbered from 1 in layout order. A name with a colon splits
                // into name and alias (BeginDate and 开始日期), and one without uses the same text for
                // both (OrgID and OrgID). Type passes through as written.
                Assert.Equal(new[] { "1 BeginDate 开始日期 4", "2 OrgID OrgID 8" }, service.GetReportParams(report.ID).Select(p => string.Join(" ", p.ID, p.Name, p.Alias, p.Type)));
            }

            // The update carries the changed copy as current and a second, untouched copy as
            // original; copying keeps the listed instance itself unchanged for the delete below.
            var changed = WebSession.Copy(listed);
            changed.Description = "季报";
            using (var service = new EntityService())
            {
                // A ChangeSet is built by hand with one entry numbered 0, so the Submit call below
                // takes the same path as one sent by the client.
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, changed, WebSession.Copy(listed), DomainOperation.Update) })));
            }
            using (var ctx = new Entities())
            {
                Assert.Equal("季报", ctx.RM_Report.Single(r => r.ID == report.ID).Description);
            }

            // Deleted, the report takes its module and the module's functions with it.
            using (var service = new EntityService())
            {
                // The delete entry carries a copy of the listed report and no original.
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, WebSession.Copy(listed), null, DomainOperation.Delete) })));
            }
            using (var ctx = new Entities())
            {
                Assert.False(ctx.RM_Report.Any(r => r.ID == report.ID));
                Assert.False(ctx.Sys_Module.Any(m => m.ID == module.ID));
                Assert.False(ctx.Sys_ModuleFunc.Any(f => f.ModuleID == module.ID));
            }
        }

        [Fact]
        public void BaseDataIsKeptImportedAndNumbered()
        {
            WebSession.Run(typeof(JobTests), nameof(BaseDataIsKeptImportedAndNumberedBody));
        }

        public static void BaseDataIsKeptImportedAndNumberedBody()
        {
            string tag = NewTag();
            // Assistant data: department types (system assistant entity 16) added, changed and removed.
            var company = new AssistantDataEntity { TableName = "AD_OrganizationType", Name = "公司" + tag };
            var office = new AssistantDataEntity { TableName = "AD_OrganizationType", Name = "处室" + tag };
            using (var service = new EntityService())
            {
                // Both rows are plain AssistantDataEntity objects naming their table; they are
                // read back below under ID 16.
                Assert.True(Submit(service, company, office));
            }
            List<AssistantDataEntity> types;
            using (var service = Query(new EntityService()))
            {
                // Only this run's rows are kept, by the tag at the end of the name, and sorting by
                // ID puts them in the order that the next line checks.
                types = service.GetAssistantDataEntityByID(16).Where(t => t.Name.EndsWith(tag)).OrderBy(t => t.ID).ToList();
                Assert.Equal(new[] { "公司" + tag, "处室" + tag }, types.Select(t => t.Name));
                Assert.All(types, t => Assert.Equal("AD_OrganizationType", t.TableName));
            }
            // The first type is changed after its query service is gone and is then sent as an
            // update with no original.
            types[0].Description = "法人";
            using (var service = new EntityService())
            {
                // One change set carries both entries, numbered 0 and 1: an update of the first
                // type and a delete of the second.
                Assert.True(service.Submit(new ChangeSet(new[]
                {
                    new ChangeSetEntry(0, types[0], null, DomainOperation.Update),
                    new ChangeSetEntry(1, types[1], null, DomainOperation.Delete)
                })));
            }
            using (var service = Query(new EntityService()))
            {
                // Only the first type is left, now with its description, so Single finds it.
                Assert.Equal("公司" + tag + ":法人", service.GetAssistantDataEntityByID(16).Where(t => t.Name.EndsWith(tag)).Select(t => t.Name + ":" + t.Description).Single());
            }

            // A base data entity (customers) as entity design makes it, its rows imported from a text file.
            string table = "C_" + tag;
            var entity = new MD_Entity { Name = "客户" + tag, TableName = table, EntityType = 2 };
            // Each pair is a field name and its DataType; Phone and AutoNum are the only fields
            // left nullable below.
            string[][] fields = { new[] { "ID", "0" }, new[] { "Number", "2" }, new[] { "Name", "2" }, new[] { "Forbidden", "6" }, new[] { "Phone", "2" }, new[] { "AutoNum", "2" } };
            using (var service = new EntityDesignService())
            {
                // The entity and its six columns go in one submit through EntityDesignService;
                // each column references the entity object, and FieldOrder is its index, 0 to 5.
                Assert.True(Submit(service, new object[] { entity }.Concat(fields.Select((f, i) => (object)new MD_EntityColumns
                {
                    MD_Entity = entity, Name = f[0], FieldName = f[0], DataType = int.Parse(f[1]), FieldLength = 50, FieldOrder = i, AllowNull = f[0] == "Phone" || f[0] == "AutoNum"
                })).ToArray()));
            }
            // The import screen's column map: field, type, source column (1001: the value given), value, null allowed, name.
            string info = "Number\f2\f编号\f\f0\f编号\vName\f2\f名称\f\f0\f名称\vPhone\f2\f电话\f\f1\f电话\vAutoNum\f2\f单号\f\f1\f单号\vForbidden\f6\f1001\f0\f0\f禁用\v";
            // In info, \v ends each field's record and \f splits its parts; Forbidden takes source
            // 1001 with the value 0. The file helper appends a 0 byte to the UTF-8 text, the form
            // in which ImportData is given the bytes here.
            Func<string, byte[]> file = text => Encoding.UTF8.GetBytes(text).Concat(new byte[] { 0 }).ToArray();
            using (var service = new EntityService())
            {
                // The first import, with a comma-separated header line and Number as the key, adds
                // A1 and A2: two new rows and none updated.
                Assert.Equal("导入完成，本次新增了2条数据，更新了0条数据\f", service.ImportData(file("编号,名称,电话,单号\nA1,甲,111,OLD-1\nA2,乙,222,OLD-2\n"), info, new[] { "Number" }, table, 0));
            }
            using (var service = new EntityService())
            {
                // The second import is separated by | and ends with argument 1; A1 matches by
                // Number and is updated with phone 333, and nothing is added.
                Assert.Equal("导入完成，本次新增了0条数据，更新了1条数据\f", service.ImportData(file("编号|名称|电话|单号\nA1|甲|333|OLD-1\n"), info, new[] { "Number" }, table, 1));
            }
            using (var service = Query(new EntityService()))
            {
                // V1 and V2 come back as Phone and AutoNum: A1 has the new phone, and A2 keeps its
                // first values.
                Assert.Equal(new[] { "A1 甲 333 OLD-1", "A2 乙 222 OLD-2" }, service.GetBaseDataEntityByID(entity.ID, false).Select(b => string.Join(" ", b.Number, b.Name, b.V1, b.V2)));
            }

            // Numbering: the entity's rule (entity design made it) given a prefix of the year and month, restarted
            // when the table's last number has another prefix.
            Sys_AutoNo rule;
            using (var service = Query(new EntityService()))
            {
                // The numbering rules are fetched, then filtered in memory for this entity's rule,
                // which entity design created and which comes back with the entity's name.
                rule = service.GetSys_AutoNo().ToList().Single(a => a.EntityID == entity.ID);
                Assert.Equal("客户" + tag, rule.EntityName);
            }
            var changed = WebSession.Copy(rule);
            // The asserts below show how the prefix expands: <YYYY> becomes the four-digit year,
            // <M> becomes the unpadded month (as period builds them), and NoLength 4 pads the
            // counter, e.g. KH, year, month, 0001.
            changed.Prefix = "KH<YYYY><M>";
            changed.NoLength = 4;
            changed.ChangeRule = 1;
            using (var service = new EntityService())
            {
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, changed, WebSession.Copy(rule), DomainOperation.Update) })));
            }
            string period = DateTime.Now.ToString("yyyy") + DateTime.Now.Month;
            // The table's AutoNum values so far, OLD-1 and OLD-2, carry another prefix, so
            // numbering starts over at 0001.
            Assert.Equal("KH" + period + "0001", EVTARIA.BPMN.Web.DAO.AutoNumMan.GetNumber(entity.ID, table));
            using (var ctx = new Entities())
            {
                // The insert goes straight to SQL, bypassing the services, and stores the number
                // just returned; GetNumber reserved nothing, so only this row moves the next call
                // on.
                ctx.ExecuteStoreCommand(string.Format("insert into {0} (Number, Name, Forbidden, AutoNum) values ('A3', '丙', 0, 'KH{1}0001')", table, period));
            }
            // With a row holding 0001 under the current prefix, the next number is 0002.
            Assert.Equal("KH" + period + "0002", EVTARIA.BPMN.Web.DAO.AutoNumMan.GetNumber(entity.ID, table));

            // Departments imported from a workbook, a child before its parent, by the type's name;
            // an empty text is a blank cell (禁用 of 总公司 too).
            var book = new Aspose.Cells.Workbook();
            // The first row is the header. D2 names D1 as its parent before D1's own row, and D3's
            // type name matches no organization type.
            string[][] rows = {
                new[] { "编码", "名称", "组织机构类型", "上级组织机构编码", "禁用", "备注" },
                new[] { "D2" + tag, "销售部", "公司" + tag, "D1" + tag, "0", "" },
                new[] { "D1" + tag, "总公司", "公司" + tag, "", "", "总部" },
                new[] { "D3" + tag, "无类型", "未知" + tag, "", "0", "" } };
            // Only non-empty texts are written, so empty strings stay blank cells; the column
            // letter comes from the index into ABCDEF and rows are 1-based, e.g. the D2 row's
            // parent goes to cell D2.
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c].Length > 0)
                        book.Worksheets[0].Cells["ABCDEF"[c].ToString() + (r + 1)].PutValue(rows[r][c]);
            // The Upload folder under the site root is created before the import.
            System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("~/Upload"));
            using (var service = new EntityService())
            {
                // The workbook is saved to a stream and given to the import as bytes with a
                // trailing 0; two rows succeed and one fails.
                Assert.Equal("导入完成：成功2条，失败1条。", service.ImportExcel(book.SaveToStream().ToArray().Concat(new byte[] { 0 }).ToArray(), EVTARIA.BPMN.Define.Enum.ExcelDataType.ORG, false));
            }
            using (var ctx = new Entities())
            {
                // HR_Organization2 is the parent: the child found its parent though its row came
                // first, and its type was found by name as the first assistant type.
                var sales = ctx.HR_Organization.Include("HR_Organization2").Single(o => o.Number == "D2" + tag);
                Assert.Equal("总公司", sales.HR_Organization2.Name);
                Assert.Equal(types[0].ID, sales.OrgTypeID);
                // The row with the unknown type is the one that failed, so no organization has its
                // number.
                Assert.False(ctx.HR_Organization.Any(o => o.Number == "D3" + tag));
            }

            // Customers from a workbook: a row whose name cell is blank is refused (the name may not be empty).
            book = new Aspose.Cells.Workbook();
            // Each entry is cell=value, split at the equals sign; row 2 has a number and a phone
            // but no name cell.
            foreach (string cell in new[] { "A1=编号", "B1=名称", "C1=电话", "D1=单号", "A2=A4", "C2=444" })
                book.Worksheets[0].Cells[cell.Split('=')[0]].PutValue(cell.Split('=')[1]);
            using (var service = new EntityService())
            {
                // Nothing is added or updated; the refusal is appended after the \f, naming the
                // column and ending with a newline.
                Assert.Equal("导入完成，本次新增了0条数据，更新了0条数据\f列\"名称\"不允许为空，但要导入的值为空，本行数据未导入" + Environment.NewLine,
                    service.ImportData(book.SaveToStream().ToArray().Concat(new byte[] { 0 }).ToArray(), info, new[] { "Number" }, table, -2));
            }
        }

        [Fact]
        public void OrganizationTreeWithPositionsAndEmployeesIsKeptAndCounted()
        {
            WebSession.Run(typeof(JobTests), nameof(OrganizationTreeWithPositionsAndEmployeesIsKeptAndCountedBody));
        }

        public static void OrganizationTreeWithPositionsAndEmployeesIsKeptAndCountedBody()
        {
            string tag = NewTag();
            // The lookups the employee card needs: a new organization type, employee type and
            // education, plus gender 1, which already exists.
            AD_OrganizationType type; AD_EmpType regular; AD_Gender male; AD_Education college;
            using (var ctx = new Entities())
            {
                ctx.AD_OrganizationType.AddObject(type = new AD_OrganizationType { Name = "部门" + tag });
                ctx.AD_EmpType.AddObject(regular = new AD_EmpType { Name = "正式" + tag });
                male = ctx.AD_Gender.Single(g => g.ID == 1);   // shipped with the schema
                ctx.AD_Education.AddObject(college = new AD_Education { Name = "本科" + tag });
                ctx.SaveChanges();
            }

            // The organisation screens: a company with a department, the department's head and a clerk under him, a job level.
            var company = new HR_Organization { Number = "O1" + tag, Name = "公司" + tag, OrgTypeID = type.ID };
            // HR_Organization2 sets the parent organization and HR_Position2 the superior
            // position; everything links by object, so one submit saves the whole tree.
            var sales = new HR_Organization { Number = "O2" + tag, Name = "销售部", OrgTypeID = type.ID, HR_Organization2 = company };
            var head = new HR_Position { Name = "经理", HR_Organization = sales, OrgOwner = true };
            var clerk = new HR_Position { Name = "业务员", HR_Organization = sales, HR_Position2 = head };
            var level = new HR_JobLevel { Number = "L" + tag, Name = "高级" };
            using (var service = new EntityService())
            {
                Assert.True(Submit(service, company, sales, head, clerk, level));
            }

            // The employee card: an employee with his education, contract, training and work history; one who has left.
            var wang = new HR_Employee { Number = "E1" + tag, Name = "王五", EngName = "wang", Organization = sales.ID, Position = head.ID, EmpType = regular.ID,
                Gender = male.ID, Education = college.ID, Birthday = DateTime.Today.AddYears(-30), LevelID = level.ID };
            // The second employee has EmpType 4 and no gender, education, birthday or level; he is
            // the one who has left.
            var zhao = new HR_Employee { Number = "E2" + tag, Name = "赵六", EngName = "zhao", Organization = sales.ID, Position = clerk.ID, EmpType = 4 };
            using (var service = new EntityService())
            {
                // Each history record references the first employee object; HR_EmpPos gives him
                // the clerk's position as an extra one.
                Assert.True(Submit(service, wang, zhao,
                    new HR_EmpEdu { HR_Employee = wang, BeginYear = 2000, BeginMonth = 9, EndYear = 2004, EndMonth = 7, School = "大学", Edu = college.ID, Major = "会计" },
                    new HR_EmpContract { HR_Employee = wang, ContractID = "HT" + tag, BeginDate = DateTime.Today },
                    new HR_EmpTrains { HR_Employee = wang, BeginYear = 2020, BeginMonth = 1, EndYear = 2020, EndMonth = 2, TrainName = "销售", ClassName = "一班" },
                    new HR_EmpWorks { HR_Employee = wang, BeginYear = 2004, BeginMonth = 8, Position = "会计", Company = "某厂" },
                    new HR_EmpPos { HR_Employee = wang, PositionID = clerk.ID }));
            }

            using (var service = Query(new EntityService()))
            {
                // The company's children are its single department; asking with a null parent
                // lists the top level, which includes the company.
                Assert.Equal(new[] { "销售部" }, service.GetHR_OrganizationByParentID(company.ID).Select(o => o.Name));
                Assert.Contains(service.GetHR_OrganizationByParentID(null).ToList(), o => o.ID == company.ID);
            }
            using (var service = Query(new EntityService()))
            {
                // With true, positions are gathered from the whole tree below the company; with
                // false, only from the company itself, which has none. Names are sorted ordinally
                // before the comparison.
                Assert.Equal(new[] { "业务员", "经理" }, service.GetHR_PositionByOrgID(company.ID, true).Select(p => p.Name).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Empty(service.GetHR_PositionByOrgID(company.ID, false));
                Assert.Equal(new[] { "业务员" }, service.GetHR_PositionByParentID(head.ID).Select(p => p.Name));
            }
            using (var service = Query(new EntityService()))
            {
                // The department's list: those who left only when asked for.
                Assert.Equal(1, service.ReadHR_EmployeeByOrgIDCount(company.ID, true, false, 10));
                // Counted and listed under the company and its subtree, only the employee still
                // present appears; the count call is given 10 as the last argument, and the list
                // call page 0 of size 10.
                Assert.Equal(new[] { "王五" }, service.GetHR_EmployeeByOrgID(company.ID, true, false, 0, 10).Select(e => e.Name));
                // Under the department with the third argument true and page -1, both employees
                // are returned.
                Assert.Equal(new[] { "王五", "赵六" }, service.GetHR_EmployeeByOrgID(sales.ID, false, true, -1, 10).Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
                // The employee who hasn't left comes back with his job level loaded.
                Assert.Equal("高级", service.GetHR_EmployeeByOrgID(sales.ID, false, false, 0, 10).Single().HR_JobLevel.Name);
            }
            using (var service = Query(new EntityService()))
            {
                Assert.Equal("大学", service.GetHR_EmpEduByEmpID(wang.ID).Single().School);
                Assert.Equal("HT" + tag, service.GetHR_EmpContractByEmpID(wang.ID).Single().ContractID);
                Assert.Equal("销售", service.GetHR_EmpTrainsByEmpID(wang.ID).Single().TrainName);
                Assert.Equal("某厂", service.GetHR_EmpWorksByEmpID(wang.ID).Single().Company);
                // The extra position resolves through its organization to the department.
                Assert.Equal("销售部", service.GetHR_EmpPosByEmpID(wang.ID).Single().HR_Position.HR_Organization.Name);
                Assert.Contains(service.GetHR_JobLevel().ToList(), l => l.Number == "L" + tag);
            }

            // The department's statistics: its head, and the company's people by gender, education and age.
            using (var service = Query(new EntityService()))
            {
                // The department's statistics row is its head, whose position is the one with
                // OrgOwner set, formatted as number - name, then the position name.
                Assert.Equal("E1" + tag + " - 王五 经理", service.GetOrganizationStatictis(sales.ID).Select(s => s.Person + " " + s.Position).Single());
                // Counts are keyed by 40000 plus the gender ID, with 40000 alone for those without
                // a gender, named 其他: one person under gender 1, one under 40000.
                Assert.Equal(new[] { "40000:1:其他", "40001:1:男" }, service.GetOrgGenders(company.ID, true).Select(s => s.ID + ":" + s.HeadCount + ":" + s.Name).OrderBy(n => n, StringComparer.Ordinal));
                // Education works the same way with 10000: one person under 10000 plus the new
                // education's ID, one under 10000; here only the department itself is asked
                // (false).
                Assert.Equal(new[] { "10000:1:其他", (10000 + college.ID) + ":1:本科" + tag }, service.GetOrgEdu(sales.ID, false).Select(s => s.ID + ":" + s.HeadCount + ":" + s.Name).OrderBy(n => n, StringComparer.Ordinal));
                // Ages fall into seven buckets; the two people land in the third and the last, and
                // only the head has a birthday, thirty years back.
                Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 1 }, service.GetOrgAges(company.ID, true).Select(s => s.HeadCount));
            }
        }

        /// <summary>Runs the calls as another signed-in user.</summary>
        private static void AsUser(int userId, Action calls)
        {
            // The current user is saved first and put back in finally, so a failing assertion
            // inside doesn't leave the session signed in as someone else.
            Sys_User me = SessionHelper.CurrentUser;
            using (var ctx = new Entities())
            {
                // The user is loaded in a context of its own, which is disposed before the calls
                // run.
                SessionHelper.CurrentUser = ctx.Sys_User.Single(u => u.ID == userId);
            }
            try
            {
                calls();
            }
            finally
            {
                SessionHelper.CurrentUser = me;
            }
        }

        /// <summary>A setting changed on the settings screen (the profile sent back with its new value).</summary>
        private static void SetProfile(int id, string value)
        {
            Sys_Profile profile;
            using (var service = Query(new EntityService()))
            {
                // Given the same ID twice, GetSys_Profiles returns the one profile.
                profile = service.GetSys_Profiles(id, id).Single();
            }
            // The changed copy goes as current and an untouched copy as original, so the update
            // carries the old value too.
            var changed = WebSession.Copy(profile);
            changed.Value = value;
            using (var service = new EntityService())
            {
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, changed, WebSession.Copy(profile), DomainOperation.Update) })));
            }
        }

        [Fact]
        public void AttachmentsFoldersAndNoticesKeepTheirContentPermissionsAndScope()
        {
            WebSession.Run(typeof(JobTests), nameof(AttachmentsFoldersAndNoticesKeepTheirContentPermissionsAndScopeBody));
        }

        public static void AttachmentsFoldersAndNoticesKeepTheirContentPermissionsAndScopeBody()
        {
            string tag = NewTag();
            // A folder open to all for viewing, to the signed-in user for adding, to another user for editing.
            int other, type;
            using (var ctx = new Entities())
            {
                var user = new Sys_User { Number = "U" + tag, Name = "孙七", Password = SecurityHelper.EncryptString("1"), GroupID = 1 };
                var fileType = new AD_FileType { Name = "制度" + tag };
                ctx.Sys_User.AddObject(user);
                ctx.AD_FileType.AddObject(fileType);
                ctx.SaveChanges();
                other = user.ID;
                type = fileType.ID;
            }
            var folder = new DM_Folder { Name = "制度" + tag, CreateTime = DateTime.Now, Creator = 1 };
            using (var service = new EntityService())
            {
                // Type 0 with owner 0 reads back as 所有人, and each Type 1 entry names a user.
                Assert.True(Submit(service, folder,
                    new DM_FolderPermission { DM_Folder = folder, Type = 0, OwnerID = 0, Viewable = true },
                    new DM_FolderPermission { DM_Folder = folder, Type = 1, OwnerID = 1, Newable = true },
                    new DM_FolderPermission { DM_Folder = folder, Type = 1, OwnerID = other, Editable = true }));
            }
            using (var service = Query(new EntityService()))
            {
                // Owner names are resolved by the query and then sorted ordinally, one name per
                // entry.
                Assert.Equal(new[] { "孙七", "所有人", "系统管理员" }, service.GetDM_FolderPermission(folder.ID).ToList().Select(p => p.OwnerName).OrderBy(n => n, StringComparer.Ordinal));
                // For the signed-in user, the folder's permissions come back as the string 11000,
                // which is checked whole.
                Assert.Equal("11000", service.VerifyUserFolderPermission(folder.ID));
            }

            // A document in it whose attachment is kept in a store folder (the settings screen's
            // choice): saved, its attachment replaced, then deleted.
            string store = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evtaria-store-" + tag);
            System.IO.Directory.CreateDirectory(store);
            // Profiles 52 and 53 are set before the saves and set to 1 and empty in finally,
            // whether or not the asserts pass.
            SetProfile(52, "0");
            SetProfile(53, store);
            try
            {
                // The uploaded file is placed in ~/Upload under the tag, the folder name
                // FileEdit.Save is then given.
                string upload = System.Web.HttpContext.Current.Server.MapPath("~/Upload/" + tag);
                System.IO.Directory.CreateDirectory(upload);
                System.IO.File.WriteAllText(System.IO.Path.Combine(upload, "第一版.txt"), "一");
                // With ID 0, Save adds a document; its content ends up as the single file in the
                // store folder.
                EVTARIA.BPMN.Web.FileEdit.Save(0, true, tag, "第一版.txt", folder.ID, type, "规章");
                FileEntity file;
                using (var service = Query(new EntityService()))
                {
                    // The latest files are filtered in memory down to this folder's one document,
                    // with its type, uploader and description resolved.
                    file = service.GetLatesFiles().ToList().Single(f => f.FolderID == folder.ID);
                    Assert.Equal("第一版.txt 制度" + tag + " 系统管理员 规章", string.Join(" ", file.Name, file.TypeName, file.Uploader, file.Description));
                }
                Assert.Equal("一", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(store).Single()));

                System.IO.File.WriteAllText(System.IO.Path.Combine(upload, "第二版.txt"), "二");
                // Saving again with the document's ID replaces the attachment: the store still
                // holds one file, now containing the second text.
                EVTARIA.BPMN.Web.FileEdit.Save(file.ID, true, tag, "第二版.txt", folder.ID, type, "规章");
                using (var service = Query(new EntityService()))
                {
                    Assert.Equal("第二版.txt", service.GetFolderFiles(folder.ID).Single().Name);
                }
                Assert.Equal("二", System.IO.File.ReadAllText(System.IO.Directory.GetFiles(store).Single()));

                using (var service = new EntityService())
                {
                    // The queried FileEntity is deleted as it is; afterwards neither its row nor
                    // its attachment record, filed under entity 89 with the document's ID,
                    // remains.
                    Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, file, null, DomainOperation.Delete) })));
                }
                using (var ctx = new Entities())
                {
                    Assert.False(ctx.DM_File.Any(f => f.ID == file.ID));
                    Assert.False(ctx.AM_Attachment.Any(a => a.BizID == file.ID && a.EntityID == 89));
                }
            }
            finally
            {
                SetProfile(52, "1");
                SetProfile(53, string.Empty);
            }

            // A notice for a company reaches a user of a department under it, and no one else.
            int typeId;
            using (var ctx = new Entities())
            {
                // Any existing organization type is good enough for these rows.
                typeId = ctx.AD_OrganizationType.First().ID;
            }
            var company = new HR_Organization { Number = "N1" + tag, Name = "公司" + tag, OrgTypeID = typeId };
            var dept = new HR_Organization { Number = "N2" + tag, Name = "部门" + tag, OrgTypeID = typeId, HR_Organization2 = company };
            var elsewhere = new HR_Organization { Number = "N3" + tag, Name = "别处" + tag, OrgTypeID = typeId };
            var pos = new HR_Position { Name = "职员", HR_Organization = dept };
            using (var service = new EntityService())
            {
                Assert.True(Submit(service, company, dept, elsewhere, pos));
            }
            using (var ctx = new Entities())
            {
                // The employee ties the other user to the department, which sits under the company
                // the notice is meant for.
                ctx.HR_Employee.AddObject(new HR_Employee { Number = "E" + tag, Name = "孙七", EngName = "sun", Organization = dept.ID, Position = pos.ID, EmpType = 1, User = other });
                ctx.SaveChanges();
            }
            var notice = new DM_Notice { Title = "通知" + tag, Body = "<p>放假</p>", BeginDate = DateTime.Today.AddDays(-1), UserID = 1, CreateTime = DateTime.Now, IsReleased = true, ReleaseTime = DateTime.Now };
            var hidden = new DM_Notice { Title = "别处" + tag, Body = "-", BeginDate = DateTime.Today.AddDays(-1), UserID = 1, CreateTime = DateTime.Now, IsReleased = true, ReleaseTime = DateTime.Now };
            using (var service = new EntityService())
            {
                // The scopes tie the first notice to the company and the second to an organization
                // outside its tree.
                Assert.True(Submit(service, notice, hidden, new DM_NoticeScope { DM_Notice = notice, OrgID = company.ID }, new DM_NoticeScope { DM_Notice = hidden, OrgID = elsewhere.ID }));
            }
            using (var service = Query(new EntityService()))
            {
                // The notice comes back with its one scope and that scope's organization.
                Assert.Equal("公司" + tag, service.GetDM_Notice().ToList().Single(n => n.ID == notice.ID).DM_NoticeScope.Single().HR_Organization.Name);
            }
            // Signed in as the other user, only the company's notice is among this run's notices;
            // the filter on the tag keeps older runs' notices out.
            AsUser(other, () =>
            {
                using (var service = Query(new EntityService()))
                {
                    Assert.Equal(new[] { "通知" + tag }, service.GetUserDM_Notice().Select(n => n.Title).Where(t => t.EndsWith(tag)));
                }
            });

            // Deleted, the notice goes with its scope.
            using (var service = new EntityService())
            {
                // A copy of the notice is deleted, and afterwards its row is gone.
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, WebSession.Copy(notice), null, DomainOperation.Delete) })));
            }
            using (var ctx = new Entities())
            {
                Assert.False(ctx.DM_Notice.Any(n => n.ID == notice.ID));
            }
        }

        [Fact]
        public void ReportsQuestionnairesChatsAndSettingsReachTheirPeople()
        {
            WebSession.Run(typeof(JobTests), nameof(ReportsQuestionnairesChatsAndSettingsReachTheirPeopleBody));
        }

        public static void ReportsQuestionnairesChatsAndSettingsReachTheirPeopleBody()
        {
            string tag = NewTag();
            // A manager in a department and his clerk in the office under it, each with a user.
            int boss, staff;
            // The department is kept outside the context because the questionnaire is sent to it
            // later.
            HR_Organization dept;
            using (var ctx = new Entities())
            {
                int type = ctx.AD_OrganizationType.First().ID;
                dept = new HR_Organization { Number = "Q1" + tag, Name = "部门" + tag, OrgTypeID = type };
                var office = new HR_Organization { Number = "Q2" + tag, Name = "科室" + tag, OrgTypeID = type, HR_Organization2 = dept };
                var head = new HR_Position { Name = "经理", HR_Organization = dept };
                var clerk = new HR_Position { Name = "科员", HR_Organization = office, HR_Position2 = head };
                var bossUser = new Sys_User { Number = "B" + tag, Name = "周经理", Password = SecurityHelper.EncryptString("1"), GroupID = 1 };
                var staffUser = new Sys_User { Number = "S" + tag, Name = "吴科员", Password = SecurityHelper.EncryptString("1"), GroupID = 1 };
                // Users, organizations and positions are all added through the two employees'
                // navigation properties and saved together.
                ctx.HR_Employee.AddObject(new HR_Employee { Number = "EB" + tag, Name = "周经理", EngName = "zhou", HR_Organization = dept, HR_Position = head, EmpType = 1, Sys_User = bossUser });
                ctx.HR_Employee.AddObject(new HR_Employee { Number = "ES" + tag, Name = "吴科员", EngName = "wu", HR_Organization = office, HR_Position = clerk, EmpType = 1, Sys_User = staffUser });
                ctx.SaveChanges();
                boss = bossUser.ID;
                staff = staffUser.ID;
            }

            // The clerk's weekly report with its daily items; his manager finds it, and sends it back.
            var week = new OT_WorkReport { BeginDate = new DateTime(2020, 1, 6), Status = 1, Report = "本周小结", UserID = staff };
            // The report is submitted as the clerk, and GetOT_WorkReport then returns his one
            // report with its daily items.
            AsUser(staff, () =>
            {
                using (var service = new EntityService())
                {
                    Assert.True(Submit(service, week, new OT_DailyReport { OT_WorkReport = week, DayWeek = 1, Item = "拜访客户", Cost = 20m },
                        new OT_DailyReport { OT_WorkReport = week, DayWeek = 2, Item = "整理合同" }));
                }
                using (var service = Query(new EntityService()))
                {
                    Assert.Equal(new[] { "拜访客户", "整理合同" }, service.GetOT_WorkReport().Single().OT_DailyReport.OrderBy(d => d.DayWeek).Select(d => d.Item));
                }
            });
            using (var service = Query(new EntityService()))
            {
                // The manager finds the report by his own user ID, part of the clerk's name and
                // the week's first day; Number shows the week from its first to its seventh day,
                // and Name shows employee number - name.
                var found = service.GetSubordinateWeekReport(boss, "吴", "2020-01-06").Single();
                Assert.Equal(week.ID, found.ID);
                Assert.Equal("2020-01-06 -- 2020-01-12", found.Number);
                Assert.Equal("ES" + tag + " - 吴科员", found.Name);
            }
            using (var service = new EntityService())
            {
                // After the rollback, the report's Status goes from 1 to 2, and the report no
                // longer shows among the subordinates' reports, even with an empty name filter.
                service.RollbackWorkReport(week.ID);
            }
            using (var service = Query(new EntityService()))
            {
                Assert.Equal(2, service.GetOT_WorkReportById(week.ID).Single().Status);
                Assert.Empty(service.GetSubordinateWeekReport(boss, string.Empty, "2020-01-06"));
            }

            // A questionnaire sent to the department (its office too) and one more person, answered and counted.
            var poll = new OT_Questionnaire { Creator = 1, Title = "满意度" + tag };
            var question = new OT_QuestionnaireItem { OT_Questionnaire = poll, Question = "食堂如何", Type = 0, Options = "好|差", SerialNo = 1 };
            using (var service = new EntityService())
            {
                Assert.True(Submit(service, poll, question));
            }
            using (var service = new EntityService())
            {
                // With no organizations and no users, the send is refused with -1001; with the
                // department and user 1, it returns 0.
                Assert.Equal(-1001, service.SendQuestionnaire(poll.ID, new int[0], new int[0], DateTime.Today.AddDays(7), false));
                Assert.Equal(0, service.SendQuestionnaire(poll.ID, new[] { dept.ID }, new[] { 1 }, DateTime.Today.AddDays(7), false));
            }
            // The manager and the clerk are reached through the department and its office, and
            // user 1 directly; user 1's answer is ques_opton_oter followed by free text.
            foreach (var answer in new[] { Tuple.Create(boss, "好"), Tuple.Create(staff, "好"), Tuple.Create(1, "ques_opton_oter太咸") })
            {
                AsUser(answer.Item1, () =>
                {
                    using (var service = Query(new EntityService()))
                    {
                        // Each recipient finds the questionnaire among their own, with its
                        // creator's name.
                        Assert.Equal("系统管理员", service.GetOT_QuestionnairePeoples().Single(p => p.QID == poll.ID).OT_Questionnaire.Sys_User.Name);
                    }
                    using (var service = new EntityService())
                    {
                        Assert.True(Submit(service, new OT_QuestionnaireResult { QuestionID = question.ID, Result = answer.Item2, Submiter = answer.Item1 }));
                    }
                });
            }
            using (var service = Query(new EntityService()))
            {
                // HeadCount reads 3: the department's two people plus user 1.
                Assert.Equal(3, service.GetOT_Questionnaire().Single(q => q.ID == poll.ID).HeadCount);
                Assert.Equal("食堂如何", service.GetOT_QuestionnaireResult(poll.ID, staff).Single().OT_QuestionnaireItem.Question);
                // Answers are grouped by option: two for 好 and one counted as 其他.
                Assert.Equal(new[] { "其他:1", "好:2" }, service.GetStatisticQuestionResult(question.ID, 1).Select(r => r.Name + ":" + r.HeadCount).OrderBy(n => n, StringComparer.Ordinal));
            }

            // Chat: what the manager sent the clerk, unread, by day (to the two of them alone), and about a form's record.
            using (var service = new EntityService())
            {
                // Two messages go from the manager to the clerk; the second is tied to form 3 and
                // record 9.
                Assert.True(Submit(service,
                    new Sys_ChatRecord { Sender = boss, Receiver = staff, Content = "在吗", SendTime = DateTime.Now.AddMinutes(-1) },
                    new Sys_ChatRecord { Sender = boss, Receiver = staff, Content = "请看单据", SendTime = DateTime.Now, FormID = 3, BizID = 9, FormName = "请假单" }));
            }
            AsUser(staff, () =>
            {
                using (var service = Query(new EntityService()))
                {
                    // As the clerk, both messages are unread and come back oldest first, and the
                    // same pair is listed for the day.
                    Assert.Equal(new[] { "在吗", "请看单据" }, service.GetUserUnreadChatRecord().Select(c => c.Content));
                    Assert.Equal(new[] { "在吗", "请看单据" }, service.GetChatRecord(staff, boss, DateTime.Today).Select(c => c.Content));
                }
            });
            using (var service = Query(new EntityService()))
            {
                // Asked by user 1 with the same pair and day, the call returns nothing.
                Assert.Empty(service.GetChatRecord(staff, boss, DateTime.Today));
                // The form's chat is found by form and record IDs, with the sender's user loaded.
                Assert.Equal("周经理", service.GetFormChatRecord(3, 9).ToList().Single(c => c.Sender == boss).Sys_User.Name);
            }

            // A user's own settings (the desktop's chosen flows) kept and removed.
            AsUser(staff, () =>
            {
                using (var service = new EntityService())
                {
                    Assert.True(Submit(service, new US_Settings { Type = 1, UserID = staff, Setting = "12" }));
                }
                using (var service = Query(new EntityService()))
                {
                    Assert.Equal("12", service.GetUserSetting(1).Single().Setting);
                    // RemovUS_Settings is given the stored value and the type; the next query
                    // shows nothing left.
                    service.RemovUS_Settings("12", 1);
                }
                using (var service = Query(new EntityService()))
                {
                    Assert.Empty(service.GetUserSetting(1));
                }
            });
        }

        [Fact]
        public void SettingsAndSchedulesAreKeptAndTheGatewaysAnswerTheirTests()
        {
            WebSession.Run(typeof(JobTests), nameof(SettingsAndSchedulesAreKeptAndTheGatewaysAnswerTheirTestsBody));
        }

        public static void SettingsAndSchedulesAreKeptAndTheGatewaysAnswerTheirTestsBody()
        {
            string tag = NewTag();
            using (var service = Query(new EntityService()))
            {
                // The ID filter runs in the query, and AsEnumerable moves the formatting into
                // memory; groups 2 and 5 both have parent 1.
                Assert.Equal(new[] { "短信设置:1", "邮件设置:1" }, service.GetSys_ProfileGroup().Where(g => g.ID == 2 || g.ID == 5).AsEnumerable().Select(g => g.Name + ":" + g.ParentID).OrderBy(n => n, StringComparer.Ordinal));
                // Group 2 holds profiles 1, 2 and 4 to 8.
                Assert.Equal(new[] { 1, 2, 4, 5, 6, 7, 8 }, service.GetSys_ProfileByGroupID(2).Select(p => p.ID).OrderBy(i => i));
            }

            // A schedule and a task that starts a flow on it for a role and a user.
            int flowId;
            using (var ctx = new Entities())
            {
                // The form and the flow use entity 1 and group 1 as they exist in the schema.
                var form = new FD_Forms { Name = "表单" + tag, Creator = 1, CreateDate = DateTime.Now, EntityID = 1, GroupID = 1 };
                var flow = new FM_Flow { Number = "F" + tag, Name = "巡检" + tag, FD_Forms = form, Creator = 1, CreateDate = DateTime.Now, GroupID = 1, IsDefine = true };
                ctx.FM_Flow.AddObject(flow);
                ctx.Sys_Role.AddObject(new Sys_Role { Name = "巡检员" + tag, Sys_RoleGroup = new Sys_RoleGroup { Name = "角色组" + tag } });
                ctx.SaveChanges();
                flowId = flow.ID;
            }
            var schedule = new Sys_ScheduleSetting { ExeTime = "08:30", Type = 1, InnerType = 0, Frequence = "1,3,5", Detail = "每周一三五" };
            var task = new Sys_ScheduleTask { Name = "巡检" + tag, WorkflowID = flowId, FromDate = DateTime.Today, Sys_ScheduleSetting = schedule };
            using (var service = new EntityService())
            {
                // The role's ID is read from a separate new context, because the role was saved by
                // the context above.
                int roleId = new Entities().Sys_Role.Single(r => r.Name == "巡检员" + tag).ID;
                // One owner entry names the role and the other names user 1; the check below reads
                // whichever of the two is set.
                Assert.True(Submit(service, schedule, task, new Sys_ScheduleTaskOwner { Sys_ScheduleTask = task, RoleID = roleId }, new Sys_ScheduleTaskOwner { Sys_ScheduleTask = task, UserID = 1 }));
            }
            Sys_ScheduleTask saved;
            using (var service = Query(new EntityService()))
            {
                saved = service.GetSys_ScheduleTask().ToList().Single(t => t.ID == task.ID);
                Assert.Equal(new[] { "巡检员" + tag, "系统管理员" }, saved.Sys_ScheduleTaskOwner.Select(o => o.Sys_Role != null ? o.Sys_Role.Name : o.Sys_User.Name).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal("每周一三五", service.GetSys_ScheduleSetting().Single(g => g.ID == schedule.ID).Detail);
            }
            // The task is stopped through a client-style update with an untouched copy as the
            // original.
            var stopped = WebSession.Copy(saved);
            stopped.Forbidden = true;
            using (var service = new EntityService())
            {
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, stopped, WebSession.Copy(saved), DomainOperation.Update) })));
            }
            using (var ctx = new Entities())
            {
                Assert.True(ctx.Sys_ScheduleTask.Single(t => t.ID == task.ID).Forbidden);
            }

            // The mail and SMS settings as the settings screen saves them, tested against a mail server
            // on this machine (port 25) and the SMS gateway's SOAP service (Web.config: 127.0.0.1:8090).
            var smtp = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 25);
            var gateway = new System.Net.HttpListener();
            gateway.Prefixes.Add("http://127.0.0.1:8090/");
            // Both listeners start before any setting points at them, and finally stops them even
            // when an assertion fails.
            smtp.Start();
            gateway.Start();
            try
            {
                // These settings fill in the mail and SMS groups; the login, kind and signature
                // strings set here are the ones found in the SMS call below.
                foreach (var setting in new[] { Tuple.Create(1, "办公系统"), Tuple.Create(2, "oa@test.local"), Tuple.Create(4, "127.0.0.1"), Tuple.Create(5, "oa"),
                    Tuple.Create(48, "sms" + tag), Tuple.Create(50, "secret"), Tuple.Create(1007, "3"), Tuple.Create(1010, "1"), Tuple.Create(1011, "某公司") })
                {
                    SetProfile(setting.Item1, setting.Item2);
                }
                // The server side runs on a task, so it is already accepting when the service
                // connects; the test waits up to ten seconds for it.
                var mail = System.Threading.Tasks.Task.Run(() => Smtp(smtp));
                using (var service = new EntityService())
                {
                    service.TestEmailSetting("boss@test.local");
                }
                Assert.True(mail.Wait(10000));
                // The recorded session holds the client's RCPT line and the test message's
                // subject.
                Assert.Contains("RCPT TO:<boss@test.local>", mail.Result);
                Assert.Contains("Subject: Test", mail.Result);

                // The gateway task answers one SOAP call with Result 0 and returns the SOAPAction
                // header followed by the request body.
                var sms = System.Threading.Tasks.Task.Run(() =>
                {
                    var call = gateway.GetContext();
                    string request = new System.IO.StreamReader(call.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><SendExResponse xmlns=\"http://tempuri.org/\"><SendExResult><Result>0</Result></SendExResult></SendExResponse></s:Body></s:Envelope>");
                    call.Response.ContentType = "text/xml; charset=utf-8";
                    call.Response.OutputStream.Write(reply, 0, reply.Length);
                    call.Response.Close();
                    return call.Request.Headers["SOAPAction"] + request;
                });
                using (var service = new EntityService())
                {
                    service.TestSMSSetting("13800000000");
                }
                Assert.True(sms.Wait(10000));
                // The XML starts at the first <, after the header text, and SendEx is the request
                // element.
                var sent = System.Xml.Linq.XElement.Parse(sms.Result.Substring(sms.Result.IndexOf('<'))).Descendants().Single(e => e.Name.LocalName == "SendEx");
                Assert.StartsWith("\"http://tempuri.org/SendEx\"", sms.Result);
                // LoginName, SmsKind, SendSim and MsgContext carry the login, the kind, the
                // number, and the fixed text with the signature in brackets.
                Assert.Equal(new[] { "sms" + tag, "3", "13800000000", "短信网关设置Ok。【某公司】" },
                    new[] { "LoginName", "SmsKind", "SendSim", "MsgContext" }.Select(n => sent.Elements().Single(e => e.Name.LocalName == n).Value));
                // The Password element doesn't hold the plain value that was set.
                Assert.NotEqual("secret", sent.Elements().Single(e => e.Name.LocalName == "Password").Value);

                // A task reminder (the service's task timeouts) to an employee: its title is the mail's subject, its text the body.
                int staff;
                using (var ctx = new Entities())
                {
                    // The recipient gets a new organization of type 3, a position in it, an email
                    // address and a user; the user's ID is the one the reminder is sent to.
                    var org = new HR_Organization { Number = "M" + tag, Name = "办公室" + tag, OrgTypeID = 3 };
                    var employee = new HR_Employee { Number = "M" + tag, Name = "收件人", EngName = "staff", EmpType = 1, Email = "staff@test.local", HR_Organization = org,
                        HR_Position = new HR_Position { Name = "职员", HR_Organization = org }, Sys_User = new Sys_User { Number = "M" + tag, Name = "收件人", Password = new byte[0], GroupID = 1 } };
                    ctx.HR_Employee.AddObject(employee);
                    ctx.SaveChanges();
                    staff = employee.Sys_User.ID;
                }
                SetProfile(1010, string.Empty);   // no SMS this time
                mail = System.Threading.Tasks.Task.Run(() => Smtp(smtp));
                // SendEmailAndSMS is given a new context, the recipient list, 1, a title and a
                // text.
                CommonHelper.SendEmailAndSMS(new Entities(), new List<int> { staff }, 1, "Reminder " + tag, "Please handle " + tag);
                Assert.True(mail.Wait(10000));
                Assert.Contains("Subject: Reminder " + tag, mail.Result);
                // The body is Base64: the text after the word base64 up to the first dot is
                // decoded, and it starts with the reminder's text and a <br/>.
                Assert.StartsWith("Please handle " + tag + "<br/>", Encoding.UTF8.GetString(Convert.FromBase64String(mail.Result.Substring(mail.Result.IndexOf("base64") + 6).Split('.')[0])));
            }
            finally
            {
                // Profiles 4 and 1010 are cleared and both listeners are closed, even after a
                // failure.
                SetProfile(4, string.Empty);
                SetProfile(1010, string.Empty);
                smtp.Stop();
                gateway.Close();
            }
        }

        /// <summary>A mail server's side of one SMTP session: accepts the mail and answers what the client said.</summary>
        private static string Smtp(System.Net.Sockets.TcpListener listener)
        {
            // One client is accepted and served until QUIT or the end of the stream; the
            // connection is then disposed.
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new System.IO.StreamReader(stream, Encoding.ASCII);
                // AutoFlush sends each reply at once, and lines end with CRLF, as SMTP requires.
                var writer = new System.IO.StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                var said = new StringBuilder();
                writer.WriteLine("220 localhost");
                bool data = false;
                // Every line is recorded. Inside DATA, only a lone dot ends the message, with 250.
                // Outside it, DATA gets 354, QUIT gets 221 and ends the loop, and anything else
                // gets 250.
                for (string line; (line = reader.ReadLine()) != null; )
                {
                    said.AppendLine(line);
                    if (data)
                    {
                        if (line == ".") { data = false; writer.WriteLine("250 OK"); }
                    }
                    else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go on"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 OK");
                }
                // The return value is everything the client sent, one line per line, which the
                // callers search for the commands and headers they expect.
                return said.ToString();
            }
        }

        [Fact]
        public void DatabaseAdministrationReadsItsSettingsAndRefusesTheEncryptedRegistry()
        {
            WebSession.Run(typeof(JobTests), nameof(DatabaseAdministrationReadsItsSettingsAndRefusesTheEncryptedRegistryBody));
        }

        public static void DatabaseAdministrationReadsItsSettingsAndRefusesTheEncryptedRegistryBody()
        {
            using (var service = new DBAdminService())
            {
                // The general setting comes back as one \f-joined string, checked whole.
                Assert.Equal("EVTARIA\fhttp://localhost/\fEVTARIA 协同办公平台\f流程驱动管理\f标准版\fEVTARIA 软件有限公司\f4530\f0", service.ReadGeneralSetting());
                Assert.Equal("EVTARIA 协同办公平台|Q5#", service.ReadDBSetting());

                // The database in use is the one registered for this session (DB.qfc's default entry).
                Assert.Equal("127.0.0.1", service.GetDBEntity(string.Empty, true, "zh-CN").Single().Server.Split(',')[0]);

                // No dongle and no licence file (~/license.qfl): nothing to show.
                Assert.Null(service.GetLicense());
            }

            // The registry itself (~/Configuration/DB.qfc) is encrypted; a new one is written with the
            // public key, and its private key is a placeholder, so reading it back is refused.
            string registry = System.IO.Path.Combine(CommonHelper.GetRootPath(), "Configuration", "DB.qfc");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(registry));
            // With the registry deleted, the next call writes a new one, as File.Exists shows
            // after the failed read.
            System.IO.File.Delete(registry);
            using (var service = new DBAdminService())
            {
                // Each call that has to read the registry throws a CryptographicException, and the
                // newly written file is still there afterwards.
                Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => service.GetDBEntity(string.Empty, false, null));
                Assert.True(System.IO.File.Exists(registry));
                Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => service.EditPwd(string.Empty, "new"));
                // Submitting a new database entry fails the same way, from inside the submit.
                Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => Submit(service, new DBEntity { Name = "备用", Server = "127.0.0.1", DBName = "B", UserName = "sa", Password = "sa" }));
            }
        }
    }
}
