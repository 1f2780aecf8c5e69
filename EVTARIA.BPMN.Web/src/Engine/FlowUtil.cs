using System;
using System.Linq;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Enum;

namespace EVTARIA.BPMN.Engine
{
    /// <summary>
    /// The workflow engine's entry points: a flow is started for a business record, its tasks
    /// (Sys_Message rows of type 1) are handled, and a whole flow instance is suspended, resumed or
    /// terminated. StartFlow and RunFlow leave the changes in the context for the caller to save
    /// (the caller's transaction holds the business data too); the flow-level operations save.
    /// </summary>
    public static class FlowUtil
    {
        /// <summary>The entity-design context that expressions read field definitions from.</summary>
        public static EntityDesignEntities EntityOjbContext
        {
            get { return new EntityDesignEntities(); }
        }

        /// <summary>
        /// Starts the flow for a business record (bizId, of entityId; 0 for the flow's form entity)
        /// as userId. A definition runs as the copy that its release made of its current version.
        /// As a draft, the record is only kept among the user's drafts (FM_FlowBiz) and nothing is
        /// started; starting it for real takes it out of the drafts.
        /// </summary>
        public static FM_FlowInstance StartFlow(Entities objContext, int flowId, int entityId, int bizId, int userId, bool isDraft = false, int? parentFlowInstanceId = null)
        {
            FM_Flow flow = objContext.FM_Flow.FirstOrDefault(f => f.ID == flowId);
            if (flow == null)
            {
                throw new Exception(string.Format("未找到ID为{0}的流程", flowId));
            }
            if (flow.IsDefine)
            {
                int version = flow.Version;
                flow = objContext.FM_Flow.Where(f => f.FlowDefineID == flowId && f.Version == version).OrderByDescending(f => f.ID).FirstOrDefault() ?? flow;
            }
            if (entityId == 0)
            {
                entityId = flow.FD_Forms.EntityID;
            }
            if (isDraft)
            {
                objContext.FM_FlowBiz.AddObject(new FM_FlowBiz { FlowID = flow.ID, EntityID = entityId, BizID = bizId, UserID = userId, CreateTime = DateTime.Now });
                return null;
            }
            string msg = flow.ExecuteFlowBeforStartEvent(objContext, entityId, bizId, userId);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                throw new Exception(msg);
            }
            if (bizId > 0)
            {
                int id = flow.ID;
                foreach (FM_FlowBiz draft in objContext.FM_FlowBiz.Where(d => d.FlowID == id && d.BizID == bizId && d.UserID == userId).ToList())
                {
                    objContext.DeleteObject(draft);
                }
            }
            FM_FlowInstance fi = flow.Start(objContext, entityId, bizId, userId, parentFlowInstanceId);
            fi.UpdateState();
            return fi;
        }

        /// <summary>
        /// userId handles the task taskId: operation is an ApproveOperation. Submit and agree (and
        /// the other operations) finish the user's part of the step, and the flow goes on when the
        /// step is done; forwardTo ("id,id") gives more users the same step first. Rollback sends
        /// the flow back to the step before (to activityId's step when given), or, on a task already
        /// handled, takes that handling back while nothing after it has been handled. Jump goes to
        /// activityId's step; reject rejects the flow; suspend suspends the step and the flow, and
        /// handling a suspended step's task resumes it. A draft only keeps the comment, and a notice
        /// is only read.
        /// </summary>
        public static void RunFlow(Entities objContext, int taskId, int userId, bool isDraft, string comment = null, int operation = 0, int activityId = 0, string customAction = null, string forwardTo = null)
        {
            Sys_Message task = objContext.Sys_Message.FirstOrDefault(m => m.ID == taskId);
            if (task == null || task.FM_FlowInstance == null || task.FM_ActivityInstance == null)
            {
                throw new Exception(string.Format("未找到ID为{0}的任务", taskId));
            }
            FM_FlowInstance fi = Prepare(objContext, task.FM_FlowInstance, userId);
            FM_ActivityInstance ai = task.FM_ActivityInstance;
            fi.CurrentTaskID = task.ID;
            fi.ApproveOperation = (ApproveOperation)operation;
            fi.CustomAction = customAction;
            if (comment != null)
            {
                task.Comment = comment;
            }
            task.IsReaded = true;
            if (isDraft || task.Type != 1)
            {
                // A notice (type 0: copies, mail steps) is only read.
                return;
            }
            if (task.IsDealed)
            {
                if (fi.ApproveOperation != ApproveOperation.Rollback)
                {
                    throw new Exception("任务已经处理。");
                }
                ai.RollbackTask(fi);
                task.IsDealed = false;
                task.DealedTime = null;
            }
            else if (ai.InstanceStatus == InstanceStatus.Suspended)
            {
                ai.Resume(fi);
            }
            else
            {
                if (fi.InstanceStatus != InstanceStatus.Ongoing)
                {
                    throw new Exception("流程不在进行中，不能处理任务。");
                }
                if (fi.ApproveOperation == ApproveOperation.Suspend)
                {
                    ai.Suspend(fi, task);
                }
                else
                {
                    task.IsDealed = true;
                    task.DealedTime = DateTime.Now;
                    // A step that ended without waiting for its tasks (it ends at once) only records this one.
                    if (ai.InstanceStatus == InstanceStatus.Ongoing)
                    {
                        Handle(fi, ai, task, activityId, forwardTo);
                    }
                }
            }
            fi.UpdateState();
        }

        /// <summary>Carries out the handler's choice on a running step.</summary>
        private static void Handle(FM_FlowInstance fi, FM_ActivityInstance ai, Sys_Message task, int activityId, string forwardTo)
        {
            switch (fi.ApproveOperation)
            {
                case ApproveOperation.Rollback:
                    if (activityId > 0)
                    {
                        ai.RollbackTo(fi, activityId, task);
                    }
                    else
                    {
                        ai.Rollback(fi, ai, task);
                    }
                    break;
                case ApproveOperation.Jump:
                    ai.Jump(fi, activityId, task);
                    break;
                case ApproveOperation.Reject:
                    ai.Reject(fi, task);
                    break;
                default:
                    if (!string.IsNullOrWhiteSpace(forwardTo))
                    {
                        fi.Forward(ai, forwardTo.Split(new[] { ',', '|', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
                    }
                    ai.FM_Elements.Finish(fi, ai);
                    break;
            }
            if (ai.InstanceStatus == InstanceStatus.Finished)
            {
                // The step is done: its tasks still open are not needed any more.
                fi.DeleteOpenTasks(m => m.FM_ActivityInstance == ai);
            }
        }

        /// <summary>Suspends a running flow instance and its running steps (the flow's manager or starter does this).</summary>
        public static void SuspendFlowByFlowInstanceId(Entities objContext, int flowInstanceId, int userId)
        {
            FM_FlowInstance fi = Load(objContext, flowInstanceId, userId, InstanceStatus.Ongoing);
            string user = objContext.Sys_User.Where(u => u.ID == userId).Select(u => u.Name).FirstOrDefault();
            fi.Suspend(string.Format("{0}于{1:yyyy-MM-dd HH:mm}暂停了流程", user, DateTime.Now), true);
            fi.UpdateState();
            objContext.SaveChanges();
        }

        /// <summary>
        /// Resumes a suspended flow instance and its suspended steps; returns empty, or the steps
        /// that need handlers ("activityInstanceId\vname\f...") when newHandlers lacks them.
        /// </summary>
        public static string ResumeFlowByFlowInstanceId(Entities objContext, int flowInstanceId, int userId, int bizId, string newHandlers)
        {
            FM_FlowInstance fi = Load(objContext, flowInstanceId, userId, InstanceStatus.Suspended);
            if (bizId > 0)
            {
                fi.CurBizID = bizId;
            }
            string lacking = fi.Resume(true, newHandlers);
            if (lacking.Length == 0)
            {
                fi.UpdateState();
                objContext.SaveChanges();
            }
            return lacking;
        }

        /// <summary>Terminates a running or suspended flow instance.</summary>
        public static void TerminateFlow(Entities objContext, int flowInstanceId, int userId)
        {
            FM_FlowInstance fi = Load(objContext, flowInstanceId, userId, InstanceStatus.Ongoing, InstanceStatus.Suspended);
            fi.Terminate();
            fi.UpdateState();
            objContext.SaveChanges();
        }

        private static FM_FlowInstance Load(Entities objContext, int flowInstanceId, int userId, params InstanceStatus[] states)
        {
            FM_FlowInstance fi = objContext.FM_FlowInstance.FirstOrDefault(f => f.ID == flowInstanceId);
            if (fi == null)
            {
                throw new Exception(string.Format("未找到ID为{0}的流程实例", flowInstanceId));
            }
            if (!states.Contains(fi.InstanceStatus))
            {
                throw new Exception("流程实例的状态不允许此操作。");
            }
            return Prepare(objContext, fi, userId);
        }

        /// <summary>
        /// Gives the instance its context and user, and loads its steps and tasks before the
        /// engine changes them.
        /// </summary>
        private static FM_FlowInstance Prepare(Entities objContext, FM_FlowInstance fi, int userId)
        {
            fi.ObjContext = objContext;
            fi.CurrentUser = userId;
            fi.FM_ActivityInstance.Load();
            fi.Sys_Message.Load();
            return fi;
        }
    }
}
