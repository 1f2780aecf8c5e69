/*
 * Exposes RIA domain operations over the Entity Framework context for work reports, form field
 * links, questionnaires with their items, recipients and results, database connections, user
 * groups, chat records, user logs, login states and notices. Most queries return IQueryable built
 * on ObjectContext, so the client's filters and paging compose into SQL before it runs, and
 * several restrict rows to the session's current user ID. Insert, update and delete methods only
 * set entity state in the context; the domain service saves those changes when it persists the
 * submitted change set. A few operations skip change tracking and run raw SQL, and others pass the
 * shared context or connection to helper classes such as QuestionnaireMan, UserMan, AdapterUtil,
 * EntityMan and UserLogMan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Web.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Web;
using System.Collections;
using System.ServiceModel.DomainServices.EntityFramework;
using System.Linq.Expressions;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Define.Enum;

namespace EVTARIA.BPMN.Web.DomainService
{
    public partial class EntityService : LinqToEntitiesDomainService<Entities>
    {
        #region OT_WorkReport 工作日报

        /// <summary>
        /// Returns the work report with this ID, with its OT_DailyReport children eager-loaded so
        /// the client gets them in the same response.
        /// </summary>
        public IQueryable<OT_WorkReport> GetOT_WorkReportById(int id)
        {
            return this.ObjectContext.OT_WorkReport.Include("OT_DailyReport").Where(r => r.ID == id);
        }

        /// <summary>
        /// 获取最近1个月的数据
        /// </summary>
        /// <returns></returns>
        public IQueryable<OT_WorkReport> GetRecentlyOT_WorkReport()
        {
            int uid = SessionHelper.CurrentUser.ID;
            // The cutoff is midnight one month before today; AddMonths clamps the day, so from the
            // 31st of a month it goes back to the last day of a shorter previous month.
            DateTime dt = DateTime.Today.AddMonths(-1);
            // Keeps only the current user's reports that begin on or after the cutoff, newest
            // first, with their daily entries loaded.
            return this.ObjectContext.OT_WorkReport.Include("OT_DailyReport").Where(r => r.UserID == uid && r.BeginDate >= dt).OrderByDescending(r => r.BeginDate);
        }

        /// <summary>
        /// 获取部门下属的有数据的下属周报的日期，用于关系型
        /// </summary>
        /// <returns></returns>
        public IQueryable<NumberNameEntity> GetSubordinateWeekReport(int id, string emp, string beginDate)
        {
            // Passes the shared context and the raw arguments to UserMan, which builds the result;
            // nothing is checked here.
            return UserMan.GetSubordinateWeekReport(this.ObjectContext, id, emp, beginDate);
        }

        /// <summary>
        /// Insert pattern used throughout: an entity the context already tracks is switched to
        /// Added, while a detached one is added to its set; both paths leave it to be inserted when
        /// the change set is saved.
        /// </summary>
        public void InsertOT_WorkReport(OT_WorkReport oT_WorkReport)
        {
            if ((oT_WorkReport.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_WorkReport, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.OT_WorkReport.AddObject(oT_WorkReport);
            }
        }

        public void UpdateOT_WorkReport(OT_WorkReport currentOT_WorkReport)
        {
            // Update pattern used throughout: the client's original copy from the change set is
            // attached along with the current one, so the context can tell which properties
            // changed and build the UPDATE from them.
            this.ObjectContext.OT_WorkReport.AttachAsModified(currentOT_WorkReport, this.ChangeSet.GetOriginal(currentOT_WorkReport));
        }

        /// <summary>
        /// 退回日报，控制无法再修改
        /// </summary>
        /// <param name="id"></param>
        public void RollbackWorkReport(int id)
        {
            // Parameterized, so the ID is never spliced into the SQL text.
            DbParameter idParam = new SqlParameter("@ID", id);
            // Runs at once against the database, outside the change set and its save, and sets
            // status 2 whatever the current status is; an unknown ID updates no rows and raises no
            // error.
            ObjectContext.ExecuteStoreCommand("update OT_WorkReport set status=2 where id=@ID", idParam);
        }

        /// <summary>
        /// Delete pattern used throughout: a tracked entity is just marked Deleted, while a
        /// detached one must be attached first because DeleteObject only works on entities the
        /// context tracks.
        /// </summary>
        public void DeleteOT_WorkReport(OT_WorkReport oT_WorkReport)
        {
            if ((oT_WorkReport.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_WorkReport, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.OT_WorkReport.Attach(oT_WorkReport);
                this.ObjectContext.OT_WorkReport.DeleteObject(oT_WorkReport);
            }
        }
        #endregion

        #region FM_IntegerSettingChild 表单字段关联

        public IQueryable<FM_IntegerSettingChild> GetFM_IntegerSettingChild()
        {
            // Unfiltered; every field link row is exposed to the client.
            return this.ObjectContext.FM_IntegerSettingChild;
        }

        /// <summary>
        /// Same tracked-or-detached insert pattern as work reports.
        /// </summary>
        public void InsertFM_IntegerSettingChild(FM_IntegerSettingChild fM_IntegerSettingChild)
        {
            if ((fM_IntegerSettingChild.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_IntegerSettingChild, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_IntegerSettingChild.AddObject(fM_IntegerSettingChild);
            }
        }

        public void UpdateFM_IntegerSettingChild(FM_IntegerSettingChild currentFM_IntegerSettingChild)
        {
            this.ObjectContext.FM_IntegerSettingChild.AttachAsModified(currentFM_IntegerSettingChild, this.ChangeSet.GetOriginal(currentFM_IntegerSettingChild));
        }

        /// <summary>
        /// Same two-branch delete pattern as work reports.
        /// </summary>
        public void DeleteFM_IntegerSettingChild(FM_IntegerSettingChild fM_IntegerSettingChild)
        {
            if ((fM_IntegerSettingChild.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_IntegerSettingChild, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.FM_IntegerSettingChild.Attach(fM_IntegerSettingChild);
                this.ObjectContext.FM_IntegerSettingChild.DeleteObject(fM_IntegerSettingChild);
            }
        }
        #endregion

        #region OT_Questionnaire 问卷调查

        public IQueryable<OT_Questionnaire> GetOT_Questionnaire()
        {
            // Reads the logged-in user so that only questionnaires this user created are returned.
            int uid = SessionHelper.CurrentUser.ID;
            // Items and recipients are eager-loaded so the editor receives the whole questionnaire
            // in one query.
            return this.ObjectContext.OT_Questionnaire.Include("OT_QuestionnaireItem")
                .Include("OT_QuestionnairePeoples").Where(q => q.Creator == uid);
        }

        public void InsertOT_Questionnaire(OT_Questionnaire oT_Questionnaire)
        {
            if ((oT_Questionnaire.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_Questionnaire, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.OT_Questionnaire.AddObject(oT_Questionnaire);
            }
        }

        public int SendQuestionnaire(int qid, IEnumerable<int> orgs, IEnumerable<int> users, DateTime endTime, bool sendEmail)
        {
            // Passes the questionnaire ID, target organizations and users, end time and email flag
            // to QuestionnaireMan, which does the sending and supplies the returned count or code.
            return QuestionnaireMan.SendQuestionnaire(this.ObjectContext, qid, orgs, users, endTime, sendEmail);
        }

        public void UpdateOT_Questionnaire(OT_Questionnaire currentOT_Questionnaire)
        {
            this.ObjectContext.OT_Questionnaire.AttachAsModified(currentOT_Questionnaire, this.ChangeSet.GetOriginal(currentOT_Questionnaire));
        }

        /// <summary>
        /// Same two-branch delete pattern; deleting the questionnaire does not touch its items or
        /// recipients here.
        /// </summary>
        public void DeleteOT_Questionnaire(OT_Questionnaire oT_Questionnaire)
        {
            if ((oT_Questionnaire.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_Questionnaire, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.OT_Questionnaire.Attach(oT_Questionnaire);
                this.ObjectContext.OT_Questionnaire.DeleteObject(oT_Questionnaire);
            }
        }
        #endregion

        #region OT_QuestionnaireItem 问卷调查明细

        public IQueryable<OT_QuestionnaireItem> GetOT_QuestionnaireItem(int qid)
        {
            // Items of one questionnaire, in no set order; callers that need sequence must sort by
            // SerialNo themselves.
            return this.ObjectContext.OT_QuestionnaireItem.Where(i => i.QID == qid);
        }

        public IEnumerable<StatisticsEntity> GetStatisticQuestionResult(int questionId, int serialNo)
        {
            // Statistics are computed by QuestionnaireMan for one question position (serialNo) of
            // the questionnaire.
            return QuestionnaireMan.StatisticResult(this.ObjectContext, questionId, serialNo);
        }

        /// <summary>
        /// Same tracked-or-detached insert pattern as the other sets.
        /// </summary>
        public void InsertOT_QuestionnaireItem(OT_QuestionnaireItem oT_QuestionnaireItem)
        {
            if ((oT_QuestionnaireItem.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_QuestionnaireItem, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.OT_QuestionnaireItem.AddObject(oT_QuestionnaireItem);
            }
        }

        public void UpdateOT_QuestionnaireItem(OT_QuestionnaireItem currentOT_QuestionnaireItem)
        {
            this.ObjectContext.OT_QuestionnaireItem.AttachAsModified(currentOT_QuestionnaireItem, this.ChangeSet.GetOriginal(currentOT_QuestionnaireItem));
        }

        public void DeleteOT_QuestionnaireItem(OT_QuestionnaireItem oT_QuestionnaireItem)
        {
            if ((oT_QuestionnaireItem.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_QuestionnaireItem, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.OT_QuestionnaireItem.Attach(oT_QuestionnaireItem);
                this.ObjectContext.OT_QuestionnaireItem.DeleteObject(oT_QuestionnaireItem);
            }
        }
        #endregion

        #region OT_QuestionnairePeoples 问卷调查接受人

        /// <summary>
        /// Recipient rows belonging to the current user, i.e. the questionnaires sent to them.
        /// </summary>
        public IQueryable<OT_QuestionnairePeoples> GetOT_QuestionnairePeoples()
        {
            int uid = SessionHelper.CurrentUser.ID;
            // The dotted Include path loads each row's questionnaire and that questionnaire's
            // Sys_User in one query.
            return this.ObjectContext.OT_QuestionnairePeoples.Include("OT_Questionnaire.Sys_User").Where(p => p.UserID == uid);
        }

        public void InsertOT_QuestionnairePeoples(OT_QuestionnairePeoples oT_QuestionnairePeoples)
        {
            if ((oT_QuestionnairePeoples.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_QuestionnairePeoples, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.OT_QuestionnairePeoples.AddObject(oT_QuestionnairePeoples);
            }
        }

        public void UpdateOT_QuestionnairePeoples(OT_QuestionnairePeoples currentOT_QuestionnairePeoples)
        {
            this.ObjectContext.OT_QuestionnairePeoples.AttachAsModified(currentOT_QuestionnairePeoples, this.ChangeSet.GetOriginal(currentOT_QuestionnairePeoples));
        }

        /// <summary>
        /// Same two-branch delete pattern as the other sets.
        /// </summary>
        public void DeleteOT_QuestionnairePeoples(OT_QuestionnairePeoples oT_QuestionnairePeoples)
        {
            if ((oT_QuestionnairePeoples.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_QuestionnairePeoples, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.OT_QuestionnairePeoples.Attach(oT_QuestionnairePeoples);
                this.ObjectContext.OT_QuestionnairePeoples.DeleteObject(oT_QuestionnairePeoples);
            }
        }
        #endregion

        #region OT_QuestionnaireResult 问卷调查结果

        public IQueryable<OT_QuestionnaireResult> GetOT_QuestionnaireResult(int qid, int submiterId)
        {
            // Filters through the item navigation property, so only answers to items of
            // questionnaire qid by this submitter are returned, sorted by the item's SerialNo so
            // answers line up with question order.
            return this.ObjectContext.OT_QuestionnaireResult.Include("OT_QuestionnaireItem").Include("Sys_User")
                .Where(r => r.OT_QuestionnaireItem.QID == qid && r.Submiter == submiterId).OrderBy(r => r.OT_QuestionnaireItem.SerialNo);
        }

        /// <summary>
        /// 查询回答某份问卷的人，因为EntityService是唯一链接到实体数据的，
        /// 所以很多查询以及依赖Include子实体或Include孙实体的查询都放到EntityService上，
        /// 不能在EntityService的关系限制查询性别等实体类上直接限制条件
        /// </summary>
        /// <param name="qid"></param>
        /// <returns></returns>
        public IQueryable<OT_QuestionnaireResult> GetOT_QuestionnaireResults(int qid)
        {
            // Unlike the query above, this filters on the result's own QuestionID column and loads
            // only the answering user, giving every answer to the questionnaire from all
            // submitters.
            return this.ObjectContext.OT_QuestionnaireResult.Include("Sys_User").Where(r => r.QuestionID == qid);
        }

        /// <summary>
        /// Same tracked-or-detached insert pattern as the other sets.
        /// </summary>
        public void InsertOT_QuestionnaireResult(OT_QuestionnaireResult oT_QuestionnaireResult)
        {
            if ((oT_QuestionnaireResult.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_QuestionnaireResult, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.OT_QuestionnaireResult.AddObject(oT_QuestionnaireResult);
            }
        }

        public void UpdateOT_QuestionnaireResult(OT_QuestionnaireResult currentOT_QuestionnaireResult)
        {
            this.ObjectContext.OT_QuestionnaireResult.AttachAsModified(currentOT_QuestionnaireResult, this.ChangeSet.GetOriginal(currentOT_QuestionnaireResult));
        }

        public void DeleteOT_QuestionnaireResult(OT_QuestionnaireResult oT_QuestionnaireResult)
        {
            if ((oT_QuestionnaireResult.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(oT_QuestionnaireResult, System.Data.EntityState.Deleted);
            }
            else
            {
                this.ObjectContext.OT_QuestionnaireResult.Attach(oT_QuestionnaireResult);
                this.ObjectContext.OT_QuestionnaireResult.DeleteObject(oT_QuestionnaireResult);
            }
        }
        #endregion
        
        #region FM_DBConnection 数据连接

        public IQueryable<FM_DBConnection> GetFM_DBConnection()
        {
            // Unfiltered list of every stored connection.
            return this.ObjectContext.FM_DBConnection;
        }

        public IQueryable<FM_DBConnection> GetMSSQLDBConnection()
        {
            // Returns only connections whose DBType is 0.
            return this.ObjectContext.FM_DBConnection.Where(c => c.DBType == 0);
        }

        /// <summary>
        /// 测试数据库连接。
        /// </summary>
        /// <param name="connStr"></param>
        public void TestDBConnection(string connStr)
        {
            // Returns nothing; the caller learns the outcome only through whatever
            // AdapterUtil.TestDBConnection does, such as an exception.
            AdapterUtil.TestDBConnection(connStr);
        }

        /// <summary>
        /// 读取数据库中所有有权访问的表名，用于管理员设置/复制/修改数据实体时，选择映射的表。空数据库连接即读取本系统的实体表。
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        public string ReadTablesFromDB(string connStr)
        {
            // EntityMan reads the table list for the given connection string and returns it as one
            // string.
            return EntityMan.GetTablesFromDB(connStr);
        }

        /// <summary>
        /// 从数据库连接中读取表名，通过数据连接串和表名拷贝对应的表定义。如果sameConnect为true 则从本系统连接中。
        /// </summary>
        /// <param name="connStr"></param>
        /// <param name="sameConnect"></param>
        /// <param name="tableName"></param>
        public string Read3rdTableColumns(string connStr, bool sameConnect, string tableName)
        {
            // When sameConnect is true the service's own context is handed over with the
            // connection string; otherwise null goes in its place and AdapterUtil has only connStr
            // to work from.
            return AdapterUtil.GetTableColumns(connStr, sameConnect ? this.ObjectContext : null, tableName);
        }


        /// <summary>
        /// Same tracked-or-detached insert pattern as the other sets.
        /// </summary>
        public void InsertFM_DBConnection(FM_DBConnection fM_DBConnection)
        {
            if ((fM_DBConnection.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(fM_DBConnection, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.FM_DBConnection.AddObject(fM_DBConnection);
            }
        }

        public void UpdateFM_DBConnection(FM_DBConnection currentFM_DBConnection)
        {
            this.ObjectContext.FM_DBConnection.AttachAsModified(currentFM_DBConnection, this.ChangeSet.GetOriginal(currentFM_DBConnection));
        }

        /// <summary>
        /// Shorter delete form: a detached entity is attached first, then DeleteObject marks it
        /// Deleted; a tracked one skips the attach and gets the same call.
        /// </summary>
        public void DeleteFM_DBConnection(FM_DBConnection fM_DBConnection)
        {
            if ((fM_DBConnection.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.FM_DBConnection.Attach(fM_DBConnection);
            }
            this.ObjectContext.FM_DBConnection.DeleteObject(fM_DBConnection);
        }
        #endregion

        #region AD_Group 用户组

        public IQueryable<AD_Group> GetAD_Group()
        {
            // Unfiltered list of all user groups.
            return this.ObjectContext.AD_Group;
        }

        public void InsertAD_Group(AD_Group aD_Group)
        {
            if ((aD_Group.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(aD_Group, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.AD_Group.AddObject(aD_Group);
            }
        }

        public void UpdateAD_Group(AD_Group currentAD_Group)
        {
            this.ObjectContext.AD_Group.AttachAsModified(currentAD_Group, this.ChangeSet.GetOriginal(currentAD_Group));
        }

        /// <summary>
        /// Same attach-if-detached then DeleteObject form as database connections.
        /// </summary>
        public void DeleteAD_Group(AD_Group aD_Group)
        {
            if ((aD_Group.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.AD_Group.Attach(aD_Group);
            }
            this.ObjectContext.AD_Group.DeleteObject(aD_Group);
        }
        #endregion

        #region Sys_ChatRecord 对话记录

        public IQueryable<Sys_ChatRecord> GetUserUnreadChatRecord()
        {
            // Only unread messages addressed to the logged-in user.
            return this.ObjectContext.Sys_ChatRecord.Where(c => c.Receiver == SessionHelper.CurrentUser.ID
                && c.IsReaded == false).OrderBy(c => c.Sender).OrderBy(c => c.SendTime );
        }

        public IQueryable<Sys_ChatRecord> GetChatRecord(int from, int to, DateTime day)
        {
            // The bounds cover the calendar day of the argument from 00:00:00 to 23:59:59,
            // whatever time of day it carries; a value at 14:30 still yields the whole day.
            DateTime beginDt = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0),
                endDt = new DateTime(day.Year, day.Month, day.Day, 23, 59, 59);
            int uid = SessionHelper.CurrentUser.ID;
            // Worked out in memory and used as a constant in the query: if the current user is
            // neither party, the query matches nothing and an empty result is returned.
            bool isParticipant = (from == uid || to == uid);
            // Matches messages in either direction between the two users on that day, in send
            // order.
            return this.ObjectContext.Sys_ChatRecord.Where(c => isParticipant &&
                (c.Receiver == from && c.Sender == to || c.Sender == from && c.Receiver == to) && c.SendTime >= beginDt && c.SendTime <= endDt).OrderBy(c => c.SendTime);
        }

        /// <summary>
        /// Messages tied to one business record of one form; the two Include paths load both
        /// related users with their employee records, oldest message first.
        /// </summary>
        public IQueryable<Sys_ChatRecord> GetFormChatRecord(int formId, int bizId)
        {
            return this.ObjectContext.Sys_ChatRecord.Include("Sys_User1.HR_Employee1").Include("Sys_User.HR_Employee1")
                .Where(c => c.FormID == formId && c.BizID == bizId).OrderBy(c => c.SendTime);
        }

        /// <summary>
        /// Same tracked-or-detached insert pattern as the other sets.
        /// </summary>
        public void InsertSys_ChatRecord(Sys_ChatRecord sys_ChatRecord)
        {
            if ((sys_ChatRecord.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_ChatRecord, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_ChatRecord.AddObject(sys_ChatRecord);
            }
        }

        public void UpdateSys_ChatRecord(Sys_ChatRecord currentSys_ChatRecord)
        {
            this.ObjectContext.Sys_ChatRecord.AttachAsModified(currentSys_ChatRecord, this.ChangeSet.GetOriginal(currentSys_ChatRecord));
        }

        /// <summary>
        /// Same attach-if-detached then DeleteObject form as database connections.
        /// </summary>
        public void DeleteSys_ChatRecord(Sys_ChatRecord sys_ChatRecord)
        {
            if ((sys_ChatRecord.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_ChatRecord.Attach(sys_ChatRecord);
            }
            this.ObjectContext.Sys_ChatRecord.DeleteObject(sys_ChatRecord);
        }
        #endregion

        #region Sys_UserLog 用户日志

        public IEnumerable<Sys_UserLog> GetSys_UserLog(string condition)
        {
            // UserLogMan runs the query on the raw connection using the condition string; the
            // newest-first sort is applied to what it returns.
            return UserLogMan.GetData(this.ObjectContext.Connection, condition).OrderByDescending(a => a.OccurTime);
        }

        public void InsertSys_UserLog(Sys_UserLog sys_UserLog)
        {
            // The server stamps the time and the requesting host, overwriting any values the
            // client sent.
            sys_UserLog.OccurTime = DateTime.Now;
            // Needs a live ASP.NET request, since it reads HttpContext.Current.
            sys_UserLog.Machine = HttpContext.Current.Request.UserHostName;
            if ((sys_UserLog.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_UserLog, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_UserLog.AddObject(sys_UserLog);
            }
        }
        #endregion

        #region Sys_UserLogState 用户登录状态

        public IQueryable<Sys_UserLogState> GetSys_UserLogState()
        {
            // Unfiltered list of every user's login state.
            return this.ObjectContext.Sys_UserLogState;
        }

        public int OnlineCount()
        {
            // Counts every row whose state is anything other than Offline, so any non-offline
            // state counts as online.
            return this.ObjectContext.Sys_UserLogState.Count(s => s.State != (int)UserLogState.Offline);
        }

        /// <summary>
        /// Same tracked-or-detached insert pattern as the other sets.
        /// </summary>
        public void InsertSys_UserLogState(Sys_UserLogState sys_UserLogState)
        {
            if ((sys_UserLogState.EntityState != System.Data.EntityState.Detached))
            {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(sys_UserLogState, System.Data.EntityState.Added);
            }
            else
            {
                this.ObjectContext.Sys_UserLogState.AddObject(sys_UserLogState);
            }
        }

        public void UpdateSys_UserLogState(Sys_UserLogState currentSys_UserLogState)
        {
            // The replacement happens before AttachAsModified, so the server time is the value
            // compared and saved.
            if (currentSys_UserLogState.ActiveTime.Year == 2000) currentSys_UserLogState.ActiveTime = DateTime.Now;//有时候客户端传递的最后活动时间为2000年
            this.ObjectContext.Sys_UserLogState.AttachAsModified(currentSys_UserLogState, this.ChangeSet.GetOriginal(currentSys_UserLogState));
        }

        /// <summary>
        /// Same attach-if-detached then DeleteObject form as database connections.
        /// </summary>
        public void DeleteSys_UserLogState(Sys_UserLogState sys_UserLogState)
        {
            if ((sys_UserLogState.EntityState == System.Data.EntityState.Detached))
            {
                this.ObjectContext.Sys_UserLogState.Attach(sys_UserLogState);
            }
            this.ObjectContext.Sys_UserLogState.DeleteObject(sys_UserLogState);
        }
        #endregion

        #region DM_Notice 论坛管理
        public IQueryable<DM_Notice> GetDM_Notice()
        {
            // Every notice regardless of release or scope, with its author and each scope's
            // organization, newest created first.
            return this.ObjectContext.DM_Notice.Include("Sys_User").Include("DM_NoticeScope.HR_Organization").OrderByDescending(n=>n.CreateTime);
        }

        /// <summary>
        /// 查询当前用户可以看到的论坛帖子。发布范围包含当前用户
        /// </summary>
        /// <returns></returns>
        public IQueryable<DM_Notice> GetUserDM_Notice()
        {
            // The user ID is passed as a parameter, not concatenated into the SQL.
            DbParameter userId = new SqlParameter("@UserID", SessionHelper.CurrentUser.ID);
            // Raw SQL: the notice must be released, already started, not yet ended (a null EndDate
            // never ends), and have a scope whose organization contains the current user's
            // employee by dbo.IsBelongToOrg; the SQL runs when the result is enumerated, and
            // AsQueryable only wraps it, so later filters run in memory.
            return ObjectContext.ExecuteStoreQuery<DM_Notice>(
                "select * from DM_Notice where IsReleased=1 \r\n and BeginDate <= GETDATE() and (EndDate is null or EndDate >= GETDATE()) and ID in (\r\n" +
                "select ns.NoticeID  from DM_NoticeScope ns\r\n" +
                "  inner join HR_Employee emp on dbo.IsBelongToOrg(emp.Organization,ns.OrgID) = 1\r\n" +
                "  where emp.[User] = @UserID) order by ReleaseTime desc", userId).AsQueryable();
        }
        #endregion
    }
}
