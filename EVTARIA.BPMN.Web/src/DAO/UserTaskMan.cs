/*
 * Reads task-time reports from Sys_Message for employees in an organisation tree, either one row
 * per task or totals per employee, with simple paging. Both queries keep Type 1 messages that have
 * a TaskHour, restrict to organisations where dbo.IsBelongToOrg(o.ID, orgId) returns 1, and splice
 * condition into the WHERE as raw SQL text. Each Count method runs the unpaged query (pageIndex
 * -1) and turns its row count into a page count through CalPageCount.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Web.DAO
{
    public static class UserTaskMan
    {
        internal static int QueryTaskDetailsCount(Entities objContext, int orgId, string condition, int pageSize)
        {
            return Common.CommonHelper.CalPageCount(QueryTaskDetails(objContext, orgId, condition, -1, 0).Count, pageSize);
        }

        internal static List<UserTaskDetail> QueryTaskDetails(Entities objContext, int orgId, string condition, int pageIndex, int pageSize)
        {
            // Paging fetches TOP (pageIndex+1)*pageSize rows and skips earlier pages in memory,
            // e.g. pageIndex 2 and pageSize 10 read 30 rows and keep rows 21 to 30; pageIndex -1
            // drops TOP and returns every row.
            int maxSize = (pageIndex + 1) * pageSize;
            ObjectResult<UserTaskDetail> list = objContext.ExecuteStoreQuery<UserTaskDetail>(String.Format(
@"select {2} m.ID,e.Number + ' - ' + e.Name as Employee,p.Name as PName,o.Number + ' - ' + o.Name as Org,m.Subject,m.SendTime,m.DealedTime,m.TaskHour,m.PassedHour 
from Sys_Message m
inner join HR_Employee e on m.Receiver=e.[User]
inner join HR_Organization o on e.Organization=o.ID
inner join HR_Position p on e.Position=p.ID
where m.Type=1 and m.TaskHour is not null and dbo.IsBelongToOrg(o.ID,{0}) =1 {1}
order by o.Number, e.Number",
                orgId, condition, pageIndex>-1? " top "+ maxSize : ""));
            if (pageIndex > -1)
            {
                return list.Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
            return list.ToList();
        }

        internal static int QueryTaskSumCount(Entities objContext, int orgId, string condition, int pageSize)
        {
            return Common.CommonHelper.CalPageCount(QueryTaskSum(objContext, orgId, condition, -1, 0).Count, pageSize);
        }

        internal static List<UserTaskSum> QueryTaskSum(Entities objContext, int orgId, string condition, int pageIndex, int pageSize)
        {
            // Same paging as QueryTaskDetails over one row per employee; TotalExceeds counts tasks
            // whose PassedHour is set and above TaskHour, and TotalDealedTasks sums IsDealed as an
            // int.
            int maxSize = (pageIndex + 1) * pageSize;
            ObjectResult<UserTaskSum> list = objContext.ExecuteStoreQuery<UserTaskSum>(String.Format(
@"select {2} e.ID, max(e.Number) + ' - ' + max(e.Name) as Employee,max(p.Name) as PName,max(o.Number) + ' - ' + max(o.Name) as Org,
sum(m.TaskHour) as TotalTaskHour, sum(m.PassedHour) as TotalPassedHour, 
COUNT(m.ID) as TotalTasks, sum(convert(int,m.IsDealed)) as TotalDealedTasks,
sum(case when m.TaskHour >= m.PassedHour or  m.PassedHour is null  then 0 else 1 end) as TotalExceeds
from Sys_Message m
inner join HR_Employee e on m.Receiver=e.[User]
inner join HR_Organization o on e.Organization=o.ID
inner join HR_Position p on e.Position=p.ID
where m.Type=1 and m.TaskHour is not null and dbo.IsBelongToOrg(o.ID,{0}) =1 {1}
group by e.ID
order by e.ID", orgId, condition, pageIndex>-1? " top "+ maxSize: ""));
            if (pageIndex > -1)
            {
                return list.Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
            return list.ToList();
        }
    }
}
