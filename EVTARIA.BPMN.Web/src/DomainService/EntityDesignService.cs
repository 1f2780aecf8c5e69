/*
 * A WCF RIA domain service that exposes entity-design metadata (MD_Entity, MD_EntityColumns and
 * MD_EntityGroup rows) from an Entity Framework context. Its query methods return filtered or
 * ordered sets to the client. Its insert, update and delete methods only stage changes on
 * ObjectContext. The overridden Submit then saves those changes in one TransactionScope, and for
 * each saved entity or group it calls EntityMan and writes a user log through a separate Entities
 * context. Export and import move one entity with its columns as serialized bytes. A further
 * import builds entities from existing tables through EntityMan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using Aspose.Cells;
using log4net;
using System.Transactions;
using EVTARIA.Common;
using System.Data;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Threading;

namespace EVTARIA.BPMN.Web.DomainService
{
    [EnableClientAccessAttribute()]
    public class EntityDesignService : LinqToEntitiesDomainService<EntityDesignEntities>
    {
        /// <summary>
        /// One logger per service instance; OnError uses it to record each failed operation.
        /// </summary>
        ILog _log = LogManager.GetLogger(typeof(EntityDesignService));
        public EntityDesignService()
        {
            // Sets the thread's UI culture from the session, so localized resources looked up on
            // this thread during the request follow the user's culture.
            Thread.CurrentThread.CurrentUICulture = SessionHelper.CultureInfo;
        }
        protected override void OnError(DomainServiceErrorInfo errorInfo)
        {
            base.OnError(errorInfo);
            // Runs after the base handler, logging the error info together with its exception.
            _log.Error(errorInfo, errorInfo.Error);
        }
        
        public override bool Submit(ChangeSet changeSet)
        {
            bool needMove;

            // The ambient transaction covers base.Submit, the EntityMan calls and every log
            // context's SaveChanges. If Complete is not reached, because of an exception or the
            // early return below, disposing the scope leaves the transaction uncommitted.
            using (TransactionScope ts = new TransactionScope())
            {
                needMove = base.Submit(changeSet);
                if (!needMove)
                {
                    return needMove;
                }

                // Runs only after base.Submit has saved the staged changes. Entities other than
                // MD_Entity and MD_EntityGroup, such as column rows, get no extra handling here.
                foreach (var entry in changeSet.ChangeSetEntries)
                {
                    if (entry.Entity is MD_Entity)
                    {
                        MD_Entity currentMd_Entity = (MD_Entity)entry.Entity;
                        // A fresh log context per entry; it enlists in the ambient transaction, so
                        // its save commits or rolls back with the metadata changes.
                        Entities log = new Entities();
                        // Delete entries go to DeleteTable and Insert or Update entries go to
                        // UpdateTable. For any other operation nothing is added to the log
                        // context, so the save below writes nothing.
                        if (entry.Operation == DomainOperation.Delete)
                        {
                            EntityMan.DeleteTable(ObjectContext, currentMd_Entity);
                            UserLogMan.AddLog("MD_Entity", currentMd_Entity.Name, log, (int)DomainOperation.Delete);
                        }
                        else if (entry.Operation == DomainOperation.Insert || entry.Operation == DomainOperation.Update)
                        {
                            EntityMan.UpdateTable(ObjectContext, currentMd_Entity);
                            // The operation enum is cast to int to serve as the log's operation
                            // code.
                            UserLogMan.AddLog("MD_Entity", currentMd_Entity.Name, log, (int)entry.Operation);
                        }

                        log.SaveChanges();
                    }
                    else if (entry.Entity is MD_EntityGroup)
                    {
                        Entities log = new Entities();
                        // Groups are logged for every operation kind, with no call to EntityMan.
                        UserLogMan.AddLog("MD_EntityGroup", ((MD_EntityGroup)entry.Entity).Name, log, (int)entry.Operation);
                        log.SaveChanges();
                    }
                }

                ts.Complete();

                return needMove;
            }
        }

        public IQueryable<MD_Entity> GetMD_Entity()
        {
            return this.ObjectContext.MD_Entity;
        }

        /// <summary>
        /// Same set as GetMD_Entity but ordered by ID.
        /// </summary>
        public IQueryable<MD_Entity> GetMD_Entities()
        {
            return this.ObjectContext.MD_Entity.OrderBy(e => e.ID);
        }

        public IQueryable<MD_Entity> GetMD_BusiEntity()
        {
            // Excludes system entities and those whose EntityType is 1, the value
            // GetAssistantEntity selects.
            return this.ObjectContext.MD_Entity.Where(e => e.EntityType != 1 && !e.IsSystem);
        }

        public IEnumerable<MD_Entity> GetMD_TreeEntity()
        {
            // Raw SQL returns the entity with ID 20, plus any non-system entity whose EntityType
            // is not 1 and that has a ParentID column with DataType 0 or above 10. ToList runs the
            // query immediately.
            return this.ObjectContext.ExecuteStoreQuery<MD_Entity>(
                "select * from MD_Entity m where m.ID=20 or (m.IsSystem=0 and m.EntityType != 1 and exists(select ID from MD_EntityColumns where EntityID=m.ID and FieldName='ParentID' and (DataType=0 or DataType > 10)))").ToList();
        }

        public IQueryable<MD_Entity> GetAssistantEntity(int groupId)
        {
            return this.ObjectContext.MD_Entity.Where(e => e.EntityType == 1 && e.ADGroupID == groupId);
        }

        public IQueryable<MD_Entity> GetBaseDataEntity()
        {
            // Include eager-loads each entity's columns in the same query.
            return this.ObjectContext.MD_Entity.Include("MD_EntityColumns").Where(e => e.EntityType == 2);
        }

        public IQueryable<MD_Entity> GetMD_EntityByID(int entityId)
        {
            return this.ObjectContext.MD_Entity.Where(e => e.ID == entityId);
        }

        public IQueryable<MD_Entity> GetMD_EntityByTableName(string tableName)
        {
            return this.ObjectContext.MD_Entity.Where(e => e.TableName == tableName);
        }

        public IEnumerable<MD_Entity> GetMD_EntityByParentID(int parentEntityId)
        {
            return EntityMan.GetChildEntities(this.ObjectContext, parentEntityId);
        }


        public IQueryable<MD_Entity> GetMD_EntityByGroupID(int groupId)
        {
            return this.ObjectContext.MD_Entity.Where(e => e.EntityGroupID == groupId);
        }

        public void InsertMD_Entity(MD_Entity mD_Entity)
        {
            // Name and TableName must not be null, or Trim throws before anything is staged.
            mD_Entity.Name = mD_Entity.Name.Trim();
            mD_Entity.TableName = mD_Entity.TableName.Trim();
            // An entity already tracked by the context is switched to Added; a detached one is
            // added to the set.
            if ((mD_Entity.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(mD_Entity, EntityState.Added);
            }
            else
            {
                this.ObjectContext.MD_Entity.AddObject(mD_Entity);
            }
        }

        public void UpdateMD_Entity(MD_Entity currentMD_Entity)
        {
            currentMD_Entity.Name = currentMD_Entity.Name.Trim();
            currentMD_Entity.TableName = currentMD_Entity.TableName.Trim();
            // The client's original values from the change set let Entity Framework find the
            // changed properties.
            this.ObjectContext.MD_Entity.AttachAsModified(currentMD_Entity, this.ChangeSet.GetOriginal(currentMD_Entity));
        }

        public void DeleteMD_Entity(MD_Entity mD_Entity)
        {
            // DeleteObject needs a tracked object, so a detached entity is attached first.
            if ((mD_Entity.EntityState == EntityState.Detached))
            {
                this.ObjectContext.MD_Entity.Attach(mD_Entity);
            }
            this.ObjectContext.MD_Entity.DeleteObject(mD_Entity);
        }

        public IQueryable<MD_EntityColumns> GetMD_EntityColumns(int entityId)
        {
            // Columns come back with their parent entity loaded and sorted by FieldOrder.
            return this.ObjectContext.MD_EntityColumns.Include("MD_Entity").Where(c => c.EntityID == entityId).OrderBy(c => c.FieldOrder);
        }

        public IQueryable<MD_EntityColumns> GetMD_EntityColumnsByTableName(string tableName)
        {
            return this.ObjectContext.MD_EntityColumns.Where(c => c.MD_Entity.TableName == tableName).OrderBy(c => c.FieldOrder);
        }

        public IQueryable<MD_EntityColumns> GetMD_EntityJHColumns(int entityId)
        {
            // Only columns whose DataType is 71.
            return this.ObjectContext.MD_EntityColumns.Where(c => c.EntityID == entityId && c.DataType == 71);
        }

        public void InsertMD_EntityColumns(MD_EntityColumns mD_EntityColumns)
        {
            // Name and FieldName must be non-null for Trim; the staging logic matches
            // InsertMD_Entity.
            mD_EntityColumns.Name = mD_EntityColumns.Name.Trim();
            mD_EntityColumns.FieldName = mD_EntityColumns.FieldName.Trim();
            if ((mD_EntityColumns.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(mD_EntityColumns, EntityState.Added);
            }
            else
            {
                this.ObjectContext.MD_EntityColumns.AddObject(mD_EntityColumns);
            }
        }

        public void UpdateMD_EntityColumns(MD_EntityColumns currentMD_EntityColumns)
        {
            currentMD_EntityColumns.Name = currentMD_EntityColumns.Name.Trim();
            currentMD_EntityColumns.FieldName = currentMD_EntityColumns.FieldName.Trim();
            this.ObjectContext.MD_EntityColumns.AttachAsModified(currentMD_EntityColumns, this.ChangeSet.GetOriginal(currentMD_EntityColumns));
        }

        public void DeleteMD_EntityColumns(MD_EntityColumns mD_EntityColumns)
        {
            if ((mD_EntityColumns.EntityState == EntityState.Detached))
            {
                this.ObjectContext.MD_EntityColumns.Attach(mD_EntityColumns);
            }
            this.ObjectContext.MD_EntityColumns.DeleteObject(mD_EntityColumns);
        }


        public IQueryable<MD_EntityGroup> GetMD_EntityGroup()
        {
            // Hides system groups from the client.
            return this.ObjectContext.MD_EntityGroup.Where(g => !g.IsSystem);
        }

        public void InsertMD_EntityGroup(MD_EntityGroup mD_EntityGroup)
        {
            if ((mD_EntityGroup.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(mD_EntityGroup, EntityState.Added);
            }
            else
            {
                this.ObjectContext.MD_EntityGroup.AddObject(mD_EntityGroup);
            }
        }

        public void UpdateMD_EntityGroup(MD_EntityGroup currentMD_EntityGroup)
        {
            this.ObjectContext.MD_EntityGroup.AttachAsModified(currentMD_EntityGroup, this.ChangeSet.GetOriginal(currentMD_EntityGroup));
        }

        public void DeleteMD_EntityGroup(MD_EntityGroup mD_EntityGroup)
        {
            if ((mD_EntityGroup.EntityState == EntityState.Detached))
            {
                this.ObjectContext.MD_EntityGroup.Attach(mD_EntityGroup);
            }
            this.ObjectContext.MD_EntityGroup.DeleteObject(mD_EntityGroup);
        }

        /// <summary>
        /// 导出实体
        /// </summary>
        public string ExportEntity(int id)
        {
            // Stays null when no entity has the given id.
            string result = null;

            MD_Entity entity = this.ObjectContext.MD_Entity.FirstOrDefault(e => e.ID == id);
            if (entity != null)
            {
                // The array is discarded; enumerating the collection only loads the columns so
                // they are included in the serialized bytes.
                entity.MD_EntityColumns.ToArray();
                result = Convert.ToBase64String(SerializeUtil.Serialize<MD_Entity>(entity));
            }

            return result;
        }

        public string ImportEntity(byte[] data, int groupId)
        {
            string result = null;
            // Deserialization happens before the transaction starts, so malformed data fails
            // without touching the database.
            MD_Entity entity = SerializeUtil.Deserialize<MD_Entity>(data);

            using (TransactionScope ts = new TransactionScope())
            {
                // Fields are copied into a new object rather than adding the deserialized graph.
                // The ID is therefore not reused, the group comes from groupId, and the columns
                // become new rows tied to the new entity through the collection.
                MD_Entity e = new MD_Entity()
                {
                    Name = entity.Name,
                    TableName = entity.TableName,
                    IsSystem = entity.IsSystem,
                    EntityType = entity.EntityType,
                    ADGroupID = entity.ADGroupID,
                    Description = entity.Description,
                    ParentEntityID = entity.ParentEntityID,
                    EntityGroupID = groupId,
                };
                foreach (var f in entity.MD_EntityColumns)
                {
                    e.MD_EntityColumns.Add(new MD_EntityColumns
                    {
                        AllowDuplicate = f.AllowDuplicate,
                        AllowNull = f.AllowNull,
                        DataType = f.DataType,
                        Description = f.Description,
                        FieldLength = f.FieldLength,
                        FieldName = f.FieldName,
                        FieldOrder = f.FieldOrder,
                        FloatLength = f.FloatLength,
                        IsContainer = f.IsContainer,
                        IsKeyCol = f.IsKeyCol,
                        Name = f.Name
                    });
                }
                this.ObjectContext.MD_Entity.AddObject(e);

                // The entity and its columns are saved first inside the scope. The log and table
                // update follow, and all three commit together at Complete.
                this.ObjectContext.SaveChanges();
                Entities log = new Entities();
                UserLogMan.AddLog("MD_Entity", entity.Name, log, (int)DomainOperation.Insert);
                log.SaveChanges();
                EntityMan.UpdateTable(this.ObjectContext, entity);
                // The success message is returned to the client only when every step above has
                // succeeded.
                result = String.Format("导入实体\"{0}\"成功", entity.Name);

                ts.Complete();
            }

            return result;
        }

        /// <summary>
        /// No TransactionScope is used here. Each built entity is staged and passed to UpdateTable,
        /// then one SaveChanges writes all of them.
        /// </summary>
        public void ImportEntityFromTables(int groupId, string connStr, string tables)
        {
            List<MD_Entity> es = EntityMan.BuildEntities(groupId, connStr, tables);

            foreach (var e in es)
            {
                this.ObjectContext.MD_Entity.AddObject(e);
                EntityMan.UpdateTable(this.ObjectContext, e);
            }

            // Only after the loop are the staged entities written; an exception in any UpdateTable
            // call skips this save.
            this.ObjectContext.SaveChanges();
        }
    }
}
