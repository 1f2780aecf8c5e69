/*
 * Backs a page that creates or edits a file record. Page_Load fills the type drop-down, reads ID
 * and FolderID from the request and, for an existing file, preselects its type and description. It
 * also builds a URL-encoded upload address with a fresh GUID sub-folder. The static Save web
 * method inserts or updates DM_File and replaces attachments within one transaction, rolling back
 * on any exception.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.BLL;
using EVTARIA.BPMN.COMMON;
using System.Data.Common;
using System.Data.Objects;
using System.Data;

namespace EVTARIA.BPMN.Web
{
    public partial class FileEdit : BasePage
    {
        /// <summary>
        /// Set from the ID request value; 0 or less means a new file, so nothing is loaded.
        /// </summary>
        protected int FileID;
        protected int FolderID;
        protected string UploadPageURL;
        protected string UploadSubFolder;

        protected void Page_Load(object sender, EventArgs e)
        {
            GetUploadPageUrl();    

            Entities objContext = new Entities();

            // Must run before the stored type is selected below, because SelectedValue can only
            // pick an item already in the list.
            LoadFileTypes(objContext);

            // int.Parse throws if ID or FolderID is missing or not numeric.
            FileID = int.Parse(Request["ID"]);
            FolderID = int.Parse(Request["FolderID"]);
            if (FileID > 0)
            {
                var items = objContext.DM_File.Where(f => f.ID == FileID);

                // If no row matches, the controls keep their defaults.
                if (items.Count() > 0)
                {
                    DM_File file = items.First();

                    //加载文件类型
                    this.ddlType.SelectedValue = file.Type.ToString();

                    //加载描述
                    this.txtDescription.Text = file.Description;  
                }
            }
        }

        private void LoadFileTypes(Entities objContext)
        {
            // Only types with Forbidden false are offered. Each item's value is the ID as a
            // string, which is the same form that file.Type.ToString() uses when preselecting.
            IQueryable<AD_FileType> fileTypes = objContext.AD_FileType.Where(f => f.Forbidden == false);

            foreach (AD_FileType fileType in fileTypes)
            {
                this.ddlType.Items.Add(new ListItem(fileType.Name, fileType.ID.ToString()));
            }
        }

        private void GetUploadPageUrl()
        {
            // A new GUID on each load gives this visit its own upload sub-folder name.
            UploadSubFolder = Guid.NewGuid().ToString();
            string url = this.ResolveUrl("~/FileUpload/FileUpload.ashx?guid=" + UploadSubFolder);
            if (!url.ToLower().StartsWith("http"))
            {
                Uri uri = new Uri(this.Page.Request.Url, url);
                url = uri.AbsoluteUri;
            }
            this.UploadPageURL = HttpUtility.UrlEncode(url);
        }

        [System.Web.Services.WebMethod(EnableSession = true)]
        public static void Save(int bizId, bool attachmentChanged, string subFolder, string attachments, 
            int folderID, int typeId, string description)
        {
            DbTransaction objTran = null;

            try
            {
                Entities objContext = new Entities();

                objContext.Connection.Open();

                objTran = objContext.Connection.BeginTransaction();

                // A new record (bizId 0) has no attachments yet, so deletion is only needed for an
                // existing one.
                if (attachmentChanged && bizId > 0) //如果修改时没有修改附件，则不需要删除
                {
                    AttachmentMan.DeleteAttachments(objContext, bizId, (int)BizTypes.POST_FILE, string.Empty); //清空附件
                }

                // Null becomes empty so that the insert and the lookup below compare the same
                // value.
                description = string.IsNullOrEmpty(description) ? string.Empty : description;

                if (bizId == 0)
                {
                    objContext.ExecuteStoreCommand(
                        "insert into DM_File(FolderID, Type, Description) values({0},{1},{2})", 
                                folderID, typeId, description);

                    // The new ID is recovered as the largest ID with the just-inserted values,
                    // read inside the same transaction.
                    ObjectResult<int> result = objContext.ExecuteStoreQuery<int>(
                        "select max(ID) from DM_File where FolderID={0} and Type={1} and Description={2}", 
                                        folderID, typeId, description);

                    bizId = result.First();
                }
                else
                {
                    objContext.ExecuteStoreCommand(
                        "update DM_File set Type = {0}, Description = {1} where ID={2}",
                                        typeId, description, bizId);
                }

                // This runs after bizId is known, so attachments of a new record link to its
                // freshly found ID.
                if (attachmentChanged)
                {
                    AttachmentMan.SaveAttachment(objContext, bizId, (int)BizTypes.POST_FILE, subFolder, attachments);
                }

                //将信息记录到数据库中
                objContext.SaveChanges();

                objTran.Commit();

                objContext.Connection.Close();
            }
            catch
            {
                // objTran stays null if opening the connection or beginning the transaction
                // failed.
                if (objTran != null)
                {
                    objTran.Rollback();
                }

                throw;
            }
        }
    }
}
