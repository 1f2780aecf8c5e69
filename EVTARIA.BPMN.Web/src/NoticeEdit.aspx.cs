/*
 * Edits or creates a notice. The first load fills the form from the notice named by the ID query
 * parameter, where 0 means a new notice. Saving writes the notice row, its organisation scope rows
 * and its attachments inside one transaction. Hidden fields carry state between the two steps.
 * hfOrgs holds ";"-separated organisation IDs, hfFiles holds IDs of existing attachments to copy,
 * and hfAttachments holds the kept attachment names. hfSubFolder holds the GUID folder used by the
 * upload handler.
 */
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AjaxControlToolkit;
using System.Transactions;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Enum;




namespace EVTARIA.BPMN.Web
{
    public partial class NoticeEdit : BasePage
    {
        /// <summary>
        /// These fields are filled only during the first load. On postback they keep their
        /// defaults, except NoticeID, which the save handler reads again from the request.
        /// </summary>
        protected int NoticeID;
        protected string UploadPageURL;
        protected string UploadSubFolder;
        protected string Body;
        protected string Attachments;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                btnSave.Text = AppGlobalResources.MainResource.bill_9;
                chkRelease.Text = AppGlobalResources.MainResource.NoticeEdit_13;
                GetUploadPageUrl();

                // The importance list has three entries, and the notice stores the selected index
                // (0–2) as its Importance value.
                ddlImportance.Items.Add(AppGlobalResources.MainResource.NoticeEdit_aspx_1);
                ddlImportance.Items.Add(AppGlobalResources.MainResource.NoticeEdit_aspx_2);
                ddlImportance.Items.Add(AppGlobalResources.MainResource.NoticeEdit_aspx_3);
                ddlImportance.SelectedIndex = 0;

                Entities objContext = new Entities();

                NoticeID = int.Parse(Request["ID"]);

                // hfOrgs always starts with ";" and each organisation adds "ID;". Two scopes 3 and
                // 7 give ";3;7;", while tbOrgs shows "Number - Name;" for each of them.
                hfOrgs.Value = ";";
                if (NoticeID > 0)
                {
                    var query = objContext.DM_Notice.Where(f => f.ID == NoticeID);

                    if (query.Count() > 0)
                    {
                        DM_Notice notice = query.First();
                        ddlImportance.SelectedIndex = notice.Importance;
                        tbTitle.Text = notice.Title;
                        Body = notice.Body;
                        tbBegin.Text = notice.BeginDate.ToString("yyyy-MM-dd");
                        chkRelease.Checked = notice.IsReleased;
                        if (notice.EndDate != null)
                        {
                            tbEnd.Text = notice.EndDate.Value.ToString("yyyy-MM-dd");
                        }

                        foreach (DM_NoticeScope scope in notice.DM_NoticeScope)
                        {
                            tbOrgs.Text += string.Format("{0} - {1};", scope.HR_Organization.Number, scope.HR_Organization.Name);
                            hfOrgs.Value += scope.OrgID + ";";
                        }
                    }
                    // Attachments and hfAttachments are built only for an existing notice
                    // (NoticeID > 0), even when no notice row matched that ID.
                    Attachments = CommonHelper.BuildAttachments(objContext, NoticeID, (int)MetadataNameEnum.Notice, "1");
                    // 保存时只保留 hfAttachments 中的附件
                    hfAttachments.Value = string.Join("\\", objContext.AM_Attachment.Where(a => a.BizID == NoticeID && a.EntityID == (int)MetadataNameEnum.Notice).Select(a => a.Name));
                }
            }
        }

        /// <summary>
        /// Creates a new GUID subfolder for each first load and builds the upload handler URL with
        /// it. The URL is made absolute against the current request when the resolved path does not
        /// start with "http", then URL-encoded. The GUID is kept in hfSubFolder so the save step
        /// can pass the same folder to SaveAttachment.
        /// </summary>
        private void GetUploadPageUrl()
        {
            UploadSubFolder = System.Guid.NewGuid().ToString();
            string url = this.ResolveUrl("~/FileUpload/FileUpload.ashx?guid=" + UploadSubFolder);
            if (!url.ToLower().StartsWith("http"))
            {
                Uri u = new Uri(this.Page.Request.Url, url);
                url = u.AbsoluteUri;
            }
            UploadPageURL = HttpUtility.UrlEncode(url);
            hfSubFolder.Value = UploadSubFolder;
        }

        /// <summary>
        /// The store commands, the scope and attachment changes and SaveChanges all run inside one
        /// TransactionScope. If anything throws, the scope is disposed without Complete, so the
        /// work is rolled back and the client's Error1 receives the JS-encoded message and stack
        /// trace. On success, CloseWindow() is run on the client.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            TransactionScope transScope = null;
            try
            {
                Entities objContext = new Entities();
                transScope = new TransactionScope();

                NoticeID = int.Parse(Request["ID"]);
                string title = tbTitle.Text;
                string body = hfBody.Value;


                // DBNull is passed for an empty end date or an unreleased notice, so the column is
                // stored as NULL. A released notice gets the current time to the minute.
                object endDate = string.IsNullOrEmpty(tbEnd.Text) ? (object)DBNull.Value : tbEnd.Text;
                object releaseTime = chkRelease.Checked ? (object)DateTime.Now.ToString("yyyy-MM-dd HH:mm") : DBNull.Value;
                // Splitting ";3;7;" yields "", "3", "7", ""; the empty pieces are skipped below.
                string[] orgIDs = hfOrgs.Value.Split(new char[] { ';' });
                if (NoticeID == 0)
                {
                    string dtStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    objContext.ExecuteStoreCommand(
                        "insert into DM_Notice(Title,Body,BeginDate,EndDate,UserID,CreateTime,IsReleased,Importance, ReleaseTime) " +
                        "values({0},{1},{2},{3},{4},{5},{6},{7},{8})",
                        title, body, tbBegin.Text, endDate,
                        SessionHelper.CurrentUser.ID, dtStr, chkRelease.Checked ? "1" : "0", ddlImportance.SelectedIndex, releaseTime);

                    // The new row's ID is found again by selecting max(ID) among rows that match
                    // every inserted value, including the same minute-precision CreateTime. The
                    // WHERE clause switches to "is null" for an empty end date or an unreleased
                    // notice, so those placeholders stay unused.
                    var id = objContext.ExecuteStoreQuery<int>("select max(ID) from DM_Notice where Title={0} and BeginDate={1} and " +
                        (string.IsNullOrEmpty(tbEnd.Text) ? "EndDate is null " : "EndDate = {2} ") +
                        " and UserID={3} and CreateTime={4} and IsReleased={5} and Importance={6} and " +
                        (chkRelease.Checked ? "ReleaseTime = {7}" : "ReleaseTime is null "),
                        title, tbBegin.Text, endDate,
                        SessionHelper.CurrentUser.ID, dtStr, chkRelease.Checked ? "1" : "0", ddlImportance.SelectedIndex,
                        releaseTime);

                    NoticeID = id.First();

                    foreach (string orgID in orgIDs)
                    {
                        if (orgID.Length > 0)
                        {
                            objContext.DM_NoticeScope.AddObject(new DM_NoticeScope { OrgID = int.Parse(orgID), NoticeID = NoticeID });
                        }
                    }

                }
                else
                {
                    // For an existing notice, attachments not kept in hfAttachments are removed
                    // before the row is updated.
                    AttachmentMan.DeleteAttachments(objContext, NoticeID, (int)MetadataNameEnum.Notice, hfAttachments.Value);
                    objContext.ExecuteStoreCommand(
                    "update DM_Notice set Title={0} , body = {1} , BeginDate={2} , EndDate = {3} , Importance={4}, IsReleased={5} , ReleaseTime={6} where ID={7}",
                   title, body, tbBegin.Text, endDate, ddlImportance.SelectedIndex,
                   chkRelease.Checked ? "1" : "0", releaseTime, NoticeID);

                    // Scope rows are synced in two passes. First, a row is added for each listed
                    // ID not yet present. Then each existing row whose OrgID is missing from the
                    // list is deleted. The check compares OrgID.ToString() with the raw string
                    // pieces, so "7" matches 7.
                    List<DM_NoticeScope> existScope = objContext.DM_NoticeScope.Where(s => s.NoticeID == NoticeID).ToList();

                    foreach (string orgID in orgIDs)
                    {
                        if (orgID.Length > 0)
                        {
                            int id = int.Parse(orgID);
                            if (existScope.Where(s=>s.OrgID==id).Count() == 0)
                            {
                                objContext.DM_NoticeScope.AddObject(new DM_NoticeScope { OrgID = id, NoticeID = NoticeID });
                            }
                        }
                    }

                    for (int i = existScope.Count() - 1; i >= 0; i--)
                    {
                        DM_NoticeScope scope = existScope.ElementAt(i);
                        bool found = false;
                        foreach (string orgID in orgIDs)
                        {
                            if (orgID == scope.OrgID.ToString())
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            objContext.DeleteObject(scope);
                        }
                    }
                }
                // Each ";"-separated ID in hfFiles names an existing attachment, which is cloned
                // onto this notice; IDs that match no row are ignored.
                string[] file = hfFiles.Value.Split(new char[] { ';' });
                foreach (string f in file)
                {
                    if (f.Length > 0)
                    {
                        int fId = int.Parse(f);
                        var query = objContext.AM_Attachment.Where(a => a.ID == fId);
                        if (query.Count() > 0)
                        {
                            AttachmentMan.CloneAttachment(objContext, NoticeID, (int)MetadataNameEnum.Notice, SessionHelper.CurrentUser.ID, query.First());
                        }
                    }
                }
                // Files uploaded to the GUID subfolder are attached here. SaveChanges then writes
                // the scope and attachment changes before the transaction is completed.
                AttachmentMan.SaveAttachment(objContext, NoticeID, (int)MetadataNameEnum.Notice, hfSubFolder.Value, hfAttachments.Value);

                objContext.SaveChanges();

                transScope.Complete();
                transScope.Dispose();
                ScriptManager.RegisterStartupScript(this.Page, typeof(NoticeEdit), "js",
                    "CloseWindow()", true);
            }
            catch (Exception ex)
            {
                if (transScope != null) transScope.Dispose();
                ScriptManager.RegisterStartupScript(this.Page, typeof(NoticeEdit), "js",
                    string.Format("Error1({0},{1})", HttpUtility.JavaScriptStringEncode(ex.Message, true), HttpUtility.JavaScriptStringEncode(ex.StackTrace, true)), true);
            }
        }

        /// <summary>
        /// Gives a GUID string kept in the session under "NoticeImageFolder", created on first read
        /// and reused afterwards.
        /// </summary>
        private string ImageFolder
        {
            get
            {
                if (Session["NoticeImageFolder"] == null)
                {
                    Session["NoticeImageFolder"] = Guid.NewGuid().ToString();
                }
                return Session["NoticeImageFolder"] as string;
            }
            set
            {
                Session["NoticeImageFolder"] = value;
            }
        }
    }
}
