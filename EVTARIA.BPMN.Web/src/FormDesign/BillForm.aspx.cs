/*
 * Renders a workflow business form and serves the static web methods that the page script calls to
 * save, run flows, archive attachments and store the window size. Page_Load sends a request
 * without a taskId, or with a flow instance id, to InitNewForm. Other task requests go to
 * LoadForm, which reads the form id from the task's extend data. Both paths set shared fields such
 * as BizID, HasSubmit and the attachment role before InitControls runs, because InitControls reads
 * them. InitControls writes startup script for child tables, joint-hearing rows and each control,
 * and returns the main row that reference values are read from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Text;
using System.Data;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.WebService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Common;
using Aspose.Cells;
using System.Web.UI.HtmlControls;
using log4net;
using EVTARIA.BPMN.Web.DAO;

namespace EVTARIA.BPMN.Web.FormDesign
{
    /// <summary>
    /// 显示表单的页
    /// </summary>
    public class BillForm : BasePage
    {
        /// <summary>
        /// Set by GetCurEmp to the current user's employee as "number - name". It stays empty when
        /// the user has no positive EmpID or no matching employee row.
        /// </summary>
        protected string CurEmp = string.Empty;
        /// <summary>
        /// Holds the message of any exception raised while loading. Single quotes are escaped and
        /// CRLF pairs removed so the text can sit inside a single-quoted script string.
        /// </summary>
        protected string ErrMsg = string.Empty;
        /// <summary>
        /// "0" means the page is not tied to a flow definition. It is set from the flowId query
        /// value only on the new-form path with no flow instance id. The toolbar helpers compare it
        /// with "0" to decide whether flow-related buttons appear.
        /// </summary>
        protected string FlowID = "0";
        /// <summary>
        /// A bracketed list of {"ColName","Value"} objects built by GetReferenceEntityValue, or an
        /// empty string when no reference column got a value.
        /// </summary>
        protected string ReferenceColsValues = string.Empty;
        /// <summary>
        /// Filled by CommonHelper.BuildAttachments, and only while HasAttachment is still true at
        /// the end of GetAttachmentRole.
        /// </summary>
        protected string Attachments = string.Empty;
        /// <summary>
        /// Control names wrapped in semicolons, for example ";A;C;" for controls A and C, or just
        /// ";" when none qualify, so a name can be matched as ";name;".
        /// </summary>
        protected string NeedSaveColumns = string.Empty;
        /// <summary>
        /// Three digits for revision, finish and sign from LoadOfficeOps, "-1" for tasks already
        /// dealt on the processing branch, and "0" when neither applies.
        /// </summary>
        protected string OfficeOps = "0";
        /// <summary>
        /// Copied from the "cp" query value when present; otherwise it stays empty.
        /// </summary>
        protected string CustomParam = string.Empty;

        /// <summary>
        /// The stored markup of the form (form.Content), emitted by the page as-is.
        /// </summary>
        protected string BillHTML;

        /// <summary>
        /// JSON built by LoadTableNames naming the main table and each visible child table with its
        /// reference column.
        /// </summary>
        protected string TableNames;

        /// <summary>
        /// HTML list items built by the Load*Toolbar methods. It stays null when no toolbar method
        /// runs, for example LoadRollbackToolbar on a mobile device or an early return for a custom
        /// page.
        /// </summary>
        protected string Toolbar;

        /// <summary>
        /// Absolute URL of the upload handler, URL-encoded so it can be passed inside another URL
        /// or script.
        /// </summary>
        protected string UploadPageURL;

        /// <summary>
        /// A new GUID on each load, passed as the guid query value of the upload URL.
        /// </summary>
        protected string UploadSubFolder;

        /// <summary>
        /// "100" or "1" when no activity properties apply. Otherwise three digits for view, upload
        /// and delete, such as "110". It stays null when attachments are turned off by the
        /// activity.
        /// </summary>
        protected string AttachmentRole;

        /// <summary>
        /// Taken from extData[4] of the task. LoadChildData compares it with each joint-hearing
        /// reference column to decide whether to limit rows to the current approver.
        /// </summary>
        protected string JointHearingField;

        protected HtmlForm form1;

        protected ScriptManager ScriptManager1;

        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any failure during loading is logged and exposed through ErrMsg instead of
            // propagating, so the page still renders with the error text.
            try
            {
                string customParam = Request["cp"];
                if (customParam != null)
                {
                    CustomParam = customParam;
                }
                string taskId = Request["taskId"];
                string flowInstanceId = Request["flowinstanceid"];
                // True when a "mobile" query value is present with any content, or when the
                // browser reports a mobile device. It changes the button markup and removes
                // several buttons.
                IsMobileDevice = Request["mobile"] != null || Request.Browser.IsMobileDevice;
                // The new or view path is taken with no taskId, or whenever flowinstanceid is
                // present. For example, taskId=5&flowinstanceid=9 goes to InitNewForm in view mode
                // with FlowInstanceID 9, not to LoadForm.
                if (string.IsNullOrEmpty(taskId) || (!string.IsNullOrEmpty(flowInstanceId)))
                {
                    if (string.IsNullOrEmpty(flowInstanceId))
                    {
                        FlowID = Request["flowId"];
                    }
                    else
                    {
                        // int.Parse throws on a non-numeric value; the catch below turns that into
                        // ErrMsg.
                        FlowInstanceID = int.Parse(flowInstanceId);
                    }
                    // 0 marks that the page is not handling a task.
                    TaskID = 0;
                    // View mode depends on whether the parameter exists, not on whether it is
                    // empty. So "flowinstanceid=" reads FlowID from flowId yet still opens in view
                    // mode.
                    InitNewForm(flowInstanceId != null);
                }
                else
                {
                    // LoadForm later derives FlowInstanceID, BizID and FormID from this task, so
                    // FlowID is reset to "0" here.
                    TaskID = int.Parse(taskId);
                    FlowID = "0";
                    LoadForm();
                }
                // Runs after either path succeeds, so every load gets a new upload folder GUID. It
                // is skipped when an exception was thrown above.
                GetUploadPageUrl();
            }
            catch (Exception ex)
            {
                ILog log = log4net.LogManager.GetLogger(typeof(BillForm));
                log.Error(ex.Message, ex);
                // The escaping keeps the message usable inside a single-quoted script literal.
                ErrMsg = ex.Message.Replace("'", "\\'").Replace("\r\n", string.Empty);
            }
            // Placed after the try so the no-cache header is set whether or not loading failed.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);//禁止缓存
        }

        /// <summary>
        /// 保存表单的记录（页面脚本的 Save）：data 为表单数据的 JSON，pid 为新下级记录的 "上级ID|字段"
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static object Save(int formId, int bizId, string data, string pid)
        {
            // No flow callback is passed, so only the record is stored.
            return FormRecordMan.Save(formId, bizId, data, pid);
        }

        /// <summary>
        /// 流程（页面脚本的 SubmitBill、任务的按钮、流程表单的 Save）：保存表单的记录，在同一事务里发起表单的流程
        /// （taskId 为 0；isDraft 时只记入草稿，新记录才记），或以 operation（ApproveOperation）处理任务；
        /// forwardTo 为转发给的员工ID，以逗号分隔
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static object RunFlow(int formId, int bizId, string data, string pid, int flowId, int taskId, bool isDraft, int operation,
            string comment, int activityId, string customAction, string forwardTo)
        {
            // The callback receives the context used for the save and the id of the saved record.
            // It returns null, so no extra result is added.
            return FormRecordMan.Save(formId, bizId, data, pid, (objContext, id) =>
            {
                // Requires a logged-in session user; the same user id goes to both flow calls.
                int userId = SessionHelper.CurrentUser.ID;
                if (taskId == 0)
                {
                    // A flow starts for a non-draft save, or for a draft of a new record. For
                    // example, isDraft with bizId 12 starts nothing, while isDraft with bizId 0
                    // starts a draft flow.
                    if (!isDraft || bizId == 0)
                    {
                        // Passes id from the save rather than bizId, so a new record (bizId 0)
                        // starts its flow with the generated id.
                        Engine.FlowUtil.StartFlow(objContext, flowId, 0, id, userId, isDraft);
                    }
                }
                else
                {
                    // Empty entries are dropped, so "3,,7" becomes [3, 7]. A null forwardTo
                    // becomes an empty list, and a non-numeric entry makes int.Parse throw.
                    List<int> employees = (forwardTo ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                    // Maps employee ids to their user ids and skips employees without a user. For
                    // example, if only employee 7 has user 21, the result is "21". With no
                    // employees it is an empty string.
                    string users = string.Join(",", objContext.HR_Employee.Where(e => employees.Contains(e.ID) && e.User != null).Select(e => e.User.Value).ToList());
                    Engine.FlowUtil.RunFlow(objContext, taskId, userId, isDraft, comment, operation, activityId, customAction, users);
                }
                return null;
            });
        }

        /// <summary>
        /// 附件归档（页面脚本的 Archive）：任务的表单附件存入文档的文件夹，任务随之处理
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static int Archive(int taskId, int entityId, int bizId, int folderId, int typeId)
        {
            // Uses a fresh Entities context and the session user's id. The result is whatever
            // AttachmentMan.Archive returns.
            return AttachmentMan.Archive(taskId, entityId, bizId, folderId, typeId, SessionHelper.CurrentUser.ID, new Entities());
        }

        /// <summary>
        /// 附件归档，表单有附件子表时：每个附件存入其子表行所选的文件夹和文档类型，任务随之处理
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static int Archive4AttachmentEntity(int taskId, int entityId, int bizId, string tableName, string refColName)
        {
            // Same as Archive, but refColName and tableName identify the attachment child table
            // whose rows choose folder and type.
            return AttachmentMan.Archive4AttachmentEntity(taskId, entityId, bizId, tableName, refColName, SessionHelper.CurrentUser.ID, new Entities());
        }

        /// <summary>
        /// 保存表单预览时窗口的大小（页面脚本的 SaveSize）
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static void SaveSize(int formId, int width, int height)
        {
            // Does nothing without a logged-in user. The update is parameterized and touches only
            // the Width and Height of one form.
            if (SessionHelper.CurrentUser != null)
            {
                new Entities().ExecuteStoreCommand("update FD_Forms set Width=@w, Height=@h where ID=@id",
                    new SqlParameter("@w", width), new SqlParameter("@h", height), new SqlParameter("@id", formId));
                // The form's cache entry is removed after the update, so later CacheUtil.GetForm
                // calls are not served the old size from the cache.
                CacheUtil.RemoveForm(formId);
            }
        }

        /// <summary>
        /// 取当前操作员对应的员编号和姓名
        /// </summary>
        /// <param name="objContext"></param>
        private void GetCurEmp(Entities objContext)
        {
            // A null or non-positive EmpID means the user has no employee, and CurEmp stays empty.
            int? empID = SessionHelper.CurrentUser.EmpID;
            if (empID.HasValue && empID.Value > 0)
            {
                HR_Employee employee = objContext.HR_Employee.Where(e => e.ID == empID.Value).FirstOrDefault();
                if (employee != null)
                {
                    CurEmp = employee.Number + " - " + employee.Name;
                }
            }
        }

        /// <summary>
        /// Entity id of the form (form.EntityID). It is used to match activity instances,
        /// attachments and reference columns.
        /// </summary>
        protected int MainEntityID;

        /// <summary>
        /// Id of the record shown; 0 means a new record. LoadForm may reset it to 0 through
        /// ResetBizID.
        /// </summary>
        protected int BizID;

        /// <summary>
        /// 0 on the new or view path, otherwise the Sys_Message id of the task.
        /// </summary>
        protected int TaskID;

        protected int FormID;

        /// <summary>
        /// Falls back to 800 when the form has no stored width, and Height below to 600.
        /// </summary>
        protected int Width;

        protected int Height;

        protected bool IsMobileDevice;

        /// <summary>
        /// Set from the query on the view path or from the task on the processing path.
        /// AddViewProcessTool and AddViewChatRecordTool test it for a value above 0.
        /// </summary>
        protected int FlowInstanceID;

        /// <summary>
        /// The activity element of the task's activity instance. It is passed to InitControls to
        /// look up per-activity editability.
        /// </summary>
        protected int ActivityID;

        /// <summary>
        /// True when the form is shown in its submitted state. It drives container visibility,
        /// read-only controls, the attachment role and which submit buttons appear.
        /// </summary>
        protected bool HasSubmit;

        /// <summary>
        /// When false, InitControls fills default values, such as the current user or the date,
        /// into empty save-required controls.
        /// </summary>
        protected bool HasDealed;

        /// <summary>
        /// Starts from form.HasAttachment and may be turned off by the activity or by a dealt task.
        /// </summary>
        protected bool HasAttachment;

        /// <summary>
        /// 只能查看附件，不能上传和删除附件
        /// </summary>
        protected bool OnlyViewAttachment;

        /// <summary>
        /// 1 or 0 for the page script, from FormLoadUtil.IsNeedSaveOfficeData.
        /// </summary>
        protected int IsNeedSaveOfficeData;

        /// <summary>
        /// 参看会审意见的权限
        /// </summary>
        private bool _jHOpinionViewable;

        /// <summary>
        /// Set before the flow-chain reference lookup, which needs its table name to read stored
        /// reference values of an existing record.
        /// </summary>
        private MD_Entity _mainEntity;

        /// <summary>
        /// 获取上传文件的URL
        /// </summary>
        private void GetUploadPageUrl()
        {
            // A new GUID each time, so each page load uses its own upload subfolder.
            UploadSubFolder = Guid.NewGuid().ToString();
            string relateUrl = ResolveUrl("~/FileUpload/FileUpload.ashx?guid=" + UploadSubFolder);
            // ResolveUrl normally gives a site-relative path. It is combined with the request URL
            // to form an absolute URI unless it already starts with "http".
            if (!relateUrl.ToLower().StartsWith("http"))
            {
                Uri currentAbsolute = new Uri(this.Page.Request.Url, relateUrl);
                relateUrl = currentAbsolute.AbsoluteUri;
            }
            // Encoded so it can be embedded as a parameter value.
            UploadPageURL = HttpUtility.UrlEncode(relateUrl);
        }

        /// <summary>
        /// 加载回滚页面上的工具栏
        /// </summary>
        private void LoadRollbackToolbar()
        {
            // On mobile the method leaves Toolbar untouched.
            if (!IsMobileDevice)
            {
                StringBuilder sb = new StringBuilder();
                // In preview the rollback and process buttons are left out, but chat record and
                // print are still added.
                if (!IsPreview())
                {
                    LoadToolbar(sb, "RollbackTask", "rollbackTask", AppGlobalResources.MainResource.BillForm_aspx_1);
                    AddViewProcessTool(sb);
                }
                AddViewChatRecordTool(sb);
                AddPrintTool(sb);
                Toolbar = sb.ToString();
            }
        }

        /// <summary>
        /// 加载处理完成的页面的工具栏
        /// </summary>
        private void LoadDealedToolbar()
        {
            StringBuilder sb = new StringBuilder();
            // Dealt tasks only get read-only tools: view process outside preview, then chat record
            // and print, each subject to its own mobile and flow checks.
            if (!IsPreview())
            {
                AddViewProcessTool(sb);
            }
            AddViewChatRecordTool(sb);
            AddPrintTool(sb);
            Toolbar = sb.ToString();
        }

        /// <summary>
        /// 在处理完成后，加载页面上的工具栏
        /// </summary>
        private void LoadSubmitToolbar()
        {
            // Used for start forms, view mode and tasks without a processing branch.
            StringBuilder sb = new StringBuilder();
            if (!IsPreview())
            {
                // Submit and Save appear only before submission, and Save is left out on mobile.
                if (!HasSubmit)
                {
                    LoadToolbar(sb, "SubmitBill", "submit", AppGlobalResources.MainResource.BillForm_1);
                    if (!IsMobileDevice)
                    {
                        LoadToolbar(sb, "Save", "save", AppGlobalResources.MainResource.BillForm_2, -100);
                    }
                }
                AddViewProcessTool(sb);
                // Chat record only after submission, since there is no conversation before the
                // flow starts.
                if (HasSubmit)
                {
                    AddViewChatRecordTool(sb);
                }
                // Upload needs attachments enabled, a role that is not view-only, and a desktop
                // browser.
                if (!OnlyViewAttachment && HasAttachment && !IsMobileDevice)
                {
                    LoadToolbar(sb, "AttachFile", "attachment", "上传附件", -100);
                }
                // Print only for an existing record; a new form (BizID 0) has nothing to print.
                if (BizID > 0)
                {
                    AddPrintTool(sb);
                }
            }
            else
            {
                // Preview shows only the size-saving button, which matches the SaveSize web
                // method.
                LoadToolbar(sb, "SaveSize", "save", "保存表单大小", -100);
            }
            Toolbar = sb.ToString();
        }

        private void AddViewProcessTool(StringBuilder sb)
        {
            // Both flow-related tools need a desktop browser and either a flow id other than "0"
            // or a positive flow instance id.
            if (!IsMobileDevice)
            {
                if (FlowID != "0" || FlowInstanceID > 0)
                {
                    LoadToolbar(sb, "ViewProcess", "process", AppGlobalResources.MainResource.BillForm_6, -100);
                }
            }
        }

        private void AddPrintTool(StringBuilder sb)
        {
            if (!IsMobileDevice)
            {
                LoadToolbar(sb, "doPrint", "Print", AppGlobalResources.MainResource.BillForm_8, -100);
            }
        }

        private void AddViewChatRecordTool(StringBuilder sb)
        {
            if (!IsMobileDevice)
            {
                if (FlowID != "0" || FlowInstanceID > 0)
                {
                    LoadToolbar(sb, "ViewChatRecord", "chatrecord", AppGlobalResources.MainResource.BillForm_aspx_4, -100);
                }
            }
        }

        /// <summary>
        /// 加载处理任务的工具栏
        /// </summary>
        /// <param name="ai"></param>
        private FM_ActivityProperty LoadDealTaskToolbar(Entities objContext, FM_ActivityInstance ai)
        {
            // The first property row for the task's activity element. When it is null, only chat
            // record and print are offered.
            FM_ActivityProperty ap = objContext.FM_ActivityProperty.Where(a => a.ElementID == ai.ActivityID).FirstOrDefault();
            StringBuilder sb = new StringBuilder();
            if (ap != null && !IsPreview())
            {
                // A suspended instance can only be resumed, and only when ShowSuspend is set. All
                // other operations are hidden.
                if (ai.State == (int)ActivityInstanceState.Suspended)
                {
                    if (ap.ShowSuspend)
                    {
                        LoadToolbar(sb, "Resume", "resume", AppGlobalResources.MainResource.BillForm_aspx_2, (int)ActivityOperation.Resume);
                    }
                }
                else
                {
                    if (ap.ShowAgreement)
                    {
                        // Captions of the operation buttons come from the activity's configured
                        // names, not from resources.
                        LoadToolbar(sb, "Agree", "agree", ap.AgreementName, (int)ActivityOperation.Agree);
                    }
                    // Operations that open extra dialogs (forward, jump, rollback-to, archive,
                    // agree-and-forward) are hidden on mobile. Agree, rollback, reject and suspend
                    // stay.
                    if (ap.ShowAgreeAndForward && !IsMobileDevice)
                    {
                        LoadToolbar(sb, "AgreeAndForward", "agreeforward", ap.AgreeAndForwardName, -100);
                    }
                    if (ap.ShowRollback)
                    {
                        LoadToolbar(sb, "Rollback", "rollback", ap.RollbackName, (int)ActivityOperation.Rollback);
                    }
                    if (ap.ShowRollbackTo && !IsMobileDevice)
                    {
                        LoadToolbar(sb, "RollbackTo", "rollbackto", ap.RollbackToName, -100);
                    }
                    if (ap.ShowReject)
                    {
                        LoadToolbar(sb, "Reject", "reject", ap.RejectName, (int)ActivityOperation.Reject);
                    }
                    if (ap.ShowJump && !IsMobileDevice)
                    {
                        LoadToolbar(sb, "Jump", "jump", ap.JumpName, -100);
                    }
                    if (ap.ShowSuspend)
                    {
                        LoadToolbar(sb, "Suspend", "suspend", ap.SuspendName, (int)ActivityOperation.Suspend);
                    }
                    if (ap.ShowForward && !IsMobileDevice)
                    {
                        LoadToolbar(sb, "Forward", "forward", ap.ForwardName, -100);
                    }
                    if (ap.ShowArchive && !IsMobileDevice)
                    {
                        LoadToolbar(sb, "Archive", "archive", ap.ArchiveName, -100);
                    }
                    // One button per custom action. Each calls ResponseCustomAction with the
                    // action's name as its argument.
                    foreach (FM_ActivityCustomActions ca in ap.FM_ActivityCustomActions)
                    {
                        LoadToolbar(sb, "ResponseCustomAction", "customaction", ca.Name);
                    }
                    // Save during processing is a desktop-only option controlled by ShowSave.
                    if (ap.ShowSave && !IsMobileDevice)
                    {
                        LoadToolbar(sb, "Save", "save", AppGlobalResources.MainResource.BillForm_2, -100);
                    }
                }
                // View process is added only when the activity has properties and the page is not
                // a preview.
                AddViewProcessTool(sb);
            }
            AddViewChatRecordTool(sb);
            AddPrintTool(sb);
            Toolbar = sb.ToString();
            // Returned so LoadOfficeOps can read the document flags of the same property row.
            return ap;
        }

        /// <summary>
        /// 加载工具按钮
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="functionName">toolbar中对应的function名称</param>
        /// <param name="imageName">toolbar中对应的图标名称</param>
        /// <param name="caption"></param>
        private void LoadToolbar(StringBuilder sb, string functionName, string imageName, string caption, int action = -100)
        {
            // The button calls functionName with the caption as its only string argument. For
            // example, Agree with caption "OK" gives onclick="Agree('OK')". The icon is read from
            // ../images/{imageName}.png.
            if (IsMobileDevice)
            {
                // Mobile uses a real button with a small table for icon and caption; the desktop
                // uses an anchor inside a span.
                sb.AppendFormat("<li><button type=\"button\" onclick=\"{0}('{1}')\" style=\"height:24px;vertical-align:middle\"><table><tr><td><img align=\"left\" src=\"../images/{2}.png\" alt=\"{1}\" /></td><td>{1}</td></tr></table></button>&nbsp;",
                    functionName, caption, imageName);
            }
            else
            {
                sb.AppendFormat("<li><a onclick=\"{0}('{1}')\"><span><img align=\"left\" src=\"../images/{2}.png\" alt=\"{1}\" />{1}</span></a></li>",
                    functionName, caption, imageName);
            }
        }

        /// <summary>
        /// 打开自定义的页面
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private bool OpenCustomPage(FD_Forms form)
        {
            // A non-blank PagePath redirects with endResponse true. Callers return immediately
            // when this yields true, so nothing else is set.
            if (!string.IsNullOrWhiteSpace(form.PagePath))
            {
                Response.Redirect(form.PagePath, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置页面的标题
        /// </summary>
        /// <param name="name"></param>
        private void SetPageTitle(string name)
        {
            // Form id and record id are joined without a separator. For example, name "Leave",
            // FormID 12 and BizID 34 give "Leave_1234", while BizID 0 gives "Leave".
            if (BizID > 0)
            {
                Title = string.Format("{0}_{1}{2}", name, FormID, BizID);
            }
            else
            {
                Title = name;
            }
        }

        /// <summary>
        /// 是否是主表在表单上的预览
        /// </summary>
        /// <returns></returns>
        private bool IsPreview()
        {
            // Only the exact value "1" counts as preview.
            return Request["IsPreview"] == "1";
        }

        /// <summary>
        /// 表单查看模式
        /// </summary>
        /// <param name="viewMode">true-查看模式；false-显示添加表单</param>
        private void InitNewForm(bool viewMode)
        {
            // Both query values are required. int.Parse throws when either is missing, and
            // Page_Load catches it.
            FormID = int.Parse(Request["formId"]);
            BizID = int.Parse(Request["bizId"]);
            Entities objContext = new Entities();
            // The form is read through CacheUtil, so SaveSize clears its entry when the size
            // changes.
            FD_Forms form = CacheUtil.GetForm(objContext, FormID);
            if (OpenCustomPage(form))
            {
                return;
            }

            //表单中需要保存ActiveX附件或签名印章数据，则修改表单需要提交到Server修改临时的Office数据
            IsNeedSaveOfficeData = FormLoadUtil.IsNeedSaveOfficeData(objContext, FormID) ? 1 : 0;

            // Width and height fall back to 800 by 600.
            Width = form.Width == null ? 800 : form.Width.Value;
            Height = form.Height == null ? 600 : form.Height.Value;
            // Sets the title directly, without the form and record id suffix that SetPageTitle
            // adds in LoadForm.
            Title = form.Name;
            BillHTML = form.Content;
            MainEntityID = form.EntityID;
            // View mode is always shown as submitted. Otherwise a record counts as submitted when
            // any activity instance exists for it and this entity, so BizID 0 is never submitted.
            if (viewMode)
            {
                HasSubmit = true;
            }
            else
            {
                HasSubmit = BizID > 0 && objContext.FM_ActivityInstance.Where(fi => fi.BizID == BizID && fi.EntityID == MainEntityID).Count() > 0;
            }
            // On this path "dealt" means the same as "submitted", so defaults are filled only for
            // records that have not entered a flow.
            HasDealed = HasSubmit;
            // A null activity selects the start-form role: "100" after submission, "1" before.
            GetAttachmentRole(objContext, form, null);
            //初始化被引用实体清单
            EntityDesignEntities entityConnect = new EntityDesignEntities();
            // The columns are loaded together with the entity because later loops read
            // entity.MD_EntityColumns.
            MD_Entity entity = entityConnect.MD_Entity.Include("MD_EntityColumns")
                .Where(en => en.ID == MainEntityID).FirstOrDefault();
            if (entity == null)
            {
                throw new Exception(string.Format("表单关联的实体未找到，该实体ID为{0}", MainEntityID));
            }
            _mainEntity = entity;
            List<string> cols;
            StringBuilder refValueSb;
            // Reference values from the flow chain are gathered only in view mode with an instance
            // id. A plain new form starts with just "[" and an empty column list.
            if (FlowInstanceID > 0)
            {
                refValueSb = GetReferenceEntityValue(entityConnect, objContext, FlowInstanceID, MainEntityID, out cols);
            }
            else
            {
                cols = new List<string>();
                refValueSb = new StringBuilder("[");
            }

            StringBuilder js = new StringBuilder();
            js.AppendLine(form.BeforeSubmitJS);
            ArrayList invisibleContainers = new ArrayList();
            // A container is hidden unless it is visible in the current state. For example,
            // VisibleBefore false on an unsubmitted form hides it. The names are also passed to
            // InitControls, which skips their controls and child tables.
            foreach (FD_ContainerVisible fc in objContext.FD_ContainerVisible.Where(cv => cv.FormID == FormID))
            {
                if ((HasSubmit && fc.VisibleAfter) || (!HasSubmit && fc.VisibleBefore)) continue;
                js.AppendFormat("HideContainer('{0}');", fc.ContainerName);
                js.AppendLine();
                invisibleContainers.Add(fc.ContainerName);
            }
            // This path always runs InitControls in start mode with activity 0, so read-only comes
            // from HasSubmit and ReadableBefor.
            DataRow data = InitControls(objContext, entity, HasSubmit, true, FormID, entityConnect, js, invisibleContainers, 0);

            // Adds values from the main row for reference columns the flow chain did not supply,
            // into the same builder, then closes it.
            ReferenceColsValues = GetReferenceEntityValue(refValueSb, entityConnect, MainEntityID, data, cols);

            // Built only after HasSubmit and the attachment flags are final, since the button set
            // depends on them.
            LoadSubmitToolbar();
            GetCurEmp(objContext);
            // The load-complete script is appended last, after all control and table scripts, and
            // everything is registered as one startup block.
            FormLoadUtil.AppendFormLoaded(js);
            ClientScript.RegisterStartupScript(typeof(BillForm), "js", js.ToString(), true);
        }

        /// <summary>
        /// 加载前会审数据
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="objContext"></param>
        /// <param name="entityConnect"></param>
        /// <param name="js"></param>
        /// <param name="entity"></param>
        private void LoadJHData(SqlConnection sc, Entities objContext, EntityDesignEntities entityConnect, StringBuilder js, MD_Entity entity)
        {
            // Reads the main record directly. With no row there is nothing to load.
            SqlCommand sqlCom = new SqlCommand(string.Format("select * from {0} where ID = {1}", entity.TableName, BizID), sc);
            SqlDataAdapter adp = new SqlDataAdapter(sqlCom);
            DataTable dtEntity = new DataTable();
            adp.Fill(dtEntity);
            if (dtEntity.Rows.Count == 0)
            {
                return;
            }
            Hashtable childTables = new Hashtable();
            // Each InnerEntityType column with a value maps that value to the field name.
            // Hashtable.Add throws if two such columns hold the same value.
            foreach (MD_EntityColumns col in entity.MD_EntityColumns)
            {
                if (col.DataType == (int)FormFieldDataType.InnerEntityType && dtEntity.Rows[0][col.FieldName] != DBNull.Value)
                {
                    childTables.Add(dtEntity.Rows[0][col.FieldName], col.FieldName);
                }
            }
            if (childTables.Count > 0)
            {
                // notJHTable false makes LoadChildData read FM_JointHearingDetail rows by joint
                // hearing id instead of a child table.
                LoadChildData(sc, objContext, entityConnect, js, childTables, false);
            }
        }

        /// <summary>
        /// 加载子表的数据
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="objContext"></param>
        /// <param name="entityConnect"></param>
        /// <param name="js"></param>
        /// <param name="childTables">参数的Key为BizID或InstanceID</param>
        /// <param name="notJHTable"></param>
        private void LoadChildData(SqlConnection sc, Entities objContext, EntityDesignEntities entityConnect, StringBuilder js, Hashtable childTables, bool notJHTable = true)
        {
            // Each table produces one JSON object {"TableName",
            // "Rows":[{"Values":[{"ColName","Value","IDValue"}]}]}, which is passed to the page's
            // SetChildTableData script.
            StringBuilder sb;
            string sqlStr, refColName;
            //key是子表名称
            foreach (DictionaryEntry de in childTables)
            {
                sb = new StringBuilder();
                sb.Append("{\"TableName\":\"");
                string tableName;
                refColName = (string)de.Value;
                MD_Entity entity = null;
                // For ordinary child tables the key is the table name. Tables without entity
                // metadata are skipped.
                if (notJHTable)
                {
                    tableName = (string)de.Key;
                    sb.Append(tableName);
                    entity = entityConnect.MD_Entity.Where(e => e.TableName == tableName).FirstOrDefault();
                    if (entity == null) continue;

                    // Human-entity rows belong to the flow instance. Other child rows are matched
                    // by the reference column equal to BizID and are skipped for a new record.
                    if (entity.Type == EntityType.HumanEntityType)
                    {
                        sqlStr = string.Format("select * from {0} where InstanceID = {1}", tableName, FlowInstanceID);
                    }
                    else
                    {
                        if (BizID == 0) continue;

                        if (entity.Type == EntityType.AttachmentEntityType)
                        {
                            // Attachment child tables also get their option script before their
                            // rows are read.
                            FormLoadUtil.AppendAttachmentOptions(js, entity, BizID, MainEntityID, objContext);
                        }
                        sqlStr = string.Format("select * from {0} where {1} = {2}", tableName, refColName, BizID);
                    }
                }
                else
                {
                    // Joint-hearing detail rows are keyed by the joint hearing id value, and the
                    // JSON carries an extra refcolname property naming the main-table field.
                    tableName = "FM_JointHearingDetail";
                    sb.Append(tableName);
                    sb.Append("\",\"refcolname\":\"");
                    sb.Append(refColName);
                    // If this field is the task's joint-hearing field and opinions are not
                    // viewable, only the current employee's rows are read. For example, field
                    // "JH1", a non-viewable flag and EmpID 8 add " and Approver=8".
                    sqlStr = string.Format("select * from {0} where JointHearingID = {1}{2}",
                        tableName, de.Key, JointHearingField == refColName && !_jHOpinionViewable ? " and Approver=" + SessionHelper.CurrentUser.EmpID : string.Empty);
                }
                sb.Append("\",\"Rows\":[");

                SqlCommand sqlCom = new SqlCommand(sqlStr, sc);
                // The reader shares the connection opened in InitControls. It is closed at the end
                // of each pass, before the next table's command runs.
                SqlDataReader sda = sqlCom.ExecuteReader();
                // Tables with no rows emit no script at all.
                if (sda.HasRows)
                {
                    // The entity already found for an ordinary child table is reused;
                    // joint-hearing detail metadata is looked up by table name.
                    MD_Entity childE = entity != null && entity.TableName == tableName ? entity : entityConnect.MD_Entity.Where(e => e.TableName == tableName).FirstOrDefault();
                    if (childE != null)
                    {
                        while (sda.Read())
                        {
                            sb.Append("{\"Values\":[");
                            for (int i = 0; i < sda.FieldCount; i++)
                            {
                                sb.Append("{");
                                string colName = sda.GetName(i);
                                // -1 for a column not in the metadata, so its value falls through
                                // to plain ToString.
                                int dataType = GetColDataType(childE, colName);
                                string valueName = string.Empty;
                                string valueId = string.Empty;
                                object readValue = sda.GetValue(i);
                                // Null becomes an empty name. Dates use the column type's format,
                                // and person, position, organization and folder ids resolve to an
                                // id plus display name.
                                if (readValue is DBNull)
                                {
                                    valueName = string.Empty;
                                }
                                else if (readValue is DateTime)
                                {
                                    if (dataType == (int)FormFieldDataType.DateType)
                                    {
                                        valueName = ((DateTime)readValue).ToString("yyyy-MM-dd");
                                    }
                                    else if (dataType == (int)FormFieldDataType.TimeType)
                                    {
                                        valueName = ((DateTime)readValue).ToString("HH:mm");
                                    }
                                    else
                                    {
                                        valueName = ((DateTime)readValue).ToString("yyyy-MM-dd HH:mm");
                                    }
                                }
                                else if (dataType == (int)FormFieldDataType.PersonType)
                                {
                                    HR_Employee e = FormLoadUtil.GetEmployeeByID(objContext, (int)readValue);
                                    if (e != null)
                                    {
                                        valueId = e.ID.ToString();
                                        valueName = e.Number + " - " + e.Name;
                                    }
                                }
                                else if (dataType == (int)FormFieldDataType.PositionType)
                                {
                                    HR_Position po = FormLoadUtil.GetPositionByID(objContext, (int)readValue);
                                    if (po != null)
                                    {
                                        valueId = po.ID.ToString();
                                        valueName = po.Name;
                                    }
                                }
                                else if (dataType == (int)FormFieldDataType.OrganizationType)
                                {
                                    HR_Organization org = FormLoadUtil.GetOrganizationByID(objContext, (int)readValue);
                                    if (org != null)
                                    {
                                        valueId = org.ID.ToString();
                                        valueName = org.Number + " - " + org.Name;
                                    }
                                }
                                else if (dataType == (int)FormFieldDataType.FolderType)
                                {
                                    DM_Folder folder = FormLoadUtil.GetFolderByID(objContext, (int)readValue);
                                    if (folder != null)
                                    {
                                        valueId = folder.ID.ToString();
                                        valueName = folder.Name;
                                    }
                                }
                                else if (dataType > (int)FormFieldDataType.UserDefinedBegin)
                                {
                                    valueId = readValue.ToString();
                                    int idValue = (int)readValue;
                                    if (idValue > 0)
                                    {
                                        valueName = FormLoadUtil.GetRefColValue(objContext, dataType, idValue);
                                    }
                                }
                                else
                                {
                                    valueName = readValue.ToString();
                                }
                                // Only the display name is JSON-encoded; the column name and id
                                // are written as they are.
                                sb.AppendFormat("\"ColName\":\"{0}\",\"Value\":\"{1}\",\"IDValue\":\"{2}\"", colName, CommonHelper.EncodeJSON(valueName), valueId);
                                sb.Append("},");
                            }
                            // Removes the trailing comma after the last column, turning "...},"
                            // into "...}".
                            sb.Length -= 1;
                            sb.Append("]},");
                        }
                    }
                    // Removes the trailing comma after the last row before closing the array and
                    // object.
                    sb.Length -= 1;
                    sb.Append("]}");
                    // The JSON is escaped for a single-quoted script string.
                    js.AppendFormat("SetChildTableData('{0}');", CommonHelper.EncodeStrForJS(sb.ToString()));
                }
                sda.Close();
            }
        }

        /// <summary>
        /// 获取实体字段的数据类型
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        private int GetColDataType(MD_Entity entity, string colName)
        {
            // Linear search by field name; the first match wins.
            foreach (MD_EntityColumns col in entity.MD_EntityColumns)
            {
                if (col.FieldName == colName) return col.DataType;
            }
            return -1;
        }

        /// <summary>
        /// 获取附件权限
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="form"></param>
        /// <param name="activity"></param>
        private void GetAttachmentRole(Entities objContext, FD_Forms form, FM_Elements activity)
        {
            // The form's own flag decides whether any attachment role is computed at all.
            HasAttachment = form.HasAttachment;
            if (HasAttachment)
            {
                // Without an activity or its properties the start-form rule applies: view only
                // ("100") after submission, otherwise "1".
                if (activity == null || activity.FM_ActivityProperty.Count == 0)
                {
                    if (HasSubmit)
                    {
                        AttachmentRole = "100";
                    }
                    else
                    {
                        AttachmentRole = "1";
                    }
                }
                else
                {
                    FM_ActivityProperty ap = activity.FM_ActivityProperty.FirstOrDefault();
                    if (ap != null)
                    {
                        if (ap.ShowAttachment != null && ap.ShowAttachment.Value)
                        {
                            // One digit each for view, upload and delete, with null counted as
                            // off. For example, view true, upload true and delete null give "110".
                            AttachmentRole = (ap.ViewAttachment == null || !ap.ViewAttachment.Value ? "0" : "1")
                                + (ap.UploadAttachment == null || !ap.UploadAttachment.Value ? "0" : "1")
                                + (ap.DeleteAttachment == null || !ap.DeleteAttachment.Value ? "0" : "1");
                        }
                        else
                        {
                            // An activity that does not show attachments switches them off, and
                            // the role stays null.
                            HasAttachment = false;
                        }
                    }
                    else
                    {
                        HasAttachment = false;
                    }
                }
                // View-only covers the submitted start form ("100") and an activity granting none
                // of the three rights ("000").
                OnlyViewAttachment = AttachmentRole == "100" || AttachmentRole == "000";
                if (HasAttachment)
                {
                    // Built only while attachments are still enabled, using BizID and
                    // MainEntityID, which callers set before this call.
                    Attachments = CommonHelper.BuildAttachments(objContext, BizID, MainEntityID, AttachmentRole);
                }
            }
        }

        /// <summary>
        /// 修改表单时，清空简单单据实体表的实体id
        /// </summary>
        /// <param name="entityConnect"></param>
        /// <param name="ai"></param>
        private void ResetBizID(EntityDesignEntities entityConnect, FM_ActivityInstance ai)
        {
            // Applies only to human-entity activity instances, where each employee has their own
            // row in the flow instance.
            if (ai.EntityID > 0)
            {
                MD_Entity entity = entityConnect.MD_Entity.Where(e => e.ID == ai.EntityID).FirstOrDefault();
                if (entity != null && entity.Type == EntityType.HumanEntityType)
                {
                    // Counts rows for the current employee and flow instance. Without one, BizID
                    // becomes 0 and that employee sees an empty form. FlowInstanceID must be set
                    // before this runs.
                    int count = entityConnect.ExecuteStoreQuery<object>(string.Format(
                        "SELECT ID from {0} WHERE EmpID = {1} and InstanceID = {2}",
                        entity.TableName, SessionHelper.CurrentUser.EmpID, FlowInstanceID)).Count();
                    if (count == 0)
                    {
                        BizID = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 表单处理模式
        /// </summary>
        private void LoadForm()
        {
            Entities objContext = new Entities();
            EntityDesignEntities entityConnect = new EntityDesignEntities();
            //加载活动实例
            Sys_Message task = objContext.Sys_Message.Where(m => m.ID == TaskID).FirstOrDefault();
            if (task == null)
            {
                throw new Exception(string.Format("未找到ID为{0}的任务", TaskID));
            }
            HasDealed = task.IsDealed;
            // .Value throws when the task has no flow instance id; the exception is caught in
            // Page_Load.
            FlowInstanceID = task.FlowInstanceID.Value;
            FM_ActivityInstance ai = objContext.FM_ActivityInstance.Where(i => i.ID == task.ActivityInstanceID).FirstOrDefault();
            if (ai == null)
            {
                throw new Exception(string.Format("未找到ID为{0}的活动实例", task.ActivityInstanceID));
            }
            ActivityID = ai.ActivityID;
            BizID = ai.BizID;
            // Must run after FlowInstanceID is set, because ResetBizID filters by it.
            if (BizID > 0) ResetBizID(entityConnect, ai);

            // ExtendData is split on form-feed characters and needs at least six parts. Index 1 is
            // the form id, 2 and 3 choose the toolbar, 4 is the joint-hearing field and 5 is the
            // opinion-view flag.
            string[] extData = task.ExtendData.Split('\f');
            if (extData.Length < 6)
            {
                throw new Exception(AppGlobalResources.MainResource.BillForm_aspx_3);
            }
            FormID = int.Parse(extData[1]);
            FD_Forms form = CacheUtil.GetForm(objContext, FormID);
            // A custom page redirects, and nothing below runs.
            if (OpenCustomPage(form))
            {
                return;
            }

            //表单中需要保存ActiveX附件或签名印章数据，则修改表单需要提交到Server修改临时的Office数据
            IsNeedSaveOfficeData = FormLoadUtil.IsNeedSaveOfficeData(objContext, FormID) ? 1 : 0;

            Width = form.Width == null ? 800 : form.Width.Value;
            Height = form.Height == null ? 600 : form.Height.Value;
            //设置页面标题
            SetPageTitle(form.Name);

            BillHTML = form.Content;
            MainEntityID = form.EntityID;
            // This first value is what GetAttachmentRole sees. The branch below may change
            // HasSubmit afterwards without recomputing the role.
            HasSubmit = task.IsDealed;
            GetAttachmentRole(objContext, form, ai.FM_Elements);

            bool isViewInHisProc = false;
            // 是否有环节控制信息
            if (objContext.FM_ActivityProperty.Where(p => p.ElementID == ActivityID).Count() > 0)
            {
                // Processing needs BuzType 0, extData[3] equal to "0" and an existing record. The
                // form is then shown submitted even when the task is still open.
                if (ai.BuzType == 0 && extData[3] == "0" && BizID > 0)
                {
                    HasSubmit = true;
                    if (!task.IsDealed)
                    {
                        // An open task gets the operation buttons, and its activity property sets
                        // the Office flags.
                        LoadOfficeOps(LoadDealTaskToolbar(objContext, ai));
                    }
                    else if (extData[2] == "1")
                    {
                        // A dealt task marked "1" in extData[2] gets the rollback toolbar, and
                        // Office operations are disabled with "-1".
                        LoadRollbackToolbar();
                        OfficeOps = "-1";
                    }
                    else
                    {
                        LoadDealedToolbar();
                        if (HasAttachment)
                        {
                            // Other dealt tasks keep the attachment list already built but hide
                            // the upload controls and mark them view-only.
                            HasAttachment = false;
                            OnlyViewAttachment = true;
                        }
                        OfficeOps = "-1";
                    }
                }
                else
                {
                    // Tasks outside the processing conditions are shown as submitted only once
                    // dealt and use the submit toolbar.
                    HasSubmit = task.IsDealed;
                    LoadSubmitToolbar();
                }
            }
            else
            {
                HasSubmit = task.IsDealed;
                // Without activity properties, InitControls runs in start mode, so per-activity
                // editables are not read.
                isViewInHisProc = true;
                LoadSubmitToolbar();
            }
            //初始化参照引用该表单的实体的数据
            JointHearingField = extData[4];
            // Only "1" lets the user see other approvers' joint-hearing opinions.
            _jHOpinionViewable = extData[5] == "1";
            MD_Entity entity = entityConnect.MD_Entity.Include("MD_EntityColumns")
                .Where(en => en.ID == MainEntityID).FirstOrDefault();
            if (entity == null)
            {
                throw new Exception(string.Format("表单关联的实体未找到，该实体ID为{0}", MainEntityID));
            }
            _mainEntity = entity;
            List<string> cols;
            // Starts the reference list from the task's flow instance and its parent instances.
            StringBuilder refValueSb = GetReferenceEntityValue(entityConnect, objContext, ai.FlowInstanceID, MainEntityID, out cols);

            StringBuilder js = new StringBuilder();
            js.AppendLine(form.BeforeSubmitJS);
            ArrayList invisibleContainers = new ArrayList();
            // Here visibility is per activity: any container row with Visible false is hidden,
            // regardless of HasSubmit.
            foreach (FM_ActivityFormContainerVisible fc in objContext.FM_ActivityFormContainerVisible.Where(cv => cv.ElementID == ai.ActivityID))
            {
                if (fc.Visible) continue;
                js.AppendFormat("HideContainer('{0}');", fc.ContainerName);
                js.AppendLine();
                invisibleContainers.Add(fc.ContainerName);
            }
            // The activity id selects the per-activity editable and save settings when not in
            // start mode.
            DataRow data = InitControls(objContext, entity, HasSubmit, isViewInHisProc, FormID, entityConnect, js, invisibleContainers, ai.ActivityID);

            ReferenceColsValues = GetReferenceEntityValue(refValueSb, entityConnect, MainEntityID, data, cols);

            GetCurEmp(objContext);
            FormLoadUtil.AppendFormLoaded(js);
            ClientScript.RegisterStartupScript(typeof(BillForm), "js", js.ToString(), true);
        }

        /// <summary>
        /// 加载会签批准的Office操作
        /// </summary>
        /// <param name="ap"></param>
        private void LoadOfficeOps(FM_ActivityProperty ap)
        {
            // A null property row leaves OfficeOps unchanged, at "0" on this path.
            if (ap != null)
            {
                // Three digits for revision, finish and sign, with null counted as off. For
                // example, true, null and true give "101".
                OfficeOps = string.Format("{0}{1}{2}",
                    ap.RevisionDoc == null || !ap.RevisionDoc.Value ? "0" : "1",
                    ap.FinishDoc == null || !ap.FinishDoc.Value ? "0" : "1",
                    ap.SignDoc == null || !ap.SignDoc.Value ? "0" : "1");
            }
        }

        /// <summary>
        /// 获取该实体ID引用的编号实体的编号
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="entityConnect"></param>
        /// <param name="entityId"></param>
        /// <param name="data"></param>
        /// <param name="addedCols"></param>
        private string GetReferenceEntityValue(StringBuilder sb, EntityDesignEntities entityConnect, int entityId, DataRow data, List<string> addedCols)
        {
            // Without a main row nothing is appended, and the builder is only closed.
            if (data != null)
            {
                // Columns with a data type above LongDateTimeType are treated as references to
                // other entities.
                var refcs = entityConnect.MD_EntityColumns.Where(c => c.EntityID == entityId && c.DataType > (int)FormFieldDataType.LongDateTimeType);
                foreach (MD_EntityColumns col in refcs)
                {
                    // Columns already filled from the flow chain keep their first value.
                    if (addedCols.Contains(col.FieldName)) continue;
                    object bizID = data[col.FieldName];
                    if (bizID is DBNull) continue;
                    sb.Append("{");
                    // The value is cast to int, so the reference column has to hold an integer id.
                    sb.AppendFormat("\"ColName\":\"{0}\",\"Value\":{1}", col.FieldName, (int)bizID);
                    sb.Append("},");
                    addedCols.Add(col.FieldName);
                }
            }
            // The builder starts with "[", so a length above 1 means at least one item. "[{...},"
            // becomes "[{...}]", while a lone "[" gives an empty string.
            if (sb.Length > 1)
            {
                sb.Length -= 1;
                sb.Append("]");
                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取表单充当流程实例的编号
        /// </summary>
        /// <param name="flowInstanceId"></param>
        /// <param name="entityId"></param>
        /// <param name="cols"></param>
        /// <returns></returns>
        private StringBuilder GetReferenceEntityValue(EntityDesignEntities entityConnect, Entities objContext, int flowInstanceId, int entityId, out List<string> cols)
        {
            // Collects reference values from this instance first, then from each parent instance.
            // Earlier values win because added columns are skipped.
            StringBuilder sb = new StringBuilder("[");
            cols = new List<string>();
            GetReferenceEntityValue(entityConnect, objContext, flowInstanceId, entityId, sb, cols);
            // A parent is the instance containing an activity whose SubFlowInstanceID is this
            // instance. For example, instance 40 started from instance 25, which started from 10,
            // visits 40, 25 and 10.
            FM_ActivityInstance parentAI = objContext.FM_ActivityInstance.Where(a => a.SubFlowInstanceID == flowInstanceId).FirstOrDefault();
            while (parentAI != null)
            {
                int parentFlowInstanceId = parentAI.FlowInstanceID;
                GetReferenceEntityValue(entityConnect, objContext, parentFlowInstanceId, entityId, sb, cols);
                //获取父流程实例
                parentAI = objContext.FM_ActivityInstance.Where(a => a.SubFlowInstanceID == parentFlowInstanceId).FirstOrDefault();
            }
            return sb;
        }

        /// <summary>
        /// 获取表单充当流程实例的编号
        /// </summary>
        /// <param name="flowInstanceId"></param>
        /// <param name="entityId"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        private void GetReferenceEntityValue(EntityDesignEntities entityConnect, Entities objContext, int flowInstanceId, int entityId, StringBuilder sb, List<string> addedCols)
        {
            // A reference column's DataType is the id of the referenced entity.
            var refcs = entityConnect.MD_EntityColumns.Where(c => c.EntityID == entityId && c.DataType > (int)FormFieldDataType.LongDateTimeType);
            foreach (MD_EntityColumns col in refcs)
            {
                if (addedCols.Contains(col.FieldName)) continue;
                // Looks for an activity instance in this flow that works on the referenced entity
                // and not on the form's own entity. The first one's BizID becomes the value.
                var fis = objContext.FM_ActivityInstance.Where(ai => ai.FlowInstanceID == flowInstanceId && ai.EntityID == col.DataType && ai.EntityID != entityId);
                foreach (FM_ActivityInstance ai in fis)
                {
                    //当此代码段完成后，表单意义上的编号已经保存在此实体中了，故此实体的编号就是表单的编号
                    sb.Append("{");
                    sb.AppendFormat("\"ColName\":\"{0}\",\"Value\":{1}", col.FieldName, ai.BizID);
                    sb.Append("},");
                    addedCols.Add(col.FieldName);
                    break;
                }
                //修改表单时自动赋值
                if (fis.Count() == 0 && BizID > 0 && entityId == MainEntityID && _mainEntity != null)
                {
                    int? bizID = objContext.ExecuteStoreQuery<int?>(string.Format("select {0} from {1} where id={2}",
                        col.FieldName, _mainEntity.TableName, BizID)).FirstOrDefault();
                    // A null or non-positive stored value is skipped, so the column stays open for
                    // the next ancestor or the main-row pass.
                    if (bizID > 0)
                    {
                        sb.Append("{");
                        sb.AppendFormat("\"ColName\":\"{0}\",\"Value\":{1}", col.FieldName, bizID);
                        sb.Append("},");
                        addedCols.Add(col.FieldName);
                    }
                }
            }
        }

        /// <summary>
        /// 批准环节是否只读
        /// </summary>
        /// <param name="controlName"></param>
        /// <returns></returns>
        private bool IsReadOnlyInApprove(IQueryable<FM_ActivityFormControlEditable> editables, string controlName)
        {
            // The first row naming the control decides. Controls without a row are editable.
            foreach (FM_ActivityFormControlEditable ccEditable in editables)
            {
                if (ccEditable.ControlName == controlName)
                {
                    return !ccEditable.Editable;
                }
            }
            return false;
        }

        /// <summary>
        /// 设置控件的值
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="js"></param>
        /// <param name="control"></param>
        /// <param name="data"></param>
        /// <param name="entity"></param>
        private bool SetControlValue(Entities objContext, StringBuilder js, FD_ControlColumn control, DataRow data, MD_Entity entity)
        {
            bool setted = false;
            // A null row (new record) sets nothing, and the method returns false.
            if (data != null)
            {
                foreach (MD_EntityColumns col in entity.MD_EntityColumns)
                {
                    // Finds the entity column bound to the control. Callers only call this when
                    // ColumnID has a value.
                    if (col.ID == control.ColumnID.Value)
                    {
                        object value = data[col.FieldName];
                        // A null value leaves setted false, so defaults may still be filled for
                        // this control.
                        if (value is DBNull) continue;
                        setted = true;
                        switch (col.DataType)
                        {
                            case (int)FormFieldDataType.DateType:
                                // Dates up to year 1900 count as empty. For example, 1900-01-01
                                // shows blank, while 2000-05-03 shows "2000-05-03".
                                FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, (value is DateTime && ((DateTime)value).Year > 1900 ? ((DateTime)value).ToString("yyyy-MM-dd") : string.Empty), null);
                                break;
                            case (int)FormFieldDataType.TimeType:
                                FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, ((DateTime)value).ToString("HH:mm"), null);
                                break;
                            case (int)FormFieldDataType.DataTimeType:
                                FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, (value is DateTime && ((DateTime)value).Year > 1900 ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm") : string.Empty), null);
                                break;
                            case (int)FormFieldDataType.BooleanType:
                                // Only true ticks the checkbox; false leaves it as rendered.
                                if (true.Equals((bool)value))
                                {
                                    FormLoadUtil.CheckCheckBox(js, control.ControlName);
                                }
                                break;
                            case (int)FormFieldDataType.OrganizationType:
                                HR_Organization org = FormLoadUtil.GetOrganizationByID(objContext, (int)value);
                                if (org != null)
                                {
                                    FormLoadUtil.SetControlValue(js, control.ControlName, org.ID.ToString(), org.Number + " - " + org.Name, null);
                                }
                                break;
                            case (int)FormFieldDataType.PersonType:
                                HR_Employee e = FormLoadUtil.GetEmployeeByID(objContext, (int)value);
                                if (e != null)
                                {
                                    // The user's signature is passed only when signing is enabled
                                    // and that employee's user has a sign picture.
                                    FormLoadUtil.SetControlValue(js, control.ControlName, e.ID.ToString(), e.Number + " - " + e.Name,
                                        SessionHelper.IsUseUserSign && e.Sys_User != null && e.Sys_User.SignPic != null ? e.User : null);
                                }
                                break;
                            case (int)FormFieldDataType.PositionType:
                                HR_Position po = FormLoadUtil.GetPositionByID(objContext, (int)value);
                                if (po != null)
                                {
                                    FormLoadUtil.SetControlValue(js, control.ControlName, po.ID.ToString(), po.Name, null);
                                }
                                break;
                            case (int)FormFieldDataType.FolderType:
                                DM_Folder fo = FormLoadUtil.GetFolderByID(objContext, (int)value);
                                if (fo != null)
                                {
                                    FormLoadUtil.SetControlValue(js, control.ControlName, fo.ID.ToString(), fo.Name, null);
                                }
                                break;
                            default:
                                // User-defined entity references hold an id. Non-positive ids show
                                // nothing.
                                if (col.DataType > (int)FormFieldDataType.UserDefinedBegin)
                                {
                                    int typeId = (int)value;
                                    if (typeId > 0)
                                    {
                                        List<int> entityTypes = objContext.ExecuteStoreQuery<int>("select EntityType from MD_Entity where ID=@id",
                                            new SqlParameter("@id", col.DataType)).ToList();
                                        // Fixed-value entities show the stored value directly,
                                        // without a name lookup.
                                        if (entityTypes.Count > 0 && entityTypes.First() == (int)EntityType.FixedValueEntityType)
                                        {
                                            FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, value.ToString(), null);
                                        }
                                        else
                                        {
                                            string sql = ReadServerData.GetSql(col.DataType);
                                            if (sql.Length > 0)
                                            {
                                                // Keeps the entity's query up to its first " where"
                                                // and filters by the stored id instead. The first
                                                // row's Name is shown.
                                                sql = sql.Substring(0, sql.IndexOf(" where")) + " where ID=" + typeId;
                                                List<OtherEntity.NumberNameEntity> nums = objContext.ExecuteStoreQuery<OtherEntity.NumberNameEntity>(sql).ToList();
                                                if (nums.Count() > 0)
                                                {
                                                    FormLoadUtil.SetControlValue(js, control.ControlName, value.ToString(), nums.First().Name, null);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Other types are shown as the value's plain text.
                                    FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, value.ToString(), null);
                                }
                                break;
                        }
                    }
                }
            }
            return setted;
        }

        /// <summary>
        /// 需要保存的控件名称
        /// </summary>
        /// <param name="editables"></param>
        /// <param name="controls"></param>
        /// <returns></returns>
        private List<string> GetNeedSaveColumnNames(IQueryable<FM_ActivityFormControlEditable> editables, IQueryable<FD_ControlColumn> controls)
        {
            List<string> rs = new List<string>();
            StringBuilder sb = new StringBuilder(";");
            // Activity mode uses the activity's AssociateWithActivity list. Start mode (editables
            // null) uses the control's AssociateWithStart flag.
            if (editables != null)
            {
                foreach (FM_ActivityFormControlEditable ccEditable in editables)
                {
                    if (ccEditable.AssociateWithActivity)
                    {
                        rs.Add(ccEditable.ControlName);
                        sb.Append(ccEditable.ControlName);
                        sb.Append(";");
                    }
                }
            }
            else
            {
                foreach (FD_ControlColumn cc in controls)
                {
                    if (cc.AssociateWithStart)
                    {
                        rs.Add(cc.ControlName);
                        sb.Append(cc.ControlName);
                        sb.Append(";");
                    }
                }
            }
            // The delimited string is stored for the page while the list goes back to
            // InitControls.
            NeedSaveColumns = sb.ToString();
            return rs;
        }

        /// <summary>
        /// 加载每个控件的选项
        /// </summary>
        /// <param name="objContext"></param>
        /// <param name="entity"></param>
        /// <param name="hasSubmit">是否以提交后状态显示</param>
        /// <param name="isStartActivity"></param>
        /// <param name="formId"></param>
        /// <param name="entityConnect"></param>
        /// <param name="js"></param>
        /// <param name="invisibleControls">不显示的数据元素</param>
        /// <param name="activityId"></param>
        private DataRow InitControls(Entities objContext, MD_Entity entity, bool hasSubmit, bool isStartActivity, int formId,
            EntityDesignEntities entityConnect, StringBuilder js, ArrayList invisibleControls, int activityId)
        {
            //查询 子表选择符  加载
            var ChildTableDDLs = objContext.FD_ChildTableDDL.Where(d => d.FormID == formId);
            // A plain SqlConnection on the same store connection string runs the raw queries. It
            // is closed in the finally block even when a step throws.
            SqlConnection sc = new SqlConnection(((System.Data.EntityClient.EntityConnection)objContext.Connection).StoreConnection.ConnectionString);
            sc.Open();
            try
            {
                foreach (FD_ChildTableDDL ddl in ChildTableDDLs)
                {
                    // The part of the selector name before the first '_' is compared with hidden
                    // containers. For example, "Detail_Type" is skipped when "Detail" is hidden.
                    if (invisibleControls.IndexOf(ddl.ControlName.Split('_')[0]) < 0)
                    {
                        // 子表带出法
                        FormLoadUtil.AppendOptions(ddl.AllowNull, js, ddl.ControlName, ddl.ReferredEntity, objContext);
                    }
                }
                // 判断按什么类型表名加载 子表数据
                Hashtable tableNames = LoadTableNames(entity, entityConnect, invisibleControls);
                LoadChildData(sc, objContext, entityConnect, js, tableNames);

                // Joint-hearing rows exist only for a stored record.
                if (BizID > 0)
                {
                    LoadJHData(sc, objContext, entityConnect, js, entity);
                }

                IQueryable<FM_ActivityFormControlEditable> editables = null;
                // Editables stay null in start mode, which tells GetNeedSaveColumnNames and the
                // required-flag check which rules apply.
                if (!isStartActivity)
                {
                    editables = objContext.FM_ActivityFormControlEditable.Where(e => e.ElementID == activityId);
                }
                //加载当前实体（主表|子表）数据
                DataRow data = null;
                if (BizID > 0)
                {
                    // A new record leaves data null, so no stored values are set and defaults can
                    // apply.
                    data = EntityMan.GetDataRow(sc, entity, BizID);
                }
                //加载控件
                IQueryable<FD_ControlColumn> ccs = objContext.FD_ControlColumn.Where(cc => cc.FormID == formId);
                List<string> needSaveCols = GetNeedSaveColumnNames(editables, ccs);
                foreach (FD_ControlColumn control in ccs)
                {
                    if (invisibleControls.IndexOf(control.ControlName) > -1) //不需要显示的数据元素
                    {
                        continue;
                    }
                    bool controlReadOnly = false;
                    if (isStartActivity)
                    {
                        // In start mode a control is read-only when submitted, when ReadableBefor
                        // is set, or always for AutoNum. Only simple and file controls get the
                        // read-only script; others only lose their pickers.
                        if (hasSubmit || (!hasSubmit && control.ReadableBefor) || control.ControlName == "AutoNum")   //以提交后显示，因为有可能是查看模式
                        {
                            if (control.ControlType < (int)FormControlType.SelectControlType || control.ControlType == (int)FormControlType.FileControlType)
                            {
                                FormLoadUtil.AppendReadOnly(js, control.ControlName);
                            }
                            controlReadOnly = true;
                        }
                    }
                    else  //活动实例表单处理
                    {
                        // In activity mode an editable row with Editable false makes the control
                        // read-only.
                        if (IsReadOnlyInApprove(editables, control.ControlName))
                        {
                            if (control.ControlType < (int)FormControlType.SelectControlType || control.ControlType == (int)FormControlType.FileControlType)
                            {
                                FormLoadUtil.AppendReadOnly(js, control.ControlName);
                            }
                            controlReadOnly = true;
                        }
                    }
                    switch (control.ControlType)
                    {
                        // Upload controls only get their table initialized; they take no value
                        // from the record.
                        case (int)FormControlType.UploadControlType:
                            FormLoadUtil.InitTable(js, control.ControlName, controlReadOnly);
                            break;
                        default:
                            switch (control.DataType)   //控件数据类型，同 BaseInfoForm；文件夹和引用的实体在下面按实体处理
                            {
                                case (int)FormFieldDataType.StringType:
                                case (int)FormFieldDataType.IntegerType:
                                    break;
                                case BaseInfoForm.ControlDataDate:
                                    if (!controlReadOnly)
                                    {
                                        FormLoadUtil.AppendDateTime(js, control.ControlName, false);
                                    }
                                    break;
                                case BaseInfoForm.ControlDataTime:
                                    if (!controlReadOnly)
                                    {
                                        FormLoadUtil.AppendDateTime(js, control.ControlName, true);
                                    }
                                    break;
                                case BaseInfoForm.ControlDataEmployee:
                                case BaseInfoForm.ControlDataDepartment:
                                case BaseInfoForm.ControlDataPosition:
                                    if (!controlReadOnly)
                                    {
                                        FormLoadUtil.AppendSelectImg(js, control.DataType, control.ControlName);
                                    }
                                    break;
                            }
                            // A data type above LongDateTimeType may be an entity id. Its entity
                            // type decides between assistant data and a picker.
                            if (control.DataType > (int)FormFieldDataType.LongDateTimeType)    //可能是数据字典
                            {
                                List<int> entityTypes = objContext.ExecuteStoreQuery<int>("select EntityType from MD_Entity where ID=@id",
                                    new SqlParameter("@id", control.DataType)).ToList();
                                if (entityTypes.Count > 0)
                                {
                                    EntityType entityType = (EntityType)entityTypes.First();
                                    //只对协作实体和辅助实体进行操作
                                    if (entityType == EntityType.OperatingEntityType)
                                    {
                                        // Operating entities get assistant data, whatever the
                                        // read-only state.
                                        FormLoadUtil.AppendAssistantData(entity, js, objContext, control, control.DataSource == (int)FormFieldDataSource.FormEntity);
                                    }
                                    else if (!controlReadOnly)  //固定值和外部实时输入情况
                                    {
                                        FormLoadUtil.AppendSelectImg(js, control.DataType, control.ControlName);
                                    }
                                }
                            }
                            bool setted = false;
                            if (control.ColumnID != null)
                            {
                                setted = SetControlValue(objContext, js, control, data, entity);
                            }
                            // Defaults are filled only when the record was not dealt, the control
                            // got no stored value and it is in the save list. Values already saved
                            // after submission are never overwritten.
                            if (!HasDealed && !setted && needSaveCols.Contains(control.ControlName))   //在提交后不会对其它数据元素清空值
                            {
                                //在这里生成值，每次新建页面都会刷新
                                if (control.ControlName == "AutoNum")
                                {
                                    // A fresh number is generated on every load of an unsaved
                                    // form.
                                    FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, AutoNumMan.GetNumber(MainEntityID, entity.TableName), null);
                                }
                                else
                                {
                                    if (editables != null)
                                    {
                                        FM_ActivityFormControlEditable ce = editables.Where(e => e.ControlName == control.ControlName).FirstOrDefault();
                                        // A save-required control that the activity does not allow
                                        // to be empty is marked required.
                                        if (ce != null && !ce.AllowNull)
                                        {
                                            FormLoadUtil.SetRequiredFlag(js, control.ControlName);
                                        }
                                    }
                                    switch (control.DataSource)
                                    {
                                        case (int)FormFieldDataSource.CurrentUserName:              //通过登陆操作员获取数据   
                                            HR_Employee curEmployee = FormLoadUtil.GetEmployeeByUserID(objContext, SessionHelper.CurrentUser.ID);
                                            // With no employee for the user, continue moves on to
                                            // the next control and leaves this one empty.
                                            if (curEmployee == null) continue;
                                            FormLoadUtil.SetControlValue(js, control.ControlName, curEmployee.ID.ToString(), curEmployee.Number + " - " + curEmployee.Name, SessionHelper.IsUseUserSign && SessionHelper.CurrentUser.SignPic != null ? curEmployee.User : null);
                                            break;
                                        case (int)FormFieldDataSource.LoginUserOrganization:   //通过登陆操作员获取数据
                                            HR_Organization org = UserMan.GetOrganizationByUserID(objContext, SessionHelper.CurrentUser.ID);
                                            if (org == null) continue;
                                            FormLoadUtil.SetControlValue(js, control.ControlName, org.ID.ToString(), org.Number + " - " + org.Name, null);
                                            break;
                                        case (int)FormFieldDataSource.LoginUserPosition:       //通过登陆操作员获取数据
                                            HR_Position position = FormLoadUtil.GetPositionByUserID(objContext, SessionHelper.CurrentUser.ID);
                                            if (position == null) continue;
                                            FormLoadUtil.SetControlValue(js, control.ControlName, position.ID.ToString(), position.Name, null);
                                            break;
                                        case (int)FormFieldDataSource.CurrentDate:       //通过获取服务器时间获取数据
                                            FormLoadUtil.SetDateTime(js, control.ControlName, false);
                                            break;
                                        case (int)FormFieldDataSource.CurrentLongDateTime:       //通过获取服务器时间获取数据
                                            FormLoadUtil.SetDateTime(js, control.ControlName, true);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            break;
                    }
                }
                // The main row is returned so the caller can add reference values from it.
                return data;
            }
            finally
            {
                sc.Close();
            }
        }

        private Hashtable LoadTableNames(MD_Entity entity, EntityDesignEntities entityConnect, ArrayList invisibleControls)
        {
            Hashtable rs = new Hashtable();
            // Columns whose data type is this entity's id belong to entities that reference it,
            // and each such entity's table is a child table.
            var cols = entityConnect.MD_EntityColumns.Where(c => c.DataType == entity.ID);
            StringBuilder sb = new StringBuilder();
            sb.Append("{\"MainTable\":\"" + entity.TableName + "\", \"Children\":[");
            bool hasChild = false;
            foreach (MD_EntityColumns col in cols)
            {
                // First throws when the owning entity is missing, and Page_Load reports the error.
                string tableName = entityConnect.MD_Entity.First(e => e.ID == col.EntityID).TableName;
                // Hidden tables are skipped, and only the first referencing column per table is
                // kept.
                if (invisibleControls.IndexOf(tableName) == -1 && !rs.ContainsKey(tableName))
                {
                    // The table name maps to its reference column, which LoadChildData uses to
                    // match child rows to BizID.
                    rs[tableName] = col.FieldName;
                    sb.Append("{\"TableName\":\"");
                    sb.Append(tableName);
                    sb.Append("\",\"RefColName\":\"");
                    sb.Append(col.FieldName);
                    sb.Append("\"},");
                    hasChild = true;
                }
            }
            if (hasChild)
            {
                // Removes the trailing comma, giving for example {"MainTable":"T",
                // "Children":[{"TableName":"C","RefColName":"F"}]}.
                sb.Length -= 1;
            }
            sb.Append("]}");
            TableNames = sb.ToString();
            return rs;
        }

    }
}
