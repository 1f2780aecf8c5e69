using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DAO;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.BPMN.Web.EntityDataModel
{
    /// <summary>
    /// The flow-level part of the workflow engine. A flow instance carries, while the engine runs
    /// it (not stored), the context it was loaded in, the user acting on it and that user's
    /// employee record, the task being handled and the handler's choice; its own steps finish,
    /// reject, suspend and resume it. The activity-level part is FM_Elements/FM_ActivityInstance.
    /// </summary>
    public partial class FM_FlowInstance
    {
        private int? _currentEmpID;

        internal Entities ObjContext { get; set; }

        internal int CurrentUser { get; set; }

        /// <summary>The employee record of the current user (HR_Employee ID, 0 when none).</summary>
        internal int CurrentEmpID
        {
            get
            {
                if (_currentEmpID == null && ObjContext != null)
                {
                    int userId = CurrentUser;
                    _currentEmpID = ObjContext.Sys_User.Where(u => u.ID == userId).Select(u => u.EmpID).FirstOrDefault() ?? 0;
                }
                return _currentEmpID ?? 0;
            }
            set { _currentEmpID = value; }
        }

        /// <summary>The custom action the handler chose (##@@Custom Action@@## in expressions).</summary>
        internal string CustomAction { get; set; }

        /// <summary>The task being handled; the tasks sent while handling it name it as PreTaskID.</summary>
        internal int CurrentTaskID { get; set; }

        /// <summary>How the current task is handled.</summary>
        internal ApproveOperation ApproveOperation { get; set; }

        /// <summary>Tasks forwarded on the current task and not saved yet: the step waits for them too.</summary>
        internal int NewForward { get; set; }

        /// <summary>
        /// Set when a step that holds the flow was started, or a join or wait step still waits:
        /// the flow goes on although nothing may be running after this pass.
        /// </summary>
        internal bool HasFollowingActivityStart { get; set; }

        /// <summary>
        /// The flow has come to its end: open tasks of other branches are withdrawn, attachments
        /// archived "after the flow" are archived, the flow's after-event runs, and a sub-flow hands
        /// on to the step of its parent flow that waits for it.
        /// </summary>
        internal void Finish()
        {
            InstanceStatus = InstanceStatus.Finished;
            UpdateTime = DateTime.Now;
            DeleteOpenTasks(m => true);
            foreach (FM_ActivityInstance ai in FM_ActivityInstance.Where(a => a.FM_Elements.FM_ActivityProperty.Any(p => p.ArchiveOption == (int)ActivityArchiveOption.AfterFlow)).ToList())
            {
                AttachmentMan.AutoArchive(ai, this);
            }
            if (!string.IsNullOrWhiteSpace(FM_Flow.AfterMethodName))
            {
                string msg = TriggerEventHelper.Execute(ObjContext, FM_Flow.AfterMethodName, this) as string;
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    throw new Exception(msg);
                }
            }
            FM_ActivityInstance parentAi = FM_ActivityInstance1.FirstOrDefault(a => a.InstanceStatus == InstanceStatus.Ongoing);
            if (parentAi != null)
            {
                FM_FlowInstance parent = parentAi.FM_FlowInstance;
                parent.ObjContext = ObjContext;
                parent.CurrentUser = CurrentUser;
                parent.CurrentTaskID = CurrentTaskID;
                parentAi.FM_Elements.Finish(parent, parentAi);
                parent.UpdateState();
            }
        }

        /// <summary>The flow is rejected: it stops, and the open tasks other than the current one are withdrawn.</summary>
        internal void Reject()
        {
            InstanceStatus = InstanceStatus.Rejected;
            UpdateTime = DateTime.Now;
            DeleteOpenTasks(m => true);
        }

        /// <summary>
        /// The flow is suspended. With all, its running steps are suspended too (a step suspends
        /// itself before it calls this); a comment is written on the open tasks as the record of it.
        /// </summary>
        internal void Suspend(string comment, bool all)
        {
            InstanceStatus = InstanceStatus.Suspended;
            UpdateTime = DateTime.Now;
            if (all)
            {
                foreach (FM_ActivityInstance ai in FM_ActivityInstance.Where(a => a.InstanceStatus == InstanceStatus.Ongoing))
                {
                    ai.InstanceStatus = InstanceStatus.Suspended;
                }
            }
            if (!string.IsNullOrEmpty(comment))
            {
                foreach (Sys_Message task in Sys_Message.Where(m => m.Type == 1 && !m.IsDealed))
                {
                    task.Comment = comment;
                }
            }
        }

        /// <summary>
        /// The flow goes on. With all, its suspended steps go on too. A step suspended because it
        /// found nobody to send its tasks to needs handlers: newHandlers gives them as
        /// "activityInstanceId\vuserId|userId|\f..."; while one lacks them, nothing is resumed and
        /// the steps are returned as "activityInstanceId\vname\f..." for the user to choose them.
        /// </summary>
        internal string Resume(bool all, string newHandlers)
        {
            if (all)
            {
                var handlers = new Dictionary<int, Hashtable>();
                foreach (string entry in (newHandlers ?? string.Empty).Split(new[] { '\f' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] p = entry.Split('\v');
                    var users = new Hashtable();
                    foreach (string id in p[1].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int userId = int.Parse(id);
                        users[userId] = UserMan.GetUserByUserID(ObjContext, userId)[userId];
                    }
                    handlers[int.Parse(p[0])] = users;
                }
                List<FM_ActivityInstance> suspended = FM_ActivityInstance.Where(a => a.InstanceStatus == InstanceStatus.Suspended).ToList();
                string lacking = string.Concat(suspended.Where(a => !a.Sys_Message.Any(m => m.Type == 1 && !m.IsDealed) && !handlers.ContainsKey(a.ID))
                    .Select(a => string.Format("{0}\v{1}\f", a.ID, a.FM_Elements.Name)));
                if (lacking.Length > 0)
                {
                    return lacking;
                }
                foreach (FM_ActivityInstance ai in suspended)
                {
                    Hashtable users;
                    if (handlers.TryGetValue(ai.ID, out users))
                    {
                        FM_ActivityProperty ap;
                        string subject, content;
                        ai.ReadActivity(this, out ap, out subject, out content);
                        ai.SendSysMessages(this, true, subject, content, ap.Important, ap.SendOuterEmail, ap.AllowRollback, ap.SendSMS, ap.TaskHour, users, 0, true);
                    }
                    ai.InstanceStatus = InstanceStatus.Ongoing;
                }
            }
            InstanceStatus = InstanceStatus.Ongoing;
            UpdateTime = DateTime.Now;
            return string.Empty;
        }

        /// <summary>
        /// Sends the task being handled on to more users as well: they get tasks of the same step,
        /// which waits for them too.
        /// </summary>
        internal void Forward(FM_ActivityInstance ai, IEnumerable<int> userIds)
        {
            var users = new Hashtable();
            foreach (int userId in userIds)
            {
                users[userId] = UserMan.GetUserByUserID(ObjContext, userId)[userId];
            }
            int actors = ai.TotalActors;
            FM_ActivityProperty ap;
            string subject, content;
            ai.ReadActivity(this, out ap, out subject, out content);
            ai.SendSysMessages(this, true, subject, content, ap.Important, ap.SendOuterEmail, ap.AllowRollback, ap.SendSMS, ap.TaskHour, users, 0, true);
            ai.TotalActors = actors + users.Count;
            NewForward = users.Count;
        }

        /// <summary>The flow is terminated: its running and suspended steps stop and its open tasks are withdrawn.</summary>
        internal void Terminate()
        {
            InstanceStatus = InstanceStatus.Terminated;
            foreach (FM_ActivityInstance ai in FM_ActivityInstance.Where(a => a.InstanceStatus == InstanceStatus.Ongoing || a.InstanceStatus == InstanceStatus.Suspended))
            {
                ai.InstanceStatus = InstanceStatus.Terminated;
            }
            DeleteOpenTasks(m => true);
        }

        /// <summary>
        /// After a pass of the engine: a running flow with nothing left running or waiting has come
        /// to its end; the steps running and the people with open tasks are noted on the instance.
        /// </summary>
        internal void UpdateState()
        {
            if (InstanceStatus == InstanceStatus.Ongoing && !HasFollowingActivityStart
                && !FM_ActivityInstance.Any(a => a.InstanceStatus == InstanceStatus.Ongoing || a.InstanceStatus == InstanceStatus.Suspended || a.InstanceStatus == InstanceStatus.Wait))
            {
                Finish();
            }
            List<int> receivers = Sys_Message.Where(m => m.Type == 1 && !m.IsDealed).Select(m => m.Receiver).Distinct().ToList();
            CurExeMan = string.Join(",", ObjContext.Sys_User.Where(u => receivers.Contains(u.ID)).Select(u => u.Name).ToList());
            CurActivities = string.Join(",", FM_ActivityInstance.Where(a => a.InstanceStatus == InstanceStatus.Ongoing || a.InstanceStatus == InstanceStatus.Suspended)
                .Select(a => a.FM_Elements.Name).Distinct());
            UpdateTime = DateTime.Now;
        }

        /// <summary>Withdraws (deletes) the open tasks that match, the task being handled aside.</summary>
        internal void DeleteOpenTasks(Func<Sys_Message, bool> match)
        {
            foreach (Sys_Message task in Sys_Message.Where(m => m.Type == 1 && !m.IsDealed && (m.ID == 0 || m.ID != CurrentTaskID) && match(m)).ToList())
            {
                ObjContext.DeleteObject(task);
            }
        }
    }
}
