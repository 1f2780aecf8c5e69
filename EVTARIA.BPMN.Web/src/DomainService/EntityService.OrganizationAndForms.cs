/*
 * Exposes WCF RIA domain operations over the Entity Framework context for several groups of
 * records: employee training and work history, employee positions, positions and the organization
 * tree, form-designer settings, reports, and workflow activity settings. Query methods take one of
 * two forms: they return composable IQueryable sets, some filtered by an ID or the Forbidden flag,
 * or they hand the context to helper classes (OrgStatictisMan, FieldControlMan, FormData,
 * ReportMan) that build the result. Insert, Update and Delete methods stage changes on the shared
 * ObjectContext while a submitted change set is processed, and the domain service saves them
 * together afterwards. The exception is DeleteRM_Report, whose store command runs at once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.ServiceModel.DomainServices.EntityFramework;
using EVTARIA.BPMN.Web.DAO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using EVTARIA.BPMN.Web.Common;
namespace EVTARIA.BPMN.Web.DomainService
{
    // 实现应用程序逻辑的 DomainService 类。
    public partial class EntityService : LinqToEntitiesDomainService<EntityDataModel.Entities>
    {
        #region 员工学历
        /// <summary>
        /// Attaches the client's current copy together with the original values the client sent in
        /// the change set, so the ObjectContext can compare them and mark as modified only the
        /// properties that differ.
        /// </summary>
        public void UpdateHR_EmpTrains(EntityDataModel.HR_EmpTrains currentHR_EmpTrains)
        {
            ObjectContext.HR_EmpTrains.AttachAsModified(currentHR_EmpTrains, this.ChangeSet.GetOriginal(currentHR_EmpTrains));
        }

        /// <summary>
        /// Both branches end with the entity in the Deleted state. A tracked entity just has its
        /// state switched. A detached one must be attached first, because DeleteObject works only
        /// on entities the context tracks.
        /// </summary>
        public void DeleteHR_EmpTrains(EntityDataModel.HR_EmpTrains hR_EmpTrains)
        {
            if ((hR_EmpTrains.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpTrains, System.Data.EntityState.Deleted);
            }
            else
            {
                // Attach registers the entity as Unchanged under its key, so the DELETE issued on
                // save targets the existing row by that key.
                this.ObjectContext.HR_EmpTrains.Attach(hR_EmpTrains);
                this.ObjectContext.HR_EmpTrains.DeleteObject(hR_EmpTrains);
            }
        }
        #endregion

        #region 员工工作经历
        /// <summary>
        /// Returning IQueryable lets the client's own filters, sorting and paging be appended to
        /// this WHERE clause, so they run in SQL.
        /// </summary>
        public IQueryable<EntityDataModel.HR_EmpWorks> GetHR_EmpWorksByEmpID(int empId)
        {
            return this.ObjectContext.HR_EmpWorks.Where(w => w.EmpID == empId);
        }

        /// <summary>
        /// If the context already tracks the entity, its state is forced to Added. A detached one
        /// goes through AddObject, which also marks it Added. Either way the row is inserted when
        /// the change set is saved.
        /// </summary>
        public void InsertHR_EmpWorks(EntityDataModel.HR_EmpWorks hR_EmpWorks)
        {
            if ((hR_EmpWorks.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpWorks, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_EmpWorks.AddObject(hR_EmpWorks);
            }
        }

        /// <summary>
        /// GetOriginal gives the copy the client held before editing. It must carry the same key as
        /// the current copy for the two to be paired.
        /// </summary>
        public void UpdateHR_EmpWorks(EntityDataModel.HR_EmpWorks currentHR_EmpWorks)
        {
            ObjectContext.HR_EmpWorks.AttachAsModified(currentHR_EmpWorks, this.ChangeSet.GetOriginal(currentHR_EmpWorks));
        }

        /// <summary>
        /// Same outcome as DeleteHR_EmpTrains: tracked entities are switched to Deleted, and
        /// detached ones are attached first so DeleteObject has an entry to mark.
        /// </summary>
        public void DeleteHR_EmpWorks(EntityDataModel.HR_EmpWorks hR_EmpWorks)
        {
            if ((hR_EmpWorks.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpWorks, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.HR_EmpWorks.Attach(hR_EmpWorks);
                this.ObjectContext.HR_EmpWorks.DeleteObject(hR_EmpWorks);
            }
        }
        #endregion

        #region HR_EmpPos 员工职务、HR_Position 职位、HR_Organization 组织


        /// <summary>
        /// Returns the whole HR_EmpPos set unfiltered. Any narrowing comes from the query the
        /// client composes on top.
        /// </summary>
        public IQueryable<EntityDataModel.HR_EmpPos> GetHR_EmpPos()
        {
            return ObjectContext.HR_EmpPos;
        }

        public IQueryable<EntityDataModel.HR_EmpPos> GetHR_EmpPosByEmpID(int empId)
        {
            // The Include path eagerly loads, in the same SQL query, each row's HR_Position, that
            // position's HR_Organization and that organization's HR_Organization2.
            return ObjectContext.HR_EmpPos.Include("HR_Position.HR_Organization.HR_Organization2").Where(e => e.EmployeeID == empId);
        }

        /// <summary>
        /// Follows the same tracked/detached split as InsertHR_EmpWorks, so the row is marked Added
        /// in both cases.
        /// </summary>
        public void InsertHR_EmpPos(EntityDataModel.HR_EmpPos hR_EmpPos)
        {
            if ((hR_EmpPos.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_EmpPos, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_EmpPos.AddObject(hR_EmpPos);
            }
        }

        /// <summary>
        /// Only properties that differ between the current and original copies end up in the
        /// UPDATE.
        /// </summary>
        public void UpdateHR_EmpPos(EntityDataModel.HR_EmpPos currentHR_EmpPos)
        {
            ObjectContext.HR_EmpPos.AttachAsModified(currentHR_EmpPos, this.ChangeSet.GetOriginal(currentHR_EmpPos));
        }

        /// <summary>
        /// A detached entity is attached first and a tracked one goes straight to DeleteObject. The
        /// result matches the ChangeObjectState form used for training and work records.
        /// </summary>
        public void DeleteHR_EmpPos(EntityDataModel.HR_EmpPos hR_EmpPos)
        {
            if ((hR_EmpPos.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.HR_EmpPos.Attach(hR_EmpPos);
            }
            this.ObjectContext.HR_EmpPos.DeleteObject(hR_EmpPos);
        }

        /// <summary>
        /// Keeps only organizations whose Forbidden flag is false. GetAllHR_Organization returns
        /// every row, forbidden ones included.
        /// </summary>
        public IQueryable<EntityDataModel.HR_Organization> GetHR_Organization()
        {
            return ObjectContext.HR_Organization.Where(o => !o.Forbidden);
        }

        public IQueryable<EntityDataModel.HR_Organization> GetAllHR_Organization()
        {
            return ObjectContext.HR_Organization;
        }

        /// <summary>
        /// The whole computation runs in OrgStatictisMan against this context, and the rows it
        /// builds are returned as they are.
        /// </summary>
        public IEnumerable<EntityDataModel.OrgStatisticsEntity> GetOrganizationStatictis(int orgId)
        {
            return OrgStatictisMan.QueryOrgDetails(ObjectContext, orgId);
        }

        /// <summary>
        /// includeSub is passed through unchanged. Whether sub-organizations count is decided
        /// inside OrgStatictisMan.
        /// </summary>
        public IEnumerable<EntityDataModel.StatisticsEntity> GetOrgAges(int orgId, bool includeSub)
        {
            return OrgStatictisMan.QueryOrgAges(ObjectContext, orgId, includeSub);
        }

        /// <summary>
        /// Same delegation as GetOrgAges, with education statistics taken from OrgStatictisMan.
        /// </summary>
        public IEnumerable<EntityDataModel.StatisticsEntity> GetOrgEdu(int orgId, bool includeSub)
        {
            return OrgStatictisMan.QueryOrgEdu(ObjectContext, orgId, includeSub);
        }

        /// <summary>
        /// Same delegation again, for gender statistics. The rows are produced entirely by
        /// OrgStatictisMan.
        /// </summary>
        public IEnumerable<EntityDataModel.StatisticsEntity> GetOrgGenders(int orgId, bool includeSub)
        {
            return OrgStatictisMan.QueryOrgGenders(ObjectContext, orgId, includeSub);

        }   

        /// <summary>
        /// Returns only direct children, not grandchildren. For example, parentId null gives the
        /// root organizations, and parentId 5 gives the units whose ParentID is 5.
        /// </summary>
        public IQueryable<EntityDataModel.HR_Organization> GetHR_OrganizationByParentID(int? parentId)
        {
            // A literal null comparison is translated to IS NULL. An equality against a parameter
            // holding null would compile to = NULL in SQL and match no row, which is why the null
            // case gets its own branch.
            if (parentId == null)
            {
                return this.ObjectContext.HR_Organization.Where(o => o.ParentID == null);
            }
            return this.ObjectContext.HR_Organization.Where(o => o.ParentID == parentId);
        }

        /// <summary>
        /// A tracked organization has its state switched to Added, and a detached one is added
        /// through AddObject.
        /// </summary>
        public void InsertHR_Organization(EntityDataModel.HR_Organization hR_Organization)
        {
            if ((hR_Organization.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_Organization, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_Organization.AddObject(hR_Organization);
            }
        }

        /// <summary>
        /// The client must send original values with the change, since GetOriginal reads them from
        /// the change set.
        /// </summary>
        public void UpdateHR_Organization(EntityDataModel.HR_Organization currentHR_Organization)
        {
            ObjectContext.HR_Organization.AttachAsModified(currentHR_Organization, this.ChangeSet.GetOriginal(currentHR_Organization));
        }

        /// <summary>
        /// Attach-if-detached is needed because DeleteObject rejects an entity the context does not
        /// track.
        /// </summary>
        public void DeleteHR_Organization(EntityDataModel.HR_Organization hR_Organization)
        {
            if ((hR_Organization.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.HR_Organization.Attach(hR_Organization);
            }
            this.ObjectContext.HR_Organization.DeleteObject(hR_Organization);
        }

        /// <summary>
        /// Returns active positions only, judged by the Forbidden flag.
        /// </summary>
        public IQueryable<EntityDataModel.HR_Position> GetHR_Position()
        {
            return ObjectContext.HR_Position.Where(p => !p.Forbidden);
        }

        /// <summary>
        /// AsEnumerable loads every position, with its HR_Position2 navigation, into memory and
        /// filters there. The AsQueryable at the end wraps that in-memory list, so any query
        /// options the client adds are applied in memory, not in SQL.
        /// </summary>
        public IQueryable<EntityDataModel.HR_Position> GetHR_PositionByOrgID(int orgId, bool includeSub)
        {
            return ObjectContext.HR_Position.Include("HR_Position2").AsEnumerable().Where(pos =>
            {
                // With includeSub set, the database function dbo.IsBelongToOrg decides membership
                // from the position's OrganizationID and orgId, and a result of 1 keeps the
                // position. Each position costs one extra store query, run lazily while the result
                // is enumerated; 300 positions mean 300 calls.
                if (includeSub)
                {
                    // Fresh parameter objects are built for every position, because a SqlParameter
                    // cannot belong to two commands' parameter collections at once.
                    System.Data.Common.DbParameter idPm = new SqlParameter("@ID", pos.OrganizationID);
                    System.Data.Common.DbParameter parentIdPm = new SqlParameter("@ParentID", orgId);

                    // Selecting a scalar function returns a single row, and First() reads its
                    // value as an int.
                    return ObjectContext.ExecuteStoreQuery<int>("select dbo.IsBelongToOrg(@ID,@ParentID)", idPm, parentIdPm).First() == 1;
                }
                else
                {
                    // Without includeSub, only an exact match counts. For example, orgId 3 keeps
                    // positions with OrganizationID 3 and drops those in any other unit, including
                    // units under 3.
                    return pos.OrganizationID == orgId;
                }
            }).AsQueryable();

        }


        /// <summary>
        /// parentId is a plain int, so this method never returns positions whose ParentID is null.
        /// It returns direct children only.
        /// </summary>
        public IQueryable<EntityDataModel.HR_Position> GetHR_PositionByParentID(int parentId)
        {
            return this.ObjectContext.HR_Position.Where(p => p.ParentID == parentId);
        }

        /// <summary>
        /// A tracked position has its state switched to Added, and a detached one is added through
        /// AddObject.
        /// </summary>
        public void InsertHR_Position(EntityDataModel.HR_Position hR_Position)
        {
            if ((hR_Position.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(hR_Position, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.HR_Position.AddObject(hR_Position);
            }
        }

        /// <summary>
        /// Pairs the current copy with the client's original, so only the properties that changed
        /// are written.
        /// </summary>
        public void UpdateHR_Position(EntityDataModel.HR_Position currentHR_Position)
        {
            ObjectContext.HR_Position.AttachAsModified(currentHR_Position, this.ChangeSet.GetOriginal(currentHR_Position));
        }

        /// <summary>
        /// Attaching before DeleteObject avoids the exception DeleteObject raises for entities the
        /// context does not track.
        /// </summary>
        public void DeleteHR_Position(EntityDataModel.HR_Position hR_Position)
        {
            if ((hR_Position.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.HR_Position.Attach(hR_Position);
            }
            this.ObjectContext.HR_Position.DeleteObject(hR_Position);
        }

        #endregion

        #region FD_ContainerVisible SA 属性编辑$

        /// <summary>
        /// Returns the container-visibility rows of one form. The filter is translated to SQL, so
        /// rows of other forms are never loaded.
        /// </summary>
        public IQueryable<EntityDataModel.FD_ContainerVisible> GetFD_ContainerVisibleByFormID(int formId)
        {
            return this.ObjectContext.FD_ContainerVisible.Where(cv => cv.FormID == formId);
        }

        /// <summary>
        /// The row is inserted on save whether it arrived tracked (state switched to Added) or
        /// detached (AddObject).
        /// </summary>
        public void InsertFD_ContainerVisible(EntityDataModel.FD_ContainerVisible fD_ContainerVisible)
        {
            if ((fD_ContainerVisible.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fD_ContainerVisible, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FD_ContainerVisible.AddObject(fD_ContainerVisible);
            }
        }

        /// <summary>
        /// Relies on the change set carrying the original values that GetOriginal returns.
        /// </summary>
        public void UpdateFD_ContainerVisible(EntityDataModel.FD_ContainerVisible currentFD_ContainerVisible)
        {
            ObjectContext.FD_ContainerVisible.AttachAsModified(currentFD_ContainerVisible, this.ChangeSet.GetOriginal(currentFD_ContainerVisible));
        }

        /// <summary>
        /// Attach-if-detached, then DeleteObject, so the row is removed when the change set is
        /// saved.
        /// </summary>
        public void DeleteFD_ContainerVisible(EntityDataModel.FD_ContainerVisible fD_ContainerVisible)
        {
            if ((fD_ContainerVisible.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FD_ContainerVisible.Attach(fD_ContainerVisible);
            }
            this.ObjectContext.FD_ContainerVisible.DeleteObject(fD_ContainerVisible);
        }

        #endregion

        #region FD_ControlColumn SA 属性编辑$

        /// <summary>
        /// Returns every FD_ControlColumn row. GetFD_ControlColumnByFormID narrows the set to one
        /// form in SQL.
        /// </summary>
        public IQueryable<EntityDataModel.FD_ControlColumn> GetFD_ControlColumn()
        {
            return ObjectContext.FD_ControlColumn;
        }

        public IQueryable<EntityDataModel.FD_ControlColumn> GetFD_ControlColumnByFormID(int formId)
        {
            return ObjectContext.FD_ControlColumn.Where(cc => cc.FormID == formId);
        }

        /// <summary>
        /// Same Added-state handling as the other Insert methods.
        /// </summary>
        public void InsertFD_ControlColumn(EntityDataModel.FD_ControlColumn fD_ControlColumn)
        {
            if ((fD_ControlColumn.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fD_ControlColumn, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FD_ControlColumn.AddObject(fD_ControlColumn);
            }
        }

        /// <summary>
        /// Only properties whose values differ from the client's original are marked modified.
        /// </summary>
        public void UpdateFD_ControlColumn(EntityDataModel.FD_ControlColumn currentFD_ControlColumn)
        {
            ObjectContext.FD_ControlColumn.AttachAsModified(currentFD_ControlColumn, this.ChangeSet.GetOriginal(currentFD_ControlColumn));
        }

        /// <summary>
        /// A detached column entry is attached first so DeleteObject can mark it.
        /// </summary>
        public void DeleteFD_ControlColumn(EntityDataModel.FD_ControlColumn fD_ControlColumn)
        {
            if ((fD_ControlColumn.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FD_ControlColumn.Attach(fD_ControlColumn);
            }
            this.ObjectContext.FD_ControlColumn.DeleteObject(fD_ControlColumn);
        }
        #endregion

        #region FD_FieldControl SA 属性编辑$

        /// <summary>
        /// Returns the field-control settings for one role, list and form as a single string. The
        /// layout of that string is defined by FieldControlMan.
        /// </summary>
        public string ReadFieldControl(int roleId, int listId, int formId)
        {
            return FieldControlMan.GetFieldControls(this.ObjectContext, roleId, listId, formId);
        }

        /// <summary>
        /// fcs is passed before roleId to match SaveFieldControls' parameter order, not this
        /// method's. isNew is forwarded unchanged.
        /// </summary>
        public void DoSaveFieldControl(int roleId, bool isNew, string fcs)
        {
            FieldControlMan.SaveFieldControls(this.ObjectContext, fcs, roleId, isNew);
        }

        #endregion

        #region FD_FORMS SA 属性编辑$

        /// <summary>
        /// FormData reads through the context's connection for the given groupId. The forms are
        /// then sorted by ID in ascending order before they are returned.
        /// </summary>
        public IEnumerable<EntityDataModel.FD_Forms> GetFD_Forms(int groupId)
        {
            return FormData.GetData(ObjectContext.Connection, groupId).OrderBy(a => a.ID);
        }

        public IEnumerable<EntityDataModel.FD_Forms> GetFD_FormsByTable(string tableName)
        {
            // The table name travels as the @tn parameter and is not spliced into the SQL text.
            System.Data.Common.DbParameter tablePm = new SqlParameter("@tn", tableName);

            // Joins each form to its MD_Entity row through EntityID and keeps the forms whose
            // entity's TableName equals tableName. Because f.* returns only FD_Forms columns, they
            // map onto FD_Forms properties by name. An unknown table name yields an empty result.
            return this.ObjectContext.ExecuteStoreQuery<EntityDataModel.FD_Forms>("select f.* from FD_Forms f inner join MD_Entity e on f.EntityID=e.ID where e.TableName=@tn", tablePm);
        }

        public string ReadFormsTable(List<int> formIds)
        {
            // Builds a single string for the given form IDs in FormData. An empty list is handed
            // to FormData as it is.
            return FormData.GetFormsTable(ObjectContext, formIds);
        }

        /// <summary>
        /// A tracked form has its state switched to Added, and a detached one is added through
        /// AddObject.
        /// </summary>
        public void InsertFD_Forms(EntityDataModel.FD_Forms fD_Forms)
        {
            if ((fD_Forms.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fD_Forms, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FD_Forms.AddObject(fD_Forms);
            }
        }

        public void UpdateFD_Forms(EntityDataModel.FD_Forms currentFD_Forms)
        {
            // Stages the change as the difference between the current copy and the client's
            // original.
            ObjectContext.FD_Forms.AttachAsModified(currentFD_Forms, this.ChangeSet.GetOriginal(currentFD_Forms));
            // Evicts the cached copy of this form by its ID so later reads fetch the new
            // definition. The eviction happens when the update is staged, before the change set is
            // saved.
            CacheUtil.RemoveForm(currentFD_Forms.ID);

        }

        public void DeleteFD_Forms(EntityDataModel.FD_Forms fD_Forms)
        {
            // The attach is needed so DeleteObject can mark a form the context does not yet track.
            if ((fD_Forms.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FD_Forms.Attach(fD_Forms);
            }
            this.ObjectContext.FD_Forms.DeleteObject(fD_Forms);
        }

        #endregion

        #region RM_Report SA 属性编辑$

        /// <summary>
        /// ReportMan selects the reports for the module group, using this context.
        /// </summary>
        public IEnumerable<EntityDataModel.RM_Report> GetRM_Reports(int moduleGroupId)
        {
            return ReportMan.GetReport(ObjectContext, moduleGroupId);
        }

        /// <summary>
        /// Returns the parameter descriptions of one report, as built by ReportMan.
        /// </summary>
        public IEnumerable<EntityDataModel.ReportParameterEntity> GetReportParams(int reportId)
        {
            return ReportMan.GetReportParams(ObjectContext, reportId);
        }

        /// <summary>
        /// Reports are inserted through the same tracked/detached split as the other entities.
        /// </summary>
        public void InsertRM_Report(EntityDataModel.RM_Report rM_Report)
        {
            if ((rM_Report.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_Report, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_Report.AddObject(rM_Report);
            }
        }

        public void UpdateRM_Report(EntityDataModel.RM_Report currentrM_Report)
        {
            // The client's original copy lets the context mark only the changed report properties.
            ObjectContext.RM_Report.AttachAsModified(currentrM_Report, this.ChangeSet.GetOriginal(currentrM_Report));
        }

        public void DeleteRM_Report(EntityDataModel.RM_Report rM_Report)
        {
            if ((rM_Report.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.RM_Report.Attach(rM_Report);
            }
            // DeleteObject only marks the report; the row is removed when the change set is saved.
            // The store command below runs at once, inside Submit's TransactionScope, so the
            // Sys_ModuleFunc and Sys_Module rows are deleted before the report itself and are
            // undone with a failed save.
            this.ObjectContext.RM_Report.DeleteObject(rM_Report);
            // The ID is read from the entity the client sent, so the report's key must be present.
            // The same @ID parameter serves both statements of the batch.
            System.Data.Common.DbParameter idPm = new SqlParameter("@ID", rM_Report.ID);
            // Sys_ModuleFunc rows are deleted first because they are found through the Sys_Module
            // rows with this ReportID. Reversing the two statements would leave those function
            // rows unmatched and still in place.
            this.ObjectContext.ExecuteStoreCommand(" delete Sys_ModuleFunc where ModuleID in (select ID from Sys_Module where ReportID=@ID) delete Sys_Module where ReportID=@ID", idPm);
        }
        #endregion

        #region FM_ActivityFormContainerVisible 流程步骤表单容器可见性配置$

        /// <summary>
        /// Returns the whole set unfiltered. Clients narrow it by composing on the returned
        /// IQueryable.
        /// </summary>
        public IQueryable<EntityDataModel.FM_ActivityFormContainerVisible> GetFM_ActivityFormContainerVisible()
        {
            return ObjectContext.FM_ActivityFormContainerVisible;
        }

        /// <summary>
        /// A tracked entity has its state switched to Added, and a detached one is added through
        /// AddObject.
        /// </summary>
        public void InsertFM_ActivityFormContainerVisible(EntityDataModel.FM_ActivityFormContainerVisible fM_ActivityFormContainerVisible)
        {
            if ((fM_ActivityFormContainerVisible.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityFormContainerVisible, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_ActivityFormContainerVisible.AddObject(fM_ActivityFormContainerVisible);
            }
        }

        public void UpdateFM_ActivityFormContainerVisible(EntityDataModel.FM_ActivityFormContainerVisible currentFM_ActivityFormContainerVisible)
        {
            // Pairs the current and original copies, so only the changed visibility fields are
            // updated.
            ObjectContext.FM_ActivityFormContainerVisible.AttachAsModified(currentFM_ActivityFormContainerVisible, this.ChangeSet.GetOriginal(currentFM_ActivityFormContainerVisible));
        }

        public void DeleteFM_ActivityFormContainerVisible(EntityDataModel.FM_ActivityFormContainerVisible fM_ActivityFormContainerVisible)
        {
            // A detached entity is attached first so DeleteObject can mark it Deleted.
            if ((fM_ActivityFormContainerVisible.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_ActivityFormContainerVisible.Attach(fM_ActivityFormContainerVisible);
            }
            this.ObjectContext.FM_ActivityFormContainerVisible.DeleteObject(fM_ActivityFormContainerVisible);
        }

        #endregion

        #region FM_ActivityFormControlEditable 流程步骤表单控件编辑性配置$

        /// <summary>
        /// Returns the whole editability set unfiltered for the client to query.
        /// </summary>
        public IQueryable<EntityDataModel.FM_ActivityFormControlEditable> GetFM_ActivityFormControlEditable()
        {
            return this.ObjectContext.FM_ActivityFormControlEditable;
        }

        /// <summary>
        /// Same Added-state handling as the other Insert methods.
        /// </summary>
        public void InsertFM_ActivityFormControlEditable(EntityDataModel.FM_ActivityFormControlEditable fM_ActivityFormControlEditable)
        {
            if ((fM_ActivityFormControlEditable.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityFormControlEditable, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_ActivityFormControlEditable.AddObject(fM_ActivityFormControlEditable);
            }
        }

        public void UpdateFM_ActivityFormControlEditable(EntityDataModel.FM_ActivityFormControlEditable currentFM_ActivityFormControlEditable)
        {
            // Changed properties are found by comparison with the original in the change set.
            ObjectContext.FM_ActivityFormControlEditable.AttachAsModified(currentFM_ActivityFormControlEditable, this.ChangeSet.GetOriginal(currentFM_ActivityFormControlEditable));
        }

        public void DeleteFM_ActivityFormControlEditable(EntityDataModel.FM_ActivityFormControlEditable fM_ActivityFormControlEditable)
        {
            // Attach-if-detached, then DeleteObject, so the row is removed on save.
            if ((fM_ActivityFormControlEditable.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_ActivityFormControlEditable.Attach(fM_ActivityFormControlEditable);
            }
            this.ObjectContext.FM_ActivityFormControlEditable.DeleteObject(fM_ActivityFormControlEditable);
        }

        #endregion

        #region FM_ActivityPeople 流程步骤行列人员选择条件$

        /// <summary>
        /// Returns every FM_ActivityPeople row, and any filtering comes from the client's query.
        /// </summary>
        public IQueryable<EntityDataModel.FM_ActivityPeople> GetFM_ActivityPeople()
        {
            return ObjectContext.FM_ActivityPeople;
        }

        /// <summary>
        /// The row is marked Added whether it arrived tracked or detached.
        /// </summary>
        public void InsertFM_ActivityPeople(EntityDataModel.FM_ActivityPeople fM_ActivityPeople)
        {
            if ((fM_ActivityPeople.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityPeople, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_ActivityPeople.AddObject(fM_ActivityPeople);
            }
        }

        public void UpdateFM_ActivityPeople(EntityDataModel.FM_ActivityPeople currentFM_ActivityPeople)
        {
            // Needs the original values the client sent so the context can tell which fields
            // changed.
            ObjectContext.FM_ActivityPeople.AttachAsModified(currentFM_ActivityPeople, this.ChangeSet.GetOriginal(currentFM_ActivityPeople));
        }

        public void DeleteFM_ActivityPeople(EntityDataModel.FM_ActivityPeople fM_ActivityPeople)
        {
            // A detached entity is attached before DeleteObject marks it.
            if ((fM_ActivityPeople.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_ActivityPeople.Attach(fM_ActivityPeople);
            }
            this.ObjectContext.FM_ActivityPeople.DeleteObject(fM_ActivityPeople);
        }

        #endregion

        #region FM_ActivityPeopleDetail 流程步骤明细人员选择条件$

        /// <summary>
        /// Returns the whole FM_ActivityPeopleDetail set, composable by the client like the other
        /// FM_ getters.
        /// </summary>
        public IQueryable<EntityDataModel.FM_ActivityPeopleDetail> GetFM_ActivityPeopleDetail()
        {
            return ObjectContext.FM_ActivityPeopleDetail;
        }

        /// <summary>
        /// Tracked entities are switched to Added, and detached ones go through AddObject.
        /// </summary>
        public void InsertFM_ActivityPeopleDetail(EntityDataModel.FM_ActivityPeopleDetail fM_ActivityPeopleDetail)
        {
            if ((fM_ActivityPeopleDetail.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityPeopleDetail, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_ActivityPeopleDetail.AddObject(fM_ActivityPeopleDetail);
            }
        }

        public void UpdateFM_ActivityPeopleDetail(EntityDataModel.FM_ActivityPeopleDetail currentFM_ActivityPeopleDetail)
        {
            // Only the properties that differ from the client's original copy are written.
            ObjectContext.FM_ActivityPeopleDetail.AttachAsModified(currentFM_ActivityPeopleDetail, this.ChangeSet.GetOriginal(currentFM_ActivityPeopleDetail));
        }

        public void DeleteFM_ActivityPeopleDetail(EntityDataModel.FM_ActivityPeopleDetail fM_ActivityPeopleDetail)
        {
            // Attaching first lets DeleteObject accept an entity that arrived detached.
            if ((fM_ActivityPeopleDetail.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_ActivityPeopleDetail.Attach(fM_ActivityPeopleDetail);
            }
            this.ObjectContext.FM_ActivityPeopleDetail.DeleteObject(fM_ActivityPeopleDetail);
        }
        #endregion

        #region FM_ActivityProperty 流程步骤属性配置$

        /// <summary>
        /// Returns the whole activity-property set unfiltered.
        /// </summary>
        public IQueryable<EntityDataModel.FM_ActivityProperty> GetFM_ActivityProperty()
        {
            return ObjectContext.FM_ActivityProperty;
        }

        /// <summary>
        /// The row is inserted on save whether it arrived tracked or detached.
        /// </summary>
        public void InsertFM_ActivityProperty(EntityDataModel.FM_ActivityProperty fM_ActivityProperty)
        {
            if ((fM_ActivityProperty.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityProperty, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_ActivityProperty.AddObject(fM_ActivityProperty);
            }
        }

        public void UpdateFM_ActivityProperty(EntityDataModel.FM_ActivityProperty currentFM_ActivityProperty)
        {
            // Stages an UPDATE of just the properties that changed since the client's original
            // copy.
            ObjectContext.FM_ActivityProperty.AttachAsModified(currentFM_ActivityProperty, this.ChangeSet.GetOriginal(currentFM_ActivityProperty));
        }

        public void DeleteFM_ActivityProperty(EntityDataModel.FM_ActivityProperty fM_ActivityProperty)
        {
            // A detached entity is attached first so DeleteObject can stage its removal for the
            // save.
            if ((fM_ActivityProperty.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_ActivityProperty.Attach(fM_ActivityProperty);
            }
            this.ObjectContext.FM_ActivityProperty.DeleteObject(fM_ActivityProperty);
        }
        #endregion
    }
}
