/*
 * Exposes the Entities model to clients as a WCF RIA domain service. Most query methods hand back
 * an entity set from the shared ObjectContext, and the Insert, Update and Delete methods stage
 * changes on that same context. The overridden Submit wraps the base submit, a logging call for
 * each entry, a list call and a second SaveChanges in one TransactionScope, so they commit or roll
 * back together. The import and column-reading methods turn uploaded bytes into a DataTable
 * through ExcelUtil and pass it with the context to BaseDataMan. Each instance sets the
 * constructing thread's UI culture from SessionHelper, and OnError writes every reported error to
 * the log.
 */
namespace EVTARIA.BPMN.Web.DomainService
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Hosting;
    using System.ServiceModel.DomainServices.Hosting;
    using System.ServiceModel.DomainServices.Server;
    using System.ServiceModel.DomainServices.EntityFramework;
    using System.Data;
    using Common;
    using EVTARIA.BPMN.Define.Constant;
    using EVTARIA.BPMN.Define.Enum;
    using EVTARIA.BPMN.Web.EntityDataModel;
    using EVTARIA.BPMN.Web.DAO;
    using EVTARIA.BPMN.Web.Common;
    using EVTARIA.BPMN.Web.Tool;
    using EVTARIA.Common;
    using EVTARIA.BPMN.Instance;
    using System.Transactions;
    using System.Web;
    using log4net;
    using EVTARIA.BPMN.DataAccess;
    using EVTARIA.BPMN.Define.Engine;
    using System.Data.Objects;

    // The EnableClientAccess attribute enables client access to the service. 
    [EnableClientAccess()]
    public partial class EntityService : LinqToEntitiesDomainService<EVTARIA.BPMN.Web.EntityDataModel.Entities>
    {
        #region common
        /// <summary>
        /// Shared logger for this type; in the code shown, only OnError writes to it.
        /// </summary>
        private ILog _log = LogManager.GetLogger(typeof(EntityService));


        /// <summary>
        /// Runs once per service instance, so the culture is set on whichever thread builds the
        /// service and stays set on that thread afterwards. UI resource lookups on that thread then
        /// follow SessionHelper.CultureInfo.
        /// </summary>
        public EntityService()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = SessionHelper.CultureInfo;
        }

        /// <summary>
        /// The base handling runs first, and then both the error info and its exception go to the
        /// log.
        /// </summary>
        protected override void OnError(DomainServiceErrorInfo errorInfo)
        {
            base.OnError(errorInfo);
            _log.Error(errorInfo,errorInfo.Error);
        }

        /// <summary>
        /// Returns base.Submit's result unchanged. When that result is false, the logging loop, the
        /// RemoveList call and the extra save are all skipped, and the transaction is left
        /// uncompleted.
        /// </summary>
        public override bool Submit(ChangeSet changeSet)
        {
            // Disposing the scope without Complete rolls back all work enlisted in it. That
            // happens when base.Submit returns false or when any later step throws.
            using (TransactionScope ts = new TransactionScope())
            {
                // The base submit calls the matching Insert, Update or Delete method below for
                // each change-set entry and saves the context, all inside the transaction opened
                // above.
                bool retVal = base.Submit(changeSet);
                if (retVal)
                {
                    // Only the first RM_Columns entry is kept. For example, a change set holding
                    // columns of list 3 and then list 7 leads to a single RemoveList(3) call.
                    RM_Columns col = null;
                    foreach (var entry in changeSet.ChangeSetEntries)
                    {
                        // Called for every entry, whatever its entity type or operation, with the
                        // same context the base submit used.
                        UserLogMan.AddLog(entry, ObjectContext);

                        if (entry.Entity is RM_Columns && col == null)
                        {
                            col = (RM_Columns)entry.Entity;
                        }
                    }

                    if (col != null)
                    {
                        // Runs at most once per submit, and only when at least one entry was an
                        // RM_Columns.
                        CacheUtil.RemoveList(col.ListID);
                    }

                    // Second save that writes whatever the loop left pending on the context,
                    // inside the same transaction. If it throws, the changes from the base submit
                    // roll back with it.
                    ObjectContext.SaveChanges();
                }

                // Complete is the only thing that commits. Without it, disposing the scope
                // discards everything enlisted above.
                if (retVal) ts.Complete();
                return retVal;
            }
        }
        #endregion

        #region import data
        /// <summary>
        /// spliterIndex selects the format. A value of -1 reads Excel with the xlsx flag set to
        /// true, and -2 reads Excel with it set to false. Any other value is passed to ReadTxt as
        /// the separator index. BaseDataMan's string result is returned as is.
        /// </summary>
        public string ImportData(byte[] data, string info, IEnumerable<string> primaryCols, string tableName, int spliterIndex)
        {
            DataTable dt;
            if (spliterIndex == -1 || spliterIndex == -2)
            {
                // The Excel branch drops the final byte, so a 1,024-byte upload reaches ReadExcel
                // as 1,023 bytes. An empty array makes RemoveAt(-1) throw
                // ArgumentOutOfRangeException, and a null array throws in ToList.
                var _data = data.ToList();
                _data.RemoveAt(data.Length - 1);
                // The Upload folder's physical path is resolved through HttpContext.Current, so
                // this branch needs a current HTTP request.
                dt = ExcelUtil.ReadExcel(_data.ToArray(), HttpContext.Current.Server.MapPath("~/Upload"), spliterIndex == -1);
            }
            else
            {
                // The text branch passes the bytes through unchanged, with no trailing byte
                // removed.
                dt = ExcelUtil.ReadTxt(data, spliterIndex);
            }

            // The parsed table, the caller's info string, the key column names and the target
            // table name are handed over together with this service's context.
            return BaseDataMan.ImportData(this.ObjectContext, dt, info, primaryCols, tableName);
        }

        /// <summary>
        /// Trims the final byte as ImportData's Excel branch does, with the same empty and null
        /// failures. The result goes to the BaseDataMan.ImportData overload that takes an
        /// ExcelDataType rather than a table name and key columns.
        /// </summary>
        public string ImportExcel(byte[] data, ExcelDataType type, bool isXlsx)
        {
            var _data = data.ToList();
            _data.RemoveAt(data.Length - 1);

            return BaseDataMan.ImportData(this.ObjectContext, ExcelUtil.ReadExcel(_data.ToArray(), HttpContext.Current.Server.MapPath("~/Upload"), isXlsx), type);
        }
        #endregion

        #region test

        /// <summary>
        /// Reads column names from the raw text bytes, with no byte trimmed.
        /// </summary>
        public IEnumerable<string> ReadTxtFileColumns(byte[] data, int spliterIndex)
        {
            return ExcelUtil.ReadTxtColumns(data, spliterIndex);
        }

        /// <summary>
        /// Trims and reads the bytes the same way as the Excel import path, so the names returned
        /// match the columns that ImportData would see for the same upload and flag.
        /// </summary>
        public IEnumerable<string> ReadExcelFileColumns(byte[] data, bool isXlsx)
        {
            var _data = data.ToList();
            _data.RemoveAt(data.Length - 1);

            var dt = ExcelUtil.ReadExcel(_data.ToArray(), HttpContext.Current.Server.MapPath("~/Upload"), isXlsx);

            // Names are collected in dt.Columns order, and a sheet that yields no columns returns
            // an empty sequence.
            var cols = new List<string>();
            foreach (DataColumn col in dt.Columns)
            {
                cols.Add(col.ColumnName);
            }

            return cols.AsEnumerable<string>();

        }

        /// <summary>
        /// Passes the recipient straight to EmailUtil.TestEamilSetting and returns nothing.
        /// </summary>
        public void TestEmailSetting(string to)
        {
            EmailUtil.TestEamilSetting(to);
        }

        /// <summary>
        /// Passes the recipient straight to SMSUtil.TestSMSSetting.
        /// </summary>
        public void TestSMSSetting(string to)
        {
            SMSUtil.TestSMSSetting(to);
        }

        /// <summary>
        /// Returns AttachmentMan's string for this service's context unchanged.
        /// </summary>
        public string TestFileSetting()
        {
            return AttachmentMan.TestSetting(this.ObjectContext);
        }

        #endregion

        #region FM_WSParam

        /// <summary>
        /// Returns the whole set unfiltered. RIA Services composes the client's query onto this
        /// IQueryable, so the client's filters and paging run as part of the database query.
        /// </summary>
        public IQueryable<FM_WSParam> GetFM_WSParam()
        {
            return this.ObjectContext.FM_WSParam;
        }

        /// <summary>
        /// An entity the context already tracks is switched to Added, while a detached one is added
        /// to the set, which also marks it Added. Either way, the next SaveChanges inserts it. The
        /// other Insert methods in this class follow the same two branches.
        /// </summary>
        public void InsertFM_WSParam(FM_WSParam fM_WSParam)
        {
            if ((fM_WSParam.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_WSParam, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_WSParam.AddObject(fM_WSParam);
            }
        }

        /// <summary>
        /// Attaches the client's current values and compares them with the original copy from the
        /// change set to mark which properties are modified. Every Update method here works this
        /// way.
        /// </summary>
        public void UpdateFM_WSParam(FM_WSParam currentFM_WSParam)
        {
            this.ObjectContext.FM_WSParam.AttachAsModified(currentFM_WSParam, this.ChangeSet.GetOriginal(currentFM_WSParam));
        }

        /// <summary>
        /// A tracked entity is marked Deleted directly. A detached one must be attached first,
        /// because DeleteObject only accepts entities the context tracks. The other Delete methods
        /// repeat this.
        /// </summary>
        public void DeleteFM_WSParam(FM_WSParam fM_WSParam)
        {
            if ((fM_WSParam.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_WSParam, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.FM_WSParam.Attach(fM_WSParam);
                this.ObjectContext.FM_WSParam.DeleteObject(fM_WSParam);
            }
        }
        #endregion

        #region FM_AdapterProp

        /// <summary>
        /// Unfiltered set; the client composes its own query onto it.
        /// </summary>
        public IQueryable<FM_AdapterProp> GetFM_AdapterProp()
        {
            return this.ObjectContext.FM_AdapterProp;
        }

        /// <summary>
        /// Tracked entities go to Added and detached ones are added, as in InsertFM_WSParam.
        /// </summary>
        public void InsertFM_AdapterProp(FM_AdapterProp fM_AdapterProp)
        {
            if ((fM_AdapterProp.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_AdapterProp, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_AdapterProp.AddObject(fM_AdapterProp);
            }
        }

        /// <summary>
        /// Relies on the change set holding the original FM_AdapterProp sent with the submit.
        /// </summary>
        public void UpdateFM_AdapterProp(FM_AdapterProp currentFM_AdapterProp)
        {
            this.ObjectContext.FM_AdapterProp.AttachAsModified(currentFM_AdapterProp, this.ChangeSet.GetOriginal(currentFM_AdapterProp));
        }

        /// <summary>
        /// Attach before DeleteObject is needed for detached entities, which are the usual case on
        /// submit.
        /// </summary>
        public void DeleteFM_AdapterProp(FM_AdapterProp fM_AdapterProp)
        {
            if ((fM_AdapterProp.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_AdapterProp, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.FM_AdapterProp.Attach(fM_AdapterProp);
                this.ObjectContext.FM_AdapterProp.DeleteObject(fM_AdapterProp);
            }
        }
        #endregion

        #region Sys_ScheduleSetting

        /// <summary>
        /// Unfiltered schedule settings, also reachable through the Include in
        /// GetSys_AutoImportData.
        /// </summary>
        public IQueryable<Sys_ScheduleSetting> GetSys_ScheduleSetting()
        {
            return this.ObjectContext.Sys_ScheduleSetting;
        }

        /// <summary>
        /// Same Added-state handling as the other Insert methods.
        /// </summary>
        public void InsertSys_ScheduleSetting(Sys_ScheduleSetting sys_ScheduleSetting)
        {
            if ((sys_ScheduleSetting.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ScheduleSetting, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_ScheduleSetting.AddObject(sys_ScheduleSetting);
            }
        }

        /// <summary>
        /// Marks the modified properties by comparing the entity with the change set's original.
        /// </summary>
        public void UpdateSys_ScheduleSetting(Sys_ScheduleSetting currentSys_ScheduleSetting)
        {
            this.ObjectContext.Sys_ScheduleSetting.AttachAsModified(currentSys_ScheduleSetting, this.ChangeSet.GetOriginal(currentSys_ScheduleSetting));
        }

        /// <summary>
        /// Tracked entities are marked Deleted, and detached ones are attached first so that
        /// DeleteObject can mark them.
        /// </summary>
        public void DeleteSys_ScheduleSetting(Sys_ScheduleSetting sys_ScheduleSetting)
        {
            if ((sys_ScheduleSetting.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ScheduleSetting, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.Sys_ScheduleSetting.Attach(sys_ScheduleSetting);
                this.ObjectContext.Sys_ScheduleSetting.DeleteObject(sys_ScheduleSetting);
            }
        }
        #endregion

        #region RM_FilterRole

        /// <summary>
        /// Unfiltered; any filtering comes from the client's composed query.
        /// </summary>
        public IQueryable<RM_FilterRole> GetRM_FilterRole()
        {
            return this.ObjectContext.RM_FilterRole;
        }

        /// <summary>
        /// Either branch leaves the filter role in the Added state for the next save.
        /// </summary>
        public void InsertRM_FilterRole(RM_FilterRole rM_FilterRole)
        {
            if ((rM_FilterRole.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_FilterRole, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_FilterRole.AddObject(rM_FilterRole);
            }
        }

        /// <summary>
        /// Original values come from this submit's change set.
        /// </summary>
        public void UpdateRM_FilterRole(RM_FilterRole currentRM_FilterRole)
        {
            this.ObjectContext.RM_FilterRole.AttachAsModified(currentRM_FilterRole, this.ChangeSet.GetOriginal(currentRM_FilterRole));
        }

        /// <summary>
        /// Same tracked or detached split as the other Delete methods.
        /// </summary>
        public void DeleteRM_FilterRole(RM_FilterRole rM_FilterRole)
        {
            if ((rM_FilterRole.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_FilterRole, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_FilterRole.Attach(rM_FilterRole);
                this.ObjectContext.RM_FilterRole.DeleteObject(rM_FilterRole);
            }
        }
        #endregion

        #region Sys_AutoImportData

        /// <summary>
        /// Eagerly loads the Sys_ScheduleSetting and Sys_ImportMap navigation paths when the query
        /// runs, instead of leaving them to separate queries.
        /// </summary>
        public IQueryable<Sys_AutoImportData> GetSys_AutoImportData()
        {
            var ret = this.ObjectContext.Sys_AutoImportData.Include("Sys_ScheduleSetting").Include("Sys_ImportMap");
            // UpdateEntityName receives the query and the context before the query is returned.
            // The same query object still goes back, so client composition applies on top of both
            // Includes.
            AutoNumMan.UpdateEntityName(ret, this.ObjectContext);
            return ret;
        }

        /// <summary>
        /// Tracked entities switch to Added, and detached ones are added to the set.
        /// </summary>
        public void InsertSys_AutoImportData(Sys_AutoImportData sys_AutoImportData)
        {
            if ((sys_AutoImportData.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_AutoImportData, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_AutoImportData.AddObject(sys_AutoImportData);
            }
        }

        /// <summary>
        /// The original copy comes from this submit's change set.
        /// </summary>
        public void UpdateSys_AutoImportData(Sys_AutoImportData currentSys_AutoImportData)
        {
            this.ObjectContext.Sys_AutoImportData.AttachAsModified(currentSys_AutoImportData, this.ChangeSet.GetOriginal(currentSys_AutoImportData));
        }

        /// <summary>
        /// Detached entities are attached and then marked for deletion.
        /// </summary>
        public void DeleteSys_AutoImportData(Sys_AutoImportData sys_AutoImportData)
        {
            if ((sys_AutoImportData.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_AutoImportData, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.Sys_AutoImportData.Attach(sys_AutoImportData);
                this.ObjectContext.Sys_AutoImportData.DeleteObject(sys_AutoImportData);
            }
        }
        #endregion

        #region Sys_ImportMap

        /// <summary>
        /// Unfiltered import maps.
        /// </summary>
        public IQueryable<Sys_ImportMap> GetSys_ImportMap()
        {
            return this.ObjectContext.Sys_ImportMap;
        }

        /// <summary>
        /// Same insert rule as the other entity sets.
        /// </summary>
        public void InsertSys_ImportMap(Sys_ImportMap sys_ImportMap)
        {
            if ((sys_ImportMap.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ImportMap, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_ImportMap.AddObject(sys_ImportMap);
            }
        }

        /// <summary>
        /// Only properties that differ from the change set's original are marked modified.
        /// </summary>
        public void UpdateSys_ImportMap(Sys_ImportMap currentSys_ImportMap)
        {
            this.ObjectContext.Sys_ImportMap.AttachAsModified(currentSys_ImportMap, this.ChangeSet.GetOriginal(currentSys_ImportMap));
        }

        /// <summary>
        /// DeleteObject requires the attach in the detached branch.
        /// </summary>
        public void DeleteSys_ImportMap(Sys_ImportMap sys_ImportMap)
        {
            if ((sys_ImportMap.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ImportMap, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.Sys_ImportMap.Attach(sys_ImportMap);
                this.ObjectContext.Sys_ImportMap.DeleteObject(sys_ImportMap);
            }
        }
        #endregion

        #region FD_OfficeBinding

        /// <summary>
        /// Restricted to one form, with each binding's detail rows loaded in the same query. A
        /// formId that has no bindings yields an empty result.
        /// </summary>
        public IQueryable<FD_OfficeBinding> GetFD_OfficeBinding(int formId)
        {
            return this.ObjectContext.FD_OfficeBinding.Include("FD_OfficeBindingDetail").Where(b => b.FormID == formId);
        }

        /// <summary>
        /// Tracked bindings switch to Added, and detached ones are added to the set.
        /// </summary>
        public void InsertFD_OfficeBinding(FD_OfficeBinding fD_OfficeBinding)
        {
            if ((fD_OfficeBinding.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fD_OfficeBinding, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FD_OfficeBinding.AddObject(fD_OfficeBinding);
            }
        }

        /// <summary>
        /// Updates the binding row only; its detail rows go through UpdateFD_OfficeBindingDetail as
        /// separate entries.
        /// </summary>
        public void UpdateFD_OfficeBinding(FD_OfficeBinding currentFD_OfficeBinding)
        {
            this.ObjectContext.FD_OfficeBinding.AttachAsModified(currentFD_OfficeBinding, this.ChangeSet.GetOriginal(currentFD_OfficeBinding));
        }

        /// <summary>
        /// Detached bindings are attached before DeleteObject.
        /// </summary>
        public void DeleteFD_OfficeBinding(FD_OfficeBinding fD_OfficeBinding)
        {
            if ((fD_OfficeBinding.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fD_OfficeBinding, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.FD_OfficeBinding.Attach(fD_OfficeBinding);
                this.ObjectContext.FD_OfficeBinding.DeleteObject(fD_OfficeBinding);
            }
        }
        #endregion

        #region FD_OfficeBindingDetail

        /// <summary>
        /// Returns details of every form, unfiltered, unlike the form-scoped binding query.
        /// </summary>
        public IQueryable<FD_OfficeBindingDetail> GetFD_OfficeBindingDetail()
        {
            return this.ObjectContext.FD_OfficeBindingDetail;
        }

        /// <summary>
        /// Same Added-state handling as the other Insert methods.
        /// </summary>
        public void InsertFD_OfficeBindingDetail(FD_OfficeBindingDetail fD_OfficeBindingDetail)
        {
            if ((fD_OfficeBindingDetail.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fD_OfficeBindingDetail, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FD_OfficeBindingDetail.AddObject(fD_OfficeBindingDetail);
            }
        }

        /// <summary>
        /// Marks modified properties against the change set's original.
        /// </summary>
        public void UpdateFD_OfficeBindingDetail(FD_OfficeBindingDetail currentFD_OfficeBindingDetail)
        {
            this.ObjectContext.FD_OfficeBindingDetail.AttachAsModified(currentFD_OfficeBindingDetail, this.ChangeSet.GetOriginal(currentFD_OfficeBindingDetail));
        }

        /// <summary>
        /// Follows the tracked or detached delete split.
        /// </summary>
        public void DeleteFD_OfficeBindingDetail(FD_OfficeBindingDetail fD_OfficeBindingDetail)
        {
            if ((fD_OfficeBindingDetail.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fD_OfficeBindingDetail, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.FD_OfficeBindingDetail.Attach(fD_OfficeBindingDetail);
                this.ObjectContext.FD_OfficeBindingDetail.DeleteObject(fD_OfficeBindingDetail);
            }
        }
        #endregion

        #region RM_FilterItem

        /// <summary>
        /// Unfiltered filter items.
        /// </summary>
        public IQueryable<RM_FilterItem> GetRM_FilterItem()
        {
            return this.ObjectContext.RM_FilterItem;
        }

        /// <summary>
        /// Either branch queues the item for insertion.
        /// </summary>
        public void InsertRM_FilterItem(RM_FilterItem rM_FilterItem)
        {
            if ((rM_FilterItem.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_FilterItem, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_FilterItem.AddObject(rM_FilterItem);
            }
        }

        /// <summary>
        /// The original copy comes from the current change set.
        /// </summary>
        public void UpdateRM_FilterItem(RM_FilterItem currentRM_FilterItem)
        {
            this.ObjectContext.RM_FilterItem.AttachAsModified(currentRM_FilterItem, this.ChangeSet.GetOriginal(currentRM_FilterItem));
        }

        /// <summary>
        /// Detached items are attached first so that DeleteObject accepts them.
        /// </summary>
        public void DeleteRM_FilterItem(RM_FilterItem rM_FilterItem)
        {
            if ((rM_FilterItem.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_FilterItem, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_FilterItem.Attach(rM_FilterItem);
                this.ObjectContext.RM_FilterItem.DeleteObject(rM_FilterItem);
            }
        }
        #endregion

        #region Sys_BizSys

        /// <summary>
        /// Returns the whole Sys_BizSys set for the client to query.
        /// </summary>
        public IQueryable<Sys_BizSys> GetSys_BizSys()
        {
            return this.ObjectContext.Sys_BizSys;
        }
        #endregion

        #region RM_ChildList

        /// <summary>
        /// Only child lists of the given list, sorted by LOrder so the client gets them in their
        /// stored order. A listId that has none yields an empty result.
        /// </summary>
        public IQueryable<RM_ChildList> GetRM_ChildListByOwnListID(int listId)
        {
            return this.ObjectContext.RM_ChildList.Where(c => c.ListID == listId).OrderBy(c => c.LOrder);
        }

        /// <summary>
        /// Delegates to ListMan with this service's context. The return type is IEnumerable rather
        /// than IQueryable.
        /// </summary>
        public IEnumerable<RM_ChildList> GetChildListByMainTableName(string mainTableName)
        {
            return ListMan.GetChildListByMainTableName(this.ObjectContext, mainTableName);
        }

        /// <summary>
        /// Tracked child lists switch to Added, and detached ones are added to the set.
        /// </summary>
        public void InsertRM_ChildList(RM_ChildList rM_ChildList)
        {
            if ((rM_ChildList.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_ChildList, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_ChildList.AddObject(rM_ChildList);
            }
        }

        /// <summary>
        /// Modified properties are found by comparing with the change set's original.
        /// </summary>
        public void UpdateRM_ChildList(RM_ChildList currentRM_ChildList)
        {
            this.ObjectContext.RM_ChildList.AttachAsModified(currentRM_ChildList, this.ChangeSet.GetOriginal(currentRM_ChildList));
        }

        /// <summary>
        /// Detached child lists are attached, then deleted.
        /// </summary>
        public void DeleteRM_ChildList(RM_ChildList rM_ChildList)
        {
            if ((rM_ChildList.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_ChildList, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_ChildList.Attach(rM_ChildList);
                this.ObjectContext.RM_ChildList.DeleteObject(rM_ChildList);
            }
        }
        #endregion

        #region RM_ListExFuncs

        /// <summary>
        /// Unfiltered extension-function rows.
        /// </summary>
        public IQueryable<RM_ListExFuncs> GetRM_ListExFuncs()
        {
            return this.ObjectContext.RM_ListExFuncs;
        }

        /// <summary>
        /// Same Added-state rule as the other Insert methods.
        /// </summary>
        public void InsertRM_ListExFuncs(RM_ListExFuncs rM_ListExFuncs)
        {
            if ((rM_ListExFuncs.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_ListExFuncs, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_ListExFuncs.AddObject(rM_ListExFuncs);
            }
        }

        /// <summary>
        /// Uses this submit's original copy for the comparison.
        /// </summary>
        public void UpdateRM_ListExFuncs(RM_ListExFuncs currentRM_ListExFuncs)
        {
            this.ObjectContext.RM_ListExFuncs.AttachAsModified(currentRM_ListExFuncs, this.ChangeSet.GetOriginal(currentRM_ListExFuncs));
        }

        /// <summary>
        /// Attach comes before DeleteObject for detached rows.
        /// </summary>
        public void DeleteRM_ListExFuncs(RM_ListExFuncs rM_ListExFuncs)
        {
            if ((rM_ListExFuncs.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_ListExFuncs, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_ListExFuncs.Attach(rM_ListExFuncs);
                this.ObjectContext.RM_ListExFuncs.DeleteObject(rM_ListExFuncs);
            }
        }
        #endregion

        #region RM_OrderItem

        /// <summary>
        /// Unfiltered order items.
        /// </summary>
        public IQueryable<RM_OrderItem> GetRM_OrderItem()
        {
            return this.ObjectContext.RM_OrderItem;
        }

        /// <summary>
        /// Either branch queues the order item for insertion.
        /// </summary>
        public void InsertRM_OrderItem(RM_OrderItem rM_OrderItem)
        {
            if ((rM_OrderItem.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_OrderItem, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_OrderItem.AddObject(rM_OrderItem);
            }
        }

        /// <summary>
        /// Original values come from the change set.
        /// </summary>
        public void UpdateRM_OrderItem(RM_OrderItem currentRM_OrderItem)
        {
            this.ObjectContext.RM_OrderItem.AttachAsModified(currentRM_OrderItem, this.ChangeSet.GetOriginal(currentRM_OrderItem));
        }

        /// <summary>
        /// Detached order items are attached before they are deleted.
        /// </summary>
        public void DeleteRM_OrderItem(RM_OrderItem rM_OrderItem)
        {
            if ((rM_OrderItem.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_OrderItem, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_OrderItem.Attach(rM_OrderItem);
                this.ObjectContext.RM_OrderItem.DeleteObject(rM_OrderItem);
            }
        }
        #endregion

        #region RM_ListFilter

        /// <summary>
        /// Unfiltered list filters.
        /// </summary>
        public IQueryable<RM_ListFilter> GetRM_ListFilter()
        {
            return this.ObjectContext.RM_ListFilter;
        }

        /// <summary>
        /// Tracked filters switch to Added, and detached ones are added to the set.
        /// </summary>
        public void InsertRM_ListFilter(RM_ListFilter rM_ListFilter)
        {
            if ((rM_ListFilter.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_ListFilter, EntityState.Added);
            }
            else
            {
                this.ObjectContext.RM_ListFilter.AddObject(rM_ListFilter);
            }
        }

        /// <summary>
        /// Marks modified properties against the change set's original.
        /// </summary>
        public void UpdateRM_ListFilter(RM_ListFilter currentRM_ListFilter)
        {
            this.ObjectContext.RM_ListFilter.AttachAsModified(currentRM_ListFilter, this.ChangeSet.GetOriginal(currentRM_ListFilter));
        }

        /// <summary>
        /// Same tracked or detached delete split as above.
        /// </summary>
        public void DeleteRM_ListFilter(RM_ListFilter rM_ListFilter)
        {
            if ((rM_ListFilter.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(rM_ListFilter, EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.RM_ListFilter.Attach(rM_ListFilter);
                this.ObjectContext.RM_ListFilter.DeleteObject(rM_ListFilter);
            }
        }
        #endregion

        #region FM_AdapterMapping

        /// <summary>
        /// Unfiltered adapter mappings.
        /// </summary>
        public IQueryable<FM_AdapterMapping> GetFM_AdapterMapping()
        {
            return this.ObjectContext.FM_AdapterMapping;
        }

        /// <summary>
        /// Either branch queues the mapping for insertion on the next save.
        /// </summary>
        public void InsertFM_AdapterMapping(FM_AdapterMapping fM_AdapterMapping)
        {
            if ((fM_AdapterMapping.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_AdapterMapping, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_AdapterMapping.AddObject(fM_AdapterMapping);
            }
        }

        /// <summary>
        /// The original copy comes from the current change set, as in every other Update method
        /// here.
        /// </summary>
        public void UpdateFM_AdapterMapping(FM_AdapterMapping currentFM_AdapterMapping)
        {
            this.ObjectContext.FM_AdapterMapping.AttachAsModified(currentFM_AdapterMapping, this.ChangeSet.GetOriginal(currentFM_AdapterMapping));
        }
        #endregion
    }
}
