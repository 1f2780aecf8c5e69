using System;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace Web.Tests
{
    /// <summary>
    /// Runs inside the site's application domain (WebHost's test-only Server.RunInSite): registers
    /// the local database as DB.qfc would, signs in the requests that ask for it (header X-Test-User: a
    /// user's ID, else the administrator), and writes the rows the pages show.
    /// </summary>
    public static class InSite
    {
        public static object UseStandIn()
        {
            TestDatabase.Register();
            WebHost.SiteHost.RequestHook = context =>
            {
                string user = context.Request.Headers["X-Test-User"];
                if (context.Session != null && user != null && SessionHelper.CurrentUser == null)
                {
                    int id;
                    id = int.TryParse(user, out id) ? id : 1;
                    using (var db = new Entities())
                    {
                        SessionHelper.CurrentUser = db.Sys_User.Single(u => u.ID == id);
                    }
                }
            };
            return null;
        }


        /// <summary>A file type, a folder, a notice and a report; answers "tag|report id|notice id|file type id|folder id".</summary>
        public static object Seed()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var report = new RM_Report
            {
                Content = Encoding.UTF8.GetBytes("<Report><DataSource Name=\"ds\"><Parameter Name=\"@CurrentUserID\" Type=\"8\" /><Parameter Name=\"@Year\" Type=\"8\" /></DataSource></Report>"),
                UserID = 1, CreateDate = DateTime.Today, Description = tag
            };
            var notice = new DM_Notice { Title = "公告" + tag, Body = "<p>正文</p>", BeginDate = DateTime.Today.AddDays(1), UserID = 1, CreateTime = DateTime.Now, IsReleased = false, Importance = 1 };
            var fileType = new AD_FileType { Name = "类型" + tag };
            var folder = new DM_Folder { Name = "文件夹" + tag, CreateTime = DateTime.Now, Creator = 1 };
            using (var db = new Entities())
            {
                db.AD_FileType.AddObject(fileType);
                db.DM_Folder.AddObject(folder);
                db.RM_Report.AddObject(report);
                db.DM_Notice.AddObject(notice);
                db.SaveChanges();
            }
            return string.Join("|", tag, report.ID, notice.ID, fileType.ID, folder.ID);
        }

        /// <summary>
        /// A released flow on the form: start, a department step (one actor), a joint step (two actors, both
        /// must agree), end; answers "flow id|first actor|second|third".
        /// </summary>
        public static object ApprovalFlow(int formId)
        {
            using (var ctx = new Entities())
            {
                int zhang = FlowBuilder.NewUser(ctx, "张经理"), li = FlowBuilder.NewUser(ctx, "李会签"), wang = FlowBuilder.NewUser(ctx, "王会签");
                var flow = FlowBuilder.NewFlow(ctx, ctx.FD_Forms.Single(f => f.ID == formId));
                var first = FlowBuilder.Dialog(flow, "部门审批", ActivityEndMode.ByCount, 1, zhang);
                var joint = FlowBuilder.Dialog(flow, "会签", ActivityEndMode.ByCount, 2, li, wang);
                FlowBuilder.Line(flow, FlowBuilder.StartElement(flow), first);
                FlowBuilder.Line(flow, first, joint);
                FlowBuilder.Line(flow, joint, FlowBuilder.Element(flow, "结束", ActivityType.End));
                return string.Join("|", FlowBuilder.Save(ctx, flow), zhang, li, wang);
            }
        }

        /// <summary>The tag of the entity the test designs next (its table is T_tag).</summary>
        private static string EntityTag;

        public static object NewEntityTag()
        {
            return EntityTag = Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A row in the table of the entity the test designed, and a form on that entity; answers the form's ID.</summary>
        public static object AddRowAndForm()
        {
            int entityId;
            using (var design = new EntityDesignEntities())
            {
                entityId = design.MD_Entity.Single(e => e.TableName == "T_" + EntityTag).ID;
            }
            using (var db = new Entities())
            {
                db.ExecuteStoreCommand("insert into T_" + EntityTag + "(Name) values({0})", "客户" + EntityTag);
                var form = new FD_Forms { Name = "表单" + EntityTag, Content = "<table id=\"bill" + EntityTag + "\"><tr><td><input id=\"Name\" /></td></tr></table>", Creator = 1, CreateDate = DateTime.Now, EntityID = entityId, Width = 640, Height = 480 };
                db.FD_Forms.AddObject(form);
                db.SaveChanges();
                return form.ID;
            }
        }
    }
}
