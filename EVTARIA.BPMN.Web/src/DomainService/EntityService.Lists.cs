/*
 * Serves report lists (RM_List) with their columns and saved filters, tree data, integration
 * settings and daily and work reports through the Entities object context. Read methods either
 * build Entity Framework queries, run raw SQL through ExecuteStoreQuery, or hand the same context
 * to ListMan, UserMan or IntegerMan. Insert, update and delete methods only register state changes
 * on the context, so nothing is written until the domain service persists the submitted change
 * set. DeleteRM_List is the exception: its raw SQL deletes run at once. GetRM_List,
 * GetSharedFilters and GetOT_WorkReport read SessionHelper.CurrentUser, so they need a logged-in
 * session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.Text.RegularExpressions;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Web.Common;
using System.Data.Objects;
using System.Collections.Generic;

namespace EVTARIA.BPMN.Web.DomainService
{
    // Implements application logic using the Entities context.
    public partial class EntityService : LinqToEntitiesDomainService<Entities>
    {
        /// <summary>
        /// Attaches a detached mapping first so that DeleteObject has a tracked entity to mark as
        /// deleted; an already tracked mapping goes straight to DeleteObject.
        /// </summary>
        public void DeleteFM_AdapterMapping(FM_AdapterMapping fM_AdapterMapping)
        {
            if ((fM_AdapterMapping.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_AdapterMapping.Attach(fM_AdapterMapping);
            }
            this.ObjectContext.FM_AdapterMapping.DeleteObject(fM_AdapterMapping);
        }

        public string ReadChildTables(int flowId)
        {
            return IntegerMan.GetChildTables(this.ObjectContext, flowId);
        }
        /// <summary>
        /// Returns a composable query, so callers can add filters or paging before it runs; columns
        /// come back in FOrder sequence.
        /// </summary>
        public IQueryable<RM_Columns> GetRM_ColumnsByListID(int listId)
        {
            return this.ObjectContext.RM_Columns.Where(c => c.ListID == listId).OrderBy(c => c.FOrder);
        }

        /// <summary>
        /// An entity the context already tracks is switched to Added; a detached one is added to
        /// the set. Either way the insert happens when the change set is saved.
        /// </summary>
        public void InsertRM_Columns(RM_Columns rM_Columns)
        {
            if ((rM_Columns.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_Columns, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_Columns.AddObject(rM_Columns);
            }
        }

        /// <summary>
        /// Pairs the client's current values with the original values recorded in the change set
        /// and attaches the entity as modified.
        /// </summary>
        public void UpdateRM_Columns(RM_Columns currentRM_Columns)
        {
            this.ObjectContext.RM_Columns.AttachAsModified(currentRM_Columns, this.ChangeSet.GetOriginal(currentRM_Columns));
        }

        /// <summary>
        /// A tracked entity is switched to Deleted; a detached one must be attached before
        /// DeleteObject can mark it.
        /// </summary>
        public void DeleteRM_Columns(RM_Columns rM_Columns)
        {
            if ((rM_Columns.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_Columns, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_Columns.Attach(rM_Columns);
                this.ObjectContext.RM_Columns.DeleteObject(rM_Columns);
            }
        }

        /// <summary>
        /// Eager-loads the owning Sys_User and the list's extra functions so they travel with each
        /// list of the module group.
        /// </summary>
        public IEnumerable<RM_List> GetRM_Lists(int moduleGroupId)
        {
            return this.ObjectContext.RM_List.Include("Sys_User").Include("RM_ListExFuncs").Where(l=>l.ModuleGroupID == moduleGroupId);
        }

        public IEnumerable<RM_List> GetTreeRM_List(int listId)
        {
            return this.ObjectContext.RM_List.Where(l => l.ID == listId);
        }

        public IEnumerable<NumberNameEntity> GetTreeData(string tableName, string fixCondition, int? parentId)
        {
            return ListMan.GetTreeData(this.ObjectContext, tableName, fixCondition, parentId);
        }

        public string ReadEntityName(string tableName)
        {
            // The table name is passed as a parameter; FirstOrDefault yields null when no
            // MD_Entity row matches.
            return this.ObjectContext.ExecuteStoreQuery<string>("select Name from MD_Entity where TableName=@tn",new SqlParameter("@tn",tableName)).FirstOrDefault();
        }

        public void SetTreeParent(string tableName,int id, int newParentId)
        {
            // A table name cannot be a SQL parameter, so it must look like an identifier,
            // optionally with one schema prefix. "dbo.Dept" passes, while "Dept x" or null makes
            // the method return without updating anything.
            if (tableName == null || !Regex.IsMatch(tableName, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                return;
            }
            // Only the checked table name is formatted into the SQL; the new parent and the row id
            // are bound as parameters.
            this.ObjectContext.ExecuteStoreCommand(string.Format("update {0} set ParentID=@p where id=@id", tableName), new SqlParameter("@p", newParentId), new SqlParameter("@id", id));
        }

        public IEnumerable<NumberNameEntity> GetAllSingleRM_Lists()
        {
            // MainTableName is returned in the Number slot so that it fits the NumberNameEntity
            // shape.
            return this.ObjectContext.ExecuteStoreQuery<NumberNameEntity>("select ID, MainTableName as Number, Name from RM_List where ListType=0");
        }

        public IEnumerable<NumberNameEntity> GetAllDesktopRM_Lists()
        {
            // The left join keeps lists that have no module, and their Number becomes "0". A list
            // linked to two modules appears twice, once per module ID.
            return this.ObjectContext.ExecuteStoreQuery<NumberNameEntity>(@"select l.ID, CONVERT(nvarchar(7), ISNULL(m.ID,0)) as Number, l.Name 
                                                                                from RM_List l
                                                                                left join Sys_Module m on l.ID=m.ListID
                                                                                where l.PermissionType=3 or l.PermissionType = 4");
        }

        public IEnumerable<NumberNameEntity> GetListsWithFieldControl()
        {
            // Number packs three values separated by '|'. For example, FormID 12, AllowAdd 1 and
            // AllowEdit 0 give "12|1|0", and a null FormID gives "0|...".
            return this.ObjectContext.ExecuteStoreQuery<NumberNameEntity>(@"select ID, Name,  CONVERT(nvarchar(7), ISNULL(FormID,0)) + '|'+ CONVERT(char(1), AllowAdd) +'|'+ CONVERT(char(1), AllowEdit)  as Number from RM_List where PermissionType=5 order by Name");

        }

        public IEnumerable<RM_List> GetMCRM_List(int listId)
        {
            // The include path loads each child-list link together with the list it points to.
            return this.ObjectContext.RM_List.Include("RM_ChildList.RM_List1").Where(l => l.ID == listId);
        }

        public IEnumerable<RM_List> GetRM_List(int listId)
        {
            var ls = this.ObjectContext.RM_List
                .Include("RM_ListExFuncs")
                .Where(l => l.ID == listId);
            // Count and First each run a query. When no list has this ID, the empty query is
            // returned and nothing else is loaded.
            if (ls.Count() > 0)
            {
                RM_List list = ls.First();
                // Only permission types 0 and 5 get a module ID. FirstOrDefault gives 0 when no
                // Sys_Module row has this list.
                if (list.PermissionType == 0 || list.PermissionType == 5)
                {
                    list.ModuleID = this.ObjectContext.ExecuteStoreQuery<int>("select ID from sys_module where listid=@lid", new SqlParameter("@lid", listId)).FirstOrDefault();
                }
                // select * lets the rows map onto RM_Columns by column name.
                ObjectResult<RM_Columns> columns = this.ObjectContext.ExecuteStoreQuery<RM_Columns>("select * from RM_Columns Where ListID=@lid", new SqlParameter("@lid", listId));
                List<RM_FieldControl> controls = UserMan.GetListFieldControl(this.ObjectContext, listId); //控件
                foreach (RM_Columns x in columns)
                {
                    // The ID column is always kept. Another column is kept when the list has no
                    // field controls, or when a control's ControlName equals the column name. With
                    // controls {Name, Date}, the columns ID, Name and Amount reduce to ID and
                    // Name.
                    if (x.ColumnName != "ID")
                    {
                        if (controls != null && controls.Count > 0)
                        {
                            if (controls.Count(f => f.ControlName == x.ColumnName) <= 0)
                            {
                                continue;
                            }
                        }
                    }
                    list.RM_Columns.Add(x);
                }
                var filters = list.RM_ListFilter;
                // Only filters the current user owns for this list are added, together with their
                // filter items, order items and sharing roles.
                foreach (RM_ListFilter fi in this.ObjectContext.RM_ListFilter.Include("RM_FilterItem").Include("RM_OrderItem").Include("RM_FilterRole").Where(f=>f.ListID == listId && f.UserID == SessionHelper.CurrentUser.ID))
                {
                    filters.Add(fi);
                }
            }
            return ls;
        }




        /// <summary>
        /// Finds filters on this list that other users own and have shared through a role the
        /// current user holds.
        /// </summary>
        public IEnumerable<RM_ListFilter> GetSharedFilters(int listId)
        {
            List<int> filterIds = base.ObjectContext.ExecuteStoreQuery<int>(@"select lf.ID from RM_FilterRole fr
                                                                        inner join Sys_UserRole ur on ur.RoleID=fr.RoleID
                                                                        inner join RM_ListFilter lf on fr.FilterID=lf.ID
                                                                        where ur.UserID=@userid and lf.UserID!=@userid and lf.ListID=@listid",
                 new SqlParameter("@userid", SessionHelper.CurrentUser.ID), new SqlParameter("@listid", listId)).ToList();
            // Returns null rather than an empty sequence when nothing is shared, so callers must
            // check for null.
            if (filterIds.Count > 0)
            {
                // AsEnumerable makes the ID check run in memory over every RM_ListFilter row. An
                // ID reached through several roles still yields its filter once, because each
                // filter row is tested once.
                return from f in base.ObjectContext.RM_ListFilter.Include("RM_FilterItem").Include("RM_OrderItem").AsEnumerable()
                       where filterIds.IndexOf( f.ID) > -1
                       select f;
            }
            return null;
        }

        /// <summary>
        /// Applies the same field-control rule as GetRM_List to each requested list. Controls are
        /// fetched per list, and each columns.Where runs its own query. Filters are not loaded
        /// here.
        /// </summary>
        public IEnumerable<RM_List> GetChildLists(List<int> listIds)
        {
            var ls = this.ObjectContext.RM_List
                .Include("RM_ListExFuncs")
                .Where(l => listIds.Any(id => id == l.ID));
            if (ls.Count() > 0)
            {
                var columns = this.ObjectContext.RM_Columns.Where(l => listIds.Any(id => id == l.ListID));
                foreach (RM_List list in ls)
                {
                    List<RM_FieldControl> controls = UserMan.GetListFieldControl(this.ObjectContext, list.ID); //控件
                    foreach (RM_Columns x in columns.Where(r => r.ListID == list.ID))
                    {
                        if (x.ColumnName != "ID")
                        {
                            if (controls != null && controls.Count > 0)
                            {
                                if (controls.Count(f => f.ControlName == x.ColumnName) <= 0)
                                {
                                    continue;
                                }
                            }
                        }
                        list.RM_Columns.Add(x);
                    }
                }
            }
            return ls;
        }


        /// <summary>
        /// Loads every column of the matching lists with no field-control filtering.
        /// </summary>
        public IEnumerable<RM_List> GetRM_ListByTable(string tableName)
        {
            return this.ObjectContext.RM_List.Include("RM_Columns").Where(l=>l.MainTableName == tableName);
        }

        public IEnumerable<RM_List> GetRM_ListByMainTableName(string mainTableName)
        {
            return ListMan.GetListByMainTableName(this.ObjectContext, mainTableName);
        }

        public IEnumerable<ListQueryDataEntity> GetRM_ListData(int listId, string condition, string order, int currentPageIndex, int pageSize)
        {
            return ListMan.QueryData(this.ObjectContext, listId, condition, order, currentPageIndex, pageSize);
        }

        /// <summary>
        /// Calls the QueryData overload that takes the count by reference. The count starts at -1
        /// and no page index is passed; only the returned rows leave this method.
        /// </summary>
        public IEnumerable<ListQueryDataEntity> GetRM_ListDataPageCount(int listId, string condition, string order, int pageSize)
        {
           int count = -1;
           return ListMan.QueryData(this.ObjectContext, listId, condition, order, ref count, pageSize);
        }


        public int ReadListIDByEntityID(int entityId)
        {
            // Maps an entity to the list built on its table. The first match is returned when
            // several lists share the table, and 0 when none does.
            return this.ObjectContext.ExecuteStoreQuery<int>("select a.ID from RM_List a inner join MD_Entity b on a.MainTableName=b.TableName where b.ID=@ID", new SqlParameter("@ID", entityId)).FirstOrDefault();
        }

        public void InsertRM_List(RM_List rM_List)
        {
            if ((rM_List.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_List, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_List.AddObject(rM_List);
            }
        }

        /// <summary>
        /// After the list is attached as modified, its permissions are updated through ListMan on
        /// the same context. Then the list's entry is removed from CacheUtil so later reads do not
        /// reuse the old definition.
        /// </summary>
        public void UpdateRM_List(RM_List currentRM_List)
        {
            this.ObjectContext.RM_List.AttachAsModified(currentRM_List, this.ChangeSet.GetOriginal(currentRM_List));
             ListMan.UpdateListPermission(this.ObjectContext, currentRM_List);
             CacheUtil.RemoveList(currentRM_List.ID);
        }

        public int CopyList(int listId)
        {
            return ListMan.CopyList(this.ObjectContext, listId);
        }

        public void DeleteRM_List(RM_List rM_List)
        {
            if ((rM_List.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_List, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_List.Attach(rM_List);
                this.ObjectContext.RM_List.DeleteObject(rM_List);
            }
            // This SQL runs immediately, unlike the list deletion, which waits for the change set
            // to be saved. Module functions are deleted before their modules because they are
            // selected through Sys_Module.ListID.
            System.Data.Common.DbParameter id = new SqlParameter("@ID", rM_List.ID);
            this.ObjectContext.ExecuteStoreCommand(@" delete Sys_ModuleFunc where ModuleID in (select ID from Sys_Module where ListID=@ID) delete Sys_Module where ListID=@ID",id);
        }


        /// <summary>
        /// Eager-loads the flow, the database connection and the child settings of each integration
        /// setting.
        /// </summary>
        public IQueryable<FM_IntegerSetting> GetFM_IntegerSetting()
        {
            return this.ObjectContext.FM_IntegerSetting.Include("FM_Flow").Include("FM_DBConnection").Include("FM_IntegerSettingChild");
        }

        public void InsertFM_IntegerSetting(FM_IntegerSetting fM_IntegerSetting)
        {
            if ((fM_IntegerSetting.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_IntegerSetting, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_IntegerSetting.AddObject(fM_IntegerSetting);
            }
        }

        public void UpdateFM_IntegerSetting(FM_IntegerSetting currentFM_IntegerSetting)
        {
            this.ObjectContext.FM_IntegerSetting.AttachAsModified(currentFM_IntegerSetting, this.ChangeSet.GetOriginal(currentFM_IntegerSetting));
        }

        public void DeleteFM_IntegerSetting(FM_IntegerSetting fM_IntegerSetting)
        {
            if ((fM_IntegerSetting.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_IntegerSetting, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.FM_IntegerSetting.Attach(fM_IntegerSetting);
                this.ObjectContext.FM_IntegerSetting.DeleteObject(fM_IntegerSetting);
            }
        }

        public IQueryable<OT_DailyReport> GetOT_DailyReport()
        {
            return this.ObjectContext.OT_DailyReport;
        }

        public void InsertOT_DailyReport(OT_DailyReport oT_DailyReport)
        {
            if ((oT_DailyReport.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_DailyReport, EntityState.Added);
            }
            else
            {
                this.ObjectContext.OT_DailyReport.AddObject(oT_DailyReport);
            }
        }

        public void UpdateOT_DailyReport(OT_DailyReport currentOT_DailyReport)
        {
            this.ObjectContext.OT_DailyReport.AttachAsModified(currentOT_DailyReport, this.ChangeSet.GetOriginal(currentOT_DailyReport));
        }

        public void DeleteOT_DailyReport(OT_DailyReport oT_DailyReport)
        {
            if ((oT_DailyReport.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_DailyReport, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.OT_DailyReport.Attach(oT_DailyReport);
                this.ObjectContext.OT_DailyReport.DeleteObject(oT_DailyReport);
            }
        }

        public IQueryable<OT_WorkReport> GetOT_WorkReport()
        {
            // The user ID is copied into a local so that the query receives a plain value instead
            // of the session property; results run newest BeginDate first.
            int uid = SessionHelper.CurrentUser.ID;
            return this.ObjectContext.OT_WorkReport.Include("OT_DailyReport").Where(r=>r.UserID == uid).OrderByDescending(r => r.BeginDate);
        }
    }
}
