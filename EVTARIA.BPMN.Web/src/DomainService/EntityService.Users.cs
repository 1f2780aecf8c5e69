/*
 * Exposes domain-service operations on one shared Entity Framework object context, covering system
 * administration, login, auxiliary and base data, activity actions, job levels, flow and form
 * transfer, employee lookups and inventory import. The user, group, role, activity-action and
 * job-level sets follow one pattern: a query returns the set, Insert marks the entity Added,
 * Update attaches it as modified against the change set's original, and Delete marks it Deleted.
 * These calls queue work until the domain service saves. Login stores the user and culture in
 * SessionHelper, and GetLoginedUsers reads that user back. The remaining methods pass the context
 * and their arguments to DAO helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using System.ServiceModel.DomainServices.EntityFramework;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.Web.Security;
using EVTARIA.BPMN.Web.Common;
using System.Data.SqlClient;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.DAO;
using System.Globalization;

namespace EVTARIA.BPMN.Web.DomainService
{
    public partial class EntityService : LinqToEntitiesDomainService<Entities>
    {
        #region 系统管理

        #region 子系统管理

        public IQueryable<Sys_SubSystem> GetSys_SubSystem()
        {
            // Eager-loads two levels: each subsystem's module groups with their modules, and the
            // child groups under those (Sys_ModuleGroup1) with their modules; deeper nesting is
            // not loaded.
            return this.ObjectContext.Sys_SubSystem
                .Include("Sys_ModuleGroup.Sys_Module")
                .Include("Sys_ModuleGroup.Sys_ModuleGroup1.Sys_Module");
        }
        public IQueryable<Sys_SubSystem> GetSys_SubSystemOnly()
        {
            // Same set without any Include, so the navigation collections stay unloaded.
            return this.ObjectContext.Sys_SubSystem;
        }

        #endregion

        #region 用户管理

        public IQueryable<Sys_User> GetSys_UserByNumber(string number)
        {
            // Exact match on Number; when nothing matches, the result is an empty query, not null.
            return this.ObjectContext.Sys_User.Where(u => u.Number == number);
        }
        public IQueryable<Sys_User> GetSys_UserByGroupID(int groupId)
        {
            // Includes each user's roles so they come back together with the group's users.
            return this.ObjectContext.Sys_User
                .Include("Sys_UserRole")
                .Where(u => u.GroupID == groupId);
        }

        public void InsertSys_User(Sys_User sys_User)
        {
            // Hashes the raw Password bytes sent by the client before the entity is queued, so the
            // stored value is the 16-byte digest, not the submitted bytes.
            sys_User.Password = new MD5CryptoServiceProvider().ComputeHash(sys_User.Password);

            // A tracked entity only needs its state switched to Added, while a detached one must
            // be added to the set so the context starts tracking it.
            if ((sys_User.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_User, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_User.AddObject(sys_User);
            }
        }

        public void UpdateSys_User(Sys_User currentSys_User)
        {
            // A null or empty Description skips the check, so Password is saved as sent without
            // hashing again.
            if (!string.IsNullOrEmpty(currentSys_User.Description))
            {
                //当passWord修改时,description末尾会被加上\f,则需重新MD5加密
                if (currentSys_User.Description.EndsWith("\f"))
                {
                    currentSys_User.Password = new MD5CryptoServiceProvider().ComputeHash(currentSys_User.Password);
                    // The marker is stripped after hashing so it is not saved; for example, a
                    // description of "abc" followed by \f is stored as "abc".
                    currentSys_User.Description = currentSys_User.Description.Remove(currentSys_User.Description.Length - 1);
                }
            }


            // Marks the user as modified relative to the original in the change set, so the
            // rehashed password and trimmed description are in the pending update. The HR_Employee
            // statement that follows runs against the store at once, apart from that change set,
            // and copies the user's Number into EngName for employees linked by the user's ID.
            this.ObjectContext.Sys_User.AttachAsModified(currentSys_User, this.ChangeSet.GetOriginal(currentSys_User));

            //更新相关用户姓名
            this.ObjectContext.ExecuteStoreCommand("update HR_Employee set EngName=@en where [User]=@uid", new SqlParameter("@en", currentSys_User.Number), new SqlParameter("@uid", currentSys_User.ID));
        }

        public void DeleteSys_User(Sys_User sys_User)
        {
            // Attaching first lets DeleteObject act on an entity the context is not yet tracking.
            if ((sys_User.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_User.Attach(sys_User);
            }
            this.ObjectContext.Sys_User.DeleteObject(sys_User);
        }

        #endregion

        #region 用户组管理

        public IQueryable<Sys_UserGroup> GetSys_UserGroup()
        {
            return this.ObjectContext.Sys_UserGroup;
        }

        public void InsertSys_UserGroup(Sys_UserGroup sys_UserGroup)
        {
            // Same Added-state pattern as for users, but without any hashing.
            if ((sys_UserGroup.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_UserGroup, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_UserGroup.AddObject(sys_UserGroup);
            }
        }

        public void UpdateSys_UserGroup(Sys_UserGroup currentSys_UserGroup)
        {
            // Original values come from the submitted change set, not from a fresh read of the
            // database.
            this.ObjectContext.Sys_UserGroup.AttachAsModified(currentSys_UserGroup, this.ChangeSet.GetOriginal(currentSys_UserGroup));
        }

        public void DeleteSys_UserGroup(Sys_UserGroup sys_UserGroup)
        {
            if ((sys_UserGroup.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_UserGroup.Attach(sys_UserGroup);
            }
            this.ObjectContext.Sys_UserGroup.DeleteObject(sys_UserGroup);
        }

        #endregion

        #region 角色管理

        public IQueryable<Sys_UserRole> GetSys_UserRole()
        {
            return this.ObjectContext.Sys_UserRole;
        }

        public void InsertSys_UserRole(Sys_UserRole sys_UserRole)
        {
            if ((sys_UserRole.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_UserRole, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_UserRole.AddObject(sys_UserRole);
            }
        }

        public void UpdateSys_UserRole(Sys_UserRole currentSys_UserRole)
        {
            this.ObjectContext.Sys_UserRole.AttachAsModified(currentSys_UserRole, this.ChangeSet.GetOriginal(currentSys_UserRole));
        }

        public void DeleteSys_UserRole(Sys_UserRole sys_UserRole)
        {
            if ((sys_UserRole.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_UserRole.Attach(sys_UserRole);
            }
            this.ObjectContext.Sys_UserRole.DeleteObject(sys_UserRole);
        }

        #endregion

        #region 系统登录

        public IQueryable<Sys_User> GetValidatedUsers(string userName, string password,string cultureName)
        {
            // Forbidden users are filtered out here, so a disabled account fails in the same way
            // as an unknown number.
            IQueryable<Sys_User> users = this.ObjectContext.Sys_User.Include("Sys_UserLogState").Where(u => u.Number == userName && !u.Forbidden);

            // Where never yields null, so the Count() check decides; if no enabled user has that
            // number, the method returns null.
            if (users == null || users.Count() == 0)
            {
                return null;
            }
            else
            {
                // Takes the first match, because Number is not checked for uniqueness here.
                Sys_User user = users.First();

                // The password arrives Base64-encoded and is decoded to bytes, then turned into a
                // string before it is hashed.
                string strPwd = CommonHelper.ConvertBytes2Str(Convert.FromBase64String(password));
                // One fixed literal is replaced by an empty string, so that input is compared as
                // an empty password.
                if (strPwd == "ques_opton_oter")
                {
                    strPwd = string.Empty;
                }
                // Compares the stored digest with SecurityHelper.EncryptString of the plain text
                // as byte arrays; a mismatch returns null.
                if (SecurityHelper.CompareByteArray(user.Password, SecurityHelper.EncryptString(strPwd)))
                {
                    // 用户验证成功,设置验证票据并返回所验证的用户信息
                    user.LicenseAmount = CommonHelper.ValidateLicense(ObjectContext, user.ID);

                    // License amounts from -100 to -1 skip the cookie, the session and the
                    // log-state write, yet the user is still returned with LicenseAmount set; for
                    // example, -5 fails this test while 0 and -101 pass.
                    if (user.LicenseAmount >= 0 || user.LicenseAmount < -100)
                    {
                        // Passing false makes the forms cookie non-persistent.
                        FormsAuthentication.SetAuthCookie(userName, false);

                        SessionHelper.CurrentUser = user;
                        // new CultureInfo throws for an unknown culture name, and by then the auth
                        // cookie and CurrentUser are already set.
                        SessionHelper.CultureInfo = new CultureInfo(cultureName);
                        ChatMan.SaveUserLogState(this.ObjectContext,user, UserLogState.Logined, null);
                    }

                    // Returns the filtered query rather than the single loaded user, so it is
                    // enumerated again when the result is sent.
                    return users;
                }
                else
                {
                    return null; // 验证失败.返回null.
                }
            }
        }

        public IQueryable<Sys_User> GetDomianUsers(string userName, string cultureName, bool needSaveUserLogState)
        {
            // There is no password check here, only the same enabled-user filter that
            // GetValidatedUsers uses.
            IQueryable<Sys_User> users = this.ObjectContext.Sys_User.Include("Sys_UserLogState").Where(u => u.Number == userName && !u.Forbidden);
            // First throws when no enabled user matches, whereas GetValidatedUsers returns null in
            // that case.
            Sys_User user = users.First();

            // 域验证成功,设置验证票据并返回所验证的用户信息
            SessionHelper.CurrentUser = user;
            SessionHelper.CultureInfo = new CultureInfo(cultureName);
            // The caller decides whether to record the Logined state; the session values are set
            // either way.
            if (needSaveUserLogState)
            {
                ChatMan.SaveUserLogState(this.ObjectContext,user, UserLogState.Logined, null);
            }
            return users;
        }
        public IQueryable<Sys_User> GetLoginedUsers()
        {
            // Wraps the session user in a one-item queryable; if CurrentUser is null, the result
            // holds one null item.
            return (new List<Sys_User>() { SessionHelper.CurrentUser }).AsQueryable<Sys_User>();
        }

        public string ChangeUserPwd(int userId, byte[] oldPwdArr, string oldPwd, string newPwd)
        {
            // Passes both the old password bytes and the password strings through, and returns
            // UserMan's string result unchanged.
            return EVTARIA.BPMN.Web.DAO.UserMan.ChangePwd(this.ObjectContext, userId, oldPwdArr, oldPwd, newPwd);
        }

        #endregion

        #endregion

        #region 辅助数据及基础数据管理

        #region 辅助数据

        public IEnumerable<AssistantDataEntity> GetAssistantDataEntityByID(int entityId)
        {
            // Reads the entity definition from a separate EntityDesignEntities context; First
            // throws if the ID does not exist.
            MD_Entity entity = new EntityDesignEntities().MD_Entity.Where(e => e.ID == entityId).First();

            // Runs a query over the table named in that definition, and the rows map onto
            // AssistantDataEntity by column name.
            List<AssistantDataEntity> list = this.ObjectContext.ExecuteStoreQuery<AssistantDataEntity>(string.Format("SELECT * FROM {0}", entity.TableName)).ToList();

            // Stamps each row with its source table. It also sets the parent entity ID, but only
            // when the definition has one; otherwise that property keeps whatever the query
            // produced.
            foreach (var item in list)
            {
                item.TableName = entity.TableName;
                if (entity.ParentEntityID != null)
                {
                    item.ParentEntityID = entity.ParentEntityID;
                }
            }

            return list;
        }

        public void InsertAssistantData(AssistantDataEntity data)
        {
            // Insert, update and delete each hand the entity and this context to AssistantData.
            AssistantData.InsertData(this.ObjectContext,data);
        }
        public void UpdateAssistantData(AssistantDataEntity data)
        {
            AssistantData.UpdateData(this.ObjectContext, data);
        }

        public void DeleteAssistantData(AssistantDataEntity data)
        {
            AssistantData.DeleteData(this.ObjectContext, data);
        }

        #endregion

        #region 基础数据

        public IEnumerable<BuziBaseDataEntity> GetBaseDataEntityByID(int entityId, bool includeForbidden)
        {
            // Passes 0 and null for the last two arguments and sorts the result by ascending ID.
            return BuziBaseDataMan.GetBaseDataEntityByID(entityId, includeForbidden, default(int), null).OrderBy(b => b.ID);
        }

        /// <summary>
        /// Passes the shared context and all four arguments to ListMan unchanged.
        /// </summary>
        public void RemovBziData(int id, string tableName, int mcListId, int flowInstanceId)
        {
            // 清除buzi表数据
            ListMan.RemovBziData(this.ObjectContext, id, tableName, mcListId, flowInstanceId);
        }
        #endregion

        #endregion

        #region 活动自定义动作管理

        public IQueryable<FM_ActivityCustomActions> GetFM_ActivityCustomActions()
        {
            return this.ObjectContext.FM_ActivityCustomActions;
        }

        public void InsertFM_ActivityCustomActions(FM_ActivityCustomActions fM_ActivityCustomActions)
        {
            if ((fM_ActivityCustomActions.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityCustomActions, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_ActivityCustomActions.AddObject(fM_ActivityCustomActions);
            }
        }

        public void UpdateFM_ActivityCustomActions(FM_ActivityCustomActions currentFM_ActivityCustomActions)
        {
            this.ObjectContext.FM_ActivityCustomActions.AttachAsModified(currentFM_ActivityCustomActions, this.ChangeSet.GetOriginal(currentFM_ActivityCustomActions));
        }

        public void DeleteFM_ActivityCustomActions(FM_ActivityCustomActions fM_ActivityCustomActions)
        {
            // Unlike the user delete, a tracked entity has its state set to Deleted directly; only
            // a detached one is attached and then deleted.
            if ((fM_ActivityCustomActions.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityCustomActions, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.FM_ActivityCustomActions.Attach(fM_ActivityCustomActions);
                this.ObjectContext.FM_ActivityCustomActions.DeleteObject(fM_ActivityCustomActions);
            }
        }

        #endregion

        #region 流程数据导入导出

        public string ExportFlow(int id)
        {
            // Flow export and import go to FlowMan with the shared context and return its string
            // result as is.
            return EVTARIA.BPMN.Web.DAO.FlowMan.ExportFlow(this.ObjectContext, id);
        }

        public string ImportFlow(byte[] data,  int groupId)
        {
            return EVTARIA.BPMN.Web.DAO.FlowMan.ImportFlow(this.ObjectContext, data, groupId); 
        }

        #endregion

        #region 表单数据导入导出

        public string ExportForm(int id)
        {
            // Form export and import mirror the flow methods but go through FormData.
            return FormData.ExportFrom(this.ObjectContext, id);
        }
        public string ImportForm(byte[] data, int groupId)
        {
            return FormData.ImportForm(this.ObjectContext,data, groupId);
        }
        #endregion

        #region 个人首页

        public IQueryable<AD_Job> GetAD_Job()
        {
            // Returns the whole AD_Job set with no filter or Include.
            return this.ObjectContext.AD_Job;
        }

        #endregion

        #region 人事管理

        public IQueryable<HR_JobLevel> GetHR_JobLevel()
        {
            return this.ObjectContext.HR_JobLevel;
        }

        public void InsertHR_JobLevel(HR_JobLevel hR_JobLevel)
        {
            if ((hR_JobLevel.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_JobLevel, EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_JobLevel.AddObject(hR_JobLevel);
            }
        }

        public void UpdateHR_JobLevel(HR_JobLevel currentHR_JobLevel)
        {
            this.ObjectContext.HR_JobLevel.AttachAsModified(currentHR_JobLevel, this.ChangeSet.GetOriginal(currentHR_JobLevel));
        }

        public void DeleteHR_JobLevel(HR_JobLevel hR_JobLevel)
        {
            // Same direct state change as in the activity-action delete.
            if ((hR_JobLevel.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_JobLevel, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.HR_JobLevel.Attach(hR_JobLevel);
                this.ObjectContext.HR_JobLevel.DeleteObject(hR_JobLevel);
            }
        }

        #endregion

        #region SignalR & Jabber

        /// <summary>
        /// Employee lookups go to IMService with the shared context and return its lists as is.
        /// </summary>
        public IList<Contract.Employee> GetEmployee(int orgId)
        {
            // 从HrMan中取出员工数据：
            return IMService.GetEmps(this.ObjectContext, orgId);
        }

        public IList<Contract.Employee> GetEmpsBySearch(string keyword,int curUserId)
        {
            // 根据keyword，从HrMan中取出员工数据：
            return IMService.GetEmpsBySearch(this.ObjectContext, keyword, curUserId);
        }

        public IList<Contract.Employee> GetEmpByIds(string ids)
        {
            // 根据ids，从HrMan中取出员工数据：
            return IMService.GetEmpByIds(this.ObjectContext, ids);
        }

        #endregion

        #region 共享安全条码数据导入

        public void ImportInventoryAnalysisData(byte[] data, bool isXlsx)
        {
            // This import receives no ObjectContext: DataMan is called statically with only the
            // file bytes and the xlsx flag.
            EVTARIA.BPMN.Web.DAO.Business.SCM.DataMan.ImportInventoryAnalysisData(data, isXlsx);
        }

        public IEnumerable<ListQueryDataEntity> GetInventoryAnalysisData()
        {
            // Reads the data back through the same static DataMan, again without this service's
            // context.
            return EVTARIA.BPMN.Web.DAO.Business.SCM.DataMan.GetInventoryAnalysisData();
        }
        #endregion
    }
}
