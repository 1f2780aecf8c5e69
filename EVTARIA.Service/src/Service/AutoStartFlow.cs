using System;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.Service.Properties;

namespace EVTARIA.Service
{
    /// <summary>
    /// 自动启动流程: the scheduled tasks (Sys_ScheduleTask) start their flow for their owners (the
    /// users, and the users of the roles, of Sys_ScheduleTaskOwner; every user when ForAllUser)
    /// between FromDate and EndDate, when their schedule (Sys_ScheduleSetting) is due. The same
    /// schedules time the data imports (AutoImportData). A schedule reads:
    /// ExeTime (执行时间): "HH:mm", once on each day it runs, from that time on; or "Period N",
    /// every N minutes on the days it runs.
    /// Type (计划类型): 0 daily, 1 weekly, 2 monthly.
    /// InnerType (周期): every how many days, weeks or months (0 and 1: each).
    /// Frequence (生成频率): the days it runs, comma separated: weekly 1-7 (Monday to Sunday),
    /// monthly 1-31; daily schedules don't use it.
    /// </summary>
    class AutoStartFlow
    {
        internal static void StartFlows()
        {
            Entities objContext = new Entities();
            DateTime today = DateTime.Today;
            var tasks = objContext.Sys_ScheduleTask.Include("Sys_ScheduleSetting").Include("Sys_ScheduleTaskOwner")
                .Where(t => !t.Forbidden && t.FromDate <= today && (t.EndDate == null || t.EndDate >= today)).ToList();
            foreach (Sys_ScheduleTask task in tasks)
            {
                Sys_ScheduleSetting schedule = task.Sys_ScheduleSetting;
                if (IsMatchTime(task.LastExeTime, schedule.ExeTime)
                    && CanStart(task.LastExeTime, schedule, false, today, schedule.ExeTime.StartsWith("Period")))
                {
                    foreach (int userId in GetStarters(objContext, task))
                    {
                        FlowUtil.StartFlow(objContext, task.WorkflowID, 0, 0, userId);
                    }
                    task.LastExeTime = DateTime.Now;
                    objContext.SaveChanges();
                }
            }
        }

        /// <summary>Whether the time of day has come: the day's time is reached, or the period has passed since the last run.</summary>
        internal static bool IsMatchTime(DateTime? lastTime, string exeTime)
        {
            DateTime now = DateTime.Now;
            if (exeTime.StartsWith("Period"))
            {
                int minutes;
                // The timer's passes come an Interval apart: half an Interval early is on time.
                return int.TryParse(exeTime.Substring("Period".Length).Trim(' ', ':'), out minutes)
                    && (lastTime == null || now.Subtract(lastTime.Value).TotalMinutes + Settings.Default.Interval / 2.0 >= minutes);
            }
            TimeSpan time;
            return TimeSpan.TryParse(exeTime, out time) && now.TimeOfDay >= time;
        }

        /// <summary>
        /// Whether the schedule runs today: a timed schedule not again on the day it ran; then on the
        /// days its type and Frequence name, in the day, week or month it last ran or once InnerType
        /// of them have passed since. A schedule of another type gives canStart.
        /// </summary>
        internal static bool CanStart(DateTime? lastTime, Sys_ScheduleSetting schedule, bool canStart, DateTime today, bool isPeriod)
        {
            if (!isPeriod && lastTime.HasValue && lastTime.Value.Date == today)
            {
                return false;
            }
            if (schedule.Type < 0 || schedule.Type > 2)
            {
                return canStart;
            }
            if (schedule.Type != 0 && !IsListed(schedule.Frequence, schedule.Type == 1 ? ((int)today.DayOfWeek + 6) % 7 + 1 : today.Day))
            {
                return false;
            }
            if (!lastTime.HasValue)
            {
                return true;
            }
            DateTime last = lastTime.Value.Date;
            int passed = schedule.Type == 0 ? (today - last).Days
                : schedule.Type == 1 ? (Monday(today) - Monday(last)).Days / 7
                : (today.Year - last.Year) * 12 + today.Month - last.Month;
            return passed == 0 || passed >= Math.Max(schedule.InnerType, 1);
        }

        private static DateTime Monday(DateTime day)
        {
            return day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
        }

        private static bool IsListed(string days, int day)
        {
            return (days ?? string.Empty).Split(',').Any(d => d.Trim() == day.ToString());
        }

        private static IEnumerable<int> GetStarters(Entities objContext, Sys_ScheduleTask task)
        {
            if (task.ForAllUser)
            {
                return objContext.Sys_User.Where(u => !u.Forbidden && u.EmpID != null).Select(u => u.ID).ToList();
            }
            List<int> users = task.Sys_ScheduleTaskOwner.Where(o => o.UserID != null).Select(o => o.UserID.Value).ToList();
            List<int> roles = task.Sys_ScheduleTaskOwner.Where(o => o.RoleID != null).Select(o => o.RoleID.Value).ToList();
            users.AddRange(objContext.Sys_UserRole.Where(r => roles.Contains(r.RoleID)).Select(r => r.UserID));
            return users.Distinct().ToList();
        }
    }
}
