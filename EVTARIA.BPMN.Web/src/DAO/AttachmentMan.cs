/*
 * Stores, reads, deletes and archives file attachments for business records, keeping each content
 * version either compressed in the database or as a GUID-named file in a configured folder. The
 * storage mode and folder live in static fields that LoadSetting fills once from Sys_Profile, or
 * that the Update methods set directly, and the methods that touch stored content call LoadSetting
 * first. SaveAttachment and the CloneAttachment overloads only add entities to the context, so
 * SaveChanges is left to the Archive and NoWorkflow entry points or to the caller. Archiving
 * copies a record's attachments into newly inserted DM_File rows. It runs from workflow hooks
 * (AutoArchive, DoArchive), inside a transaction together with a flow step, or without workflow.
 * Folder permission flags and folder file listings are computed here as well.
 */
using System;
using System.Collections.Generic;


using System.Linq;

using EVTARIA.BPMN.Web.EntityDataModel;
using System.Web;
using EVTARIA.BPMN.Web.Common;
using System.IO;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Objects;
using EVTARIA.Common;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.Enum;
using EVTARIA.BPMN.Define.Const;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Web.DAO.LCModel;
using EVTARIA.BPMN.COMMON;

namespace EVTARIA.BPMN.Web.DAO
{
    internal static class AttachmentMan
    {
        /// <summary>
        /// Null means the mode has not been loaded yet. Once it holds a value, LoadSetting skips
        /// the database, so the value is cached for the process. GetValueOrDefault treats both null
        /// and false as folder mode.
        /// </summary>
        private static bool? _store2DB = null;
        /// <summary>
        /// Folder that holds folder-mode content files, named by AM_AttachmentContent.StoreName. It
        /// is read only when _store2DB is not true.
        /// </summary>
        private static string _folder;

        /// <summary>
        /// Because _store2DB then has a value, LoadSetting stops reading the profile rows, so
        /// _folder keeps whatever was last set or loaded.
        /// </summary>
        internal static void UpdateStoreMode(bool stor2DB)
        {
            _store2DB = stor2DB;
        }

        internal static void UpdateStoreFolder(string folder)
        {
            _folder = folder;
        }

        /// <summary>
        /// Reads the group-7 profile rows only while the mode is unknown. If no row with ID 52
        /// exists, _store2DB stays null and the query runs again on every call.
        /// </summary>
        private static void LoadSetting(Entities objContext)
        {
            if (!_store2DB.HasValue)
            {
                IQueryable<Sys_Profile> settings = from p in objContext.Sys_Profile
                                                   where p.GroupID == 7
                                                   select p;

                foreach (Sys_Profile p in settings)
                {
                    if (p.ID == 52)
                    {
                        // Only the exact string "1" selects database mode; any other value,
                        // including null, selects folder mode.
                        _store2DB = p.Value == "1";
                    }
                    else if (p.ID == 53)
                    {
                        _folder = p.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the cache so the profile is read again. It returns an empty string when the
        /// settings work, or a localized message otherwise. Database mode needs no folder and
        /// always returns empty.
        /// </summary>
        internal static string TestSetting(Entities objContext)
        {
            string errorMsg = string.Empty;

            _store2DB = null;
            LoadSetting(objContext);

            if (!_store2DB.GetValueOrDefault())
            {
                if (string.IsNullOrWhiteSpace(_folder))
                {
                    errorMsg = AppGlobalResources.MainResource.AttachmentMan_1;
                }
                else
                {
                    try
                    {
                        string testFile = Path.Combine(_folder, "15654845451515.txt");
                        // Creating and closing a file proves the folder is writable; the test file
                        // stays in the folder. Any exception, such as a missing folder or denied
                        // access, turns into the error message.
                        File.Create(testFile).Close();
                    }
                    catch
                    {
                        errorMsg = string.Format(AppGlobalResources.MainResource.AttachmentMan_2 + "\"{0}\"" + AppGlobalResources.MainResource.AttachmentMan_3, _folder);
                    }
                }
            }

            return errorMsg;
        }

        /// <summary>
        /// attachments is a backslash-separated list of names to keep, and every other attachment
        /// row of bizId/entityId is deleted. A null or blank list deletes them all.
        /// </summary>
        internal static void DeleteAttachments(Entities objContext, int bizId, int entityId, string attachments)
        {
            LoadSetting(objContext);
            // This must run before the delete, because its lookup finds the stored files through
            // the AM_Attachment rows that the delete removes.
            DeleteAttachmentContent(objContext, bizId, entityId, attachments);

            string sql;
            List<DbParameter> parameters = new List<DbParameter>();
            if (string.IsNullOrWhiteSpace(attachments))
            {
                sql = string.Format("delete AM_Attachment where BizID={0} and EntityID={1}", bizId, entityId);
            }
            else
            {
                // Names are sent as @Name0, @Name1… parameters, which BuildNameList adds to the
                // same list that is passed to ExecuteStoreCommand.
                sql = string.Format("delete AM_Attachment where BizID={0} and EntityID={1} and Name not in ({2})", bizId, entityId, BuildNameList(attachments, parameters));
            }
            objContext.ExecuteStoreCommand(sql, parameters.ToArray());
        }

        /// <summary>
        /// Works only in folder mode with a folder set. It collects the StoreName of each content
        /// row whose attachment is about to be deleted and removes those files.
        /// </summary>
        private static void DeleteAttachmentContent(Entities objContext, int bizId, int entityId, string attachments)
        {
            if (!_store2DB.GetValueOrDefault() && !string.IsNullOrEmpty(_folder))
            {
                string sql;
                List<DbParameter> parameters = new List<DbParameter>();
                if (string.IsNullOrWhiteSpace(attachments))
                {
                    sql = string.Format("select StoreName from AM_AttachmentContent where AttachmentID in (select ID from AM_Attachment where BizID={0} and EntityID={1})", bizId, entityId);
                }
                else
                {
                    sql = string.Format(@"select StoreName from AM_AttachmentContent where AttachmentID in (select ID from 
                                            AM_Attachment where BizID={0} and EntityID={1} and Name not in ({2}))"
                                        , bizId, entityId, BuildNameList(attachments, parameters));
                }

                List<string> storeNames = objContext.ExecuteStoreQuery<string>(sql, parameters.ToArray()).ToList();

                // Exceptions are swallowed. A failure on one file skips the remaining files, and
                // the caller still deletes the rows.
                try
                {
                    storeNames.ForEach(sn =>
                    {
                        File.Delete(Path.Combine(_folder, sn));
                    });
                }
                catch
                {
                }
            }
        }

        private static string BuildNameList(string attachments, List<DbParameter> parameters)
        {
            string[] names = attachments.Split('\\');
            string[] placeholders = new string[names.Length];

            for (int i = 0; i < names.Length; i++)
            {
                placeholders[i] = "@Name" + i;
                parameters.Add(new SqlParameter(placeholders[i], names[i]));
            }

            return string.Join(",", placeholders);
        }

        /// <summary>
        /// Resolves fileName under ~/Upload. It returns null when the full path leaves that folder
        /// (for example "..\x.txt") or the file does not exist. It needs HttpContext.Current, so it
        /// only works during a request.
        /// </summary>
        internal static byte[] ReadFileContent(string fileName)
        {
            string storePath = HttpContext.Current.Server.MapPath("~/Upload/");
            string filePath = Path.Combine(storePath, fileName);

            if (IsUnderFolder(storePath, filePath) && File.Exists(filePath))
            {
                return File.ReadAllBytes(filePath);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Both paths are normalized with GetFullPath, and a separator is appended to the root.
        /// That stops a sibling such as C:\site\Upload2\x from matching root C:\site\Upload\. The
        /// comparison ignores case.
        /// </summary>
        private static bool IsUnderFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Picks the files in the ~/Upload subfolder whose names appear in the backslash-separated
        /// list. A known name gets a new content version added to its existing attachment; an
        /// unknown name gets a new attachment and content. An empty string returns before anything
        /// is loaded. Nothing is saved here.
        /// </summary>
        internal static void SaveAttachment(Entities objContext, int bizId, int entityId, string subFolder, string attachments)
        {
            if (attachments == string.Empty)
            {
                return;
            }

            LoadSetting(objContext);

            if (!string.IsNullOrEmpty(subFolder))
            {
                string storePath = HttpContext.Current.Server.MapPath("~/Upload/");
                string subFolderPath = Path.Combine(storePath, subFolder);

                if (IsUnderFolder(storePath, subFolderPath) && Directory.Exists(subFolderPath))
                {
                    string[] aArray = attachments.Split('\\');
                    string[] fArray = Directory.GetFiles(subFolderPath);

                    foreach (string f in fArray)
                    {
                        // The bare name of the uploaded file.
                        string fileName = Path.GetFileName(f);

                        // This is an exact, case-sensitive match against the split list entries.
                        if (aArray.Contains(fileName))
                        {
                            AM_Attachment a = objContext.AM_Attachment.FirstOrDefault(p => p.Name == fileName && p.BizID == bizId && p.EntityID == entityId);
                            // One timestamp is shared by the upload time, the modified time and
                            // the content row, so the three match.
                            DateTime uploadTime = DateTime.Now;
                            bool ifAdd = false;

                            if (a == null)
                            {
                                a = new AM_Attachment()
                                {
                                    BizID = bizId,
                                    EntityID = entityId,
                                    Name = fileName,
                                    Type = GetFileExtName(f),
                                    UserID = SessionHelper.CurrentUser.ID,
                                    UploadTime = uploadTime
                                };

                                ifAdd = true;
                            }

                            a.LastModifiedUserID = SessionHelper.CurrentUser.ID;
                            a.LastModifiedTime = uploadTime;

                            AM_AttachmentContent ac = new AM_AttachmentContent()
                            {
                                AM_Attachment = a,
                                UserID = SessionHelper.CurrentUser.ID,
                                UploadTime = uploadTime
                            };

                            // The size recorded is the original byte length, even in database mode
                            // where the stored bytes are compressed.
                            int fileSize = StoreFileContent(ac, f);
                            a.Size = fileSize;
                            ac.Size = fileSize;

                            // AddObject on a new attachment also brings in the content row linked
                            // to it through ac.AM_Attachment. For an existing attachment, only the
                            // content row is added explicitly.
                            if (ifAdd)
                            {
                                objContext.AM_Attachment.AddObject(a);
                            }
                            else
                            {
                                objContext.AM_AttachmentContent.AddObject(ac);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole file into memory. It keeps the bytes in Content (database mode) or
        /// copies the file into _folder, and returns the uncompressed length.
        /// </summary>
        private static int StoreFileContent(AM_AttachmentContent content, string fileName)
        {
            byte[] fileContent = File.ReadAllBytes(fileName);

            if (_store2DB.GetValueOrDefault())
            {
                // ReadFileContent(Entities, …) reverses this step with Zip.Decompress.
                content.Content = Zip.Compress(fileContent);
            }
            else
            {
                CopyFile(content, fileName);
            }

            return fileContent.Length;
        }

        /// <summary>
        /// A fresh GUID name keeps copies from colliding even when they share the same original
        /// file name. StoreName is the only link between the row and its file.
        /// </summary>
        private static void CopyFile(AM_AttachmentContent content, string fileName)
        {
            string storedName = Guid.NewGuid().ToString();
            File.Copy(fileName, Path.Combine(_folder, storedName));
            content.StoreName = storedName;
        }

        private static string GetFileExtName(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string[] nameParts = fileName.Split('\\');
                string n = nameParts[nameParts.Length - 1];
                string[] parts = n.Split('.');
                if (parts.Length > 1)
                {
                    return parts[parts.Length - 1];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns five 0/1 characters in the order view, new, edit, delete, permission, for
        /// example "11001". The row with Type 0 and OwnerID 0 supplies starting flags that apply
        /// whatever the current user is. Each flag still false is then checked against the folder's
        /// other rows that grant it.
        /// </summary>
        internal static string GetFolderPermission(Entities objContext, int folderId)
        {
            bool viewable = false;
            bool newable = false;
            bool editable = false;
            bool deletable = false;
            bool permissionable = false;

            IQueryable<DM_FolderPermission> fps = objContext.DM_FolderPermission.Where(fp => fp.FolderID == folderId);
            IQueryable<DM_FolderPermission> fp4all = fps.Where(fp => fp.Type == 0 && fp.OwnerID == 0);

            // Only the first such row is used if there are several.
            if (fp4all.Count() > 0)
            {
                DM_FolderPermission fp = fp4all.First();
                viewable = fp.Viewable;
                newable = fp.Newable;
                editable = fp.Editable;
                deletable = fp.Deletable;
                permissionable = fp.Permissionable;
            }

            if (!viewable)
            {
                viewable = GetFolderPermission(objContext, viewable, fps.Where(fp => fp.Viewable));
            }

            if (!newable)
            {
                newable = GetFolderPermission(objContext, newable, fps.Where(fp => fp.Newable));
            }

            if (!editable)
            {
                editable = GetFolderPermission(objContext, editable, fps.Where(fp => fp.Editable));
            }

            if (!deletable)
            {
                deletable = GetFolderPermission(objContext, deletable, fps.Where(fp => fp.Deletable));
            }

            if (!permissionable)
            {
                permissionable = GetFolderPermission(objContext, permissionable, fps.Where(fp => fp.Permissionable));
            }

            return (viewable ? "1" : "0") + (newable ? "1" : "0") + (editable ? "1" : "0") + (deletable ? "1" : "0") + (permissionable ? "1" : "0");
        }

        /// <summary>
        /// Walks the rows granting one permission and matches each row against the current user
        /// according to its scope. A User row compares OwnerID, a Role row checks Sys_UserRole, and
        /// Organization and Position rows check HR_Employee. The loop stops at the first match. A
        /// type outside these cases leaves the previous value unchanged.
        /// </summary>
        private static bool GetFolderPermission(Entities objContext, bool somePermission, IQueryable<DM_FolderPermission> vfps)
        {
            foreach (DM_FolderPermission fp in vfps)
            {
                switch (fp.Type)
                {
                    case (int)FolderPermissionScope.User:
                        somePermission = fp.OwnerID == SessionHelper.CurrentUser.ID;
                        break;
                    case (int)FolderPermissionScope.Role:
                        somePermission = objContext.Sys_UserRole.Where(ru => ru.RoleID == fp.OwnerID && ru.UserID == SessionHelper.CurrentUser.ID).Count() > 0;
                        break;
                    case (int)FolderPermissionScope.Organization:
                        somePermission = objContext.HR_Employee.Where(e => e.Organization == fp.OwnerID && e.User == SessionHelper.CurrentUser.ID).Count() > 0;
                        break;
                    case (int)FolderPermissionScope.Position:
                        somePermission = objContext.HR_Employee.Where(e => e.Position == fp.OwnerID && e.User == SessionHelper.CurrentUser.ID).Count() > 0;
                        break;
                }

                if (somePermission)
                {
                    break;
                }
            }

            return somePermission;
        }

        /// <summary>
        /// Returns one content version's bytes, decompressed from Content in database mode or read
        /// from the StoreName file in folder mode.
        /// </summary>
        internal static byte[] ReadFileContent(Entities objContext, AM_AttachmentContent content)
        {
            LoadSetting(objContext);

            if (_store2DB.GetValueOrDefault())
            {
                return Zip.Decompress(content.Content);
            }
            else
            {
                return File.ReadAllBytes(Path.Combine(_folder, content.StoreName));
            }
        }

        /// <summary>
        /// Uses only the first activity property of the activity's element. AfterFlow archives once
        /// the flow instance is finished, AfterActivity once the activity is finished, and any
        /// other option does nothing. Changes stay unsaved in fi.ObjContext.
        /// </summary>
        internal static void AutoArchive(FM_ActivityInstance ai, FM_FlowInstance fi)
        {
            if (ai.FM_Elements.FM_ActivityProperty.Count > 0)
            {
                FM_ActivityProperty ap = ai.FM_Elements.FM_ActivityProperty.First();

                switch (ap.ArchiveOption)
                {
                    case (int)ActivityArchiveOption.AfterFlow:
                        if (fi.InstanceStatus == InstanceStatus.Finished)
                        {
                            DoArchive(ai, fi);
                        }
                        break;
                    case (int)ActivityArchiveOption.AfterActivity:
                        if (ai.InstanceStatus == InstanceStatus.Finished)
                        {
                            DoArchive(ai, fi);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Tries two strategies. First, if the entity has exactly two columns of DataType 88 and
        /// 86, it reads their values from the business row and clones every attachment into that
        /// folder and type. Otherwise it clones each attachment listed in attachment entities that
        /// reference this entity, using the folder and type stored per file.
        /// </summary>
        private static void DoArchive(FM_ActivityInstance ai, FM_FlowInstance fi)
        {
            //看看是否有 (folder, type) 字段对(有且只有一个)
            bool divideAtt = false;

            DbParameter eId = new SqlParameter("@EID", ai.EntityID);
            List<MD_EntityColumns> lstCols = fi.ObjContext.ExecuteStoreQuery<MD_EntityColumns>("select * from MD_EntityColumns where EntityID=@EID and (DataType=88 or DataType=86)", eId).ToList();

            // Two columns of the same data type fall through to the second strategy.
            if (lstCols.Count == 2)
            {
                MD_EntityColumns col1 = lstCols.First();
                MD_EntityColumns col2 = lstCols.Last();

                if (col1.DataType != col2.DataType)
                {
                    DbParameter eId2 = new SqlParameter("@EID", ai.EntityID);
                    string tn = fi.ObjContext.ExecuteStoreQuery<string>("select TableName from MD_Entity where ID=@EID", eId2).FirstOrDefault();
                    // Both values are joined with '_' so a single scalar query returns them. The
                    // type 88 column holds the folder id and the type 86 column holds the type id.
                    string sv = fi.ObjContext.ExecuteStoreQuery<string>(string.Format("select convert(varchar,{0}) +'_'+ convert(varchar,{1}) from {2} where ID={3}", col1.FieldName, col2.FieldName, tn, ai.BizID)).FirstOrDefault();

                    if (sv != null)
                    {
                        // Example: "12_5" splits to ["12","5"]. The query has no ordering, so
                        // which part is the folder is decided by col2's data type rather than by
                        // position.
                        string[] tmp_values = sv.Split('_');

                        int folderId = col2.DataType == (int)FormFieldDataType.FolderType ? int.Parse(tmp_values[1]) : int.Parse(tmp_values[0]);
                        int typeId = col2.DataType == (int)FormFieldDataType.FolderType ? int.Parse(tmp_values[0]) : int.Parse(tmp_values[1]);

                        CloneAttachment(ai.EntityID, ai.BizID, folderId, typeId, fi.CurrentUser, fi.ObjContext);

                        // This flag is set only after cloning. When the business row is missing,
                        // sv is null and the second strategy runs.
                        divideAtt = true;
                    }
                }
            }

            //归档分离实体保存的附件
            if (!divideAtt)
            {
                DbParameter eId2 = new SqlParameter("@EID", ai.EntityID);
                // Columns whose DataType equals this entity's ID mark entities that reference it,
                // so the entity ID is passed as the DataType value.
                List<MD_Entity> refEntities = fi.ObjContext.ExecuteStoreQuery<MD_Entity>(@"select * from MD_Entity where ID in(
                                                                                                                                    select EntityID from MD_EntityColumns where DataType=@EID)", eId2).ToList();

                if (refEntities.Count > 0)
                {
                    foreach (MD_Entity e in refEntities)
                    {
                        if (e.Type == EntityType.Attachment)
                        {
                            DbParameter eId3 = new SqlParameter("@EID", e.ID);
                            DbParameter eId4 = new SqlParameter("@DT", ai.EntityID);
                            MD_EntityColumns ec = fi.ObjContext.ExecuteStoreQuery<MD_EntityColumns>("select * from MD_EntityColumns where EntityID=@EID and DataType=@DT", eId3, eId4).FirstOrDefault();
                            // Each result reads "attachmentId_fileType_folderId" and is matched to
                            // this record's attachments by file name. Example: "301_4_12" clones
                            // attachment 301 into folder 12 with type 4.
                            List<string> supportLists = fi.ObjContext.ExecuteStoreQuery<string>(string.Format(@"select convert(varchar,a.ID)+'_'+convert(varchar,b.FileType) +'_'+ convert(varchar,b.FolderID) from {0} b 
                                                                    inner join AM_Attachment a on b.FileName=a.Name
                                                                    where b.{1} = {2} and a.EntityID = {3} and a.BizID={2}", e.TableName, ec.FieldName, ai.BizID, ai.EntityID)).ToList();
                            foreach (string supportList in supportLists)
                            {
                                if (supportList != null)
                                {
                                    string[] multiValues1 = supportList.Split('_');
                                    int attachmentId = int.Parse(multiValues1[0]);

                                    AM_Attachment att = fi.ObjContext.AM_Attachment.FirstOrDefault(aa => aa.ID == attachmentId);

                                    CloneAttachment(int.Parse(multiValues1[2]), int.Parse(multiValues1[1]), fi.CurrentUser, fi.ObjContext, att);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clones the record's attachments and runs the flow step, then saves and commits in one
        /// transaction. It rolls back and rethrows on any exception, and returns the number of
        /// attachments cloned.
        /// </summary>
        internal static int Archive(int taskId, int entityId, int bizId, int folderId, int typeId, int userId, Entities objContext)
        {
            LoadSetting(objContext);

            DbTransaction trans = null;
            int c = 0;

            try
            {
                // The connection is opened by hand so the transaction can be started on it and
                // SaveChanges takes effect only with Commit.
                objContext.Connection.Open();
                trans = objContext.Connection.BeginTransaction();

                c = CloneAttachment(entityId, bizId, folderId, typeId, userId, objContext);

                FlowUtil.RunFlow(objContext, taskId, userId, false);

                objContext.SaveChanges();

                trans.Commit();
                objContext.Connection.Close();
            }
            catch
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                throw;
            }

            return c;
        }

        /// <summary>
        /// Clones every attachment of the record into a new DM_File in the given folder and type,
        /// and returns the count. Each DM_File row is inserted at once by SQL, while the attachment
        /// copies wait for SaveChanges.
        /// </summary>
        private static int CloneAttachment(int entityId, int bizId, int folderId, int typeId, int userId, Entities objContext)
        {
            int j = 0;
            IQueryable<AM_Attachment> attachments = objContext.AM_Attachment.Where(a => a.EntityID == entityId && a.BizID == bizId);

            foreach (AM_Attachment a in attachments)
            {
                CloneAttachment(folderId, typeId, userId, objContext, a);
                j++;
            }

            return j;
        }

        /// <summary>
        /// Inserts a DM_File row at once and reads back its new ID through scope_identity. That ID
        /// becomes the BizID of the attachment copy under the POST_FILE business type.
        /// </summary>
        private static void CloneAttachment(int folderId, int typeId, int userId, Entities objContext, AM_Attachment a)
        {
            ObjectResult<int> attachmentId = objContext.ExecuteStoreQuery<int>(string.Format(@"insert into DM_File(FolderID, Type) values({0},{1})
                                        select ID from DM_File where @@ROWCOUNT > 0 and ID = scope_identity()"
                , folderId, typeId));
            // First throws if the insert returned no row.
            int bizId = attachmentId.First();

            CloneAttachment(objContext, bizId, (int)BizTypes.POST_FILE, userId, a);
        }

        /// <summary>
        /// Copies the metadata under a new owner and the current time, plus only the first content
        /// version. In folder mode the file is duplicated under a new GUID, so deleting one copy's
        /// file leaves the other intact. The copy is only added to the context.
        /// </summary>
        internal static void CloneAttachment(Entities objContext, int bizId, int entityId, int userId, AM_Attachment a)
        {
            LoadSetting(objContext);

            AM_Attachment na = new AM_Attachment()
            {
                BizID = bizId,
                EntityID = entityId,
                Name = a.Name,
                Size = a.Size,
                UserID = userId,
                UploadTime = DateTime.Now,
                Type = a.Type
            };

            // An attachment with no content rows is copied as metadata alone.
            if (a.AM_AttachmentContent.Count > 0)
            {
                AM_AttachmentContent cc = a.AM_AttachmentContent.First();
                AM_AttachmentContent nc = new AM_AttachmentContent()
                {
                    AM_Attachment = na,
                    UserID = userId,
                    UploadTime = na.UploadTime,
                    Size = cc.Size,
                    Content = cc.Content
                };

                if (!_store2DB.GetValueOrDefault())
                {
                    CopyFile(nc, Path.Combine(_folder, cc.StoreName));
                }
            }

            objContext.AM_Attachment.AddObject(na);
        }

        /// <summary>
        /// The ObjectResult underneath can be enumerated only once; AsQueryable does not change
        /// that.
        /// </summary>
        internal static IQueryable<FileEntity> GetFolderFiles(Entities objContext, int folderId)
        {
            string sql = @"select f.ID,f.FolderID,a.ID as AttachmentID,a.Name,a.Size,a.UploadTime,t.Name as TypeName,u.Name as Uploader,f.Description from DM_File f
                            inner join AM_Attachment a on a.BizID = f.ID and a.EntityID=89
                            inner join AD_FileType t on f.Type = t.ID
                            inner join Sys_User u on a.UserID=u.ID
                            where f.FolderID = @FolderID";

            DbParameter p = new SqlParameter("@FolderID", folderId);

            return objContext.ExecuteStoreQuery<FileEntity>(sql, p).AsQueryable();
        }

        /// <summary>
        /// Lists files uploaded within the last seven days in folders that have a Type 0, OwnerID 0
        /// permission row. There is no further per-user check.
        /// </summary>
        internal static IQueryable<FileEntity> GetLatesFiles(Entities objContext)
        {
            string sql = @"select f.ID,f.FolderID,a.ID as AttachmentID,a.Name,a.Size,a.UploadTime,t.Name as TypeName,u.Name as Uploader,f.Description 
                            from DM_File f
                            inner join AM_Attachment a on a.BizID = f.ID and a.EntityID=89
                            inner join AD_FileType t on f.Type = t.ID
                            inner join Sys_User u on a.UserID=u.ID
                            where DATEADD(dd, 7, a.UploadTime) > getdate() and  f.FolderID in (select FolderID from DM_FolderPermission where OwnerID=0 and Type=0)";

            return objContext.ExecuteStoreQuery<FileEntity>(sql).AsQueryable();
        }

        /// <summary>
        /// Runs with no transaction and no flow step, and saves only when at least one attachment
        /// was cloned.
        /// </summary>
        internal static int NoWorkflowArchive4AttachmentEntity(int entityId, int bizId, string tableName, string refColName, int userId, Entities objContext)
        {
            LoadSetting(objContext);

            int c = Clone4AttachmentEntity(entityId, bizId, tableName, refColName, userId, objContext);

            if (c>0)
            {
                objContext.SaveChanges();
            }

            return c;
        }

        internal static int NoWorkflowArchive(int entityId, int bizId, int folderId, int typeId, int userId, Entities objContext)
        {
            LoadSetting(objContext);

            int c = CloneAttachment(entityId, bizId, folderId, typeId, userId, objContext);

            if (c > 0)
            {
                objContext.SaveChanges();
            }

            return c;
        }

        /// <summary>
        /// Follows the same transaction pattern as Archive, but the folder and type come from each
        /// row of the attachment table.
        /// </summary>
        internal static int Archive4AttachmentEntity(int taskId, int entityId, int bizId, string tableName, string refColName, int userId, Entities objContext)
        {
            int c = 0;

            LoadSetting(objContext);

            DbTransaction trans = null;

            try
            {
                objContext.Connection.Open();
                trans = objContext.Connection.BeginTransaction();

                c = Clone4AttachmentEntity(entityId, bizId, tableName, refColName, userId, objContext);

                FlowUtil.RunFlow(objContext, taskId, userId, false);

                objContext.SaveChanges();

                trans.Commit();
                objContext.Connection.Close();
            }
            catch
            {
                if (trans != null)
                {
                    trans.Rollback();
                }

                throw;
            }

            return c;
        }

        /// <summary>
        /// Each row of tableName linked to bizId yields a file name and "folder-type". Example:
        /// "12-4" clones every attachment of the record with that name into folder 12 with type 4.
        /// Rows that repeat a name clone it again.
        /// </summary>
        private static int Clone4AttachmentEntity(int entityId, int bizId, string tableName, string refColName, int userId, Entities objContext)
        {
            int c = 0;
            List<NumberNameEntity> numberNames = objContext.ExecuteStoreQuery<NumberNameEntity>(string.Format("select ID, FileName as Name, convert(nvarchar(8),FolderID) +'-'+convert(nvarchar(8),FileType) as Number from {0} where {1}={2}", tableName, refColName, bizId)).ToList();
            
            foreach (NumberNameEntity nn in numberNames)
            {
                IQueryable<AM_Attachment> attachments = objContext.AM_Attachment.Where(a => a.EntityID == entityId && a.BizID == bizId && a.Name == nn.Name);
                string[] numbers = nn.Number.Split('-');

                foreach (AM_Attachment a in attachments)
                {
                    CloneAttachment(Convert.ToInt32(numbers[0]), Convert.ToInt32(numbers[1]), userId, objContext, a);
                    c++;
                }
            }

            return c;
        }
    }
}
