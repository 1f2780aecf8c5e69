/*
 * For each open type-1 message (a task), recomputes the working hours elapsed since it was sent
 * from calendar and work-time tables and stores them in PassedHour. It then checks the timeout
 * rules attached to the task's activity. When a limit was crossed within the last timer interval,
 * it runs that rule's action: run the flow, reassign the receiver, or send email and SMS
 * reminders. All reads and writes use one context inside one explicit transaction; any exception
 * rolls the transaction back and is rethrown to the caller. The timeout check uses wall-clock time
 * since SendTime, not the computed working hours.
 */
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.Service.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EVTARIA.Service
{
    /// <summary>
    /// 任务超时处理
    /// </summary>
    class TaskTimeoutHandle
    {
        public static void Handle()
        {
            Entities objContext = new Entities();

            DbTransaction dbTransaction = null;
            try
            {
                // Opening the connection by hand keeps it open across every query and the
                // SaveChanges call, so all of them run inside the transaction begun on it.
                objContext.Connection.Open();
                dbTransaction = objContext.Connection.BeginTransaction();

                var tasks = objContext.Sys_Message.Where(m => m.Type == 1 && m.IsDealed == false);
                DateTime now = DateTime.Now;
                foreach (var task in tasks)
                {
                    if (task.EntityState == EntityState.Deleted) continue;   // withdrawn when an earlier task ended its step
                    UpdatePassedTime(task, objContext, now);
                    int activityInstanceId = task.ActivityInstanceID.Value;
                    var activityInstances = objContext.FM_ActivityInstance.Where(a => a.ID == activityInstanceId);
                    // A task with no matching activity instance or property is skipped, but its
                    // PassedHour has already been updated above.
                    if (activityInstances.Count() <= 0)
                    {
                        continue;
                    }
                    int activityId = activityInstances.First().ActivityID;
                    var activityProperties = objContext.FM_ActivityProperty.Where(a => a.ElementID == activityId);
                    if (activityProperties.Count() <= 0)
                    {
                        continue;
                    }
                    int apId = activityProperties.First().ID;
                    var tms = objContext.FM_TaskTimeout.Where(t => t.ActivityPropertyID == apId);
                    // Elapsed time here is plain clock time from SendTime to now, including nights
                    // and days off.
                    DateTime beginTime = task.SendTime;
                    TimeSpan passedTimeSpan = now.Subtract(beginTime);

                    // Every rule on the activity property is checked. The first limit is always
                    // evaluated.
                    foreach (FM_TaskTimeout tm in tms)
                    {
                        TimeoutHandle(objContext, task, passedTimeSpan, tm, 0);
                        if (tm.TimeOut2.HasValue)   // the step dialog saves no second time limit
                            TimeoutHandle(objContext, task, passedTimeSpan, tm, 1);
                    }
                }

                // Changes are saved before the commit so they become part of the transaction.
                objContext.SaveChanges();

                dbTransaction.Commit();

                objContext.Connection.Close();
            }
            catch
            {
                // The transaction is null when the failure happened before it began, for example
                // while opening the connection.
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }

                // Rethrown so the timer tick logs it.
                throw;
            }
        }

        /// <summary>
        /// 更新已经过工时
        /// </summary>
        private static void UpdatePassedTime(Sys_Message task, Entities objContext, DateTime now)
        {
            int? calendarOrgId = null;
            int? wtOrgId = null;
            // Finds the organisations whose work-time and calendar settings apply to the receiver.
            // A null ID means the global rows with a null OrgID are used.
            UserMan.GetCalendarSettingOrgID(objContext, task.Receiver, out wtOrgId, out calendarOrgId);
            var calendars = calendarOrgId == null ? objContext.Sys_Calendar.Where(c => c.OrgID == null) : objContext.Sys_Calendar.Where(c => c.OrgID == calendarOrgId);
            // PassedHour is left unchanged unless both calendar rows and work-time rows exist.
            if (calendars.Count() > 0)
            {
                var wts = wtOrgId == null ? objContext.Sys_WorkTime.Where(t => t.OrgID == null) : objContext.Sys_WorkTime.Where(t => t.OrgID == wtOrgId);
                if (wts.Count() > 0)
                {
                    DateTime sendTime = task.SendTime;
                    double workhours = 0;
                    // Walks one day at a time from the send date to today. sendTime keeps its time
                    // of day after AddDays, so it equals task.SendTime only on the first day.
                    // Example: sent Monday 14:00, now Wednesday 10:00, weekday slots 9–12 and
                    // 13–18. Monday counts 14:00–23:59:59, which is 4 h; Tuesday counts a full 8
                    // h; Wednesday counts 00:00–10:00, which is 1 h. The total is 13.
                    while (sendTime.Date <= now.Date)
                    {
                        if (IsWorkDay(calendars, sendTime))
                        {
                            DayOfWeek weekDay = sendTime.DayOfWeek;
                            // Maps the weekday to the ApplyOn code: 1 for a weekday, 2 for
                            // Saturday, 3 for Sunday.
                            int dayType = weekDay == DayOfWeek.Saturday ? 2 : weekDay == DayOfWeek.Sunday ? 3 : 1;
                            var wtsOfDay = wts.Where(t => t.ApplyOn == dayType);
                            if (sendTime.Date == now.Date)
                            {
                                workhours += GetPartialDayWorkhours(wtsOfDay, sendTime == task.SendTime ? sendTime : sendTime.Date, now);
                            }
                            else
                            {
                                if (sendTime == task.SendTime)
                                {
                                    workhours += GetPartialDayWorkhours(wtsOfDay, sendTime, new DateTime(sendTime.Year, sendTime.Month, sendTime.Day, 23, 59, 59));
                                }
                                else
                                {
                                    workhours += GetOneDayWorkhours(wtsOfDay);
                                }
                            }
                        }

                        sendTime = sendTime.AddDays(1);
                    }

                    task.PassedHour = (decimal)workhours;
                }
            }
        }

        private static bool IsWorkDay(IQueryable<Sys_Calendar> cs, DateTime day)
        {
            // Any calendar row matching the date marks it as a day off; a date counts as a working
            // day only when no row matches.
            return cs.Where(c => c.Year == day.Year && c.Month == day.Month && c.Day == day.Day).Count() == 0;
        }

        /// <summary>
        /// 计算给定时间段中的工作时间
        /// </summary>
        /// <param name="wts">工时制度</param>
        /// <param name="beginTime">要计算的开始时间</param>
        /// <param name="endTime">计算的结束时间</param>
        /// <returns></returns>
        private static double GetPartialDayWorkhours(IQueryable<Sys_WorkTime> wts, DateTime beginTime, DateTime endTime)
        {
            double result = 0;
            foreach (Sys_WorkTime wt in wts)
            {
                // Each slot is placed on beginTime's date, so endTime is expected to fall on the
                // same day.
                DateTime fromTime = new DateTime(beginTime.Year, beginTime.Month, beginTime.Day, wt.BeginTime.Hour, wt.BeginTime.Minute, wt.BeginTime.Second);
                DateTime toTime = new DateTime(beginTime.Year, beginTime.Month, beginTime.Day, wt.EndTime.Hour, wt.EndTime.Minute, wt.EndTime.Second);
                // A slot starting at or after beginTime counts from its start to the earlier of
                // endTime and the slot end. When beginTime falls inside a slot, counting starts at
                // beginTime. Slots that end before beginTime add nothing.
                if (beginTime <= fromTime)
                {
                    if (endTime >= fromTime)
                    {
                        if (endTime > toTime)
                        {
                            result += toTime.Subtract(fromTime).TotalHours;
                        }
                        else
                        {
                            result += endTime.Subtract(fromTime).TotalHours;
                        }
                    }
                }
                else if (beginTime > fromTime && beginTime <= toTime)
                {
                    if (endTime <= toTime)
                    {
                        result += endTime.Subtract(beginTime).TotalHours;
                    }
                    else
                    {
                        result += toTime.Subtract(beginTime).TotalHours;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 计算一天的工时
        /// </summary>
        /// <param name="wts">工时制度</param>
        /// <returns></returns>
        private static double GetOneDayWorkhours(IQueryable<Sys_WorkTime> wts)
        {
            double result = 0;
            foreach (Sys_WorkTime wt in wts)
            {
                // A full day is the sum of every slot's length.
                result += wt.EndTime.Subtract(wt.BeginTime).TotalHours;
            }

            return result;
        }

        private static void TimeoutHandle(Entities objContext, Sys_Message task, TimeSpan ts, FM_TaskTimeout tm, int index)
        {
            // TimeOut values are hours: 2 becomes 120 minutes.
            double timeout = (double)(index == 0 ? tm.TimeOut : tm.TimeOut2.Value) * 60;    // 单位：分钟
            // Fires only when elapsed minutes lie in [timeout, timeout + Interval), so with ticks
            // Interval minutes apart the action runs on a single tick. Example with Interval 5 and
            // a 120-minute limit: 122 minutes fires and 126 does not.
            if (ts.TotalMinutes - timeout >= 0 && ts.TotalMinutes - timeout < Settings.Default.Interval)
            {
                // The index selects the first or second handling type. Values other than 1–3 do
                // nothing.
                switch (index == 0 ? tm.HandleType : tm.HandleType2.Value)
                {
                    case 1:
                        // Calls FlowUtil.RunFlow with the task's ID and current receiver.
                        FlowUtil.RunFlow(objContext, task.ID, task.Receiver, false, null, 0);
                        break;
                    case 2:
                        // Handlers of Type 0 registered for this rule and this limit give the new
                        // receiver. Only the first one is used, and with none the receiver stays
                        // unchanged.
                        var handlers = objContext.FM_TimeoutHandler.Where(th => th.TimeoutID == tm.ID && th.Type == 0 && th.TimeoutType == index);
                        if (handlers.Count() > 0)
                        {
                            int newReceiver = handlers.First().SysUserID;
                            if (newReceiver != task.Receiver)
                            {
                                task.Receiver = newReceiver;
                            }
                        }
                        break;
                    case 3:
                        // All Type 1 handlers for this rule and limit are notified. When none
                        // exist, the task's own receiver is notified instead, using the mail
                        // content that matches the limit.
                        handlers = objContext.FM_TimeoutHandler.Where(th => th.TimeoutID == tm.ID && th.Type == 1 && th.TimeoutType == index);
                        List<int> employeeIDs = new List<int>();
                        if (handlers.Count() > 0)
                        {
                            foreach (var h in handlers)
                            {
                                employeeIDs.Add(h.SysUserID);
                            }
                        }
                        else
                        {
                            employeeIDs.Add(task.Receiver);
                        }

                        CommonHelper.SendEmailAndSMS(objContext, employeeIDs, 1, "工作流任务催办", index == 0 ? tm.MailContent : tm.MailContent2);
                        break;
                }
            }
        }
    }
}
