/*
 * Exposes create, read, update and delete operations to a WCF RIA Services client for notices,
 * user settings, auto-numbering rules, file types, files, folders, folder permissions, scheduled
 * tasks, joint hearings, work times, calendars and task timeouts, all through one Entity Framework
 * ObjectContext. Each query method returns an IQueryable, and the framework adds the client's
 * filters, sorting and paging before running it in the database. Insert, Update and Delete methods
 * only record changes in the context, and those changes are written when the domain service saves
 * the change set. DeleteDM_Notice, DeleteFile and RemovUS_Settings instead run SQL straight away
 * through ExecuteStoreCommand, outside that tracking. User settings are scoped to the user held in
 * the session, and work time and calendar lookups fall back to rows with no organisation.
 */
namespace EVTARIA.BPMN.Web.DomainService {
    using System;
    using System.Data;
    using System.Linq;
    using System.ServiceModel.DomainServices.EntityFramework;
    using System.ServiceModel.DomainServices.Hosting;
    using System.ServiceModel.DomainServices.Server;
    using EVTARIA.BPMN.Web.EntityDataModel;
    using System.Data.SqlClient;
    using System.Data.Common;
    using EVTARIA.BPMN.Web.DAO;

    // Implements application logic using the Entities context.
    public partial class EntityService : LinqToEntitiesDomainService<Entities> {

        public void InsertDM_Notice(DM_Notice dM_Notice)
        {
            // An entity the context already tracks, for example one reached through a related
            // object in the same change set, only has its state switched to Added. AddObject is
            // used for detached entities only, because EF does not allow AddObject on an entity
            // the context already tracks. Every Insert method below follows this same rule.
            if ((dM_Notice.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(dM_Notice, EntityState.Added);
            }
            else
            {
                this.ObjectContext.DM_Notice.AddObject(dM_Notice);
            }
        }
        public void UpdateDM_Notice(DM_Notice currentDM_Notice)
        {
            // The original values sent by the client let EF work out which properties changed and
            // give it the values to compare against for concurrency. Every Update method below
            // pairs the entity with its original in the same way.
            this.ObjectContext.DM_Notice.AttachAsModified(currentDM_Notice, this.ChangeSet.GetOriginal(currentDM_Notice));
        }

        /// <summary>
        /// Deletes immediately when called, not when the change set is saved, and uses only the ID
        /// of the passed entity, which is never attached to the context.
        /// </summary>
        public void DeleteDM_Notice(DM_Notice dM_Notice)
        {
            // The two statements run as one batch. The second removes attachment rows whose BizID
            // equals the notice ID and whose EntityID is 103, so a notice with ID 7 also loses its
            // attachments where BizID is 7 and EntityID is 103.
            const string sql = @"delete DM_Notice where ID=@ID
                                   delete AM_Attachment where BizID = @ID and EntityID=103";
            var pID = new SqlParameter("@ID", dM_Notice.ID);
            ObjectContext.ExecuteStoreCommand(sql, pID);
        }

        /// <summary>
        /// Returns every notice scope row without a filter, so any narrowing comes from the client
        /// query.
        /// </summary>
        public IQueryable<DM_NoticeScope> GetDM_NoticeScope()
        {
            return this.ObjectContext.DM_NoticeScope;
        }

        public void InsertDM_NoticeScope(DM_NoticeScope dM_NoticeScope)
        {
            if ((dM_NoticeScope.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(dM_NoticeScope, EntityState.Added);
            }
            else
            {
                this.ObjectContext.DM_NoticeScope.AddObject(dM_NoticeScope);
            }
        }
        public void UpdateDM_NoticeScope(DM_NoticeScope currentDM_NoticeScope)
        {
            this.ObjectContext.DM_NoticeScope.AttachAsModified(currentDM_NoticeScope, this.ChangeSet.GetOriginal(currentDM_NoticeScope));
        }

        public void DeleteDM_NoticeScope(DM_NoticeScope dM_NoticeScope)
        {
            // DeleteObject needs an entity the context tracks, so a detached entity is attached
            // first in the Unchanged state and then marked Deleted. Every Delete method below uses
            // this pattern.
            if ((dM_NoticeScope.EntityState == EntityState.Detached))
            {
                this.ObjectContext.DM_NoticeScope.Attach(dM_NoticeScope);
            }
            this.ObjectContext.DM_NoticeScope.DeleteObject(dM_NoticeScope);
        }

        public IQueryable<US_Settings> GetUserSetting(int type)
        {
            // The ID is read from the session once, so the query captures a fixed integer for the
            // user making this call.
            int userId = Common.SessionHelper.CurrentUser.ID;
            // Only rows that belong to the current user and have the requested type are returned,
            // so a client cannot read another user's settings through this query.
            return this.ObjectContext.US_Settings.Where(s => s.UserID == userId && s.Type == type);
        }

        /// <summary>
        /// Adds a settings row using the same attach-or-add rule as InsertDM_Notice. The user ID is
        /// taken from the entity as sent and is not set from the session here.
        /// </summary>
        public void InsertUS_Settings(US_Settings uS_Flows)
        {
            if ((uS_Flows.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(uS_Flows, EntityState.Added);
            }
            else
            {
                this.ObjectContext.US_Settings.AddObject(uS_Flows);
            }
        }

        public void UpdateUS_Settings(US_Settings currentUS_Flows)
        {
            this.ObjectContext.US_Settings.AttachAsModified(currentUS_Flows, this.ChangeSet.GetOriginal(currentUS_Flows));
        }

        /// <summary>
        /// This is the change-set delete, matched by key. RemovUS_Settings below deletes by content
        /// instead and runs at once.
        /// </summary>
        public void DeleteUS_Settings(US_Settings uS_Flows)
        {
            if ((uS_Flows.EntityState == EntityState.Detached))
            {
                this.ObjectContext.US_Settings.Attach(uS_Flows);
            }
            this.ObjectContext.US_Settings.DeleteObject(uS_Flows);
        }

        /// <summary>
        /// Removes every settings row of the current user that has the given text and type. Because
        /// it runs at once through ExecuteStoreCommand, it does not wait for the change set to be
        /// saved.
        /// </summary>
        public void RemovUS_Settings(string setting, int type)
        {
            const string sql = @"delete US_Settings where Setting=@Setting and UserID=@UserID and Type=@Type";
            // A parameter whose value is null is not sent with a value, so a null setting is sent
            // as an empty string. For example, a null setting with type 2 deletes the current
            // user's rows where Setting is empty and Type is 2.
            var pSetting = new SqlParameter("@Setting", (object)setting ?? string.Empty);
            var pUserID = new SqlParameter("@UserID", Common.SessionHelper.CurrentUser.ID);
            var pType = new SqlParameter("@Type", type);
            ObjectContext.ExecuteStoreCommand(sql, pSetting, pUserID, pType);
        }

        public IQueryable<Sys_AutoNo> GetSys_AutoNo()
        {
            // The whole set, with no filter, is passed with the context to
            // AutoNumMan.UpdateEntityName, and then the same query object is returned.
            var set = this.ObjectContext.Sys_AutoNo;
            AutoNumMan.UpdateEntityName(set,ObjectContext);
            return set;
        }

        public void InsertSys_AutoNo(Sys_AutoNo sys_AutoNo)
        {
            if ((sys_AutoNo.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_AutoNo, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_AutoNo.AddObject(sys_AutoNo);
            }
        }

        public void UpdateSys_AutoNo(Sys_AutoNo currentSys_AutoNo)
        {
            this.ObjectContext.Sys_AutoNo.AttachAsModified(currentSys_AutoNo, this.ChangeSet.GetOriginal(currentSys_AutoNo));
            // The AutoNumMan cache entry keyed by the rule's EntityID is removed as soon as the
            // update is queued, which is before the change set is saved.
            AutoNumMan.RemoveCache(currentSys_AutoNo.EntityID);
        }

        public void DeleteSys_AutoNo(Sys_AutoNo sys_AutoNo)
        {
            if ((sys_AutoNo.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_AutoNo.Attach(sys_AutoNo);
            }
            this.ObjectContext.Sys_AutoNo.DeleteObject(sys_AutoNo);
        }

        public IQueryable<AD_FileType> GetAD_FileType()
        {
            // Forbidden file types never reach the client through this query, although the Update
            // and Delete methods below accept any file type.
            return this.ObjectContext.AD_FileType.Where(t => !t.Forbidden );
        }

        public void InsertAD_FileType(AD_FileType aD_FileType)
        {
            if ((aD_FileType.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(aD_FileType, EntityState.Added);
            }
            else
            {
                this.ObjectContext.AD_FileType.AddObject(aD_FileType);
            }
        }

        public void UpdateAD_FileType(AD_FileType currentAD_FileType)
        {
            this.ObjectContext.AD_FileType.AttachAsModified(currentAD_FileType, this.ChangeSet.GetOriginal(currentAD_FileType));
        }

        public void DeleteAD_FileType(AD_FileType aD_FileType)
        {
            if ((aD_FileType.EntityState == EntityState.Detached))
            {
                this.ObjectContext.AD_FileType.Attach(aD_FileType);
            }
            this.ObjectContext.AD_FileType.DeleteObject(aD_FileType);
        }

        public IQueryable<DM_File> GetDM_File()
        {
            return this.ObjectContext.DM_File;
        }

        /// <summary>
        /// The listing comes from AttachmentMan as FileEntity objects rather than DM_File entities,
        /// so changes to them are not tracked by this context.
        /// </summary>
        public IQueryable<FileEntity> GetFolderFiles(int folderId)
        {
            return AttachmentMan.GetFolderFiles(this.ObjectContext,folderId);
        }

        /// <summary>
        /// The query is built entirely by AttachmentMan from the shared context. The method name is
        /// used as it stands.
        /// </summary>
        public IQueryable<FileEntity> GetLatesFiles()
        {
            return AttachmentMan.GetLatesFiles(this.ObjectContext);
        }

        public void InsertDM_File(DM_File dM_File)
        {
            if ((dM_File.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(dM_File, EntityState.Added);
            }
            else
            {
                this.ObjectContext.DM_File.AddObject(dM_File);
            }
        }

        public void UpdateDM_File(DM_File currentDM_File)
        {
            this.ObjectContext.DM_File.AttachAsModified(currentDM_File, this.ChangeSet.GetOriginal(currentDM_File));
        }

        /// <summary>
        /// This is the tracked delete for a DM_File entity. DeleteFile below handles a FileEntity
        /// and also clears its attachments.
        /// </summary>
        public void DeleteDM_File(DM_File dM_File)
        {
            if ((dM_File.EntityState == EntityState.Detached))
            {
                this.ObjectContext.DM_File.Attach(dM_File);
            }
            this.ObjectContext.DM_File.DeleteObject(dM_File);
        }

        /// <summary>
        /// Takes a FileEntity, for example one returned by GetFolderFiles, and deletes by its ID at
        /// once, outside the change set.
        /// </summary>
        public void DeleteFile(FileEntity file)
        {
            // The file row and its attachments are removed in one batch. The attachments are the
            // rows whose BizID is the file ID and whose EntityID is 89.
            const string sql = @"delete DM_File where ID=@ID
                                   delete AM_Attachment where BizID = @ID and EntityID=89";
            var pID = new SqlParameter("@ID", file.ID);
            ObjectContext.ExecuteStoreCommand(sql, pID);
        }

        /// <summary>
        /// Returns every folder without a filter, so any folder hierarchy or permission filtering
        /// happens elsewhere.
        /// </summary>
        public IQueryable<DM_Folder> GetDM_Folder()
        {
            return this.ObjectContext.DM_Folder;
        }

        public void InsertDM_Folder(DM_Folder dM_Folder)
        {
            if ((dM_Folder.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(dM_Folder, EntityState.Added);
            }
            else
            {
                this.ObjectContext.DM_Folder.AddObject(dM_Folder);
            }
        }

        public void UpdateDM_Folder(DM_Folder currentDM_Folder)
        {
            this.ObjectContext.DM_Folder.AttachAsModified(currentDM_Folder, this.ChangeSet.GetOriginal(currentDM_Folder));
        }

        public void DeleteDM_Folder(DM_Folder dM_Folder)
        {
            if ((dM_Folder.EntityState == EntityState.Detached))
            {
                this.ObjectContext.DM_Folder.Attach(dM_Folder);
            }
            this.ObjectContext.DM_Folder.DeleteObject(dM_Folder);
        }

        public IQueryable<DM_FolderPermission> GetDM_FolderPermission(int folderId)
        {
            // Only permissions of the requested folder are selected, and the filtered query is
            // passed with the context to DM_FolderPermission.SetOwnerName before that same query
            // is returned.
            var set = this.ObjectContext.DM_FolderPermission.Where(p=>p.FolderID == folderId);
            DM_FolderPermission.SetOwnerName(ObjectContext, set);
            return set;
        }

        /// <summary>
        /// Returns the string that AttachmentMan.GetFolderPermission produces for the folder. This
        /// domain service does not interpret the string.
        /// </summary>
        public string VerifyUserFolderPermission( int folderId)
        {
            return AttachmentMan.GetFolderPermission(ObjectContext, folderId);
        }

        public void InsertDM_FolderPermission(DM_FolderPermission dM_FolderPermission)
        {
            if ((dM_FolderPermission.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(dM_FolderPermission, EntityState.Added);
            }
            else
            {
                this.ObjectContext.DM_FolderPermission.AddObject(dM_FolderPermission);
            }
        }

        public void UpdateDM_FolderPermission(DM_FolderPermission currentDM_FolderPermission)
        {
            this.ObjectContext.DM_FolderPermission.AttachAsModified(currentDM_FolderPermission, this.ChangeSet.GetOriginal(currentDM_FolderPermission));
        }

        public void DeleteDM_FolderPermission(DM_FolderPermission dM_FolderPermission)
        {
            if ((dM_FolderPermission.EntityState == EntityState.Detached))
            {
                this.ObjectContext.DM_FolderPermission.Attach(dM_FolderPermission);
            }
            this.ObjectContext.DM_FolderPermission.DeleteObject(dM_FolderPermission);
        }

        public IQueryable<Sys_ScheduleTask> GetSys_ScheduleTask()
        {
            // Each task is loaded together with its owner rows and each owner's role and user, so
            // the client receives them in one query. The fixed ordering by ID lets the client add
            // Skip and Take, which LINQ to Entities accepts only on sorted queries.
            return this.ObjectContext.Sys_ScheduleTask.Include("Sys_ScheduleTaskOwner.Sys_Role")
                .Include("Sys_ScheduleTaskOwner.Sys_User")
                .OrderBy(t => t.ID);
        }

        public void InsertSys_ScheduleTask(Sys_ScheduleTask sys_ScheduleTask)
        {
            if ((sys_ScheduleTask.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ScheduleTask, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_ScheduleTask.AddObject(sys_ScheduleTask);
            }
        }

        public void UpdateSys_ScheduleTask(Sys_ScheduleTask currentSys_ScheduleTask)
        {
            this.ObjectContext.Sys_ScheduleTask.AttachAsModified(currentSys_ScheduleTask, this.ChangeSet.GetOriginal(currentSys_ScheduleTask));
        }

        public void DeleteSys_ScheduleTask(Sys_ScheduleTask sys_ScheduleTask)
        {
            if ((sys_ScheduleTask.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_ScheduleTask.Attach(sys_ScheduleTask);
            }
            this.ObjectContext.Sys_ScheduleTask.DeleteObject(sys_ScheduleTask);
        }

        /// <summary>
        /// Owner rows can also be queried and changed directly, apart from the tasks that include
        /// them.
        /// </summary>
        public IQueryable<Sys_ScheduleTaskOwner> GetSys_ScheduleTaskOwner()
        {
            return this.ObjectContext.Sys_ScheduleTaskOwner;
        }

        public void InsertSys_ScheduleTaskOwner(Sys_ScheduleTaskOwner sys_ScheduleTaskOwner)
        {
            if ((sys_ScheduleTaskOwner.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ScheduleTaskOwner, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_ScheduleTaskOwner.AddObject(sys_ScheduleTaskOwner);
            }
        }

        public void UpdateSys_ScheduleTaskOwner(Sys_ScheduleTaskOwner currentSys_ScheduleTaskOwner)
        {
            this.ObjectContext.Sys_ScheduleTaskOwner.AttachAsModified(currentSys_ScheduleTaskOwner, this.ChangeSet.GetOriginal(currentSys_ScheduleTaskOwner));
        }

        public void DeleteSys_ScheduleTaskOwner(Sys_ScheduleTaskOwner sys_ScheduleTaskOwner)
        {
            if ((sys_ScheduleTaskOwner.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_ScheduleTaskOwner.Attach(sys_ScheduleTaskOwner);
            }
            this.ObjectContext.Sys_ScheduleTaskOwner.DeleteObject(sys_ScheduleTaskOwner);
        }

        /// <summary>
        /// Returns every joint hearing operation row without a filter.
        /// </summary>
        public IQueryable<AD_JointHearingOperation> GetAD_JointHearingOperation()
        {
            return this.ObjectContext.AD_JointHearingOperation;
        }

        public void InsertAD_JointHearingOperation(AD_JointHearingOperation aD_JointHearingOperation)
        {
            if ((aD_JointHearingOperation.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(aD_JointHearingOperation, EntityState.Added);
            }
            else
            {
                this.ObjectContext.AD_JointHearingOperation.AddObject(aD_JointHearingOperation);
            }
        }

        public void UpdateAD_JointHearingOperation(AD_JointHearingOperation currentAD_JointHearingOperation)
        {
            this.ObjectContext.AD_JointHearingOperation.AttachAsModified(currentAD_JointHearingOperation, this.ChangeSet.GetOriginal(currentAD_JointHearingOperation));
        }

        public void DeleteAD_JointHearingOperation(AD_JointHearingOperation aD_JointHearingOperation)
        {
            if ((aD_JointHearingOperation.EntityState == EntityState.Detached))
            {
                this.ObjectContext.AD_JointHearingOperation.Attach(aD_JointHearingOperation);
            }
            this.ObjectContext.AD_JointHearingOperation.DeleteObject(aD_JointHearingOperation);
        }

        /// <summary>
        /// Returns joint hearing headers without including their detail rows. Those come from
        /// GetFM_JointHearingDetail.
        /// </summary>
        public IQueryable<FM_JointHearing> GetFM_JointHearing()
        {
            return this.ObjectContext.FM_JointHearing;
        }

        public void InsertFM_JointHearing(FM_JointHearing fM_JointHearing)
        {
            if ((fM_JointHearing.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_JointHearing, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_JointHearing.AddObject(fM_JointHearing);
            }
        }

        public void UpdateFM_JointHearing(FM_JointHearing currentFM_JointHearing)
        {
            this.ObjectContext.FM_JointHearing.AttachAsModified(currentFM_JointHearing, this.ChangeSet.GetOriginal(currentFM_JointHearing));
        }

        public void DeleteFM_JointHearing(FM_JointHearing fM_JointHearing)
        {
            if ((fM_JointHearing.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_JointHearing.Attach(fM_JointHearing);
            }
            this.ObjectContext.FM_JointHearing.DeleteObject(fM_JointHearing);
        }

        /// <summary>
        /// Returns every detail row without a filter, so the client has to narrow the rows to a
        /// hearing itself.
        /// </summary>
        public IQueryable<FM_JointHearingDetail> GetFM_JointHearingDetail()
        {
            return this.ObjectContext.FM_JointHearingDetail;
        }

        public void InsertFM_JointHearingDetail(FM_JointHearingDetail fM_JointHearingDetail)
        {
            if ((fM_JointHearingDetail.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_JointHearingDetail, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_JointHearingDetail.AddObject(fM_JointHearingDetail);
            }
        }

        public void UpdateFM_JointHearingDetail(FM_JointHearingDetail currentFM_JointHearingDetail)
        {
            this.ObjectContext.FM_JointHearingDetail.AttachAsModified(currentFM_JointHearingDetail, this.ChangeSet.GetOriginal(currentFM_JointHearingDetail));
        }

        public void DeleteFM_JointHearingDetail(FM_JointHearingDetail fM_JointHearingDetail)
        {
            if ((fM_JointHearingDetail.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_JointHearingDetail.Attach(fM_JointHearingDetail);
            }
            this.ObjectContext.FM_JointHearingDetail.DeleteObject(fM_JointHearingDetail);
        }

        /// <summary>
        /// Returns work time rows for all organisations, including rows with no organisation.
        /// </summary>
        public IQueryable<Sys_WorkTime> GetSys_WorkTime()
        {
            return this.ObjectContext.Sys_WorkTime;
        }

        /// <summary>
        /// Returns the organisation's own work times if it has any, otherwise the rows whose OrgID
        /// is null. For example, an orgId of 5 with no matching rows, or an orgId of null, both
        /// yield the rows with no organisation.
        /// </summary>
        public IQueryable<Sys_WorkTime> GetSys_WorkTimeByOrgId(int? orgId)
        {
            if (orgId != null)
            {
                var orgWks = ObjectContext.Sys_WorkTime.Where(t => t.OrgID == orgId);
                // Count() runs a query in the database at once, and the returned query runs again
                // when the client enumerates it.
                if(orgWks.Count() > 0) return orgWks; 
            }
            return ObjectContext.Sys_WorkTime.Where(t => t.OrgID == null);
        }

        public void InsertSys_WorkTime(Sys_WorkTime sys_WorkTime)
        {
            if ((sys_WorkTime.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_WorkTime, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_WorkTime.AddObject(sys_WorkTime);
            }
        }

        public void UpdateSys_WorkTime(Sys_WorkTime currentSys_WorkTime)
        {
            this.ObjectContext.Sys_WorkTime.AttachAsModified(currentSys_WorkTime, this.ChangeSet.GetOriginal(currentSys_WorkTime));
        }

        public void DeleteSys_WorkTime(Sys_WorkTime sys_WorkTime)
        {
            if ((sys_WorkTime.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_WorkTime.Attach(sys_WorkTime);
            }
            this.ObjectContext.Sys_WorkTime.DeleteObject(sys_WorkTime);
        }

        /// <summary>
        /// Returns calendar rows for every year and organisation.
        /// </summary>
        public IQueryable<Sys_Calendar> GetSys_Calendar()
        {
            return this.ObjectContext.Sys_Calendar;
        }

        /// <summary>
        /// Chooses calendar rows for one year the same way GetSys_WorkTimeByOrgId chooses work
        /// times. Rows for the organisation are used if any exist for that year, otherwise the rows
        /// for that year whose OrgID is null are used.
        /// </summary>
        public IQueryable<Sys_Calendar> GetSys_CalendarByYear(int year, int? orgId)
        {
            if (orgId != null)
            {
                var cals = ObjectContext.Sys_Calendar.Where(c => c.Year == year && c.OrgID == orgId.Value);
                // The fallback is decided per year, so an organisation that has calendar rows for
                // one year still gets the rows with no organisation for a year it has none.
                if(cals.Count() > 0) return cals;
            }
            return ObjectContext.Sys_Calendar.Where(c => c.Year == year && c.OrgID == null);
        }
        public void InsertSys_Calendar(Sys_Calendar sys_Calendar)
        {
            if ((sys_Calendar.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_Calendar, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_Calendar.AddObject(sys_Calendar);
            }
        }

        public void UpdateSys_Calendar(Sys_Calendar currentSys_Calendar)
        {
            this.ObjectContext.Sys_Calendar.AttachAsModified(currentSys_Calendar, this.ChangeSet.GetOriginal(currentSys_Calendar));
        }

        public void DeleteSys_Calendar(Sys_Calendar sys_Calendar)
        {
            if ((sys_Calendar.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_Calendar.Attach(sys_Calendar);
            }
            this.ObjectContext.Sys_Calendar.DeleteObject(sys_Calendar);
        }

        /// <summary>
        /// Returns every task timeout row without a filter.
        /// </summary>
        public IQueryable<FM_TaskTimeout> GetFM_TaskTimeout()
        {
            return this.ObjectContext.FM_TaskTimeout;
        }

        public void InsertFM_TaskTimeout(FM_TaskTimeout fM_TaskTimeout)
        {
            if ((fM_TaskTimeout.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_TaskTimeout, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_TaskTimeout.AddObject(fM_TaskTimeout);
            }
        }

        public void UpdateFM_TaskTimeout(FM_TaskTimeout currentFM_TaskTimeout)
        {
            this.ObjectContext.FM_TaskTimeout.AttachAsModified(currentFM_TaskTimeout, this.ChangeSet.GetOriginal(currentFM_TaskTimeout));
        }

        public void DeleteFM_TaskTimeout(FM_TaskTimeout fM_TaskTimeout)
        {
            if ((fM_TaskTimeout.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_TaskTimeout.Attach(fM_TaskTimeout);
            }
            this.ObjectContext.FM_TaskTimeout.DeleteObject(fM_TaskTimeout);
        }

        /// <summary>
        /// Timeout handlers are exposed here only through this unfiltered query.
        /// </summary>
        public IQueryable<FM_TimeoutHandler> GetFM_TimeoutHandler()
        {
            return this.ObjectContext.FM_TimeoutHandler;
        }
    }
}
