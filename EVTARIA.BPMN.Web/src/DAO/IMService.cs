/*
 * Static query helpers for an employee directory and chat history, each running raw SQL through
 * the given Entities context and mapping the columns onto Employee or ChatRecord. The employee
 * queries share one join of user, employee, position, organization and optional log state, leave
 * out forbidden users, and report state 3 when a user has no log-state row.
 */
using EVTARIA.BPMN.Web.Contract;
using System;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.Common.ContractEntity;
using System.Collections;
using EVTARIA.Common.ObjectModel;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.InterBase;
using System.Data.SqlClient;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class IMService
    {
        /// <summary>
        /// Returns all the employees of one organization; it is the only employee query that also
        /// selects Photo.
        /// </summary>
        public static IList<Employee> GetEmps(Entities objContext, int organzationId)
        {
            var list = objContext.ExecuteStoreQuery<Employee>(
                    "select u.ID,e.Name,P.Name as PosName, o.Name as OrgName, e.Gender,e.Photo,isnull(l.State,3) as State,l.Motion from sys_user u inner join hr_employee e on u.ID=e.[User] inner join hr_Position p on e.Position=p.ID inner join HR_Organization o on e.Organization=o.ID left join sys_userlogstate l on l.UserID=u.ID where u.Forbidden=0 and e.Organization=@orgid",
                    new SqlParameter("@orgid", organzationId));

            return list.ToList<Employee>();
        }
        /// <summary>
        /// The keyword matches anywhere in the number or the name, so "li" becomes "%li%"; at most
        /// 20 rows are returned and the caller's own user is excluded.
        /// </summary>
        public static IList<Employee> GetEmpsBySearch(Entities objContext, string keyword,int curUserId)
        {
            var list = objContext.ExecuteStoreQuery<Employee>(
                    "select top 20 u.ID,e.Name,P.Name as PosName, o.Name as OrgName,e.Gender,isnull(l.State,3) as State,l.Motion from sys_user u inner join hr_employee e on u.ID=e.[User] inner join hr_Position p on e.Position=p.ID inner join HR_Organization o on e.Organization=o.ID left join sys_userlogstate l on l.UserID=u.ID where u.ID != @cur and u.Forbidden=0 and (e.Number like @kw or e.Name like @kw)",
                    new SqlParameter("@cur", curUserId), new SqlParameter("@kw", "%" + keyword + "%"));

            return list.ToList();
          }
        /// <summary>
        /// Only parts that parse as integers reach the SQL text; for example "'3', 7,x" becomes
        /// "3,7". A null or fully invalid list returns an empty list without querying.
        /// </summary>
        public static IList<Employee> GetEmpByIds(Entities objContext, string ids)
        {
            var idList = new List<string>();
            if (ids != null)
            {
                foreach (var part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim().Trim('\''), out id))
                        idList.Add(id.ToString());
                }
            }
            if (idList.Count == 0)
                return new List<Employee>();

            var list = objContext.ExecuteStoreQuery<Employee>(string.Format(
                    "select u.ID,e.Name,P.Name as PosName, o.Name as OrgName,e.Gender,isnull(l.State,3) as State,l.Motion from sys_user u inner join hr_employee e on u.ID=e.[User] inner join hr_Position p on e.Position=p.ID inner join HR_Organization o on e.Organization=o.ID left join sys_userlogstate l on l.UserID=u.ID where u.Forbidden=0 and u.ID in ({0})",
                    string.Join(",", idList)));

            return list.ToList();


        }
        public static IList<ChatRecord> GetChatRecord(Entities objContext,int sender, int receiverId, DateTime day)
        {
            // The time of day is dropped and the window runs from 00:00:00 to 23:59:59 of that
            // date, covering messages in both directions between the two users.
            DateTime db = new DateTime(day.Year,day.Month, day.Day, 0, 0, 0);
            DateTime de = new DateTime(day.Year, day.Month, day.Day, 23, 59, 59);

            var list = objContext.ExecuteStoreQuery<ChatRecord>(
                    @"select Sender, Receiver, SendTime,Content,IsReaded,ID,BizID,FormID,TaskID,FormName from sys_chatrecord
            where ((Receiver=@s and Sender=@r) or (Receiver=@r and Sender=@s)) and SendTime >=@bd and SendTime <= @ed",
                    new SqlParameter("@s", sender), new SqlParameter("@r", receiverId), new SqlParameter("@bd", db), new SqlParameter("@ed", de));
            return list.ToList();
        }
        public static IList<ChatRecord> GetUnreadChatRecord(Entities objContext, int receiverId)
        {
            // ToList runs the select before the update, so the returned records still carry their
            // unread state; rows are ordered by sender, then by time.
            var list = objContext.ExecuteStoreQuery<ChatRecord>(
                 @"select Sender, Receiver, SendTime,Content,IsReaded,ID,BizID,FormID,TaskID,FormName from sys_chatrecord
            where Receiver=@r and IsReaded=0 order by sender, sendtime" , new SqlParameter("@r", receiverId)).ToList();

            // Marks the same rows read, so a second call returns only messages that arrived in
            // between.
            objContext.ExecuteStoreCommand("update sys_chatrecord set isreaded=1 where Receiver=@r and IsReaded=0 ", new SqlParameter("@r", receiverId));

            return list;
        }
        public static IList<Flow> GetReleasedFlows(Entities objContext, int userId)
        {
            // Delegates to FlowMan with the same context and user.
            return FlowMan.GetReleasedFlow(objContext, userId);


        }
    }
}
