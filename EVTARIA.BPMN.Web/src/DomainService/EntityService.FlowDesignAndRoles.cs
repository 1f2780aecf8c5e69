/*
 * Exposes flow-design data, roles and module permissions to clients through a WCF RIA Services
 * domain service built on an Entity Framework ObjectContext. Query methods return deferred
 * queries, so clients can compose further operators before anything runs. Several queries use
 * Include paths to pull related rows in the same round trip, and a few hand the shared
 * ObjectContext to FlowMan. Insert, Update and Delete methods only register state changes on the
 * context while a submitted change set is processed. The framework persists those changes
 * afterwards, and no method in this part calls SaveChanges.
 */
namespace EVTARIA.BPMN.Web.DomainService
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.ServiceModel.DomainServices.EntityFramework;
    using System.ServiceModel.DomainServices.Hosting;
    using System.ServiceModel.DomainServices.Server;
    using EVTARIA.BPMN.Web.EntityDataModel;
    using EVTARIA.BPMN.Web.DAO;
    using System.Data.Objects;
    using EVTARIA.BPMN.Web.OtherEntity;

    // Implements application logic using the Entities context.
    public partial class EntityService : LinqToEntitiesDomainService<Entities>
    {
        #region FM_Elements
        /// <summary>
        /// Returns a deferred query of the elements that belong to one flow. No related rows are
        /// included, so the elements' navigation properties are not loaded by this query.
        /// </summary>
        public IQueryable<FM_Elements> GetFM_ElementsByFlowID(int flowId)
        {
            return this.ObjectContext.FM_Elements.Where(e => e.FlowID == flowId);
        }

        /// <summary>
        /// Registers the element for insertion, and the row is written only when the whole change
        /// set is persisted. An entity the context already tracks (any state other than Detached)
        /// cannot be added a second time, so its state is switched to Added instead, while a
        /// detached entity is added to the set.
        /// </summary>
        public void InsertFM_Elements(FM_Elements fM_Elements)
        {
            if ((fM_Elements.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_Elements, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_Elements.AddObject(fM_Elements);
            }
        }

        public void UpdateFM_Elements(FM_Elements currentFM_Elements)
        {
            // Attaches the client's current entity as modified, using the original values that
            // came with it in the change set as the baseline for the update.
            this.ObjectContext.FM_Elements.AttachAsModified(currentFM_Elements, this.ChangeSet.GetOriginal(currentFM_Elements));
        }

        public void DeleteFM_Elements(FM_Elements fM_Elements)
        {
            // DeleteObject works only on entities the context tracks, so a detached entity is
            // attached first. The delete then marks it for removal when the change set is saved.
            if ((fM_Elements.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_Elements.Attach(fM_Elements);
            }
            this.ObjectContext.FM_Elements.DeleteObject(fM_Elements);
        }
        #endregion

        #region FM_Flow
        public IQueryable<FM_Flow> GetFM_Flow()
        {
            // Lists only flows whose IsDefine is true, ordered by Number, and loads each flow's
            // Sys_User in the same query.
            return this.ObjectContext.FM_Flow.Include("Sys_User").Where(f => f.IsDefine == true).OrderBy(f => f.Number);
        }

        public int ReadFlowIDByTableName(string tableName)
        {
            // Delegates to FlowMan and passes this service's ObjectContext, so the lookup runs
            // against the context that tracks this request's entities.
            return FlowMan.GetFlowIDByTableName(this.ObjectContext, tableName);
        }

        public IQueryable<FM_Flow> GetHistoryFlows(int defId, int currentVersion)
        {
            // Returns versions of one FlowDefineID that lie strictly between 0 and currentVersion.
            // For example, currentVersion 4 yields versions 1, 2 and 3, while currentVersion 1 or
            // lower yields an empty result.
            return this.ObjectContext.FM_Flow.Include("Sys_User").Where(f => f.FlowDefineID == defId && f.Version > 0 && f.Version < currentVersion);
        }

        public IQueryable<FM_Flow> GetAllReleasedFM_Flow()
        {
            // Both IsDefine and IsReleased must be true, and no related data is included.
            return this.ObjectContext.FM_Flow.Where(f => f.IsDefine == true && f.IsReleased == true);
        }

        public IEnumerable<FM_Flow> GetReleasedFM_Flow(int userId, bool onlyMyFavorate)
        {
          // Returns IEnumerable rather than IQueryable, so any filtering or paging a client adds
          // runs over the results FlowMan produces instead of being translated into the database
          // query.
          return FlowMan.GetReleasedFlow(this.ObjectContext, userId, onlyMyFavorate);
        }

        public IQueryable<FM_Flow> GetFlowByID(int id)
        {
            // Loads one flow with its full graph in a single query. This covers lines, flow people
            // with role, user, organization and position, and every element with its form
            // visibility and editability rows, wait and adapter properties, custom actions,
            // timeout handlers and activity people details. Each dotted path also loads every
            // navigation step along it. The paths are plain strings, so a misspelled name fails
            // only when the query executes.
            return this.ObjectContext.FM_Flow.Include("FM_Lines").Include("FM_FlowPeople.Sys_Role").Include("FM_FlowPeople.Sys_User").Include("FM_FlowPeople.HR_Organization").Include("FM_FlowPeople.HR_Position")
                .Include("FM_Elements.FM_ActivityFormContainerVisible").Include("FM_Elements.FM_ActivityFormControlEditable").Include("FM_Elements.FM_WaitActivityProp").Include("FM_Elements.FM_AdapterProp.FM_AdapterMapping").Include("FM_Elements.FM_AdapterProp.FM_WSParam")
                .Include("FM_Elements.FM_ActivityProperty.FM_ActivityCustomActions")
                .Include("FM_Elements.FM_ActivityProperty.FM_TaskTimeout.FM_TimeoutHandler.Sys_User")
                .Include("FM_Elements.FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.Sys_User").Include("FM_Elements.FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.Sys_Role").Include("FM_Elements.FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.HR_Organization").Include("FM_Elements.FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.HR_Position")
                .Where(f => f.ID == id);
        }

        public IQueryable<FM_Flow> GetFM_FlowByID(int id, bool forDesign)
        {
            // Both branches load lines, flow people, adapter properties and wait properties. The
            // forDesign branch leaves out FM_ActivityProperty, so elements arrive without activity
            // properties. The other branch includes FM_ActivityProperty itself but none of its
            // children, so custom actions, timeouts and activity people stay unloaded.
            if (forDesign)
            {
                return this.ObjectContext.FM_Flow.Include("FM_Lines").Include("FM_FlowPeople.Sys_Role").Include("FM_FlowPeople.Sys_User").Include("FM_FlowPeople.HR_Organization").Include("FM_FlowPeople.HR_Position")
                    .Include("FM_Elements.FM_AdapterProp.FM_AdapterMapping").Include("FM_Elements.FM_AdapterProp.FM_WSParam").Include("FM_Elements.FM_WaitActivityProp")
                    .Where(f => f.ID == id);
            }
            else
            {
                return this.ObjectContext.FM_Flow.Include("FM_Lines").Include("FM_FlowPeople.Sys_Role").Include("FM_FlowPeople.Sys_User").Include("FM_FlowPeople.HR_Organization").Include("FM_FlowPeople.HR_Position")
                    .Include("FM_Elements.FM_AdapterProp.FM_AdapterMapping").Include("FM_Elements.FM_AdapterProp.FM_WSParam").Include("FM_Elements.FM_WaitActivityProp").Include("FM_Elements.FM_ActivityProperty")
                    .Where(f => f.ID == id);
            }
          
            
        }

        public IQueryable<FM_Elements> GetFM_ElementProByID(int id)
        {
            // Loads a single element by ID together with the activity-property details that
            // GetFM_FlowByID leaves out. These are form container and control rules, custom
            // actions, timeout handlers with their users, and activity people details with user,
            // role, organization and position.
            return this.ObjectContext.FM_Elements.Include("FM_ActivityFormContainerVisible").Include("FM_ActivityFormControlEditable")
                .Include("FM_ActivityProperty.FM_ActivityCustomActions")
                .Include("FM_ActivityProperty.FM_TaskTimeout.FM_TimeoutHandler.Sys_User")
                .Include("FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.Sys_User").Include("FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.Sys_Role").Include("FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.HR_Organization").Include("FM_ActivityProperty.FM_ActivityPeople.FM_ActivityPeopleDetail.HR_Position")
                .Where(f => f.ID == id);
        }

        public IQueryable<FM_Flow> GetFM_FlowByGroupID(int groupId)
        {
            // Has the same filter, include and ordering as GetFM_Flow, narrowed to one GroupID.
            return this.ObjectContext.FM_Flow.Include("Sys_User").Where(f => f.GroupID == groupId && f.IsDefine == true).OrderBy(f => f.Number);
        }

        public IQueryable<NumberNameEntity> GetAllDefinedFM_Flows()
        {
            // Projects each defined flow to just ID, Number and Name, so no other columns or
            // related rows are read or sent to the client.
            return (from f in this.ObjectContext.FM_Flow
                    where f.IsDefine == true
                    select new NumberNameEntity() { ID = f.ID, Number = f.Number, Name = f.Name });
        }

        public void InsertFM_Flow(FM_Flow fM_Flow)
        {
            // ReleaseDate is stamped only when the flow arrives already released. CreateDate is
            // always overwritten, so any value the client supplied is discarded. Both timestamps
            // come from the server's local clock.
            if (fM_Flow.IsReleased == true)
            {
                fM_Flow.ReleaseDate = DateTime.Now;
            }
            fM_Flow.CreateDate = DateTime.Now;

            // The tracked-versus-detached choice works the same way as in InsertFM_Elements and
            // has to come after the date fields are set, so the stamped values are part of the
            // added entity.
            if ((fM_Flow.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_Flow, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_Flow.AddObject(fM_Flow);
            }
        }

        public void UpdateFM_Flow(FM_Flow currentFM_Flow)
        {
            this.ObjectContext.FM_Flow.AttachAsModified(currentFM_Flow, this.ChangeSet.GetOriginal(currentFM_Flow));
        }

        public void DeleteFM_Flow(FM_Flow fM_Flow)
        {
            if ((fM_Flow.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_Flow.Attach(fM_Flow);
            }
            this.ObjectContext.FM_Flow.DeleteObject(fM_Flow);
        }

        public void DropReleasedFlow(int flowId)
        {
            // Hands the flow ID and this service's ObjectContext to FlowMan, which carries out the
            // work, as in ReadFlowIDByTableName.
            FlowMan.DropReleasedFlow(this.ObjectContext, flowId);
        }

        #endregion

        #region FM_FlowPeople
        public IQueryable<FM_FlowPeople> GetFM_FlowPeople()
        {
            // Returns every flow-people row with no includes. Any narrowing comes from operators
            // the client composes onto the returned IQueryable.
            return this.ObjectContext.FM_FlowPeople;
        }

        public void InsertFM_FlowPeople(FM_FlowPeople fM_FlowPeople)
        {
            if ((fM_FlowPeople.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_FlowPeople, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_FlowPeople.AddObject(fM_FlowPeople);
            }
        }

        public void UpdateFM_FlowPeople(FM_FlowPeople currentFM_FlowPeople)
        {
            this.ObjectContext.FM_FlowPeople.AttachAsModified(currentFM_FlowPeople, this.ChangeSet.GetOriginal(currentFM_FlowPeople));
        }

        public void DeleteFM_FlowPeople(FM_FlowPeople fM_FlowPeople)
        {
            if ((fM_FlowPeople.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_FlowPeople.Attach(fM_FlowPeople);
            }
            this.ObjectContext.FM_FlowPeople.DeleteObject(fM_FlowPeople);
        }
        #endregion

        #region FM_Lines
        public IQueryable<FM_Lines> GetFM_Lines()
        {
            // Returns the whole lines table unfiltered. Lines for a specific flow are also
            // reachable through the FM_Lines include in the flow-by-ID queries.
            return this.ObjectContext.FM_Lines;
        }

        public void InsertFM_Lines(FM_Lines fM_Lines)
        {
            if ((fM_Lines.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_Lines, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_Lines.AddObject(fM_Lines);
            }
        }

        public void UpdateFM_Lines(FM_Lines currentFM_Lines)
        {
            this.ObjectContext.FM_Lines.AttachAsModified(currentFM_Lines, this.ChangeSet.GetOriginal(currentFM_Lines));
        }

        public void DeleteFM_Lines(FM_Lines fM_Lines)
        {
            if ((fM_Lines.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_Lines.Attach(fM_Lines);
            }
            this.ObjectContext.FM_Lines.DeleteObject(fM_Lines);
        }

        #endregion

        #region FM_WaitActivityProp

        public IQueryable<FM_WaitActivityProp> GetFM_WaitActivityProp()
        {
            // Returns all wait-activity property rows. The flow-by-ID queries already load them
            // per element through FM_Elements.FM_WaitActivityProp.
            return this.ObjectContext.FM_WaitActivityProp;
        }

        public void InsertFM_WaitActivityProp(FM_WaitActivityProp fM_WaitActivityProp)
        {
            if ((fM_WaitActivityProp.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_WaitActivityProp, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_WaitActivityProp.AddObject(fM_WaitActivityProp);
            }
        }

        public void UpdateFM_WaitActivityProp(FM_WaitActivityProp currentFM_WaitActivityProp)
        {
            this.ObjectContext.FM_WaitActivityProp.AttachAsModified(currentFM_WaitActivityProp, this.ChangeSet.GetOriginal(currentFM_WaitActivityProp));
        }

        public void DeleteFM_WaitActivityProp(FM_WaitActivityProp FM_WaitActivityProp)
        {
            if ((FM_WaitActivityProp.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_WaitActivityProp.Attach(FM_WaitActivityProp);
            }
            this.ObjectContext.FM_WaitActivityProp.DeleteObject(FM_WaitActivityProp);
        }
        #endregion

        #region Sys_Module
        public IQueryable<Sys_Module> GetSys_ModuleByGroupID(int groupId)
        {
            // Returns only modules whose NeedPermission is true for the given group, so modules
            // without that flag never appear in this list.
            return this.ObjectContext.Sys_Module.Where(m=>m.ModuleGroupID == groupId && m.NeedPermission == true);
        }

        public IQueryable<Sys_Module> GetSys_ModuleByReportID(int reportId) {
            // Applies no NeedPermission filter, unlike GetSys_ModuleByGroupID, so every module
            // linked to the report is returned.
            return this.ObjectContext.Sys_Module.Where(m=>m.ReportID == reportId);
        }
        #endregion

        #region Sys_ModuleFunc

        public IQueryable<Sys_ModuleFunc> GetSys_ModuleFuncByModuleID(int moduleId)
        {
            // Returns the function rows of one module without including the module itself.
            return this.ObjectContext.Sys_ModuleFunc.Where(f => f.ModuleID == moduleId);
        }
        #endregion
        
        #region Sys_ModuleGroup
        public IQueryable<Sys_ModuleGroup> GetSys_ModuleGroupBySubsysID(int subsysId)
        {
            // Filters groups by SubSysID only, with no ordering and no modules included.
            return this.ObjectContext.Sys_ModuleGroup.Where(m => m.SubSysID == subsysId);
        }

        public IQueryable<Sys_ModuleGroup> GetSys_ModuleGroupByParentID(int parentId)
        {
            // Returns the direct children of one parent group only. Deeper levels need one call
            // per level.
            return this.ObjectContext.Sys_ModuleGroup.Where(m => m.ParentID == parentId);
        }

        public IQueryable<Sys_ModuleGroup> GetSys_ModuleGroup()
        {
            // Returns every group with no includes or ordering, unlike
            // GetSys_ModuleGroupAndModules.
            return this.ObjectContext.Sys_ModuleGroup;
        }

        public IQueryable<Sys_ModuleGroup> GetSys_ModuleGroupAndModules(bool isAdmin)
        {
            // When isAdmin is true, only groups with SubSysID 2 are returned; otherwise every
            // group is. Both branches load each group's Sys_Module collection and order by
            // GroupOrder.
            if (isAdmin)
            {
                return this.ObjectContext.Sys_ModuleGroup.Include("Sys_Module").Where(g => g.SubSysID == 2).OrderBy(g => g.GroupOrder);
            }
            else
            {
                return this.ObjectContext.Sys_ModuleGroup.Include("Sys_Module").OrderBy(g => g.GroupOrder);
            }
        }
        #endregion

        #region Sys_Role

        public IQueryable<Sys_Role> GetSys_Role()
        {
            return this.ObjectContext.Sys_Role;
        }

        public IQueryable<Sys_Role> GetSys_RoleByGroupID(int groupId, bool includeForbidden)
        {
            // Both branches load each role's Sys_RoleFunc and Sys_RoleOrg rows. When
            // includeForbidden is false, roles whose Forbidden flag is true are dropped.
            if (includeForbidden)
            {
                return this.ObjectContext.Sys_Role.Include("Sys_RoleFunc").Include("Sys_RoleOrg").Where(r => r.GroupID == groupId);
            }
            else
            {
                return this.ObjectContext.Sys_Role.Include("Sys_RoleFunc").Include("Sys_RoleOrg").Where(r => r.GroupID == groupId && r.Forbidden == false);
            }
        }

        public void InsertSys_Role(Sys_Role sys_Role)
        {
            // Uses the same insert pattern as the flow entities: a tracked role is switched to
            // Added, and a detached one is added to the set.
            if ((sys_Role.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_Role, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_Role.AddObject(sys_Role);
            }
        }

        public void UpdateSys_Role(Sys_Role currentSys_Role)
        {
            // The original values from the change set act as the baseline, so a role updated
            // without being loaded first still attaches as modified.
            this.ObjectContext.Sys_Role.AttachAsModified(currentSys_Role, this.ChangeSet.GetOriginal(currentSys_Role));
        }

        public void DeleteSys_Role(Sys_Role sys_Role)
        {
            // A detached role must be attached before DeleteObject can mark it.
            if ((sys_Role.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_Role.Attach(sys_Role);
            }
            this.ObjectContext.Sys_Role.DeleteObject(sys_Role);
        }
        #endregion
        #region Sys_RoleFunc

        public IQueryable<Sys_RoleFunc> GetSys_RoleFunc()
        {
            // Returns every role-function row unfiltered. Rows for particular roles are also
            // loaded through the Sys_RoleFunc include in GetSys_RoleByGroupID.
            return this.ObjectContext.Sys_RoleFunc;
        }

        public void InsertSys_RoleFunc(Sys_RoleFunc sys_RoleFunc)
        {
            if ((sys_RoleFunc.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_RoleFunc, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_RoleFunc.AddObject(sys_RoleFunc);
            }
        }

        public void UpdateSys_RoleFunc(Sys_RoleFunc currentSys_RoleFunc)
        {
            this.ObjectContext.Sys_RoleFunc.AttachAsModified(currentSys_RoleFunc, this.ChangeSet.GetOriginal(currentSys_RoleFunc));
        }

        public void DeleteSys_RoleFunc(Sys_RoleFunc sys_RoleFunc)
        {
            if ((sys_RoleFunc.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_RoleFunc.Attach(sys_RoleFunc);
            }
            this.ObjectContext.Sys_RoleFunc.DeleteObject(sys_RoleFunc);
        }
        #endregion

        #region Sys_RoleGroup

        public IQueryable<Sys_RoleGroup> GetSys_RoleGroup()
        {
            // Returns all role groups with no roles included. Roles for a group come from
            // GetSys_RoleByGroupID.
            return this.ObjectContext.Sys_RoleGroup;
        }

        public void InsertSys_RoleGroup(Sys_RoleGroup sys_RoleGroup)
        {
            if ((sys_RoleGroup.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_RoleGroup, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_RoleGroup.AddObject(sys_RoleGroup);
            }
        }

        public void UpdateSys_RoleGroup(Sys_RoleGroup currentSys_RoleGroup)
        {
            this.ObjectContext.Sys_RoleGroup.AttachAsModified(currentSys_RoleGroup, this.ChangeSet.GetOriginal(currentSys_RoleGroup));
        }

        public void DeleteSys_RoleGroup(Sys_RoleGroup sys_RoleGroup)
        {
            if ((sys_RoleGroup.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_RoleGroup.Attach(sys_RoleGroup);
            }
            this.ObjectContext.Sys_RoleGroup.DeleteObject(sys_RoleGroup);
        }
        #endregion

        #region Sys_RoleOrg

        public IQueryable<Sys_RoleOrg> GetSys_RoleOrg()
        {
            // Returns every role-organization row unfiltered. GetSys_RoleByGroupID loads them per
            // role through its Sys_RoleOrg include.
            return this.ObjectContext.Sys_RoleOrg;
        }

        public void InsertSys_RoleOrg(Sys_RoleOrg sys_RoleOrg)
        {
            if ((sys_RoleOrg.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_RoleOrg, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_RoleOrg.AddObject(sys_RoleOrg);
            }
        }

        public void UpdateSys_RoleOrg(Sys_RoleOrg currentSys_RoleOrg)
        {
            this.ObjectContext.Sys_RoleOrg.AttachAsModified(currentSys_RoleOrg, this.ChangeSet.GetOriginal(currentSys_RoleOrg));
        }

        public void DeleteSys_RoleOrg(Sys_RoleOrg sys_RoleOrg)
        {
            if ((sys_RoleOrg.EntityState == System.Data.EntityState.Detached))
            {
                // Attaching first lets a role-organization link sent by the client be deleted
                // without being queried in this request.
                this.ObjectContext.Sys_RoleOrg.Attach(sys_RoleOrg);
            }
            this.ObjectContext.Sys_RoleOrg.DeleteObject(sys_RoleOrg);
        }
        #endregion
    }
}
