/*
 * Chat-client WCF service that handles login checks, organisation and employee lookups, task and
 * notice counts, presence updates and task details. ConcurrencyMode.Multiple lets calls run in
 * parallel. Most methods therefore use _objContext, which gives each thread its own Entities
 * context, and several pass that context to the static EVTARIA.BPMN.Web.DAO.IMService helpers.
 * Presence rows in sys_userlogstate are written by ValidateUser through ChatMan.SaveUserLogState
 * and by UpdateUserState, and OnlineCount reads them. StaticInfo and GetTaskExInfo pack several
 * values into one string, separated by the character with code 12.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using EVTARIA.BPMN.Web.Contract;
using System.Linq;
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Engine;
using System.Data.Objects.SqlClient;
using System.Data.SqlClient;
using log4net;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Web.Common;

namespace EVTARIA.Service.SocketChat
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class IMService : IIMService
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        public static Entities _objContext
        {
            // Each thread creates its context on first use and keeps it for as long as the thread
            // lives, so parallel calls on different threads never share a context.
            get { return _threadContext ?? (_threadContext = new Entities()); }
        }
        /// <summary>
        /// ThreadStatic is paired with lazy creation in the getter because a field initializer
        /// would only run on the first thread that touched the class.
        /// </summary>
        [ThreadStatic]
        private static Entities _threadContext;
        private static ILog _log = LogManager.GetLogger(typeof(IMService));
        
        public Employee ValidateUser(string userNo,string password,int state,string token)
        {
            try
            {
                using (Entities context = new Entities())
                {
                    // Forbidden accounts are never matched, and FirstOrDefault takes the first
                    // user if several share a Number.
                    Sys_User user = context.Sys_User.FirstOrDefault(u => u.Number == userNo && !u.Forbidden);
                    // The result is null when the user is missing, has no linked employee, or has
                    // a password that does not match. The supplied password is encrypted and
                    // compared byte by byte with the stored value.
                    if (user == null || user.HR_Employee1 == null ||
                        !SecurityHelper.CompareByteArray(user.Password, SecurityHelper.EncryptString(password)))
                    {
                        return null;
                    }
                    // Motion is read before SaveUserLogState runs, so the returned Employee
                    // carries the stored motion; it stays null when the user has no log-state row.
                    string motion = null;
                    if (user.Sys_UserLogState.Count > 0)
                    {
                        motion = user.Sys_UserLogState.First().Motion;
                    }
                    ChatMan.SaveUserLogState(context, user, (EVTARIA.BPMN.Define.Enum.UserLogState)state, token);
                    Employee emp = new Employee()
                    {
                        ID = user.ID,
                        Name = user.HR_Employee1.Name,
                        Gender = user.HR_Employee1.Gender,
                        OrgName = user.HR_Employee1.HR_Organization.Name,
                        PosName = user.HR_Employee1.HR_Position.Name,
                        Photo = user.HR_Employee1.Photo,
                        Motion = motion
                    };
                    return emp;
                }
            }
            catch (Exception ex)
            {
                // The outer exception and any inner exception are logged, then "throw;" rethrows
                // with the stack intact. IncludeExceptionDetailInFaults passes the details on to
                // the client.
                _log.Error(ex.Message, ex);
                if (ex.InnerException != null)
                {
                    _log.Error(ex.InnerException.Message, ex.InnerException);
                }
                throw;
            }
        }

        public IList<Organization> GetOrganizations()
        {
            try
            {
                // IsNull maps the null ParentID of top-level organisations to 0.
                return _objContext.ExecuteStoreQuery<Organization>("select ID,Name,IsNull(ParentID,0) as ParentID from HR_Organization where Forbidden=0").ToList();
            }
            catch (Exception ex)
            {
                _log.Error(ex.Message, ex);
                if (ex.InnerException != null)
                {
                    _log.Error(ex.InnerException.Message, ex.InnerException);
                }
                throw;
            }
        }

        public IList<Employee> GetEmps(int organzationId)
        {
            return EVTARIA.BPMN.Web.DAO.IMService.GetEmps(_objContext, organzationId);
        }

        public IList<Employee> GetEmpByIds(string ids)
        {
            return EVTARIA.BPMN.Web.DAO.IMService.GetEmpByIds(_objContext, ids);
        }


        public IList<Employee> GetEmpsBySearch(string keyword, int curUserId)
        {
           return EVTARIA.BPMN.Web.DAO.IMService.GetEmpsBySearch(_objContext,keyword,curUserId);
        }

        public string StaticInfo(int userId)
        {
            // The filter (Type 1, not dealt with, sent to this receiver) matches GetTasks, so this
            // count agrees with that list apart from its top-20 limit.
            int count = _objContext.Sys_Message.Count(u => u.Receiver == userId && u.Type == 1 && u.IsDealed == false);

            // A notice counts when it is released and inside its date window, and when its scope
            // holds an organisation that dbo.IsBelongToOrg links to the user's employee
            // organisation; GetNotices uses the same filter.
            int notices = _objContext.ExecuteStoreQuery<int>(@"select count(ID) from DM_Notice where IsReleased=1 
 and BeginDate <= GETDATE() and (EndDate is null or EndDate >= GETDATE()) and ID in (
select ns.NoticeID  from DM_NoticeScope ns
  inner join HR_Employee emp on dbo.IsBelongToOrg(emp.Organization,ns.OrgID) = 1
  where emp.[User] = @rid)", new SqlParameter("@rid", userId)).First();
            
            // For example, 3 tasks and 5 notices give "3", the character with code 12, then "5".
            return string.Format("{0}{1}{2}", count, Encoding.ASCII.GetString(new byte[] { 12 }), notices);
        }

        public void UpdateUserState(int userId, int state, string motion)
        {
            // A null motion leaves the stored Motion unchanged. Both branches refresh ActiveTime,
            // which UpdateUserLogState checks for the one-minute timeout.
            if (motion == null)
            {
                _objContext.ExecuteStoreCommand("update sys_userlogstate set State=@s, ActiveTime=getdate() where UserID=@uid", new SqlParameter("@s", state), new SqlParameter("@uid", userId));
            }
            else
            {
                _objContext.ExecuteStoreCommand("update sys_userlogstate set State=@s, Motion=@m, ActiveTime=getdate() where UserID=@uid", new SqlParameter("@s", state), new SqlParameter("@m", motion), new SqlParameter("@uid", userId));
            }
        }


        public IList<ChatRecord> GetChatRecord(int sender, int receiverId, DateTime date)
        {
            return EVTARIA.BPMN.Web.DAO.IMService.GetChatRecord(_objContext, sender, receiverId, date);
        }


        public int OnlineCount()
        {
            // Every row whose State is below 3 counts, whatever its ActiveTime.
            return _objContext.ExecuteStoreQuery<int>("select count(ID) from sys_userlogstate where state<3").First();
        }

        public IList<NumberNameEntity> GetTasks(int receiverId)
        {
            // There is no ORDER BY, so which 20 rows are returned is up to the database. Name is
            // the subject followed by the send time in parentheses, in style 120 (yyyy-mm-dd
            // hh:mi:ss).
            return _objContext.ExecuteStoreQuery<NumberNameEntity>("select top 20 ID,Subject+'('+  CONVERT(varchar(100), SendTime, 120)+')' as Name from sys_message where Type=1 and IsDealed=0 and Receiver=@rid", new SqlParameter("@rid", receiverId)).ToList();
        }

        public IList<NumberNameEntity> GetNotices(int receiverId)
        {
            // This uses the same scope filter as StaticInfo, returning the newest 20 notices by
            // ReleaseTime.
            return _objContext.ExecuteStoreQuery<NumberNameEntity>(@"select top 20 ID,Title+'('+  CONVERT(varchar(100), ReleaseTime, 120)+')' as Name from DM_Notice where IsReleased=1 
 and BeginDate <= GETDATE() and (EndDate is null or EndDate >= GETDATE()) and ID in (
select ns.NoticeID  from DM_NoticeScope ns
  inner join HR_Employee emp on dbo.IsBelongToOrg(emp.Organization,ns.OrgID) = 1
  where emp.[User] = @rid) order by ReleaseTime desc", new SqlParameter("@rid", receiverId)).ToList();
        }

        /// <summary>
        /// 获取用户已发布的流程
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public IList<Flow> GetReleasedFlows(int userId)
        {
            return EVTARIA.BPMN.Web.DAO.IMService.GetReleasedFlows(_objContext, userId);
        }


        public IList<ChatRecord> GetUnreadChatRecord(int receiverId)
        {
            return EVTARIA.BPMN.Web.DAO.IMService.GetUnreadChatRecord(_objContext, receiverId);
        }

        public string GetTaskExInfo(int taskId)
        {
            Sys_Message task = _objContext.Sys_Message.FirstOrDefault(m => m.ID == taskId);
            if (task != null)
            {
                string data = string.Empty;
                // ExtendData must hold at least two fields separated by the character with code
                // 12, and the second must be an integer form id; otherwise indexing or int.Parse
                // throws.
                string[] exData = task.ExtendData.Split((char)12);
                FM_ActivityInstance ai = _objContext.FM_ActivityInstance.Where(i => i.ID == task.ActivityInstanceID).FirstOrDefault();
                if (ai != null)
                {
                    // The result is BizID, separator, form id, separator, form name; for example
                    // "7", sep, "3", sep, "Leave". The BizID field and its separator are left out
                    // when no activity instance is found, so the caller gets one field fewer.
                    data += ai.BizID.ToString() + (char)12;
                }
                int formId = int.Parse(exData[1]);
                data += (formId.ToString() + (char)12);
                FD_Forms form = _objContext.FD_Forms.Where(f => f.ID == formId).FirstOrDefault();
                if (form != null)
                {
                    data += form.Name;
                }
                return data;
            }
            return null;
        }
    }
}
