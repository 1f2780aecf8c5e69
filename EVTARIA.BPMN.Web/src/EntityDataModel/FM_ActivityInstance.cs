/*
 * Maps one running step of a workflow instance to an Entity Framework entity and carries the
 * engine logic for that step. Start dispatches on the element type: task and dialog steps compute
 * a subject and content, gather recipients through CollectUserIDs, and write Sys_Message rows in
 * SendSysMessages. Finish asks CanFinish, which weighs open messages against TotalActors, and then
 * runs the dialog after-event or the AutoExec adapter work. Rollback, RollbackTo and Jump start
 * other elements and clear open tasks, matched by the previous-element id kept as the last
 * ExtendData field. Every change is made in the flow instance's object context, and no method here
 * calls SaveChanges.
 */
namespace EVTARIA.BPMN.Web.EntityDataModel
{
    using AppGlobalResources;
    using EVTARIA.BPMN.Define.Enum;
    using EVTARIA.BPMN.Web.Common;
    using EVTARIA.BPMN.Web.Enum;
    using EVTARIA.BPMN.Web.EntityDataModel.OtherEntity;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using EVTARIA.BPMN.Engine;
    using EVTARIA.BPMN.Web.DAO;
    using System.Xml.Serialization;

    /// <summary>
    /// DataContract with IsReference set keeps object identity when serializing, so the many
    /// navigation properties that point back and forth between entities can be written without
    /// duplicating or looping. MetadataType links the nested metadata class to this entity.
    /// </summary>
    [Serializable, EdmEntityType(NamespaceName="EntityModel", Name="FM_ActivityInstance"), MetadataType(typeof(FM_ActivityInstanceMetadata)), DataContract(IsReference=true)]
    public class FM_ActivityInstance : EntityObject
    {
        /// <summary>
        /// Backing fields for the mapped columns. Each one is written only through its property
        /// setter, so the object context's change tracker sees every write, including those made by
        /// CreateFM_ActivityInstance.
        /// </summary>
        private int _ActivityID;
        private int _BizID;
        private int _BuzType;
        private int _EntityID;
        private int _FlowInstanceID;
        private int _ID;
        /// <summary>
        /// Stores the step status as a plain int, which InstanceStatus exposes as the enum.
        /// </summary>
        private int _State;
        private Nullable<int> _SubFlowInstanceID;
        /// <summary>
        /// Number of recipients expected to act on this step. SendSysMessages sets it and CanFinish
        /// divides by it, or compares against it.
        /// </summary>
        private int _TotalActors;
        private DateTime _UpdateTime;
        private int _UpdateUserID;

        /// <summary>
        /// Casts State both ways without a range check. Setting it goes through the State setter,
        /// so change notification still fires. Any int stored in the column comes back as an enum
        /// value, even one with no named member.
        /// </summary>
        public InstanceStatus InstanceStatus
        {
            get
            {
                return (InstanceStatus)this.State;
            }
            set
            {
                this.State = (int)value;
            }
        }

        // Methods
        private void ExecuteEvent(string methodName, FM_FlowInstance fi, FM_ActivityInstance ai)
        {
            // A null, empty or whitespace method name means no event is configured, so no trigger
            // is called.
            if (!string.IsNullOrWhiteSpace(methodName))
            {
                // The trigger returns an error message. A non-empty one is thrown so the calling
                // operation fails.
                string msg = (string)TriggerEventHelper.Execute(fi.ObjContext, methodName, new object[] { fi, ai });
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    // The trigger's text becomes the message of a plain Exception. Callers see it
                    // as a failure of Start or Finish.
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// preElementID is the element the flow arrived from. It ends up as the last ExtendData
        /// field of every message sent here, which DeleteUndealedTask(fi, task) matches later.
        /// Element types other than Task, Dialog, Subflow, and Start in a joint-hearing flow pass
        /// through without doing anything.
        /// </summary>
        internal void Start(FM_FlowInstance fi, int preElementID)
        {
            FM_ActivityProperty property;
            string subject;
            string content;
            // ElementType is stored as an int on the element definition and cast to ActivityType
            // for the branch choices below.
            ActivityType elementType = (ActivityType)this.FM_Elements.ElementType;
            if ((elementType == ActivityType.Task) || (elementType == ActivityType.Dialog))
            {
                // ReadActivity takes the first activity property with First, which throws
                // InvalidOperationException when the element has none. A task or dialog element
                // therefore must have one.
                this.ReadActivity(fi, out property, out subject, out content);
                if (elementType == ActivityType.Dialog)
                {
                    // The before-method runs ahead of task sending, so its exception stops any
                    // tasks from being created.
                    this.ExecuteEvent(property.BeforeMethodName, fi, this);
                }
                // Task elements get only this call. They have no before-method and no copy
                // messages.
                this.SendTask(fi, subject, content, property, preElementID);
                if (elementType == ActivityType.Dialog)
                {
                    // Copy messages go out after the tasks, with mail and rollback off. They are
                    // still sent when SendTask has skipped or suspended this step, because
                    // SendTask returns normally in both cases.
                    this.CCMessage(fi, subject, content, property.Important, false, false, preElementID);
                }
            }
            else if (elementType == ActivityType.Subflow)
            {
                // Links the new subflow to this step, with this flow's ID passed as the parent.
                this.FM_FlowInstance1 = FlowUtil.StartFlow(fi.ObjContext, this.FM_Elements.SubFlowID.Value, 0, 0, fi.CurrentUser, false, new int?(fi.ID));
            }
            else if ((fi.ApproveOperation == ApproveOperation.JointHearing) && (elementType == ActivityType.Start))
            {
                // One text built from the flow's start time, formatted as "yyyy-MM-dd HH:mm", and
                // the flow name serves as both subject and content.
                string title = string.Format(MainResource.FM_ActivityInstance_1, fi.StartTime.ToString("yyyy-MM-dd HH:mm"), fi.FM_Flow.Name);
                // When a joint-hearing flow returns to its start element, a single Type 1 message
                // goes to the starter. Its ExtendData follows the seven-field '\f' layout of
                // SendSysMessages: the flow form id twice, rollback "0", "1", an empty
                // joint-hearing field, "0", and preElementID last. The previous-element cleanup
                // can therefore read it like any other task.
                fi.ObjContext.Sys_Message.AddObject(new Sys_Message
                {
                    FM_ActivityInstance = this,
                    Content = title,
                    Subject = title,
                    FM_FlowInstance = fi,
                    Importance = 1,
                    Receiver = fi.Starter,
                    Sender = fi.CurrentUser,
                    SendTime = DateTime.Now,
                    Type = 1,
                    PreTaskID = new int?(fi.CurrentTaskID),
                    ExtendData = string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{7}", new object[] { fi.FM_Flow.FormID.ToString(), '\f', fi.FM_Flow.FormID.ToString(), '0', '1', string.Empty, '0', preElementID })
                });
            }
        }

        /// <summary>
        /// Both subject and content are expressions evaluated against the flow instance. They are
        /// evaluated in FlowUtil.EntityOjbContext, not in fi.ObjContext.
        /// </summary>
        internal void ReadActivity(FM_FlowInstance fi, out FM_ActivityProperty ap, out string subject, out string content)
        {
            // Only the first activity property of the element is used. First throws if there is
            // none.
            ap = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>();
            // The subject is evaluated even when empty, while the content below checks for blank
            // text first.
            subject = CalculateHelper.GetCalculatedValue(FlowUtil.EntityOjbContext, ap.Subject, fi, false);
            // Joint-hearing flows get a suffix naming this element appended to the mail content.
            content = (string.IsNullOrWhiteSpace(ap.MailContent) ? string.Empty : CalculateHelper.GetCalculatedValue(FlowUtil.EntityOjbContext, ap.MailContent, fi, false)) + this.GetContentFix(fi);
        }

        /// <summary>
        /// Returns an empty string for every approve operation other than JointHearing, so ordinary
        /// flows keep their mail content unchanged.
        /// </summary>
        private string GetContentFix(FM_FlowInstance fi)
        {
            if (fi.ApproveOperation == ApproveOperation.JointHearing)
            {
                // The element name is placed into a resource format string, which is then appended
                // to the content.
                return string.Format(MainResource.FM_ActivityInstance_2, this.FM_Elements.Name);
            }
            return string.Empty;
        }

        /// <summary>
        /// Copy variant. isTask false makes CollectUserIDs read CCPeople, leaves TotalActors
        /// untouched, and writes Type 0 rows. No SMS is sent and no task hour is set.
        /// </summary>
        private void CCMessage(FM_FlowInstance fi, string subject, string content, int importance, bool? sendEmail, bool? allowRollback, int preElementID)
        {
            this.SendSysMessages(fi, false, subject, content, importance, sendEmail, allowRollback, preElementID, false, null);
        }

        /// <summary>
        /// Task variant. Importance, outer mail, rollback permission, SMS and task hours all come
        /// from the step's activity property.
        /// </summary>
        private void SendTask(FM_FlowInstance fi, string subject, string content, FM_ActivityProperty ap, int preElementID)
        {
            this.SendSysMessages(fi, true, subject, content, ap.Important, ap.SendOuterEmail, ap.AllowRollback, preElementID, ap.SendSMS, new int?(ap.TaskHour));
        }

        /// <summary>
        /// Chooses between sending, skipping and suspending. The internal overload below does the
        /// actual writing.
        /// </summary>
        private void SendSysMessages(FM_FlowInstance fi, bool isTask, string subject, string content, int importance, bool? sendEmail, bool? allowRollback, int preElementID, bool sendSMS = false, int? taskHour = new int?())
        {
            // Returns null when the element has no activity property or no people rows. That case
            // is handled like an empty set.
            Hashtable userIds = this.CollectUserIDs(fi, isTask);
            // The element type is read once for the dialog-only decisions below.
            ActivityType elementType = (ActivityType)this.FM_Elements.ElementType;
            if ((userIds != null) && (userIds.Count > 0))
            {
                // A non-empty result means CollectUserIDs found an activity property, so First
                // cannot fail here.
                bool flag = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().SkipWhenSame;
                if (elementType == ActivityType.Dialog)
                {
                    // With SkipWhenSame set, a dialog whose only recipient is the current user is
                    // skipped instead of sent back to that user.
                    if (flag && ((userIds.Count == 1) && userIds.ContainsKey(fi.CurrentUser)))
                    {
                        // The return makes sure no message rows, mail or SMS go out for a skipped
                        // step.
                        this.FM_Elements.Skip(fi, this, new int?(preElementID));
                        return;
                    }
                }
                // SkipWhenSame is passed inverted as notSkipSameDealer. Example: recipients 5 and
                // 8, current user 5, SkipWhenSame on. The overload drops user 5's task and
                // TotalActors ends at 1. With SkipWhenSame off, both users get a task and
                // TotalActors is 2.
                this.SendSysMessages(fi, isTask, subject, content, importance, sendEmail, allowRollback, sendSMS, taskHour, userIds, preElementID, !flag);
            }
            else if (isTask && (elementType == ActivityType.Dialog))
            {
                // A zero TotalActors makes CanFinish treat the step as finished right away.
                // Rollback also reads zero as a step to pass through rather than restart.
                this.TotalActors = 0;
                // A null NoActorHandMode counts as false, so the step is skipped.
                bool? noActorHandMode = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().NoActorHandMode;
                // With no recipients, NoActorHandMode true suspends both this step and the flow so
                // someone can assign it by hand. Otherwise the step is skipped and the flow moves
                // on.
                if ((noActorHandMode.GetValueOrDefault() && noActorHandMode.HasValue))
                {
                    this.InstanceStatus = InstanceStatus.Suspend;
                    fi.InstanceStatus = InstanceStatus.Suspend;
                }
                else
                {
                    this.FM_Elements.Skip(fi, this, new int?(preElementID));
                }
            }
        }

        /// <summary>
        /// Writes one Sys_Message per positive user id, applying delegation for dialog tasks, then
        /// sends mail and SMS to the collected sendIds. Keys of userIds are ints: positive ones are
        /// user accounts and negative ones are form contacts. Values are passed into sendIds
        /// unchanged unless a delegate replaces them.
        /// </summary>
        internal void SendSysMessages(FM_FlowInstance fi, bool isTask, string subject, string content, int importance, bool? sendEmail, bool? allowRollback, bool sendSMS, int? taskHour, Hashtable userIds, int preElementID, bool notSkipSameDealer = false)
        {
            // Stays null for copies and for Task elements, so delegation applies only to dialog
            // tasks.
            DataTable delegaters = null;
            ActivityType elementType = (ActivityType)this.FM_Elements.ElementType;
            if (isTask)
            {
                // TotalActors starts as the full recipient count and is lowered for each skipped
                // current user. CanFinish later measures completion against it.
                this.TotalActors = userIds.Count;
            }
            // The step's own form is used when it has an activity property. Otherwise the flow's
            // form is used.
            int formID = this.FM_Elements.FM_ActivityProperty.Count == 0 ? fi.FM_Flow.FormID : this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().FormID;
            // One timestamp is shared by every message from this call, so recipients of one send
            // have equal SendTime.
            DateTime now = DateTime.Now;
            if (isTask && (elementType == ActivityType.Dialog))
            {
                // Delegations are looked up for the flow definition and group in one query
                // covering all recipients. The query goes through this step's own FM_FlowInstance.
                // FlowDefineID.Value throws if the flow has no definition id.
                delegaters = UserMan.GetDelegaters(this.FM_FlowInstance.ObjContext, this.FM_FlowInstance.FM_Flow.FlowDefineID.Value, this.FM_FlowInstance.FM_Flow.GroupID, userIds);
            }
            // Final mail and SMS recipients, keyed by user id after delegation. Negative
            // form-contact keys are kept as they are.
            Hashtable sendIds = new Hashtable();
            foreach (DictionaryEntry de in userIds)
            {
                int userID = (int)de.Key;
                // Negative keys hold form mobile and e-mail contacts with no user account. They
                // get no message but still go into sendIds, so they are reached by mail or SMS.
                if (userID > 0)
                {
                    // The current user's own task is not created and is not counted in
                    // TotalActors, unless notSkipSameDealer is set, which happens when
                    // SkipWhenSame is off.
                    if (isTask && ((userID == fi.CurrentUser) && !notSkipSameDealer))
                    {
                        this.TotalActors--;
                    }
                    else
                    {
                        // Copied per recipient, so one user's delegation suffix does not carry
                        // into the next user's subject.
                        string msgSubject = subject;
                        bool transfered = false;
                        if ((delegaters != null) && (delegaters.Rows.Count > 0))
                        {
                            // DataTable.Select with a filter such as "Delegator=42". If several
                            // delegation rows match, only the first is used.
                            DataRow[] rows = delegaters.Select("Delegator=" + userID);
                            if (rows.Length > 0)
                            {
                                transfered = true;
                                // A delegation hands the task to the delegate, so Receiver,
                                // sendIds and the subject suffix all name the delegate rather than
                                // the original user.
                                userID = (int)rows[0]["Delegater"];
                                msgSubject = msgSubject + string.Format(MainResource.FM_ActivityInstance_3, rows[0]["DelegatorName"]);
                                // Several delegators can share one delegate. This check adds the
                                // delegate to the mail and SMS list only once, though each
                                // delegator still gets its own message row.
                                if (!sendIds.ContainsKey(userID))
                                {
                                    // DBNull columns become empty strings, so mail and SMS helpers
                                    // get text rather than null.
                                    object e = rows[0]["Email"];
                                    object f = rows[0]["Mobile"];
                                    sendIds.Add(userID, new ActivityActor { UserID = userID, Email = !(e is DBNull) ? e.ToString() : string.Empty, Mobile = !(f is DBNull) ? f.ToString() : string.Empty });
                                }
                            }
                        }
                        if (!transfered)
                        {
                            // A non-delegated user who is also some other user's delegate may
                            // already be in sendIds, so the entry is set rather than added.
                            sendIds[userID] = de.Value;
                        }
                        // Supplies the joint-hearing field and the opinion-viewable flag written
                        // into ExtendData below.
                        FM_ActivityProperty ap = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>();
                        // Tasks get Type 1, except element type 9, which gets 0; copies always get
                        // 0. PreTaskID ties the row to the task being handled, which RollbackTask
                        // uses. ExtendData example: flow form 12, step form 15, rollback allowed,
                        // BizID 0, empty field, not viewable, previous element 34 gives
                        // "12\f15\f1\f1\f\f0\f34".
                        Sys_Message msg = new Sys_Message
                        {
                            FM_ActivityInstance = this,
                            Content = content,
                            Subject = msgSubject,
                            FM_FlowInstance = fi,
                            Importance = importance,
                            Receiver = userID,
                            Sender = fi.CurrentUser,
                            SendTime = now,
                            TaskHour = taskHour,
                            Type = isTask ? ((this.FM_Elements.ElementType == 9) ? 0 : 1) : 0,
                            PreTaskID = new int?(fi.CurrentTaskID),
                            ExtendData = string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{7}", new object[] { fi.FM_Flow.FormID.ToString(), '\f', formID.ToString(), allowRollback == true ? "1" : "0", (this.BizID > 0) ? "0" : "1", ap.JointHearingField, ap.JHOpinionViewable ? "1" : "0", preElementID })
                        };
                        // The row is only added to the context. It is saved when the caller saves
                        // the context.
                        fi.ObjContext.Sys_Message.AddObject(msg);
                    }
                }
                else
                {
                    // Hashtable.Add throws on a duplicate key. Negative keys are unique in
                    // userIds, and delegates always have positive ids, so no collision can occur
                    // here.
                    sendIds.Add(userID, de.Value);
                }
            }
            // sendEmail is nullable, and only an explicit true sends mail. Null and false both
            // skip it.
            if (sendEmail == true)
            {
                // Mail and SMS use the original subject, without the delegation suffix added to
                // the message rows.
                EmailUtil.Send(sendIds, importance, subject, content);
            }
            // SMS does not depend on the mail flag. Copies never send SMS, because CCMessage
            // leaves sendSMS false.
            if (sendSMS)
            {
                SMSUtil.Send(sendIds, subject, true);
            }
        }

        /// <summary>
        /// Runs last in Rollback, RollbackTo and Jump, so a step that has been resolved stops
        /// waiting on its remaining actors.
        /// </summary>
        private void DeleteUndealedTask(FM_FlowInstance fi)
        {
            // Leaves the task currently being handled and tasks already dealt with. Only open
            // type-1 tasks of this step are removed.
            foreach (Sys_Message msg in from m in fi.ObjContext.Sys_Message
                where ((m.ActivityInstanceID == this.ID) && (m.ID != fi.CurrentTaskID)) && (!m.IsDealed && (m.Type == 1))
                select m)
            {
                // DeleteObject only marks the row for deletion in the context. Rows go away when
                // the context is saved.
                fi.ObjContext.Sys_Message.DeleteObject(msg);
            }
        }

        /// <summary>
        /// A linear search over the flow definition's elements that returns null when no id
        /// matches. RollbackTo and Jump call Start on the result directly, so activityId must name
        /// an element of fi's flow.
        /// </summary>
        private FM_Elements GetActivityByID(FM_FlowInstance fi, int activityId)
        {
            foreach (FM_Elements elem in fi.FM_Flow.FM_Elements)
            {
                if (elem.ID == activityId)
                {
                    return elem;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks back along this element's incoming lines and restarts earlier steps. instance is
        /// the step where the rollback was asked for and stays fixed through the recursion, so its
        /// RollbackName labels the comment. task is the task being handled and gets that comment.
        /// </summary>
        internal void Rollback(FM_FlowInstance fi, FM_ActivityInstance instance, Sys_Message task)
        {
            // Open tasks from the same previous element are cleared first, before new tasks are
            // sent for earlier steps, so the newly sent ones survive. The closing call then
            // removes this step's remaining open tasks.
            this.DeleteUndealedTask(fi, task);
            // Set before any recursion, so every step passed through on the way back ends as
            // Resolved.
            this.InstanceStatus = InstanceStatus.Resolved;
            // One pass per incoming line. Each line's FM_Elements is the element the line comes
            // from.
            foreach (FM_Lines line in this.FM_Elements.FM_Lines1)
            {
                // A deferred query over the flow's activity instances. Count and First below each
                // enumerate it.
                IEnumerable<FM_ActivityInstance> src = from i in fi.FM_ActivityInstance
                    where i.ActivityID == line.FM_Elements.ID
                    select i;
                // Only the first instance of the predecessor element in this flow is used.
                if (src.Count<FM_ActivityInstance>() > 0)
                {
                    FM_ActivityInstance ai = src.First<FM_ActivityInstance>();
                    // The decision uses the predecessor's element type, not this step's.
                    ActivityType type = (ActivityType)ai.FM_Elements.ElementType;
                    // Rollback restarts the nearest earlier step that had real actors, or the
                    // start element. Dialogs with no actors, and other types, pass the rollback
                    // further back by recursion.
                    if (((type == ActivityType.Dialog) && (ai.TotalActors > 0)) || (type == ActivityType.Start))
                    {
                        // The restarted element's own id, which equals ai.ActivityID, is passed as
                        // preElementID. The re-sent tasks end in that id, so a later rollback from
                        // them can clear their siblings.
                        ai.FM_Elements.Start(fi, line.FM_Elements.ID);
                        // The comment is overwritten for each incoming line, so with several
                        // predecessors only the last restarted step is named.
                        task.Comment = string.Format(MainResource.FM_ActivityInstance_8 + "\"{1}\"", instance.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().RollbackName, (type == ActivityType.Start) ? MainResource.FM_ActivityInstance_9 : ai.FM_Elements.Name);
                    }
                    else
                    {
                        // Recursion with the same instance and task. Example: Start, then dialog A
                        // with TotalActors 0, then dialog B. Rolling back from B resolves A, finds
                        // Start behind it, restarts Start, and names the start resource in the
                        // comment.
                        ai.Rollback(fi, instance, task);
                    }
                }
            }
            this.DeleteUndealedTask(fi);
        }

        /// <summary>
        /// Like Rollback, but the target is given by id instead of found by walking lines back, and
        /// the label is this step's RollbackToName.
        /// </summary>
        internal void RollbackTo(FM_FlowInstance fi, int activityId, Sys_Message task)
        {
            this.DeleteUndealedTask(fi, task);
            this.InstanceStatus = InstanceStatus.Resolved;
            // The target must belong to the same flow definition. A null result would fail on the
            // Start call that follows.
            FM_Elements elem = this.GetActivityByID(fi, activityId);
            // preElementID 0 is passed, so tasks sent here carry "0" as the last ExtendData field.
            // The previous-element cleanup never matches them.
            elem.Start(fi, 0);
            // The label and the quoted element name are joined with no space. For example, "Back
            // to" and "Review" give Back to"Review".
            task.Comment = string.Format("{0}\"{1}\"", this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().RollbackToName, elem.Name);
            this.DeleteUndealedTask(fi);
        }

        /// <summary>
        /// Clears open tasks across the whole flow, not only this step, that were sent from the
        /// same previous element as the handled task. Siblings sent together are withdrawn
        /// together.
        /// </summary>
        private void DeleteUndealedTask(FM_FlowInstance fi, Sys_Message task)
        {
            string sidtag = task.ExtendData;
            if (!string.IsNullOrEmpty(sidtag))
            {
                // The last '\f'-separated field of ExtendData is the preElementID written when the
                // task was sent. Example: "12\f15\f1\f0\f\f0\f34" yields "34".
                string sid = sidtag.Split(new char[] { '\f' })[sidtag.Split(new char[] { '\f' }).Length - 1];
                if ((sid != string.Empty) && (sid != "0"))
                {
                    // Open tasks that came from the same previous element end with this '\f' plus
                    // id suffix. An empty or "0" id matches nothing meaningful, so it is skipped
                    // above.
                    string tag = string.Concat(new object[] { '\f', sid });
                    // The leading '\f' in the tag keeps id 34 from matching a row whose last field
                    // is 134. Copies are excluded because only Type 1 rows are matched.
                    foreach (Sys_Message msg in from m in fi.ObjContext.Sys_Message
                        where ((m.FlowInstanceID == fi.ID) && (m.ID != fi.CurrentTaskID)) && (!m.IsDealed && ((m.Type == 1) && m.ExtendData.EndsWith(tag)))
                        select m)
                    {
                        fi.ObjContext.Sys_Message.DeleteObject(msg);
                    }
                }
            }
        }

        internal void Jump(FM_FlowInstance fi, int activityId, Sys_Message task)
        {
            // This step is resolved before the target starts, so a jump never leaves it open.
            this.InstanceStatus = InstanceStatus.Resolved;
            FM_Elements elem = this.GetActivityByID(fi, activityId);
            ActivityType type = (ActivityType)elem.ElementType;
            string jumpName = string.Empty;
            // Jumping to the end element finishes the flow instead of starting an element.
            if (type == ActivityType.End)
            {
                // The flow is finished here and no element is started.
                fi.Finish();
                jumpName = MainResource.FM_ActivityInstance_10;
            }
            else
            {
                // preElementID 0 means the tasks started here end in "\f0". The
                // same-previous-element cleanup below skips "0", so it does not match them.
                elem.Start(fi, 0);
                jumpName = elem.Name;
            }
            // The comment is a resource format filled with this step's JumpName and the target
            // name, or the end resource.
            task.Comment = string.Format(MainResource.FM_ActivityInstance_4, this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().JumpName, jumpName);
            // Unlike Rollback and RollbackTo, both cleanups run after the target has started.
            this.DeleteUndealedTask(fi);
            this.DeleteUndealedTask(fi, task);
        }

        /// <summary>
        /// Suspends the step and then the whole flow. The handled task's comment is set to the
        /// configured SuspendName.
        /// </summary>
        internal void Suspend(FM_FlowInstance fi, Sys_Message task)
        {
            this.InstanceStatus = InstanceStatus.Suspend;
            task.Comment = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().SuspendName;
            fi.Suspend("", false);
        }

        /// <summary>
        /// Sets the step back to Normal and resumes the flow. No task comment is written.
        /// </summary>
        internal void Resume(FM_FlowInstance fi)
        {
            this.InstanceStatus = InstanceStatus.Normal;
            fi.Resume(false, null);
        }

        /// <summary>
        /// The step is marked rejected before the flow is rejected. The comment is set last, from
        /// RejectName.
        /// </summary>
        internal void Reject(FM_FlowInstance fi, Sys_Message task)
        {
            this.InstanceStatus = InstanceStatus.Reject;
            fi.Reject();
            task.Comment = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().RejectName;
        }

        /// <summary>
        /// Changes only the status. Open messages of this step are left as they are.
        /// </summary>
        internal void Skip()
        {
            this.InstanceStatus = InstanceStatus.Skip;
        }

        /// <summary>
        /// Returns false and changes nothing when CanFinish says more actors must act. Otherwise it
        /// marks the step Resolved and returns true. Element types other than Dialog and AutoExec
        /// need no further work.
        /// </summary>
        internal bool Finish(FM_FlowInstance fi)
        {
            if (this.CanFinish(fi))
            {
                this.InstanceStatus = InstanceStatus.Resolved;
                switch (((ActivityType)this.FM_Elements.ElementType))
                {
                    case ActivityType.Dialog:
                        // Attachments are archived before the after-method runs, so the event sees
                        // them archived.
                        AttachmentMan.AutoArchive(this, fi);
                        // The after-method runs only after the step is marked Resolved and
                        // attachments are archived. A non-empty return message throws and aborts
                        // the finish.
                        this.ExecuteEvent(this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>().AfterMethodName, fi, this);
                        break;

                    case ActivityType.AutoExec:
                    {
                        // An AutoExec element with no adapter row is simply resolved.
                        FM_AdapterProp tsk = this.FM_Elements.FM_AdapterProp.FirstOrDefault<FM_AdapterProp>();
                        if (tsk != null)
                        {
                            string sql;
                            bool? useSameConnection;
                            // With UseSameConnection set, the SQL and data copy run immediately in
                            // this object context.
                            if (tsk.UseSameConnection == true)
                            {
                                // An empty SQL string from BuildSQL skips the store command.
                                sql = AdapterUtil.BuildSQL(this);
                                if (sql.Length > 0)
                                {
                                    // Runs at once on the store with no parameters, before the
                                    // context is saved.
                                    fi.ObjContext.ExecuteStoreCommand(sql, new object[0]);
                                }
                                if (tsk.FM_AdapterMapping.Count > 0)
                                {
                                    AdapterUtil.DoCopyData(this, null);
                                }
                            }
                            // The same variable is reused below to hold WebCallMode.
                            useSameConnection = tsk.UseSameConnection;
                            // Data work is queued for later when the adapter does not share the
                            // connection and has SQL or mappings. A web-service call is also
                            // queued when WebCallMode is true.
                            if (((!useSameConnection.GetValueOrDefault() || !useSameConnection.HasValue) && (!string.IsNullOrEmpty(tsk.RunSQL) || (tsk.FM_AdapterMapping.Count > 0))) || (!string.IsNullOrEmpty(tsk.WSURL) && (tsk.WebCallMode == true)))
                            {
                                // Example: UseSameConnection null, RunSQL set, no WSURL. The
                                // adapter is only queued here. With UseSameConnection true, RunSQL
                                // set, WSURL set and WebCallMode null, the SQL has already run,
                                // nothing is queued, and the service is called just below.
                                AdapterUtil.AddAdapter(this);
                            }
                            // With WebCallMode false or unset, the web service is called right
                            // away, inside finishing.
                            if (!string.IsNullOrEmpty(tsk.WSURL))
                            {
                                // From here on, the variable holds WebCallMode.
                                useSameConnection = tsk.WebCallMode;
                                if (!useSameConnection.GetValueOrDefault() || !useSameConnection.HasValue)
                                {
                                    AdapterUtil.InvokeWebService(this);
                                }
                            }
                        }
                        break;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Undoes the handling of the current task. It deletes every message created from that
        /// task, plus the activity instances behind its Type 1 rows, and sets this step back to
        /// Normal.
        /// </summary>
        internal void RollbackTask(FM_FlowInstance fi)
        {
            // An undo is refused once the flow is resolved, rejected or rolled back. It is also
            // refused if any task created from the current task was already dealt with.
            if (((fi.InstanceStatus == InstanceStatus.Resolved) || (fi.InstanceStatus == InstanceStatus.Reject)) || (fi.InstanceStatus == InstanceStatus.Rollback))
            {
                throw new Exception(MainResource.FM_ActivityInstance_6);
            }
            // Any message created from the current task that is already dealt with blocks the
            // undo, even a copy.
            if (fi.ObjContext.Sys_Message.Where<Sys_Message>(m => (m.PreTaskID == fi.CurrentTaskID) && m.IsDealed).Count<Sys_Message>() > 0)
            {
                throw new Exception(MainResource.FM_ActivityInstance_7);
            }
            // The step reopens before its successors' rows are removed.
            this.InstanceStatus = InstanceStatus.Normal;
            // Finds rows by PreTaskID, which SendSysMessages and the joint-hearing start message
            // set to the task being handled.
            foreach (Sys_Message task in from m in fi.ObjContext.Sys_Message
                where m.PreTaskID == fi.CurrentTaskID
                select m)
            {
                // Type-1 messages created from the current task have their activity instances
                // removed together with them. Copy messages are deleted alone.
                if (task.Type == 1)
                {
                    // The activity instance is looked up by the message's ActivityInstanceID and
                    // deleted from the context.
                    foreach (FM_ActivityInstance ai in from ai in fi.ObjContext.FM_ActivityInstance
                        where ai.ID == task.ActivityInstanceID
                        select ai)
                    {
                        fi.ObjContext.DeleteObject(ai);
                    }
                }
                // The message row is deleted whatever its Type.
                fi.ObjContext.DeleteObject(task);
            }
        }

        /// <summary>
        /// Decides whether the end mode of this step is satisfied. A true result lets Finish
        /// resolve the step.
        /// </summary>
        private bool CanFinish(FM_FlowInstance fi)
        {
            // The step finishes at once when it is unsaved (ID 0), is element type 7, has no
            // actors, or has no activity property. Only a counted set of actors can hold it open.
            if ((((this.ID != 0) && (this.FM_Elements.ElementType != 7)) && (this.TotalActors != 0)) && (this.FM_Elements.FM_ActivityProperty.Count > 0))
            {
                // The open-message query filters only by step, by the dealt flag and by excluding
                // the current task. It has no Type filter, and fi.NewForward is added on top.
                int rate;
                // rate counts task messages still open on this step, other than the one being
                // handled now, plus fi.NewForward. When it is zero, everyone has acted and the
                // step finishes whatever the end mode.
                if (((rate = fi.ObjContext.Sys_Message.Where<Sys_Message>(m => ((m.ActivityInstanceID == this.ID) && !m.IsDealed) && (m.ID != fi.CurrentTaskID)).Count<Sys_Message>() + fi.NewForward) > 0) && (this.FM_Elements.FM_ActivityProperty.Count > 0))
                {
                    FM_ActivityProperty ap = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>();
                    if (ap.EndMode == ActivityEndMode.SpecialProportion)
                    {
                        // Share of actors already done, in whole percent with integer division.
                        // Example: TotalActors 4 and rate 1 pending gives 100 - 25 = 75, which
                        // passes when ActorRate is 75 or less. TotalActors is non-zero here
                        // because the outer check requires it.
                        return ((100 - ((rate * 100) / this.TotalActors)) >= ap.ActorRate);
                    }
                    if (ap.EndMode == ActivityEndMode.SpecialNumber)
                    {
                        // Finishes once at least HandlerCount actors have acted. Example: 5 actors
                        // with 2 still open gives 3 done, so HandlerCount 3 passes and 4 does not.
                        return ((this.TotalActors - rate) >= ap.HandlerCount);
                    }
                }
                // Any other end mode finishes as soon as this task is handled, even with messages
                // still open.
                return true;
            }
            return true;
        }

        /// <summary>
        /// Returns null when the element has no activity property or no people rows. getActor
        /// chooses between the actor set and the copy set.
        /// </summary>
        private Hashtable CollectUserIDs(FM_FlowInstance fi, bool getActor)
        {
            if (this.FM_Elements.FM_ActivityProperty.Count > 0)
            {
                FM_ActivityProperty property = this.FM_Elements.FM_ActivityProperty.First<FM_ActivityProperty>();
                if (property.FM_ActivityPeople.Count > 0)
                {
                    if (getActor)
                    {
                        return CollectUserIDs(fi, property.ActorPeople);
                    }
                    return CollectUserIDs(fi, property.CCPeople);
                }
            }
            return null;
        }

        /// <summary>
        /// Merges many recipient sources into one Hashtable keyed by user id. Positive keys are
        /// accounts and negative keys are form contacts. Organization-relative sources such as
        /// directors and subordinates are taken relative to the flow starter, not the current user.
        /// </summary>
        private static Hashtable CollectUserIDs(FM_FlowInstance fi, FM_ActivityPeople people)
        {
            Hashtable userIds = new Hashtable();
            int fieldType;
            if (people.Starter == true)
            {
                // The starter is added first with plain Add. Later sources go through AddRange or
                // ContainsKey checks, so the starter is not added twice here.
                userIds.Add(fi.Starter, UserMan.GetUserByUserID(fi.ObjContext, fi.Starter)[fi.Starter]);
            }
            if (people.Director == true)
            {
                // The next three sources are taken relative to the starter's position in the
                // organization.
                CommonHelper.AddRange(UserMan.GetDirectorsByUserID(fi.ObjContext, fi.Starter), userIds);
            }
            if (people.Undirector == true)
            {
                CommonHelper.AddRange(UserMan.GetUndirectorsByUserID(fi.ObjContext, fi.Starter), userIds);
            }
            if (people.Subordinates == true)
            {
                CommonHelper.AddRange(UserMan.GetSubordinatesByUserID(fi.ObjContext, fi.Starter), userIds);
            }
            if (!string.IsNullOrEmpty(people.CustomActor))
            {
                // CustomActor is an expression that UserMan evaluates against the flow instance.
                CommonHelper.AddRange(UserMan.GetCustomActor(fi.ObjContext, fi, people.CustomActor), userIds);
            }
            string roles = string.Empty;
            foreach (FM_ActivityPeopleDetail ppl in people.FM_ActivityPeopleDetail)
            {
                // Each detail row is read by its first positive id, in the order user, role,
                // position, organization. Only one of them takes effect per row.
                if ((ppl.UserID > 0) && ppl.UserID.HasValue)
                {
                    // The ContainsKey check keeps Hashtable.Add from throwing ArgumentException
                    // when the same user was already gathered.
                    if (!userIds.ContainsKey(ppl.UserID.Value))
                    {
                        userIds.Add(ppl.UserID.Value, UserMan.GetUserByUserID(fi.ObjContext, ppl.UserID.Value)[ppl.UserID.Value]);
                    }
                }
                else if ((ppl.RoleID > 0) && ppl.RoleID.HasValue)
                {
                    // Role ids are gathered into a comma-terminated list, for example "3,7,", and
                    // resolved in one call after the loop.
                    roles = roles + ppl.RoleID.Value + ",";
                }
                else if ((ppl.PositionID > 0) && ppl.PositionID.HasValue)
                {
                    // Each position row is resolved to its users right away, unlike roles, which
                    // wait until after the loop.
                    CommonHelper.AddRange(UserMan.GetUsersByPositionID(fi.ObjContext, ppl.PositionID.Value), userIds);
                }
                else if ((ppl.OrgID > 0) && ppl.OrgID.HasValue)
                {
                    // With OrgOwner set, only the organization's owners are added and child
                    // organizations are ignored even when OrgChildren is set.
                    if (people.OrgOwner == true)
                    {
                        // OrgOwner and OrgChildren are flags on the people set, so they apply to
                        // every organization row alike.
                        CommonHelper.AddRange(UserMan.GetOwnerUsersByOrganizationID(fi.ObjContext, ppl.OrgID.Value), userIds);
                    }
                    else
                    {
                        CommonHelper.AddRange(UserMan.GetUsersByOrganizationID(fi.ObjContext, ppl.OrgID.Value), userIds);
                        if (people.OrgChildren == true)
                        {
                            // Descendants are added below the row's organization, depth first.
                            GetChildOrgUsers(fi, userIds, ppl.OrgID.Value);
                        }
                    }
                }
            }
            if (roles != string.Empty)
            {
                // All gathered roles are resolved together in one call.
                CommonHelper.AddRange(UserMan.GetUsersByRoleIDs(fi.ObjContext, roles), userIds);
            }
            if (!string.IsNullOrWhiteSpace(people.FormMobile))
            {
                // Each ';'-separated part names a form field read against the flow. Only string
                // values are kept. Example: "a;b" gives two lookups and up to two mobile keys, -1
                // and -3.
                string[] mobs = people.FormMobile.Split(new char[] { ';' });
                foreach (string mob in mobs)
                {
                    object mobile = CalculateHelper.GetFormValue(FlowUtil.EntityOjbContext, fi.ObjContext, mob, fi, out fieldType);
                    if (((mobile != null) && (mobile != DBNull.Value)) && (mobile is string))
                    {
                        // Form mobiles take odd negative keys from -1 down and form e-mails even
                        // negative keys from -2 down, so several fields of each kind fit.
                        int key = -1;
                        while (userIds.ContainsKey(key))
                        {
                            key -= 2;
                        }
                        userIds.Add(key, new ActivityActor { Mobile = (string)mobile });
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(people.FormEmail))
            {
                string[] emails = people.FormEmail.Split(new char[] { ';' });
                foreach (string email in emails)
                {
                    // Only string values are kept. Example: two e-mail fields get keys -2 and -4,
                    // so they never collide with mobile keys.
                    object emai = CalculateHelper.GetFormValue(FlowUtil.EntityOjbContext, fi.ObjContext, email, fi, out fieldType);
                    if (((emai != null) && (emai != DBNull.Value)) && (emai is string))
                    {
                        int key = -2;
                        while (userIds.ContainsKey(key))
                        {
                            key -= 2;
                        }
                        userIds.Add(key, new ActivityActor { Email = (string)emai });
                    }
                }
            }
            // Employee fields must yield an int, which is resolved to that employee's user
            // accounts.
            if (!string.IsNullOrWhiteSpace(people.FormEmployee))
            {
                string[] emps = people.FormEmployee.Split(new char[] { ';' });
                foreach (string emp in emps)
                {
                    object emplee = CalculateHelper.GetFormValue(FlowUtil.EntityOjbContext, fi.ObjContext, emp, fi, out fieldType);
                    if (((emplee != null) && (emplee != DBNull.Value)) && (emplee is int))
                    {
                        CommonHelper.AddRange(UserMan.GetUsersByEmpID(fi.ObjContext, (int)emplee), userIds);
                    }
                }
            }
            // Position fields must yield an int position id. Other value types are skipped.
            if (!string.IsNullOrWhiteSpace(people.FormPosition))
            {
                string[] posis = people.FormPosition.Split(new char[] { ';' });
                foreach (string posi in posis)
                {
                    object posiID = CalculateHelper.GetFormValue(FlowUtil.EntityOjbContext, fi.ObjContext, posi, fi, out fieldType);
                    if (((posiID != null) && (posiID != DBNull.Value)) && (posiID is int))
                    {
                        CommonHelper.AddRange(UserMan.GetUsersByPositionID(fi.ObjContext, (int)posiID), userIds);
                    }
                }
            }
            // Organization fields follow the same owner and children rules as detail rows, but
            // through the separate FormOrgOwner and FormOrgChildren flags.
            if (!string.IsNullOrWhiteSpace(people.FormOrg))
            {
                string[] orgs = people.FormOrg.Split(new char[] { ';' });
                foreach (string org in orgs)
                {
                    object orgo = CalculateHelper.GetFormValue(FlowUtil.EntityOjbContext, fi.ObjContext, org, fi, out fieldType);
                    if (((orgo != null) && (orgo != DBNull.Value)) && (orgo is int))
                    {
                        int orgId = (int)orgo;
                        if (people.FormOrgOwner == true)
                        {
                            CommonHelper.AddRange(UserMan.GetOwnerUsersByOrganizationID(fi.ObjContext, orgId), userIds);
                        }
                        else
                        {
                            CommonHelper.AddRange(UserMan.GetUsersByOrganizationID(fi.ObjContext, orgId), userIds);
                            if (people.FormOrgChildren == true)
                            {
                                GetChildOrgUsers(fi, userIds, orgId);
                            }
                        }
                    }
                }
            }
            // May be empty but never null. SendSysMessages treats an empty set like a null one
            // through its Count check.
            return userIds;
        }

        /// <summary>
        /// Adds users of every descendant organization, depth first. A cycle in ParentID would
        /// recurse without end.
        /// </summary>
        private static void GetChildOrgUsers(FM_FlowInstance fi, Hashtable ids, int orgId)
        {
            // One query per level of the tree. Each child organization triggers another query for
            // its own children.
            foreach (HR_Organization org in from o in fi.ObjContext.HR_Organization
                where o.ParentID == orgId
                select o)
            {
                // Users of the child organization itself are added before its children are
                // searched.
                CommonHelper.AddRange(UserMan.GetUsersByOrganizationID(fi.ObjContext, org.ID), ids);
                GetChildOrgUsers(fi, ids, org.ID);
            }
        }

        /// <summary>
        /// Sets every non-nullable scalar through its property setter. SubFlowInstanceID stays null
        /// and no navigation property is set, so the caller must link the flow instance and element
        /// before using the engine methods.
        /// </summary>
        public static FM_ActivityInstance CreateFM_ActivityInstance(int id, int flowInstanceID, int activityID, int entityID, int bizID, int state, DateTime updateTime, int updateUserID, int totalActors, int buzType)
        {
            return new FM_ActivityInstance { 
                ID = id, FlowInstanceID = flowInstanceID, ActivityID = activityID, EntityID = entityID, BizID = bizID, State = state, UpdateTime = updateTime, UpdateUserID = updateUserID, TotalActors = totalActors, BuzType = buzType
             };
        }

        /// <summary>
        /// Each scalar setter wraps the write in ReportPropertyChanging and ReportPropertyChanged,
        /// so the object context records the change, and passes the value through
        /// StructuralObject.SetValidValue.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int ActivityID
        {
            get
            {
                return this._ActivityID;
            }
            set
            {
                this.ReportPropertyChanging("ActivityID");
                this._ActivityID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActivityID");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int BizID
        {
            get
            {
                return this._BizID;
            }
            set
            {
                this.ReportPropertyChanging("BizID");
                this._BizID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BizID");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int BuzType
        {
            get
            {
                return this._BuzType;
            }
            set
            {
                this.ReportPropertyChanging("BuzType");
                this._BuzType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BuzType");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int EntityID
        {
            get
            {
                return this._EntityID;
            }
            set
            {
                this.ReportPropertyChanging("EntityID");
                this._EntityID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EntityID");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int FlowInstanceID
        {
            get
            {
                return this._FlowInstanceID;
            }
            set
            {
                this.ReportPropertyChanging("FlowInstanceID");
                this._FlowInstanceID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FlowInstanceID");
            }
        }

        /// <summary>
        /// The entity key is the only setter with an equality check, so assigning the same key
        /// again raises no change notification.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if (this._ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// The raw column behind InstanceStatus. Writing either one changes both.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int State
        {
            get
            {
                return this._State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                this._State = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("State");
            }
        }

        /// <summary>
        /// The only nullable scalar, as IsNullable=true on the mapping shows.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> SubFlowInstanceID
        {
            get
            {
                return this._SubFlowInstanceID;
            }
            set
            {
                this.ReportPropertyChanging("SubFlowInstanceID");
                this._SubFlowInstanceID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SubFlowInstanceID");
            }
        }

        /// <summary>
        /// Written by SendSysMessages and read by CanFinish and Rollback. Setting it directly
        /// changes when the step counts as finished.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public int TotalActors
        {
            get
            {
                return this._TotalActors;
            }
            set
            {
                this.ReportPropertyChanging("TotalActors");
                this._TotalActors = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TotalActors");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public DateTime UpdateTime
        {
            get
            {
                return this._UpdateTime;
            }
            set
            {
                this.ReportPropertyChanging("UpdateTime");
                this._UpdateTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdateTime");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int UpdateUserID
        {
            get
            {
                return this._UpdateUserID;
            }
            set
            {
                this.ReportPropertyChanging("UpdateUserID");
                this._UpdateUserID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UpdateUserID");
            }
        }

        /// <summary>
        /// Messages linked to this step through the message-to-instance relationship. The setter
        /// only initializes the collection when given a non-null value, so assigning null is
        /// ignored.
        /// </summary>
        [DataMember, SoapIgnore, XmlIgnore, EdmRelationshipNavigationProperty("EntityModel", "FK_Sys_Message_FM_ActivityInstance", "Sys_Message")]
        public EntityCollection<Sys_Message> Sys_Message
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Sys_Message>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "Sys_Message");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Sys_Message>("EntityModel.FK_Sys_Message_FM_ActivityInstance", "Sys_Message", value);
                }
            }
        }

        /// <summary>
        /// Reads and writes the related user through the relationship manager's reference, so it is
        /// null until the reference is loaded or set.
        /// </summary>
        [SoapIgnore, EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_Sys_User", "Sys_User"), DataMember, XmlIgnore]
        public Sys_User Sys_User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User").Value = value;
            }
        }

        /// <summary>
        /// Exposes the reference object itself, for loading or for attaching by key. A null
        /// assignment is ignored.
        /// </summary>
        [Browsable(false), DataMember]
        public EntityReference<Sys_User> Sys_UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Sys_User>("EntityModel.FK_FM_ActivityInstance_Sys_User", "Sys_User", value);
                }
            }
        }

        /// <summary>
        /// The flow instance that owns this step. The engine methods mostly receive it as fi
        /// instead of reading it here.
        /// </summary>
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance"), XmlIgnore, DataMember, SoapIgnore]
        public FM_FlowInstance FM_FlowInstance
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance").Value = value;
            }
        }

        [DataMember, Browsable(false)]
        public EntityReference<FM_FlowInstance> FM_FlowInstanceReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance", "FM_FlowInstance", value);
                }
            }
        }

        /// <summary>
        /// A second relationship to a flow instance. Start sets it to the subflow launched for a
        /// Subflow element.
        /// </summary>
        [SoapIgnore, EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance"), XmlIgnore, DataMember]
        public FM_FlowInstance FM_FlowInstance1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance").Value = value;
            }
        }

        [Browsable(false), DataMember]
        public EntityReference<FM_FlowInstance> FM_FlowInstance1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_FlowInstance>("EntityModel.FK_FM_ActivityInstance_FM_FlowInstance1", "FM_FlowInstance", value);
                }
            }
        }

        /// <summary>
        /// The definition element. Nearly every engine method reads ElementType and the activity
        /// property through it.
        /// </summary>
        [EdmRelationshipNavigationProperty("EntityModel", "FK_FM_ActivityInstance_FM_Elements", "FM_Elements"), XmlIgnore, SoapIgnore, DataMember]
        public FM_Elements FM_Elements
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements").Value = value;
            }
        }

        /// <summary>
        /// Reference form of FM_Elements. A null assignment is ignored, as in the other reference
        /// setters.
        /// </summary>
        [DataMember, Browsable(false)]
        public EntityReference<FM_Elements> FM_ElementsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FM_Elements>("EntityModel.FK_FM_ActivityInstance_FM_Elements", "FM_Elements", value);
                }
            }
        }

        // Nested Types
        internal sealed class FM_ActivityInstanceMetadata
        {
            /// <summary>
            /// The private constructor keeps the class from being created elsewhere. It exists only
            /// as the MetadataType target for the entity.
            /// </summary>
            private FM_ActivityInstanceMetadata()
            {
            }

            // Properties
            public int ActivityID { get; set; }

            public int BizID { get; set; }

            public int BuzType { get; set; }

            public int EntityID { get; set; }

            public int FlowInstanceID { get; set; }

            /// <summary>
            /// Property names must match the entity's members for any metadata attributes placed
            /// here to apply.
            /// </summary>
            public FM_Elements FM_Elements { get; set; }

            public FM_FlowInstance FM_FlowInstance { get; set; }

            public FM_FlowInstance FM_FlowInstance1 { get; set; }

            public int ID { get; set; }

            public int State { get; set; }

            public int? SubFlowInstanceID { get; set; }

            public EntityCollection<Sys_Message> Sys_Message { get; set; }

            public Sys_User Sys_User { get; set; }

            public int TotalActors { get; set; }

            public DateTime UpdateTime { get; set; }

            public int UpdateUserID { get; set; }
        }
    }
}
