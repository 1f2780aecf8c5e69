/*
 * Exposes a WCF RIA domain service over one Entity Framework ObjectContext, with query, insert,
 * update and delete operations for timeout handlers, delegations, flow-business links, profiles,
 * flow, activity and line instances, attachments and messages. The insert, update and delete
 * methods only stage changes on the shared context; the domain service writes them when it
 * persists the submitted change set. The custom operations pass that same context, and mostly the
 * session user's ID from SessionHelper, to FlowUtil, FlowMan, UserMan, UserTaskMan, ProfileMan and
 * CalculateHelper. The flow commands report failures as returned strings instead of throwing, so
 * callers must inspect what they get back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.Transactions;
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.DomainService
{
    public partial class EntityService : LinqToEntitiesDomainService<EntityDataModel.Entities>
    {

        #region FM_TimeoutHandler 方法

        /// <summary>
        /// Stages a new timeout handler for insertion; the row is written only when the change set
        /// is persisted.
        /// </summary>
        public void InsertFM_TimeoutHandler(FM_TimeoutHandler fM_TimeoutHandler)
        {
            // An entity can already be tracked, for example when it came in attached to a related
            // entity. Calling AddObject on it would fail, so its state is switched to Added
            // instead; either path ends with the entity in the Added state.
            if ((fM_TimeoutHandler.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_TimeoutHandler, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_TimeoutHandler.AddObject(fM_TimeoutHandler);
            }
        }

        public void UpdateFM_TimeoutHandler(FM_TimeoutHandler currentFM_TimeoutHandler)
        {
            // Attaches the client's entity together with the original values the client sent in
            // the change set, so only the properties that differ from those originals are marked
            // modified.
            this.ObjectContext.FM_TimeoutHandler.AttachAsModified(currentFM_TimeoutHandler, this.ChangeSet.GetOriginal(currentFM_TimeoutHandler));
        }

        public void DeleteFM_TimeoutHandler(FM_TimeoutHandler fM_TimeoutHandler)
        {
            // DeleteObject only works on an entity the context tracks, so a detached entity is
            // attached first and then marked Deleted.
            if ((fM_TimeoutHandler.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_TimeoutHandler.Attach(fM_TimeoutHandler);
            }
            this.ObjectContext.FM_TimeoutHandler.DeleteObject(fM_TimeoutHandler);
        }

        #endregion

        #region 自定义方法

        public string CheckExpression(string expression)
        {
            // Passes the expression straight to CalculateHelper and returns its string unchanged.
            // This layer gives the result no further meaning.
            return CalculateHelper.CheckExpression(expression);
        }


        /// <summary>
        /// 暂停流程，并记录操作过程
        /// </summary>
        /// <param name="flowInstanceId"></param>
        /// <returns></returns>
        public string SuspendFlow(int flowInstanceId)
        {
            // An empty string means the suspend succeeded. Any exception is caught and its message
            // returned, so a failure never reaches the client as a fault.
            try
            {
                // The session user's ID is passed on so FlowUtil can record who suspended the
                // flow.
                FlowUtil.SuspendFlowByFlowInstanceId(this.ObjectContext, flowInstanceId, SessionHelper.CurrentUser.ID);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 重新运行流程和任务
        /// </summary>
        /// <param name="flowInstanceId"></param>
        /// <returns></returns>
        public string ResumeFlow(int flowInstanceId, int bizId, string newHandlers)
        {
            // Unlike SuspendFlow and TerminateFlow, success returns whatever FlowUtil produces, so
            // failures get an "err:" prefix to set them apart from that result.
            try
            {
                // bizId and newHandlers are passed through untouched, together with the session
                // user's ID.
                return FlowUtil.ResumeFlowByFlowInstanceId(this.ObjectContext, flowInstanceId, SessionHelper.CurrentUser.ID, bizId, newHandlers);
            }
            catch (Exception ex)
            {
                return "err:" + ex.Message;
            }
        }

        /// <summary>
        /// 废弃流程
        /// </summary>
        /// <param name="flowInstanceId"></param>
        /// <returns></returns>
        public string TerminateFlow(int flowInstanceId)
        {
            // Uses the same convention as SuspendFlow: an empty string on success, otherwise the
            // exception message.
            try
            {
                FlowUtil.TerminateFlow(this.ObjectContext, flowInstanceId, SessionHelper.CurrentUser.ID);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #endregion

        #region FM_Delegate 方法

        public IQueryable<FM_Delegate> GetFM_DelegateByDelegator(int delegator)
        {
            // Include eagerly loads each delegation's Sys_User, so the client gets the related
            // user without a second query. Only rows whose Delegator equals the argument are
            // returned.
            return this.ObjectContext.FM_Delegate.Include("Sys_User").Where(d => d.Delegator == delegator);
        }

        public IEnumerable<MyDelegatedEntity> GetFM_DelegateByDelegater(int delegater)
        {
            // The delegator/delegater lookup is done by UserMan; this method only passes the
            // context and the ID.
            return UserMan.GetDelegated(this.ObjectContext, delegater);
        }

        public void InsertFM_Delegate(FM_Delegate fM_Delegate)
        {
            // Uses the same tracked-or-detached insert staging as InsertFM_TimeoutHandler.
            if ((fM_Delegate.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_Delegate, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_Delegate.AddObject(fM_Delegate);
            }
        }

        public void UpdateFM_Delegate(FM_Delegate currentFM_Delegate)
        {
            // Uses the same original-values attach as the other updates.
            this.ObjectContext.FM_Delegate.AttachAsModified(currentFM_Delegate, this.ChangeSet.GetOriginal(currentFM_Delegate));
        }

        public void DeleteFM_Delegate(FM_Delegate fM_Delegate)
        {
            // Attaches the entity before deleting it, as DeleteFM_TimeoutHandler does.
            if ((fM_Delegate.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_Delegate.Attach(fM_Delegate);
            }
            this.ObjectContext.FM_Delegate.DeleteObject(fM_Delegate);
        }

        #endregion

        #region MyApplication 方法
        /// <summary>
        /// 查询我的工作的总数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public int ReadFlowInstanceCount(int type, string condition)
        {
            // Counts for the session user only. How type and condition are read is decided inside
            // FlowMan.
            return FlowMan.ReadFlowInstanceCount(this.ObjectContext, type, condition, SessionHelper.CurrentUser.ID);
        }

        /// <summary>
        /// 获取工作（流程)查询结果
        /// </summary>
        /// <param name="type"></param>
        /// <param name="condition"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IEnumerable<MyApplication> GetFlowInstance(int type, string condition, int pageIndex, int pageSize)
        {
            // Picks the FlowMan query by type: 0 gives the user's own applications, 1 gives
            // instances the user has dealt with, and any other value, including negative ones,
            // gives managed instances.
            if (type == 0)
            {
                return FlowMan.GetMyApplication(this.ObjectContext, condition, SessionHelper.CurrentUser.ID, pageIndex, pageSize);
            }
            else if (type == 1)
            {
                return FlowMan.GetMyDealeadFlowInstances(this.ObjectContext, condition, SessionHelper.CurrentUser.ID, pageIndex, pageSize);
            }
            else
            {
                return FlowMan.GetMyManagedFlowInstances(this.ObjectContext, condition, SessionHelper.CurrentUser.ID, pageIndex, pageSize);
            }
        }

        public IEnumerable<MyDraft> GetMyDrafts()
        {
            // FlowMan is called immediately, but the ascending sort by ID runs only when the
            // client enumerates the result.
            var result = from a in FlowMan.GetMyDrafts(this.ObjectContext, SessionHelper.CurrentUser.ID)
                         orderby a.ID
                         select a;
            return result;

        }

        public IEnumerable<FuncEntity> GetFuncsByUserID(int userId)
        {
            // Unlike most operations here, this takes the user ID as an argument instead of
            // reading the session user.
            return UserMan.GetUserFuncs(this.ObjectContext, userId);
        }

        public void DeleteMyDraft(MyDraft draft)
        {
            // Removal is handled entirely by FlowMan with the service's context.
            FlowMan.DeleteMyDraft(this.ObjectContext, draft);
        }

        public string ReadOrgIdsByUserID()
        {
            // Takes no user argument; UserMan works out which user's organization IDs to return.
            return UserMan.GetUserOrgIDs(this.ObjectContext);
        }
        #endregion

        #region FM_FlowBiz 方法

        public IQueryable<FM_FlowBiz> GetFM_FlowBiz()
        {
            // Returns the whole set unfiltered, so filtering and paging are left to the client's
            // query.
            return this.ObjectContext.FM_FlowBiz;
        }

        public void InsertFM_FlowBiz(FM_FlowBiz fM_FlowBiz)
        {
            if ((fM_FlowBiz.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_FlowBiz, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_FlowBiz.AddObject(fM_FlowBiz);
            }
        }

        public void UpdateFM_FlowBiz(FM_FlowBiz currentFM_FlowBiz)
        {
            this.ObjectContext.FM_FlowBiz.AttachAsModified(currentFM_FlowBiz, this.ChangeSet.GetOriginal(currentFM_FlowBiz));
        }

        public void DeleteFM_FlowBiz(FM_FlowBiz fM_FlowBiz)
        {
            if ((fM_FlowBiz.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_FlowBiz.Attach(fM_FlowBiz);
            }
            this.ObjectContext.FM_FlowBiz.DeleteObject(fM_FlowBiz);
        }

        #endregion

        #region Sys_Profile 方法

        public IQueryable<Sys_Profile> GetSys_ProfileByGroupID(int groupId)
        {
            // Only profiles of the given group that are flagged visible are returned.
            return this.ObjectContext.Sys_Profile.Where(p => p.GroupID == groupId && p.IsVisible);
        }

        public IQueryable<Sys_Profile> GetSys_Profiles(int from, int to)
        {
            // Both bounds are inclusive: from 5 to 8 returns IDs 5, 6, 7 and 8, and from greater
            // than to returns nothing.
            return this.ObjectContext.Sys_Profile.Where(p => p.ID >= from && p.ID <= to);
        }

        public void InsertSys_Profile(Sys_Profile sys_Profile)
        {
            if ((sys_Profile.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_Profile, EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_Profile.AddObject(sys_Profile);
            }
        }

        public void UpdateSys_Profile(Sys_Profile currentSys_Profile)
        {
            // The entity is attached as modified before the hook runs, so ProfileMan sees it
            // tracked in the same context and any changes it stages go out in the same save.
            this.ObjectContext.Sys_Profile.AttachAsModified(currentSys_Profile, this.ChangeSet.GetOriginal(currentSys_Profile));
            ProfileMan.AfterUpdateProfile(this.ObjectContext, currentSys_Profile);
        }

        public void DeleteSys_Profile(Sys_Profile sys_Profile)
        {
            if ((sys_Profile.EntityState == EntityState.Detached))
            {
                this.ObjectContext.Sys_Profile.Attach(sys_Profile);
            }
            this.ObjectContext.Sys_Profile.DeleteObject(sys_Profile);
        }

        #endregion

        #region FM_LineInstance 方法

        public IQueryable<FM_LineInstance> GetFM_LineInstance()
        {
            // Returns the whole set for the client to filter.
            return this.ObjectContext.FM_LineInstance;
        }

        public void InsertFM_LineInstance(FM_LineInstance fM_LineInstance)
        {
            if ((fM_LineInstance.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_LineInstance, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_LineInstance.AddObject(fM_LineInstance);
            }
        }

        public void UpdateFM_LineInstance(FM_LineInstance currentFM_LineInstance)
        {
            this.ObjectContext.FM_LineInstance.AttachAsModified(currentFM_LineInstance, this.ChangeSet.GetOriginal(currentFM_LineInstance));
        }

        public void DeleteFM_LineInstance(FM_LineInstance fM_LineInstance)
        {
            if ((fM_LineInstance.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_LineInstance.Attach(fM_LineInstance);
            }
            this.ObjectContext.FM_LineInstance.DeleteObject(fM_LineInstance);
        }

        #endregion

        #region Sys_ProfileGroup 方法

        public IQueryable<Sys_ProfileGroup> GetSys_ProfileGroup()
        {
            return this.ObjectContext.Sys_ProfileGroup;
        }

        #endregion

        #region AM_Attachment 方法

        public IQueryable<AM_Attachment> GetAM_Attachment(int entityId, int bizId)
        {
            // Both conditions must match, so an attachment is returned only for that entity ID and
            // business record together.
            return this.ObjectContext.AM_Attachment.Where(a => a.EntityID == entityId && a.BizID == bizId);
        }

        public void InsertAM_Attachment(AM_Attachment aM_Attachment)
        {
            if ((aM_Attachment.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(aM_Attachment, EntityState.Added);
            }
            else
            {
                this.ObjectContext.AM_Attachment.AddObject(aM_Attachment);
            }
        }

        public void UpdateAM_Attachment(AM_Attachment currentAM_Attachment)
        {
            this.ObjectContext.AM_Attachment.AttachAsModified(currentAM_Attachment, this.ChangeSet.GetOriginal(currentAM_Attachment));
        }

        public void DeleteAM_Attachment(AM_Attachment aM_Attachment)
        {
            if ((aM_Attachment.EntityState == EntityState.Detached))
            {
                this.ObjectContext.AM_Attachment.Attach(aM_Attachment);
            }
            this.ObjectContext.AM_Attachment.DeleteObject(aM_Attachment);
        }

        public IQueryable<AM_AttachmentContent> GetAM_AttachmentContent()
        {
            return this.ObjectContext.AM_AttachmentContent;
        }

        public void InsertAM_AttachmentContent(AM_AttachmentContent aM_AttachmentContent)
        {
            if ((aM_AttachmentContent.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(aM_AttachmentContent, EntityState.Added);
            }
            else
            {
                this.ObjectContext.AM_AttachmentContent.AddObject(aM_AttachmentContent);
            }
        }

        public void UpdateAM_AttachmentContent(AM_AttachmentContent currentAM_AttachmentContent)
        {
            this.ObjectContext.AM_AttachmentContent.AttachAsModified(currentAM_AttachmentContent, this.ChangeSet.GetOriginal(currentAM_AttachmentContent));
        }

        public void DeleteAM_AttachmentContent(AM_AttachmentContent aM_AttachmentContent)
        {
            if ((aM_AttachmentContent.EntityState == EntityState.Detached))
            {
                this.ObjectContext.AM_AttachmentContent.Attach(aM_AttachmentContent);
            }
            this.ObjectContext.AM_AttachmentContent.DeleteObject(aM_AttachmentContent);
        }

        #endregion

        #region FM_FlowInstance 方法

        public IQueryable<FM_FlowInstance> GetFM_FlowInstanceByID(int id)
        {
            // Loads the flow instance together with its activity and line instances in one query,
            // so the client gets the complete instance graph.
            return this.ObjectContext.FM_FlowInstance.Include("FM_ActivityInstance").Include("FM_LineInstance").Where(f => f.ID == id);
        }

        public void InsertFM_FlowInstance(FM_FlowInstance fM_FlowInstance)
        {
            if ((fM_FlowInstance.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_FlowInstance, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_FlowInstance.AddObject(fM_FlowInstance);
            }
        }

        public void UpdateFM_FlowInstance(FM_FlowInstance currentFM_FlowInstance)
        {
            this.ObjectContext.FM_FlowInstance.AttachAsModified(currentFM_FlowInstance, this.ChangeSet.GetOriginal(currentFM_FlowInstance));
        }

        public void DeleteFM_FlowInstance(FM_FlowInstance fM_FlowInstance)
        {
            if ((fM_FlowInstance.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_FlowInstance.Attach(fM_FlowInstance);
            }
            this.ObjectContext.FM_FlowInstance.DeleteObject(fM_FlowInstance);
        }

        #endregion

        #region FM_ActivityInstance 方法

        public IQueryable<FM_ActivityInstance> GetFM_ActivityInstance()
        {
            // Returns the whole set for the client to filter.
            return this.ObjectContext.FM_ActivityInstance;
        }

        public void InsertFM_ActivityInstance(FM_ActivityInstance fM_ActivityInstance)
        {
            if ((fM_ActivityInstance.EntityState != EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_ActivityInstance, EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_ActivityInstance.AddObject(fM_ActivityInstance);
            }
        }

        public void UpdateFM_ActivityInstance(FM_ActivityInstance currentFM_ActivityInstance)
        {
            this.ObjectContext.FM_ActivityInstance.AttachAsModified(currentFM_ActivityInstance, this.ChangeSet.GetOriginal(currentFM_ActivityInstance));
        }

        public void DeleteFM_ActivityInstance(FM_ActivityInstance fM_ActivityInstance)
        {
            if ((fM_ActivityInstance.EntityState == EntityState.Detached))
            {
                this.ObjectContext.FM_ActivityInstance.Attach(fM_ActivityInstance);
            }
            this.ObjectContext.FM_ActivityInstance.DeleteObject(fM_ActivityInstance);
        }

        #endregion

        #region Sys_Message 方法

        public IQueryable<Sys_Message> GetSys_Message()
        {
            return this.ObjectContext.Sys_Message;
        }


        /// <summary>
        /// 查询任务详细统计
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="condition"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IQueryable<UserTaskDetail> GetUserTaskDetail(int orgId, string condition, int pageIndex, int pageSize)
        {
            // The paging is done by UserTaskMan; AsQueryable only wraps its result so it fits the
            // query method's IQueryable return type.
            return UserTaskMan.QueryTaskDetails(this.ObjectContext, orgId, condition, pageIndex, pageSize).AsQueryable();
        }

        public int ReadUserTaskDetailCount(int orgId, string condition, int pageSize)
        {
            // Returns a count paired with GetUserTaskDetail, with the same orgId and condition, so
            // the client can size its pager.
            return UserTaskMan.QueryTaskDetailsCount(this.ObjectContext, orgId, condition, pageSize);
        }


        public IQueryable<UserTaskSum> GetUserTaskSum(int orgId, string condition, int pageIndex, int pageSize)
        {
            // Summary rows for the organization, paged by UserTaskMan and wrapped like the detail
            // query.
            return UserTaskMan.QueryTaskSum(this.ObjectContext, orgId, condition, pageIndex, pageSize).AsQueryable();
        }

        public int ReadUserTaskSumCount(int orgId, string condition, int pageSize)
        {
            return UserTaskMan.QueryTaskSumCount(this.ObjectContext, orgId, condition, pageSize);
        }

        public IQueryable<Sys_Message> GetSys_MessageByInstanceID(int flowInstanceId)//获得流程的所有消息
        {
            // Only Type 1 messages of the flow instance, oldest first, loaded with both user
            // navigations and the activity instance's FM_Elements.
            return this.ObjectContext.Sys_Message.Include("Sys_User").Include("Sys_User1").Include("FM_ActivityInstance.FM_Elements").Where(m => m.FlowInstanceID == flowInstanceId && m.Type == 1).OrderBy(m => m.SendTime);
        }
        /// <summary>
        /// 根据条件读取任务表中的内容,可以查询以前的表
        /// </summary>
        /// <param name="condition">查询的条件</param>
        /// <param name="d">任务表的年月</param>
        /// <param name="pageIndex">当前页索引（从0开始）</param>
        /// <returns></returns>
        public IQueryable<Sys_Message> GetTasksByCondtion(string condition, DateTime[] d, int pageIndex)
        {
            // Builds one Entity SQL parameter per date, named d1, d2 and so on. Given two dates,
            // d1 is d[0] and d2 is d[1], so the condition text must refer to them as @d1 and @d2.
            // An empty array gives no parameters.
            ObjectParameter[] o = new ObjectParameter[d.Length];
            int i = 0;
            foreach (DateTime a in d)
            {
                o[i] = new ObjectParameter("d" + (i + 1), d[i]);
                i++;
            }
            // The receiver filter is a second Where that is ANDed with the caller's condition, so
            // results are always limited to messages received by the session user.
            int userId = SessionHelper.CurrentUser.ID;
            // The page size is fixed at 25 with newest messages first: pageIndex 0 returns rows 1
            // to 25, and pageIndex 2 skips 50 and returns rows 51 to 75.
            return this.ObjectContext.Sys_Message.Include("Sys_User").Where(condition,o).Where(m => m.Receiver == userId).OrderByDescending(m => m.SendTime).Skip(25*pageIndex).Take(25);
        }
        /// <summary>
        /// 传进条件，读取任务数量
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        public int StaticTaskCountByCondition(string condition, DateTime[] d)
        {
            // Names the parameters exactly as GetTasksByCondtion does, so the same condition
            // string works for both and this count can size that method's 25-row pages.
            ObjectParameter[] o = new ObjectParameter[d.Length];
            int i = 0;
            foreach (DateTime a in d)
            {
                o[i] = new ObjectParameter("d" + (i + 1), d[i]);
                i++;
            }
            int userId = SessionHelper.CurrentUser.ID;
            // Counts in the database, without Include or paging.
            return this.ObjectContext.Sys_Message.Where(condition, o).Where(m => m.Receiver == userId).Count();
        }

        public IQueryable<Sys_Message> GetSys_MessageByActivityInstanceAndFlowInstanceId(int activityInstanceId,int flowInstanceId, int userId)
        {
            // All four conditions must hold: Type 1 messages for that activity instance and flow
            // instance sent to that receiver.
            return this.ObjectContext.Sys_Message.Where(u => u.ActivityInstanceID == activityInstanceId && u.FlowInstanceID==flowInstanceId&&u.Receiver==userId&&u.Type==1);
        }

        public IQueryable<Sys_Message> GetSys_MessageByActivityInstanceId(int activityInstanceId)
        {
            // Returns every Type 1 message of the activity instance, with Sys_User1 loaded.
            return this.ObjectContext.Sys_Message.Include("Sys_User1").Where(u => u.ActivityInstanceID == activityInstanceId && u.Type == 1);
        }

        public void SetMessageReaded(int receiverId)
        {
            // Raw SQL runs at once, outside the change set, and marks all of the receiver's
            // messages read whatever their Type. Sys_Message entities already tracked by this
            // context keep their old IsReaded value.
            base.ObjectContext.ExecuteStoreCommand("update Sys_Message set IsReaded=1 where Receiver=@rid", new System.Data.SqlClient.SqlParameter("@rid", receiverId));
        }

        public IQueryable<Sys_Message> GetSys_MessageByReceiverId(int receiverId)
        {
            // Returns Type 0 messages for the receiver, newest first, capped at the latest 100.
            return this.ObjectContext.Sys_Message.Include("Sys_User").Where(u => u.Receiver == receiverId && u.Type==0).OrderByDescending(u =>u.SendTime).Take(100);
        }

        public IQueryable<Sys_Message> GetSys_MessageReadedByReceiverId(int receiverId,bool isRead)
        {
            // Same as GetSys_MessageByReceiverId but filtered on the read flag, with the same cap
            // of 100.
            return this.ObjectContext.Sys_Message.Include("Sys_User").Where(u => u.Receiver == receiverId && u.Type == 0 && u.IsReaded==isRead).OrderByDescending(u => u.SendTime).Take(100);
        }

        public int StaticSys_MessageUnreadCount(int receiverId)
        {
            // The count runs in the database and has no cap, so it can exceed the 100 rows the
            // list queries return.
            return this.ObjectContext.Sys_Message.Count(u => u.Receiver == receiverId && u.Type == 0 && u.IsReaded==false);
        }


        #endregion
    }
}
