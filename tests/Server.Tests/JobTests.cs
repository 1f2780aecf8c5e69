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
        private static string NewTag() { return ServiceTests.NewTag(); }

        private static bool Submit(DomainService service, params object[] entities) { return ServiceTests.Submit(service, entities); }

        /// <summary>The service as the host readies it for a query the client sends (no lazy loading).</summary>
        private static T Query<T>(T service) where T : DomainService
        {
            service.Initialize(new DomainServiceContext(null, DomainOperationType.Query));
            return service;
        }

        /// <summary>An entity with its columns, as entity design left it (the row alone, no table).</summary>
        private static MD_Entity NewEntity(string table, params string[] fields)
        {
            using (var ctx = new EntityDesignEntities())
            {
                var entity = new MD_Entity { Name = "实体" + table, TableName = table };
                for (int i = 0; i < fields.Length; i++)
                {
                    entity.MD_EntityColumns.Add(new MD_EntityColumns { Name = fields[i], FieldName = fields[i], DataType = 2, FieldOrder = i });
                }
                ctx.MD_Entity.AddObject(entity);
                ctx.SaveChanges();
                entity.MD_EntityColumns.ToList();
                return entity;
            }
        }

        [Fact]
        public void FormIsSavedLoadedExportedAndImported()
        {
            WebSession.Run(typeof(JobTests), nameof(FormIsSavedLoadedExportedAndImportedBody));
        }

        public static void FormIsSavedLoadedExportedAndImportedBody()
        {
            string tag = NewTag();
            var entity = NewEntity("T_" + tag, "Title", "Amount");
            var form = new FD_Forms { Name = "表单" + tag, Content = "<table/>", Creator = 1, CreateDate = DateTime.Now, EntityID = entity.ID, GroupID = 1 };
            using (var service = new EntityService())
            {
                Assert.True(Submit(service, form,
                    new FD_ControlColumn { FD_Forms = form, ColumnID = entity.MD_EntityColumns.Single(c => c.FieldName == "Amount").ID, ControlName = "txtAmount", ControlType = 1 },
                    new FD_ContainerVisible { FD_Forms = form, ContainerName = "divDetail", VisibleAfter = true }));
            }

            string exported;
            using (var service = new EntityService())
            {
                var saved = service.GetFD_Forms(1).Single(f => f.ID == form.ID);
                Assert.Equal("系统管理员", saved.UserName);
                Assert.Equal("实体T_" + tag, saved.EntityName);
                Assert.Equal("<table/>", saved.Content);
                Assert.Equal("T_" + tag, service.ReadFormsTable(new List<int> { form.ID }));
                exported = service.ExportForm(form.ID);
            }

            // Imported into another group, the copy's controls point at the same fields by name.
            using (var service = new EntityService())
            {
                Assert.Equal(string.Format("导入表单\"表单{0}\"成功", tag), service.ImportForm(Convert.FromBase64String(exported), 2));
                var copy = service.GetFD_Forms(2).Single(f => f.Name == "表单" + tag);
                Assert.Equal(entity.ID, copy.EntityID);
                var control = service.GetFD_ControlColumnByFormID(copy.ID).Single();
                Assert.Equal("txtAmount", control.ControlName);
                Assert.Equal(entity.MD_EntityColumns.Single(c => c.FieldName == "Amount").ID, control.ColumnID);
                Assert.Equal("divDetail", service.GetFD_ContainerVisibleByFormID(copy.ID).Single().ContainerName);
            }

            // Where no entity has the form's table, the import is refused.
            using (var ctx = new EntityDesignEntities())
            {
                ctx.MD_Entity.Single(e => e.ID == entity.ID).TableName = "X_" + tag;
                ctx.SaveChanges();
            }
            using (var service = new EntityService())
            {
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
            var module = new Sys_Module { RM_List = list, ModuleGroupID = 24, Name = list.Name, NeedPermission = true, ClassName = "ListViewer", ModuleOrder = 100 };
            var filter = new RM_ListFilter { Name = "筛选" + tag, RM_List = list, UserID = 1, WFOption = string.Empty };
            using (var service = new EntityService())
            {
                Assert.True(Submit(service, list, number, name, module, filter,
                    new Sys_ModuleFunc { ControlID = "ViewList", Name = "查询", Sys_Module = module },
                    new RM_FilterItem { RM_ListFilter = filter, ColumnID = 0, Operate = 6, Value = tag, FOrder = 1 },
                    new RM_OrderItem { RM_ListFilter = filter, ColumnID = 0, AscDir = false, COrder = 1 }));
            }

            using (var service = Query(new EntityService()))
            {
                var loaded = service.GetRM_List(list.ID).Single();
                Assert.Equal(new[] { "编号", "名称" }, loaded.RM_Columns.OrderBy(c => c.FOrder).Select(c => c.ColumnName));
                var saved = loaded.RM_ListFilter.Single();
                Assert.Equal(tag, saved.RM_FilterItem.Single().Value);
                Assert.False(saved.RM_OrderItem.Single().AscDir);
                Assert.Equal(module.ID, loaded.ModuleID);
            }

            // The queries as the list view sends them for this filter (its condition and order), each
            // a request of its own: the count, then pages of two.
            string condition = string.Format(" where (HR_JobLevel0.[Name] like '%{0}%')", tag), order = "HR_JobLevel0.[Name] desc";
            using (var service = Query(new EntityService()))
            {
                var count = service.GetRM_ListDataPageCount(list.ID, condition, order, 2).Single();
                Assert.Equal(3, count.FlowInstanceID);
                Assert.Equal("3", count.V1);
            }
            using (var service = Query(new EntityService()))
            {
                Assert.Equal(new[] { "职级C" + tag, "职级B" + tag }, service.GetRM_ListData(list.ID, condition, order, 0, 2).Select(r => r.V2));
            }
            using (var service = Query(new EntityService()))
            {
                var last = service.GetRM_ListData(list.ID, condition, order, 1, 2).Single();
                Assert.Equal("A" + tag, last.V1);
                Assert.True(last.ID > 0);
            }

            // The copy has the list's columns and a module of its own that grants the query.
            int copyId;
            using (var service = new EntityService())
            {
                copyId = service.CopyList(list.ID);
            }
            using (var ctx = new Entities())
            {
                var copy = ctx.RM_List.Include("RM_Columns").Single(l => l.ID == copyId);
                Assert.Equal(list.Name, copy.Name);
                Assert.Equal(new[] { "Name", "Number" }, copy.RM_Columns.Select(c => c.FieldName).OrderBy(n => n));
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
            var report = new RM_Report { Content = layout, UserID = 1, CreateDate = DateTime.Today, Description = "月报" };
            var module = new Sys_Module { RM_Report = report, ModuleGroupID = 18, Name = "报表" + tag, NeedPermission = true, ClassName = "ReportViewer", ModuleOrder = 1 };
            using (var service = new EntityService())
            {
                Assert.True(Submit(service, report, module, new Sys_ModuleFunc { ControlID = "ViewList", Name = "查询", Sys_Module = module }));
            }

            RM_Report listed;
            using (var service = Query(new EntityService()))
            {
                listed = service.GetRM_Reports(18).Single(r => r.ID == report.ID);
                Assert.Equal("报表" + tag, listed.Name);
                Assert.Equal("系统管理员", listed.UserName);
                Assert.Equal("月报", listed.Description);
            }
            using (var service = Query(new EntityService()))
            {
                Assert.Equal(new[] { "1 BeginDate 开始日期 4", "2 OrgID OrgID 8" }, service.GetReportParams(report.ID).Select(p => string.Join(" ", p.ID, p.Name, p.Alias, p.Type)));
            }

            var changed = WebSession.Copy(listed);
            changed.Description = "季报";
            using (var service = new EntityService())
            {
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, changed, WebSession.Copy(listed), DomainOperation.Update) })));
            }
            using (var ctx = new Entities())
            {
                Assert.Equal("季报", ctx.RM_Report.Single(r => r.ID == report.ID).Description);
            }

            // Deleted, the report takes its module and the module's functions with it.
            using (var service = new EntityService())
            {
                Assert.True(service.Submit(new ChangeSet(new[] { new ChangeSetEntry(0, WebSession.Copy(listed), null, DomainOperation.Delete) })));
            }
            using (var ctx = new Entities())
            {
                Assert.False(ctx.RM_Report.Any(r => r.ID == report.ID));
                Assert.False(ctx.Sys_Module.Any(m => m.ID == module.ID));
                Assert.False(ctx.Sys_ModuleFunc.Any(f => f.ModuleID == module.ID));
            }
        }
    }
}
