/*
 * Builds the data-entry page for one form and the business record it edits, from the formId, bizId
 * and optional cp, listid request values. Page_Load calls InitForm first because it sets BizID,
 * MainEntityID and HasAttachment, which LoadToolbar reads afterwards. InitForm loads the form and
 * entity metadata and builds the startup script: dropdown options, child table rows, main record
 * values, read-only or hidden controls and default values. The protected fields carry the results
 * into the page markup. The static web methods serve the page script for saving and archiving,
 * passing the session user's ID on to the managers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.Common;
using System.Data.SqlClient;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.UserPreference;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Web.WebService;
using log4net;
using EVTARIA.BPMN.Web.DAO;
using System.Data;

namespace EVTARIA.BPMN.Web.FormDesign
{
    public partial class BaseInfoForm : BasePage
    {
        //实体字段类型大于此值时从数据字典读数据
        private const int DictionaryFieldTypeStart = 10;
        //控件数据类型
        internal const int ControlDataEmployee = 1;
        internal const int ControlDataDepartment = 2;
        internal const int ControlDataPosition = 3;
        internal const int ControlDataDate = 6;
        internal const int ControlDataTime = 8;
        /// <summary>
        /// Matched together with the employee, department and position cases in InitControls.
        /// Because the case comes first, 88 never reaches the default branch that treats any data
        /// type above ControlDataTime as a dictionary entity ID.
        /// </summary>
        private const int ControlDataFolder = 88;
        //列表辅助数据的值来源
        private const int AssistantDataSource = 9;

        /// <summary>
        /// Holds "Number - Name" of the logged-in user's employee record, and stays empty when the
        /// user has no linked employee.
        /// </summary>
        protected string CurEmp = string.Empty;
        /// <summary>
        /// Single quotes are escaped so the message can sit inside a single-quoted JavaScript
        /// string in the markup.
        /// </summary>
        protected string ErrMsg = string.Empty;
        protected string ReferenceColsValues = string.Empty;//引用表的字段名称与selected的值，格的形式是:[{ColName:xxx, Value:id},{ColName:xxx, Value:yy}]
        protected string BillHTML, TableNames, Toolbar, Attachments = string.Empty, UploadPageURL;
        protected string CustomParam = string.Empty;
        protected string UploadSubFolder;
        /// <summary>
        /// A BizID of 0 or less means a new record: no main row is loaded and the toolbar offers
        /// SaveAndNew instead of Print. LoadChildData skips only on exactly 0.
        /// </summary>
        protected int MainEntityID, BizID, FormID;
        protected int Width, Height;
        /// <summary>
        /// InitForm sets this to false before GetAttachmentRole reads it, so on this page the
        /// attachment role always comes out as "1".
        /// </summary>
        protected bool OnlyViewAttachment;
        protected bool HasAttachment;
        /// <summary>
        /// Kept as 1 or 0 rather than bool, so the markup can write it straight into script.
        /// </summary>
        protected int IsNeedSaveOfficeData;
        protected string AttachmentRole;

        /// <summary>
        /// The order matters: InitForm must run before LoadToolbar, which reads BizID and
        /// HasAttachment. Any exception ends the try block early, leaving the later fields and the
        /// toolbar unset, with ErrMsg holding the message.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                InitForm();
                GetUploadPageUrl();
                this.LoadToolbar();
            }
            catch (Exception ex)
            {
                ILog log = LogManager.GetLogger(typeof(BaseInfoForm));
                log.Error(ex.Message, ex);
                ErrMsg = ex.Message.Replace("'", @"\'");
            }
            // Runs even after an error, so neither the error page nor a loaded form is cached.
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        }

        /// <summary>
        /// 保存表单（页面脚本的 Save、SaveAndNew）：data 为表单数据的 JSON，pid 为新下级记录的 "上级ID|字段"
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static object Save(int formId, int bizId, string data, string pid)
        {
            // pid carries "parentID|field" for a new child record, as the summary says. The saving
            // itself is done by FormRecordMan.
            return FormRecordMan.Save(formId, bizId, data, pid);
        }

        /// <summary>
        /// 附件归档（页面脚本的 NoFlowArchive）：记录的附件存入选定的文件夹和文档类型
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static int NoFlowArchive(int entityId, int bizId, int folderId, int typeId)
        {
            // A fresh Entities context is created per call, since static web methods have no page
            // instance.
            return AttachmentMan.NoWorkflowArchive(entityId, bizId, folderId, typeId, SessionHelper.CurrentUser.ID, new Entities());
        }

        /// <summary>
        /// 附件归档，表单有附件子表时：每个附件存入其子表行所选的文件夹和文档类型
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static int NoFlowArchive4AttachmentEntity(int entityId, int bizId, string tableName, string refColName)
        {
            return AttachmentMan.NoWorkflowArchive4AttachmentEntity(entityId, bizId, tableName, refColName, SessionHelper.CurrentUser.ID, new Entities());
        }

        /// <summary>
        /// Builds a JSON array of {"ColName","Value"} for every column of the entity with a data
        /// type above ImageField whose value in the main row is not DBNull. Example: columns A=5
        /// and B=null give [{"ColName":"A","Value":5}]. The value is cast to int, so these columns
        /// must hold integers. Returns an empty string for a null row or when no column has a
        /// value.
        /// </summary>
        private string GetReferenceEntityValue(EntityDesignEntities entityConnect, int entityId,  DataRow data)
        {
            if (data != null)
            {
                StringBuilder strValue = new StringBuilder("[");
                var cols = entityConnect.MD_EntityColumns.Where(c => c.EntityID == entityId && c.DataType > (int)DataFieldType.ImageField);
                object objData;
                foreach (var col in cols)
                {
                    objData = data[col.FieldName];
                    if (!(objData is System.DBNull))
                    {
                        strValue.Append("{");
                        strValue.AppendFormat("\"ColName\":\"{0}\",\"Value\":{1}", col.FieldName, (int)objData);
                        strValue.Append("},");
                    }
                }

                // A length above 1 means at least one entry was added after "[", so the trailing
                // comma can be dropped and the array closed.
                if (strValue.Length > 1)
                {
                    strValue.Length -= 1;
                    strValue.Append("]");
                    return strValue.ToString();
                }
            }
            return string.Empty;
        }

        private void GetUploadPageUrl()
        {
            // A new GUID per request names the upload subfolder, so each page load uploads into
            // its own folder.
            UploadSubFolder = Guid.NewGuid().ToString();
            string url = ResolveUrl("~/FileUpload/FileUpload.ashx?guid=" + UploadSubFolder);
            // ResolveUrl gives an application path, which is combined with the current request URL
            // into an absolute http address. The result is URL-encoded because it is passed on as
            // a parameter.
            if (!url.ToLower().StartsWith("http"))
            {
                Uri baseUri = new Uri(Page.Request.Url, url);
                url = baseUri.AbsoluteUri;//这里返回的就是以 http 开头的当前 Web 站点的相对路径
            }
            UploadPageURL = System.Web.HttpUtility.UrlEncode(url);
        }

        private void GetCurEmp(Entities objContext)
        {
            // EmpID is nullable; only a positive ID is looked up, and an unknown ID leaves CurEmp
            // empty.
            if (SessionHelper.CurrentUser.EmpID != null && SessionHelper.CurrentUser.EmpID.Value > 0)
            {
                var emp = objContext.HR_Employee.FirstOrDefault(e => e.ID == SessionHelper.CurrentUser.EmpID.Value);
                if (emp != null)
                {
                    CurEmp = emp.Number + " - " + emp.Name;
                }
            }
        }

        private static void AddPrintTool(StringBuilder sb)
        {
            LoadToolbar(sb, "doPrint", "Print", AppGlobalResources.MainResource.BillForm_8);
        }

        /// <summary>
        /// Appends one toolbar item whose click calls the named script function with no arguments.
        /// The icon is ../images/{imageName}.png and the caption is used as both alt text and
        /// label.
        /// </summary>
        private static void LoadToolbar(StringBuilder sb, string functionName, string imageName, string caption)
        {
            sb.AppendFormat("<li><a onclick=\"{0}()\"><span><img align=\"left\" src=\"../images/{2}.png\" alt=\"{1}\" />{1}</span></a></li>", functionName, caption, imageName);
        }

        /// <summary>
        /// Save is always offered. An existing record (BizID &gt; 0) adds Print, a new one adds
        /// SaveAndNew. Upload and archive buttons are added only when the form has attachments.
        /// </summary>
        private void LoadToolbar()
        {
            StringBuilder sbToolbar = new StringBuilder();

            LoadToolbar(sbToolbar, "Save", "save", AppGlobalResources.MainResource.BillForm_2);
            if (BizID > 0)
            {
                AddPrintTool(sbToolbar);
            }
            else
            {
                LoadToolbar(sbToolbar, "SaveAndNew", "saveandnew", AppGlobalResources.MainResource.BillForm_17);
            }

            if (HasAttachment)
            {
                LoadToolbar(sbToolbar, "AttachFile", "attachment", "上传附件");
                LoadToolbar(sbToolbar, "NoFlowArchive", "archive", "附件归档");
            }

            Toolbar = sbToolbar.ToString();
        }

        private void InitForm()
        {
            string cp = Request["cp"];
            if (cp != null) { CustomParam = cp; }

            // int.Parse throws when formId or bizId is missing or not numeric. The exception is
            // caught in Page_Load and shown through ErrMsg.
            FormID = int.Parse(Request["formId"]);
            BizID = int.Parse(Request["bizId"]);
            Entities objContext = new Entities();
            FD_Forms form = CacheUtil.GetForm(objContext, FormID);
            // A form without a stored size defaults to 800 by 600.
            Width = (!form.Width.HasValue ? 800 : form.Width.Value);
            Height = (!form.Height.HasValue ? 600 : form.Height.Value);
            Title = form.Name;
            BillHTML = form.Content;
            MainEntityID = form.EntityID;
            OnlyViewAttachment = false;

            // Must come after BizID, MainEntityID and OnlyViewAttachment are set, because it uses
            // all three to build the attachment list.
            GetAttachmentRole(objContext, form, null);

            EntityDesignEntities entityConnect = new EntityDesignEntities();
            // The columns are eager-loaded because GetColDataType and SetControlValue walk
            // entity.MD_EntityColumns for every child column and every control.
            MD_Entity entity = entityConnect.MD_Entity.Include("MD_EntityColumns").Where(en => en.ID == MainEntityID).FirstOrDefault();
            if (entity == null)
            {
                throw new Exception(string.Format("表单关联的实体未找到，该实体ID为{0}", MainEntityID));
            }

            IsNeedSaveOfficeData = FormLoadUtil.IsNeedSaveOfficeData(objContext, FormID) ? 1 : 0;

            StringBuilder clientJS = new StringBuilder();
            // The form's own BeforeSubmitJS goes first, then the lines InitControls appends.
            // AppendFormLoaded is added last, so it runs after every control has been filled.
            clientJS.AppendLine(form.BeforeSubmitJS);
            // InitControls returns the main data row (null for a new record), and that row
            // supplies the reference column values.
            ReferenceColsValues = GetReferenceEntityValue(entityConnect, MainEntityID, InitControls(objContext, entity, FormID, entityConnect, clientJS));

            //添加当前电脑用户
            GetCurEmp(objContext);

            FormLoadUtil.AppendFormLoaded(clientJS);
            // The last argument makes ASP.NET wrap the text in script tags.
            ClientScript.RegisterStartupScript(typeof(BaseInfoForm), "js", clientJS.ToString(), true);
        }

        /// <summary>
        /// For each child table (key = table name, value = column referring to the main record),
        /// reads the rows whose reference column equals BizID. It turns each value into display
        /// text plus an ID, builds
        /// {"TableName":...,"Rows":[{"Values":[{"ColName","Value","IDValue"}]}]} and appends a
        /// SetChildTableData call. A table with no rows emits no call.
        /// </summary>
        private void LoadChildData(SqlConnection sc, Entities objContext, EntityDesignEntities entityConnect, StringBuilder js, System.Collections.Hashtable childTables)
        {
            StringBuilder childSB;
            string selectSQL, refColName, tableName;
            MD_Entity entity;
            SqlCommand scChild;
            SqlDataReader srd;
            int colCount;
            string colName;
            int dataType;
            string dispValue, idValue;
            object objValue;
            HR_Employee emp;
            HR_Position pos;
            HR_Organization org;
            DM_Folder folder;
            int iRefValue;
            foreach (System.Collections.DictionaryEntry item in childTables)
            {
                childSB = new StringBuilder();
                childSB.Append("{\"TableName\":\"");
                refColName = (string)item.Value;
                tableName = (string)item.Key;
                childSB.Append(tableName);
                entity = entityConnect.MD_Entity.FirstOrDefault(e => e.TableName == tableName);
                // Child tables without entity metadata, and every table when BizID is 0, are
                // skipped entirely.
                if (entity != null && BizID != 0)
                {
                    // An attachment-type child entity also gets its option lists appended before
                    // its rows are read.
                    if (entity.Type == EntityType.Attchment)
                    {
                        FormLoadUtil.AppendAttachmentOptions(js, entity, BizID, MainEntityID, objContext);
                    }
                    selectSQL = string.Format("select * from {0} where {1} = {2}", tableName, refColName, BizID);
                    childSB.Append("\",\"Rows\":[");
                    scChild = new SqlCommand(selectSQL, sc);
                    // All readers share one connection, so each reader is closed before the next
                    // table's command runs; by default SqlConnection allows only one open reader.
                    srd = scChild.ExecuteReader();
                    if (srd.HasRows)
                    {
                        while (srd.Read())
                        {
                            childSB.Append("{\"Values\":[");
                            for (int i = 0; i < srd.FieldCount; i++)
                            {
                                childSB.Append("{");
                                colName = srd.GetName(i);
                                // A column missing from the entity metadata gets -1, which matches
                                // no case and falls through to plain ToString.
                                dataType = GetColDataType(entity, colName);
                                dispValue = string.Empty;
                                idValue = string.Empty;
                                objValue = srd.GetValue(i);
                                if (objValue is System.DBNull)
                                {
                                    dispValue = string.Empty;
                                }
                                else if (objValue is DateTime)
                                {
                                    if (dataType == (int)DataFieldType.DateField)
                                    {
                                        DateTime dt = (DateTime)objValue;
                                        dispValue = dt.ToString("yyyy-MM-dd");
                                    }
                                    else if (dataType == (int)DataFieldType.Time)
                                    {
                                        DateTime dt = (DateTime)objValue;
                                        dispValue = dt.ToString("HH:mm");
                                    }
                                    else
                                    {
                                        dispValue = ((DateTime)objValue).ToString("yyyy-MM-dd HH:mm");
                                    }
                                }
                                else if (dataType == (int)DataFieldType.EmployeeField)
                                {
                                    emp = FormLoadUtil.GetEmployeeByID(objContext, (int)objValue);
                                    if (emp != null)
                                    {
                                        idValue = emp.ID.ToString();
                                        dispValue = emp.Number + " - " + emp.Name;
                                    }
                                }
                                else if (dataType == (int)DataFieldType.PositionField)
                                {
                                    pos = FormLoadUtil.GetPositionByID(objContext, (int)objValue);
                                    if (pos != null)
                                    {
                                        idValue = pos.ID.ToString();
                                        dispValue = pos.Name;
                                    }
                                }
                                else if (dataType == (int)DataFieldType.DepartmentField)
                                {
                                    org = FormLoadUtil.GetOrganizationByID(objContext, (int)objValue);
                                    if (org != null)
                                    {
                                        idValue = org.ID.ToString();
                                        dispValue = org.Number + " - " + org.Name;
                                    }
                                }
                                else if (dataType == (int)DataFieldType.FolderField)
                                {
                                    folder = FormLoadUtil.GetFolderByID(objContext, (int)objValue);
                                    if (folder != null)
                                    {
                                        idValue = folder.ID.ToString();
                                        dispValue = folder.Name;
                                    }
                                }
                                else if (dataType > DictionaryFieldTypeStart)//从数据字典读数据
                                {
                                    idValue = objValue.ToString();

                                    iRefValue = (int)objValue;
                                    if (iRefValue > 0)
                                    {
                                        dispValue = FormLoadUtil.GetRefColValue(objContext, dataType, iRefValue);
                                    }
                                }
                                else
                                {
                                    dispValue = objValue.ToString();
                                }
                                // Only the display text is JSON-encoded; the column name and ID
                                // are written as they are.
                                childSB.AppendFormat("\"ColName\":\"{0}\",\"Value\":\"{1}\",\"IDValue\":\"{2}\"", colName, CommonHelper.EncodeJSON(dispValue), idValue);
                                childSB.Append("},");
                            }
                            // Drops the comma after the last value of the row. Every row has at
                            // least one field, so the trim always removes a comma.
                            childSB.Length -= 1;
                            childSB.Append("]},");
                        }
                        // Reached only when HasRows was true, so at least one row ended with a
                        // comma to trim.
                        childSB.Length -= 1;
                        childSB.Append("]}");

                        // The JSON is escaped for a single-quoted JavaScript string, since it is
                        // passed as one.
                        js.AppendFormat("SetChildTableData('{0}');", CommonHelper.EncodeStrForJS(childSB.ToString()));
                    }
                    srd.Close();
                }
            }
        }

        /// <summary>
        /// Linear search of the entity's columns by field name. The first match wins, and -1 means
        /// not found.
        /// </summary>
        private int GetColDataType(MD_Entity entity, string colName)
        {
            foreach (var col in entity.MD_EntityColumns)
            {
                if (col.FieldName == colName)
                {
                    return col.DataType;
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies HasAttachment from the form. When it is set, picks role "100" for view-only or
        /// "1" otherwise, and builds the attachment HTML for the current record.
        /// </summary>
        private void GetAttachmentRole(Entities objContext, FD_Forms form, FM_Elements activity)
        {
            HasAttachment = form.HasAttachment;
            if (HasAttachment)
            {
                if (this.OnlyViewAttachment)
                {
                    this.AttachmentRole = "100";
                }
                else
                {
                    this.AttachmentRole = "1";
                }
                this.Attachments = CommonHelper.BuildAttachments(objContext, BizID, MainEntityID, AttachmentRole);
            }
        }

        /// <summary>
        /// Finds the entity column bound to the control by ColumnID and appends script that shows
        /// its value from the main row, formatted by column type. It returns true whenever the
        /// stored value is not DBNull, even if a lookup finds nothing. A null row (new record)
        /// returns false, so the caller applies default values. The caller only calls it when
        /// ColumnID has a value.
        /// </summary>
        private bool SetControlValue(Entities objContext, StringBuilder js, FD_ControlColumn control, DataRow data, MD_Entity entity)
        {
            bool bLoaded = false;
            if (data != null)
            {
                object objData;
                HR_Employee emp;
                HR_Position pos;
                HR_Organization org;
                DM_Folder folder;
                int dictID;
                List<int> entityTypeResult;
                string refSql;
                List<NumberNameEntity> refData;
                foreach (var col in entity.MD_EntityColumns)
                {
                    if (col.ID == control.ColumnID.Value)
                    {
                        objData = data[col.FieldName];

                        if (!(objData is System.DBNull))
                        {
                            bLoaded = true;
                            //读入数据
                            if (col.DataType == (int)DataFieldType.DateField)
                            {
                                // A value equal to DateTime.MinValue, or in year 1900 or earlier,
                                // is shown empty instead of as a date.
                                FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, ((DateTime)objData) == DateTime.MinValue || ((DateTime)objData).Year <= 1900 ? string.Empty : ((DateTime)objData).ToString("yyyy-MM-dd"));
                            }
                            else if (col.DataType == (int)DataFieldType.Time)
                            {
                                FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, ((DateTime)objData).ToString("HH:mm"));
                            }
                            else if (col.DataType == (int)DataFieldType.DateTimeField)
                            {
                                FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, ((DateTime)objData) == DateTime.MinValue || ((DateTime)objData).Year <= 1900 ? string.Empty : ((DateTime)objData).ToString("yyyy-MM-dd HH:mm"));
                            }
                            else if (col.DataType == (int)DataFieldType.CheckBoxField)
                            {
                                // Only true produces script. A false value still counts as loaded,
                                // so no default overrides it.
                                if (((bool)objData))
                                {
                                    FormLoadUtil.CheckCheckBox(js, control.ControlName);
                                }
                            }
                            else if (col.DataType == (int)DataFieldType.EmployeeField)
                            {
                                emp = FormLoadUtil.GetEmployeeByID(objContext, (int)objData);
                                if (emp != null)
                                {
                                    FormLoadUtil.SetControlValue(js, control.ControlName, emp.ID.ToString(), emp.Number + " - " + emp.Name);
                                }
                            }
                            else if (col.DataType == (int)DataFieldType.PositionField)
                            {
                                pos = FormLoadUtil.GetPositionByID(objContext, (int)objData);
                                if (pos != null)
                                {
                                    FormLoadUtil.SetControlValue(js, control.ControlName, pos.ID.ToString(), pos.Name);
                                }
                            }
                            else if (col.DataType == (int)DataFieldType.DepartmentField)
                            {
                                org = FormLoadUtil.GetOrganizationByID(objContext, (int)objData);
                                if (org != null)
                                {
                                    FormLoadUtil.SetControlValue(js, control.ControlName, org.ID.ToString(), org.Number + " - " + org.Name);
                                }
                            }
                            else if (col.DataType == (int)DataFieldType.FolderField)
                            {
                                folder = FormLoadUtil.GetFolderByID(objContext, (int)objData);
                                if (folder != null)
                                {
                                    FormLoadUtil.SetControlValue(js, control.ControlName, folder.ID.ToString(), folder.Name);
                                }
                            }
                            else if (col.DataType > DictionaryFieldTypeStart)//从数据字典读数据
                            {
                                // For dictionary columns, col.DataType is itself the ID of the
                                // referenced entity. That entity's type decides how the value is
                                // shown.
                                dictID = (int)objData;
                                if (dictID > 0)
                                {
                                    entityTypeResult = objContext.ExecuteStoreQuery<int>("select EntityType from MD_Entity where ID=@id", new SqlParameter("@id", col.DataType)).ToList();
                                    if (entityTypeResult.Count > 0 && entityTypeResult.First() == (int)EntityType.List)
                                    {
                                        // A List-type entity stores the value directly, so the raw
                                        // value is shown with no separate ID.
                                        FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, objData.ToString());
                                    }
                                    else
                                    {
                                        refSql = ReadServerData.GetSql(col.DataType);
                                        if (refSql.Length > 0)
                                        {
                                            // The text before the first " where" of the lookup SQL
                                            // is kept and replaced by an ID filter. Example:
                                            // "select ID,Number,Name from T where X=1" with dictID
                                            // 5 becomes "select ID,Number,Name from T where ID=5".
                                            // The row's Name is shown, and the stored ID is kept
                                            // as the hidden value.
                                            refSql = refSql.Substring(0, refSql.IndexOf(" where")) + " where ID=" + dictID;
                                            refData = objContext.ExecuteStoreQuery<NumberNameEntity>(refSql).ToList();
                                            if (refData.Count() > 0)
                                            {
                                                FormLoadUtil.SetControlValue(js, control.ControlName, objData.ToString(), refData.First().Name);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                FormLoadUtil.SetControlValue(js, control.ControlName, string.Empty, objData.ToString());
                            }
                        }
                    }
                }
            }

            return bLoaded;
        }

        /// <summary>
        /// Opens a plain SqlConnection on the Entity Framework store connection string for reading
        /// child and main rows. The steps run in this order: child-table dropdown options, child
        /// rows, main row, list field rules, then for each control its behaviour script and its
        /// value.
        /// </summary>
        private DataRow InitControls(Entities objContext, MD_Entity entity, int formId, EntityDesignEntities entityConnect, StringBuilder js)
        {
            IQueryable<FD_ChildTableDDL> ddls = objContext.FD_ChildTableDDL.Where(d => d.FormID == formId);
            using (SqlConnection sc = new SqlConnection(((System.Data.EntityClient.EntityConnection)objContext.Connection).StoreConnection.ConnectionString))
            {
                sc.Open();
                foreach (var ddl in ddls)
                {
                    FormLoadUtil.AppendOptions(ddl.AllowNull, js, ddl.ControlName, ddl.ReferredEntity, objContext);
                }

                //子表数据
                Hashtable childTables = LoadTableNames(entity, entityConnect);
                LoadChildData(sc, objContext, entityConnect, js, childTables);

                DataRow drData = null;
                //主数据
                if (BizID > 0)
                {
                    drData = EntityMan.GetDataRow(sc, entity, BizID);
                }

                IEnumerable<RM_FieldControl> readOnlyControls = null;
                // With a listid, only the controls named in that list's field rules stay visible;
                // the others are hidden and skipped. A visible control becomes read-only when none
                // of its matching rules is Editable (null counts as not editable). With no listid,
                // or no rules, every control stays visible and editable.
                string sListID = Request["listid"];
                if (sListID != null)
                {
                    readOnlyControls = UserMan.GetListFieldControl(objContext, Convert.ToInt32(sListID), FormID);
                }

                IQueryable<FD_ControlColumn> ctrlCols = objContext.FD_ControlColumn.Where(cc => cc.FormID == formId);
                foreach (var cc in ctrlCols)
                {
                    bool bSetReadOnly = false;
                    //判断列表列表是否有相同字段名称的ReadOnly
                    if (readOnlyControls != null && readOnlyControls.Count() > 0)
                    {
                        var matchControl = readOnlyControls.Where(f => f.ControlName == cc.ControlName);
                        if (matchControl.Count() == 0)
                        {
                            js.AppendFormat("HideContainer('{0}');", cc.ControlName);
                            js.AppendLine();
                            continue;
                        }


                        bSetReadOnly = matchControl.Count(f => f.Editable ?? false) == 0;
                    }

                    // AutoNum is always read-only. The read-only script is only emitted for
                    // control types below Repeater and for TextArea. The flag is still set for the
                    // rest, so pickers are not added and repeaters start read-only.
                    if (bSetReadOnly || cc.ControlName == "AutoNum")
                    {
                        if (cc.ControlType < (int)ControlType.Repeater || cc.ControlType == (int)ControlType.TextArea)
                        {
                            FormLoadUtil.AppendReadOnly(js, cc.ControlName);
                        }
                        bSetReadOnly = true;
                    }

                    if (cc.ControlType == (int)ControlType.Repeater)
                    {
                        FormLoadUtil.InitTable(js, cc.ControlName, bSetReadOnly);
                    }
                    else
                    {
                        // Date pickers and select buttons are added only to editable controls,
                        // because they are the means of changing the value.
                        switch (cc.DataType)
                        {
                            case ControlDataDate:
                                if (!bSetReadOnly)
                                {
                                    FormLoadUtil.AppendDateTime(js, cc.ControlName, false);
                                }
                                break;
                            case ControlDataTime:
                                if (!bSetReadOnly)
                                {
                                    FormLoadUtil.AppendDateTime(js, cc.ControlName, true);
                                }
                                break;
                            case ControlDataEmployee:
                            case ControlDataDepartment:
                            case ControlDataPosition:
                            case ControlDataFolder:
                                if (!bSetReadOnly)
                                {
                                    FormLoadUtil.AppendSelectImg(js, cc.DataType, cc.ControlName);
                                }
                                break;
                            default:
                                // Data types above ControlDataTime name a dictionary entity. List
                                // entities always get their assistant data, and the last argument
                                // is true when the value source is AssistantDataSource (9). Other
                                // entity types get a select button only when editable. An ID with
                                // no MD_Entity row adds nothing.
                                if (cc.DataType > ControlDataTime)//从数据字典读数据
                                {
                                    List<int> entityTypeResult = objContext.ExecuteStoreQuery<int>("select EntityType from MD_Entity where ID=@id", new SqlParameter("@id", cc.DataType)).ToList();
                                    if (entityTypeResult.Count > 0)
                                    {
                                        EntityType entityType = (EntityType)entityTypeResult.First();
                                        if (entityType == EntityType.List)
                                        {
                                            FormLoadUtil.AppendAssistantData(entity, js, objContext, cc, cc.DataSource == AssistantDataSource);
                                        }
                                        else if (!bSetReadOnly)//字典数据不能只读
                                        {
                                            FormLoadUtil.AppendSelectImg(js, cc.DataType, cc.ControlName);
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    //处理控件赋值，如果本来就有数据，就读已有的数据，没有才去处理控件的值来源
                    bool bLoaded = false;
                    // A saved value takes precedence; the value-source defaults below apply only
                    // when nothing was loaded.
                    if (cc.ColumnID != null)
                    {
                        bLoaded = SetControlValue(objContext, js, cc, drData, entity);
                    }

                    if (cc.ControlName == "AutoNum")
                    {
                        // A new record gets the next number from AutoNumMan for the main entity's
                        // table; a saved number is kept.
                        if (!bLoaded)
                        {
                            //注册脚本
                            FormLoadUtil.SetControlValue(js, cc.ControlName, string.Empty, AutoNumMan.GetNumber(MainEntityID, entity.TableName));
                        }
                    }
                    else
                    {
                        //控件赋值
                        switch (cc.DataSource)
                        {
                            // These three sources fill in the current user's own employee,
                            // organization or position, and only when the record has no saved
                            // value.
                            case (int)ValueSourceType.Assignment://赋值
                                if (!bLoaded)
                                {
                                    HR_Employee employee = FormLoadUtil.GetEmployeeByUserID(objContext, SessionHelper.CurrentUser.ID);
                                    if (employee != null)
                                    {
                                        FormLoadUtil.SetControlValue(js, cc.ControlName, employee.ID.ToString(), employee.Number + " - " + employee.Name);
                                    }
                                }
                                break;
                            case (int)ValueSourceType.HRDataAssignment:
                                if (!bLoaded)
                                {
                                    HR_Organization org = DAO.UserMan.GetOrganizationByUserID(objContext, SessionHelper.CurrentUser.ID);
                                    if (org != null)
                                    {
                                        FormLoadUtil.SetControlValue(js, cc.ControlName, org.ID.ToString(), org.Number + " - " + org.Name);
                                    }
                                }
                                break;
                            case (int)ValueSourceType.DutyAssignment:
                                if (!bLoaded)
                                {
                                    HR_Position pos = FormLoadUtil.GetPositionByUserID(objContext, SessionHelper.CurrentUser.ID);
                                    if (pos != null)
                                    {
                                        FormLoadUtil.SetControlValue(js, cc.ControlName, pos.ID.ToString(), pos.Name);
                                    }
                                }
                                break;
                            // CurrentDate and CurrentTime are set whether or not a saved value was
                            // loaded.
                            case (int)ValueSourceType.CurrentDate:
                                FormLoadUtil.SetDateTime(js, cc.ControlName, false);
                                break;
                            case (int)ValueSourceType.CurrentTime:
                                FormLoadUtil.SetDateTime(js, cc.ControlName, true);
                                break;
                        }
                    }
                }
                // Null for a new record; InitForm passes it on to GetReferenceEntityValue.
                return drData;
            }
        }

        /// <summary>
        /// Columns whose data type equals the main entity's ID are references from child entities
        /// to it. Each child table is kept once, with the field name of the first such column
        /// found. Example: child table Line with column OrderID pointing to main table Order gives
        /// {"MainTable":"Order","Children":[{"TableName":"Line","RefColName":"OrderID"}]}. The
        /// Hashtable's order, and so the order of LoadChildData, is unspecified.
        /// </summary>
        private Hashtable LoadTableNames(MD_Entity entity, EntityDesignEntities entityConnect)
        {
            var cols = entityConnect.MD_EntityColumns.Where(c => c.DataType == entity.ID);
            StringBuilder strBuild = new StringBuilder();
            strBuild.Append("{\"MainTable\":\"" + entity.TableName + "\", \"Children\":[");
            bool hasChild = false;
            Hashtable childTables = new Hashtable();
            string childTableName;
            foreach (var col in cols)
            {
                // First throws if a referencing column's EntityID has no entity row.
                childTableName = entityConnect.MD_Entity.First(e => e.ID == col.EntityID).TableName;
                if (!childTables.ContainsKey(childTableName))
                {
                    childTables[childTableName] = col.FieldName;
                    strBuild.Append("{\"TableName\":\"");
                    strBuild.Append(childTableName);
                    strBuild.Append("\",\"RefColName\":\"");
                    strBuild.Append(col.FieldName);
                    strBuild.Append("\"},");
                    hasChild = true;
                }
            }
            // The trailing comma exists only when at least one child was added. With no children
            // the result ends in "Children":[]}.
            if (hasChild)
            {
                strBuild.Length -= 1;
            }
            strBuild.Append("]}");
            TableNames = strBuild.ToString();
            return childTables;
        }
    }
}
