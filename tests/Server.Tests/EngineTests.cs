/*
 * Tests of the workflow engine. Each [Fact] hands WebSession.Run the name of a public static body
 * method. Each body builds users and a flow definition with FlowBuilder in one Entities context
 * and saves it. It then starts instances with Start, handles tasks with Run and finds open tasks
 * with OpenTask. Each of these helpers opens its own context and saves before it returns. Results
 * are read back through fresh contexts from FM_FlowInstance, FM_ActivityInstance (through Steps)
 * and Sys_Message, or through EntityService, so every assertion sees only what an earlier step
 * saved.
 */
using System;
using System.Linq;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Enum;
using Xunit;
using static FlowBuilder;

namespace Server.Tests
{
    /// <summary>
    /// The workflow engine as the server drives it: a flow started for a business record and its
    /// tasks handled (the form page, AttachmentMan and the service's jobs call FlowUtil and save
    /// the context), and whole instances suspended, resumed and terminated through EntityService.
    /// </summary>
    public class EngineTests
    {
        [Fact]
        public void StartedFlowSendsTasksAndEndsWhenTheStepIsDone()
        {
            // nameof keeps the string in step with the body method if that method is renamed.
            WebSession.Run(typeof(EngineTests), nameof(StartedFlowSendsTasksAndEndsWhenTheStepIsDoneBody));
        }

        public static void StartedFlowSendsTasksAndEndsWhenTheStepIsDoneBody()
        {
            // These ids are declared outside the using block so they outlive the context that
            // creates them and can be used by the later steps.
            int flowId, zhang, li;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张审批");
                li = NewUser(ctx, "李审批");
                var flow = NewFlow(ctx);
                // ByCount with 2 and both users as actors: the step ends only after two of its
                // tasks are handled.
                var step = Dialog(flow, "审批", ActivityEndMode.ByCount, 2, zhang, li);
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                flowId = Save(ctx, flow);
            }

            // 42 is the business record id, which the instance stores as BizID.
            int fiId = Start(flowId, 42);
            int[] tasks;
            using (var ctx = new Entities())
            {
                var fi = ctx.FM_FlowInstance.Single(f => f.ID == fiId);
                Assert.Equal(InstanceStatus.Ongoing, fi.InstanceStatus);
                Assert.Equal(42, fi.BizID);
                Assert.Equal("审批", fi.CurActivities);
                // Steps sorts with ordinal string order, so the expected order is not the order in
                // which the steps ran.
                Assert.Equal(new[] { "审批:Ongoing", "开始:Finished" }, Steps(ctx, fiId));
                var open = ctx.Sys_Message.Where(m => m.FlowInstanceID == fiId).OrderBy(m => m.Receiver).ToList();
                // Ordering by Receiver gives zhang then li, because zhang was created first; this
                // makes tasks[0] zhang's task and tasks[1] li's, as the Run calls below assume.
                Assert.Equal(new[] { zhang, li }, open.Select(m => m.Receiver));
                // Sender 1 is the administrator, the user Start starts flows as; Subject is the
                // step's Subject from FlowBuilder.Dialog.
                Assert.All(open, m => Assert.True(m.Type == 1 && !m.IsDealed && m.Sender == 1 && m.Subject == "请审批"));
                // Flow form, step form, rollback allowed, record exists, joint field, opinions viewable, previous element.
                var form = fi.FormID.ToString();
                // Both form fields are fi.FormID because Dialog gives the step its flow's form;
                // the last field is the start element's ID because the task was sent from the
                // start element.
                Assert.Equal(string.Join("\f", form, form, "0", "0", string.Empty, "0", fi.FM_Flow.FM_Elements.Single(e => e.Name == "开始").ID.ToString()), open[0].ExtendData);
                // Only the line from the start element to the step has been taken so far.
                Assert.Equal(1, ctx.FM_LineInstance.Count(l => l.FlowInstanceID == fiId));
                // The task ids are kept as plain ints so the later Run calls can use them after
                // this context is disposed.
                tasks = open.Select(m => m.ID).ToArray();
            }

            // The step ends when both have agreed: after the first the flow waits for the second.
            Run(tasks[0], zhang, ApproveOperation.Agree, "同意");
            using (var ctx = new Entities())
            {
                var fi = ctx.FM_FlowInstance.Single(f => f.ID == fiId);
                Assert.Equal(InstanceStatus.Ongoing, fi.InstanceStatus);
                // After zhang agrees, CurExeMan names only the handler who still has to act.
                Assert.Equal("李审批", fi.CurExeMan);
            }
            Run(tasks[1], li, ApproveOperation.Agree, "可以");
            using (var ctx = new Entities())
            {
                var fi = ctx.FM_FlowInstance.Single(f => f.ID == fiId);
                Assert.Equal(InstanceStatus.Finished, fi.InstanceStatus);
                // A finished instance has no handler left, so CurExeMan is empty rather than null.
                Assert.Equal(string.Empty, fi.CurExeMan);
                // The end element appears as a finished step once the instance finishes.
                Assert.Equal(new[] { "审批:Finished", "开始:Finished", "结束:Finished" }, Steps(ctx, fiId));
            }

            // The process view shows the handled tasks with their opinions; a handled task can't be handled again.
            using (var service = new EntityService())
            {
                // Ordering by DealedTime puts zhang's opinion first, because he handled his task
                // first.
                Assert.Equal(new[] { "张审批:同意", "李审批:可以" }, service.GetSys_MessageByInstanceID(fiId).ToList()
                    .Where(m => m.IsDealed).OrderBy(m => m.DealedTime).Select(m => m.Sys_User1.Name + ":" + m.Comment));
                Assert.Contains(service.GetFlowInstance(0, string.Empty, 0, 20), a => a.ID == fiId && a.State == (int)InstanceStatus.Finished);
                // The task search gives the signed-in user's tasks alone (the administrator had none here).
                Assert.Empty(service.GetTasksByCondtion("it.FlowInstanceID=" + fiId, new DateTime[0], 0));
                // The count agrees with the empty search above, because neither counts the
                // administrator's tasks and he had none in this flow.
                Assert.Equal(0, service.StaticTaskCountByCondition("it.FlowInstanceID=" + fiId, new DateTime[0]));
            }
            // A second Run on a handled task throws before its SaveChanges runs, so nothing is
            // saved.
            Assert.Equal("任务已经处理。", Assert.Throws<Exception>(() => Run(tasks[1], li, ApproveOperation.Agree, null)).Message);
        }

        [Fact]
        public void StepThatEndsAtOnceLetsTheFlowGoOn()
        {
            WebSession.Run(typeof(EngineTests), nameof(StepThatEndsAtOnceLetsTheFlowGoOnBody));
        }

        public static void StepThatEndsAtOnceLetsTheFlowGoOnBody()
        {
            int flowId, zhang, li;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张知会");
                li = NewUser(ctx, "李审核");
                var flow = NewFlow(ctx);
                // RightNow with a count of 0 makes the step end as soon as it starts, so the flow
                // goes straight on to 审核.
                var notice = Dialog(flow, "知会", ActivityEndMode.RightNow, 0, zhang);
                var check = Dialog(flow, "审核", ActivityEndMode.ByCount, 1, li);
                Line(flow, StartElement(flow), notice);
                Line(flow, notice, check);
                Line(flow, check, Element(flow, "结束", ActivityType.End));
                flowId = Save(ctx, flow);
            }
            int fiId = Start(flowId, 4);
            using (var ctx = new Entities())
            {
                // Directly after the start, 知会 is already finished and 审核 is the ongoing step.
                Assert.Equal(new[] { "审核:Ongoing", "开始:Finished", "知会:Finished" }, Steps(ctx, fiId));
            }
            // Its task is still handled, for the record, and moves nothing on.
            Run(OpenTask(fiId, zhang), zhang, ApproveOperation.Agree, "已阅");
            using (var ctx = new Entities())
            {
                // The steps are unchanged, so handling the notice task moved nothing on.
                Assert.Equal(new[] { "审核:Ongoing", "开始:Finished", "知会:Finished" }, Steps(ctx, fiId));
            }
            Run(OpenTask(fiId, li), li, ApproveOperation.Agree, null);
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Finished, ctx.FM_FlowInstance.Single(f => f.ID == fiId).InstanceStatus);
            }
        }

        [Fact]
        public void RollbackSendsTheFlowBackAndRejectStopsIt()
        {
            WebSession.Run(typeof(EngineTests), nameof(RollbackSendsTheFlowBackAndRejectStopsItBody));
        }

        public static void RollbackSendsTheFlowBackAndRejectStopsItBody()
        {
            int flowId, zhang, li;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张经理");
                li = NewUser(ctx, "李总");
                var flow = NewFlow(ctx);
                var first = Dialog(flow, "部门审批", ActivityEndMode.ByCount, 1, zhang);
                var second = Dialog(flow, "总经理审批", ActivityEndMode.ByCount, 1, li);
                Line(flow, StartElement(flow), first);
                Line(flow, first, second);
                Line(flow, second, Element(flow, "结束", ActivityType.End));
                flowId = Save(ctx, flow);
            }
            int fiId = Start(flowId, 7);
            // Zhang's agreement ends the first step; this opens li's task, which is fetched next.
            Run(OpenTask(fiId, zhang), zhang, ApproveOperation.Agree, "同意");
            int liTask = OpenTask(fiId, li);

            // Sent back: the step before starts again and its handler gets a new task.
            Run(liTask, li, ApproveOperation.Rollback, "重新核对");
            // OpenTask uses Single, so this also checks that the rollback gave zhang exactly one
            // new open task.
            int zhangTask = OpenTask(fiId, zhang);
            using (var ctx = new Entities())
            {
                // 部门审批 appears twice, the finished first pass and the new ongoing one; the
                // rolled-back 总经理审批 is recorded as Finished.
                Assert.Equal(new[] { "开始:Finished", "总经理审批:Finished", "部门审批:Finished", "部门审批:Ongoing" }, Steps(ctx, fiId));
                // The stored comment is the step's RollbackName from Dialog plus the name of the
                // target step, not the "重新核对" that was passed in.
                Assert.Equal("退回：退回到\"部门审批\"", ctx.Sys_Message.Single(m => m.ID == liTask).Comment);
                // PreTaskID links the new task back to the task that was rolled back.
                Assert.Equal(liTask, ctx.Sys_Message.Single(m => m.ID == zhangTask).PreTaskID);
                Assert.Equal("部门审批", ctx.FM_FlowInstance.Single(f => f.ID == fiId).CurActivities);
            }

            // Taken back by its handler while the new task is still open: the step and the task are his again.
            Run(liTask, li, ApproveOperation.Rollback, null);
            using (var ctx = new Entities())
            {
                // Taking the task back removes the new 部门审批 pass and makes 总经理审批 ongoing again.
                Assert.Equal(new[] { "开始:Finished", "总经理审批:Ongoing", "部门审批:Finished" }, Steps(ctx, fiId));
                // Zhang's reopened task is deleted, not marked as handled.
                Assert.False(ctx.Sys_Message.Any(m => m.ID == zhangTask));
            }

            // Rejected: the flow stops there.
            Run(OpenTask(fiId, li), li, ApproveOperation.Reject, "不同意");
            using (var ctx = new Entities())
            {
                var fi = ctx.FM_FlowInstance.Single(f => f.ID == fiId);
                Assert.Equal(InstanceStatus.Rejected, fi.InstanceStatus);
                Assert.Equal(new[] { "开始:Finished", "总经理审批:Rejected", "部门审批:Finished" }, Steps(ctx, fiId));
                // The stored comment is the step's RejectName from Dialog, not the "不同意" that was
                // passed in.
                Assert.Equal("否决", ctx.Sys_Message.Single(m => m.ID == liTask).Comment);
            }
            // A rejected flow's tasks can't be taken back.
            Assert.Equal(MainResourceText("FM_ActivityInstance_6"), Assert.Throws<Exception>(() => Run(liTask, li, ApproveOperation.Rollback, null)).Message);
        }

        [Fact]
        public void CustomActionChoosesTheLineToFollow()
        {
            WebSession.Run(typeof(EngineTests), nameof(CustomActionChoosesTheLineToFollowBody));
        }

        public static void CustomActionChoosesTheLineToFollowBody()
        {
            int flowId, zhang, li;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张主管");
                li = NewUser(ctx, "李总监");
                var flow = NewFlow(ctx);
                var first = Dialog(flow, "主管审批", ActivityEndMode.ByCount, 1, zhang);
                var urgent = Dialog(flow, "总监审批", ActivityEndMode.ByCount, 1, li);
                var end = Element(flow, "结束", ActivityType.End);
                Line(flow, StartElement(flow), first);
                // This line is followed only when the custom action passed to RunFlow is "加急".
                Line(flow, first, urgent, "##@@Custom Action@@## == '加急'");
                // This unconditional line from the same step leads straight to the end.
                Line(flow, first, end);
                Line(flow, urgent, end);
                flowId = Save(ctx, flow);
            }
            // Two instances of the same definition (biz ids 1 and 2) take different paths below.
            int normal = Start(flowId, 1), rush = Start(flowId, 2);
            Run(OpenTask(normal, zhang), zhang, ApproveOperation.Agree, null);
            // The custom action "加急" meets the condition at 997, so this instance moves on to 总监审批
            // and stays ongoing.
            Run(OpenTask(rush, zhang), zhang, ApproveOperation.Agree, null, "加急");
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Finished, ctx.FM_FlowInstance.Single(f => f.ID == normal).InstanceStatus);
                Assert.Equal(InstanceStatus.Ongoing, ctx.FM_FlowInstance.Single(f => f.ID == rush).InstanceStatus);
                Assert.Equal("李总监", ctx.FM_FlowInstance.Single(f => f.ID == rush).CurExeMan);
            }
        }

        [Fact]
        public void SubFlowRunsAndItsEndLetsTheParentGoOn()
        {
            WebSession.Run(typeof(EngineTests), nameof(SubFlowRunsAndItsEndLetsTheParentGoOnBody));
        }

        public static void SubFlowRunsAndItsEndLetsTheParentGoOnBody()
        {
            int parentId, zhang;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张会签");
                var child = NewFlow(ctx);
                var step = Dialog(child, "会签", ActivityEndMode.ByCount, 1, zhang);
                Line(child, StartElement(child), step);
                Line(child, step, Element(child, "结束", ActivityType.End));
                // The child flow is saved first, so its ID exists when the parent's sub-flow
                // element refers to it.
                int childId = Save(ctx, child);
                var parent = NewFlow(ctx);
                var sub = Element(parent, "子流程", ActivityType.SubFlow);
                // SubFlowID names the definition the sub-flow element starts.
                sub.SubFlowID = childId;
                Line(parent, StartElement(parent), sub);
                Line(parent, sub, Element(parent, "结束", ActivityType.End));
                parentId = Save(ctx, parent);
            }
            int fiId = Start(parentId, 8);
            int childFi;
            using (var ctx = new Entities())
            {
                Assert.Equal(new[] { "子流程:Ongoing", "开始:Finished" }, Steps(ctx, fiId));
                // Single also checks that exactly one of the parent's steps points to a child
                // instance.
                childFi = ctx.FM_ActivityInstance.Single(a => a.FlowInstanceID == fiId && a.SubFlowInstanceID != null).SubFlowInstanceID.Value;
                Assert.Equal(new[] { "会签:Ongoing", "开始:Finished" }, Steps(ctx, childFi));
            }
            // The parent waits for its sub-flow, and goes on to its end when the sub-flow ends.
            Run(OpenTask(childFi, zhang), zhang, ApproveOperation.Agree, null);
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Finished, ctx.FM_FlowInstance.Single(f => f.ID == childFi).InstanceStatus);
                // Finishing the child instance is what moves the parent on to its end.
                Assert.Equal(InstanceStatus.Finished, ctx.FM_FlowInstance.Single(f => f.ID == fiId).InstanceStatus);
                Assert.Equal(new[] { "子流程:Finished", "开始:Finished", "结束:Finished" }, Steps(ctx, fiId));
            }
        }

        [Fact]
        public void ManagerSuspendsResumesAndTerminatesTheFlow()
        {
            WebSession.Run(typeof(EngineTests), nameof(ManagerSuspendsResumesAndTerminatesTheFlowBody));
        }

        public static void ManagerSuspendsResumesAndTerminatesTheFlowBody()
        {
            int flowId, zhang;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张办理");
                var flow = NewFlow(ctx);
                var step = Dialog(flow, "办理", ActivityEndMode.ByCount, 1, zhang);
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                flowId = Save(ctx, flow);
            }
            int fiId = Start(flowId, 3);
            int task = OpenTask(fiId, zhang);
            using (var service = new EntityService())
            {
                // An empty string means the suspend succeeded; failures come back as message text
                // instead.
                Assert.Equal(string.Empty, service.SuspendFlow(fiId));
            }
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Pending, ctx.FM_FlowInstance.Single(f => f.ID == fiId).InstanceStatus);
                Assert.Equal(new[] { "办理:Pending", "开始:Finished" }, Steps(ctx, fiId));
                // Suspending writes a note into the open task's comment.
                Assert.Contains("暂停了流程", ctx.Sys_Message.Single(m => m.ID == task).Comment);
            }
            using (var service = new EntityService())
            {
                // Suspending an already pending instance returns the state message rather than
                // throwing.
                Assert.Equal("流程实例的状态不允许此操作。", service.SuspendFlow(fiId));
                // The second argument, 3, is the same number the instance was started with at
                // 1073.
                Assert.Equal(string.Empty, service.ResumeFlow(fiId, 3, string.Empty));
            }
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Ongoing, ctx.FM_FlowInstance.Single(f => f.ID == fiId).InstanceStatus);
                Assert.Equal(new[] { "办理:Ongoing", "开始:Finished" }, Steps(ctx, fiId));
            }
            using (var service = new EntityService())
            {
                Assert.Equal(string.Empty, service.TerminateFlow(fiId));
                // Resuming a terminated instance fails with an "err:" prefix, which SuspendFlow's
                // message at 1087 does not have.
                Assert.Equal("err:流程实例的状态不允许此操作。", service.ResumeFlow(fiId, 3, string.Empty));
            }
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Terminated, ctx.FM_FlowInstance.Single(f => f.ID == fiId).InstanceStatus);
                Assert.Equal(new[] { "办理:Terminated", "开始:Finished" }, Steps(ctx, fiId));
                // Terminating leaves no open task in the instance.
                Assert.False(ctx.Sys_Message.Any(m => m.FlowInstanceID == fiId && !m.IsDealed));
            }
        }

        [Fact]
        public void StepWithNobodyWaitsForHandlersChosenOnResume()
        {
            WebSession.Run(typeof(EngineTests), nameof(StepWithNobodyWaitsForHandlersChosenOnResumeBody));
        }

        public static void StepWithNobodyWaitsForHandlersChosenOnResumeBody()
        {
            int flowId, zhang;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张指派");
                var flow = NewFlow(ctx);
                // No actors are given, so the step has nobody to send a task to.
                var step = Dialog(flow, "指派办理", ActivityEndMode.ByCount, 1);
                // With NoActorHandMode set, such a step puts the instance in the pending state
                // instead of moving on.
                step.FM_ActivityProperty.First().NoActorHandMode = true;
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                flowId = Save(ctx, flow);
            }
            int fiId = Start(flowId, 5);
            int aiId;
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Pending, ctx.FM_FlowInstance.Single(f => f.ID == fiId).InstanceStatus);
                // The id of the pending step is needed to build the handler choice for ResumeFlow.
                aiId = ctx.FM_ActivityInstance.Single(a => a.FlowInstanceID == fiId && a.State == (int)InstanceStatus.Pending).ID;
            }
            using (var service = new EntityService())
            {
                // Resuming asks for the step's handlers first, as the client's resume dialog expects.
                Assert.Equal(aiId + "\v指派办理\f", service.ResumeFlow(fiId, 5, string.Empty));
                // The choice is the step id, "\v", then user ids each followed by "|", ending in
                // "\f"; for example, step 17 and user 9 give "17\v9|\f".
                Assert.Equal(string.Empty, service.ResumeFlow(fiId, 5, aiId + "\v" + zhang + "|\f"));
            }
            Run(OpenTask(fiId, zhang), zhang, ApproveOperation.Agree, null);
            using (var ctx = new Entities())
            {
                Assert.Equal(InstanceStatus.Finished, ctx.FM_FlowInstance.Single(f => f.ID == fiId).InstanceStatus);
            }
        }

        /// <summary>The administrator starts the flow for a record, and the caller saves, as the form page does.</summary>
        private static int Start(int flowId, int bizId)
        {
            using (var ctx = new Entities())
            {
                // The instance's ID is read only after SaveChanges has written the instance.
                FM_FlowInstance fi = FlowUtil.StartFlow(ctx, flowId, 0, bizId, 1);
                ctx.SaveChanges();
                return fi.ID;
            }
        }

        private static void Run(int taskId, int userId, ApproveOperation operation, string comment, string customAction = null)
        {
            using (var ctx = new Entities())
            {
                // If RunFlow throws, SaveChanges is skipped, so a failed operation leaves nothing
                // saved.
                FlowUtil.RunFlow(ctx, taskId, userId, false, comment, (int)operation, 0, customAction);
                ctx.SaveChanges();
            }
        }

        private static int OpenTask(int fiId, int userId)
        {
            using (var ctx = new Entities())
            {
                // Single fails if the user has no open task in the instance or has more than one.
                return ctx.Sys_Message.Single(m => m.FlowInstanceID == fiId && m.Receiver == userId && m.Type == 1 && !m.IsDealed).ID;
            }
        }

        /// <summary>The flow instance's steps with their states, sorted (one save writes a pass's steps in no set order).</summary>
        private static string[] Steps(Entities ctx, int fiId)
        {
            // ToList brings the rows into memory, so the element name and the StateNames lookup
            // run in C# rather than in the query.
            return ctx.FM_ActivityInstance.Where(a => a.FlowInstanceID == fiId).ToList()
                .Select(a => a.FM_Elements.Name + ":" + StateNames[a.State]).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// This is indexed by the stored state code, so code 1 reads Ongoing and code 4 reads
        /// Finished; the order must match those codes.
        /// </summary>
        private static readonly string[] StateNames = { "NotStart", "Ongoing", "Skip", "Terminated", "Finished", "Pending", "Rejected", "Wait", "Rollback" };

        private static string MainResourceText(string key)
        {
            // The expected message is read from the same resource, so the test compares against
            // the resource's text instead of a literal string.
            return EVTARIA.BPMN.Web.AppGlobalResources.MainResource.ResourceManager.GetString(key);
        }
    }
}
