/*
 * These tests drive the service's chat and timer work against a real database. One test starts the
 * service, then talks to it over a raw TCP socket for chat frames and over WCF for IMService
 * queries. Another seeds flows whose tasks are back-dated past their timeouts and runs one timer
 * pass through reflection. The last two check when scheduled flows may start. Each test seeds its
 * own rows, made unique by Tag, and then reads the results back in a fresh Entities context so
 * they come from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Engine;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Enum;
using EVTARIA.Service;
using Xunit;
using static FlowBuilder;

namespace Service.Tests
{
    /// <summary>
    /// QFService as mono-service runs it: started (OnStart) with its configuration, its chat socket
    /// and IMService reached as the IM client reaches them, and its timer's pass over the stand-in's
    /// database. DB.qfc can't be read here, so the database is registered as it would register it.
    /// </summary>
    public class QFServiceTests
    {
        /// <summary>
        /// Runs once, before the first test of the class, so logging and the database are set up
        /// before any test opens an Entities context.
        /// </summary>
        static QFServiceTests()
        {
            // The service's log (Log/QFService.log beside the tests), as the service configures it.
            log4net.Config.XmlConfigurator.Configure();
            TestDatabase.Register();
        }

        [Fact]
        public void ChatClientsExchangeMessagesAndSeeWhoIsOnline()
        {
            // The IDs are copied out inside the using block so they are still available after the
            // context is disposed.
            int org, zhang, li, wang;
            using (var ctx = new Entities())
            {
                // Tag makes the department number unique, so repeated runs against the same
                // database don't collide.
                var department = new HR_Organization { Number = Tag(), Name = "销售部", OrgTypeID = 3 };
                var position = new HR_Position { Name = "销售员", HR_Organization = department };
                zhang = NewUser(ctx, "张三", department, position);
                li = NewUser(ctx, "李四", department, position);
                wang = NewUser(ctx, "王五", department, position);
                // The department has no key of its own until NewUser's SaveChanges inserts it
                // through the employee's navigation property, so its ID is read only after the
                // users are saved.
                org = department.ID;
            }
            var service = new StartedService();
            service.Start();
            int port = service.Port;
            // The IMService endpoint is built one port below the chat socket's port, with no
            // transport security.
            var factory = new ChannelFactory<IIMService>(new NetTcpBinding(SecurityMode.None), string.Format("net.tcp://127.0.0.1:{0}/IMService", port - 1));
            try
            {
                IIMService im = factory.CreateChannel();
                // The password here doesn't match the "1" that NewUser stores, so validation
                // returns null.
                Assert.Null(im.ValidateUser(Number(li), "错误", 0, null));
                // The state passed at validation is what GetEmps later reports: Available shows as
                // 0 and Busy as 1. Wang never validates and shows as 3.
                Assert.Equal("张三", im.ValidateUser(Number(zhang), "1", (int)UserLogState.Available, "a").Name);
                Assert.Equal("李四", im.ValidateUser(Number(li), "1", (int)UserLogState.Busy, "b").Name);

                using (Socket b = SignOn(port, li))
                using (Socket a = SignOn(port, zhang))
                {
                    // Messages can only be relied on once both sockets are signed on, so the test
                    // blocks until a typing notice from zhang reaches li.
                    WaitForSignOn(a, zhang, b, li);
                    string text = "<Paragraph FontSize=\"12\"><Run Text=\"你好\" /></Paragraph>";
                    // FormID and FormName travel with the message, and the assertion below checks
                    // that they arrive intact.
                    Send(a, new ChatMessage { From = zhang, To = new[] { li }, Text = text, SendTime = DateTime.Now, FormID = 3, FormName = "请假单" });
                    ChatMessage got = Read(b);
                    Assert.Equal(new object[] { zhang, text, 3, "请假单" }, new object[] { got.From, got.Text, got.FormID, got.FormName });

                    // Who is online: the two that signed on, in their states; the third is offline.
                    Assert.Equal(new[] { "张三:0", "李四:1", "王五:3" }, im.GetEmps(org).OrderBy(e => e.ID).Select(e => e.Name + ":" + e.State));
                    // The check is at least two, not exactly two, because other users in the
                    // shared database may also be online.
                    Assert.True(im.OnlineCount() >= 2);
                    // The message is kept, read, in both users' history of the day.
                    Assert.Equal(new[] { text }, im.GetChatRecord(li, zhang, DateTime.Today).Where(r => r.IsReaded).Select(r => r.Content));

                    // The same user signs on elsewhere: the old socket is told to log out, the new one gets the messages.
                    using (Socket b2 = SignOn(port, li))
                    {
                        // The notice reaches the old socket b as a message whose whole text is a
                        // single form feed.
                        Assert.Equal("\f", Read(b).Text);
                        // Wang has no socket, so his copy of this message stays unread and is
                        // checked after the sockets close.
                        Send(a, new ChatMessage { From = zhang, To = new[] { li, wang }, Text = text, SendTime = DateTime.Now });
                        Assert.Equal(text, Read(b2).Text);
                    }
                }
                // Not signed on: the message waits unread for the receiver, once.
                Assert.Equal(new[] { zhang }, im.GetUnreadChatRecord(wang).Select(r => r.Sender));
                // A second query returns nothing, so fetching the unread records also marks them
                // as read.
                Assert.Empty(im.GetUnreadChatRecord(wang));
            }
            finally
            {
                // Abort doesn't throw on a faulted channel, unlike Close, so the cleanup in
                // finally still reaches service.Stop.
                factory.Abort();
                service.Stop();
                // Mono's WCF (ServiceHost.Open, CreateChannel) leaves an ambient transaction on the
                // calling thread; the next tests open their connections on this one.
                System.Transactions.Transaction.Current = null;
            }
        }

        [Fact]
        public void TimerPassHandlesOverdueTasksWaitingStepsAndStaleLogins()
        {
            int zhang, li, wang, autoFlow, reassignFlow, sharedFlow, waitFlow;
            using (var ctx = new Entities())
            {
                zhang = NewUser(ctx, "张超时");
                li = NewUser(ctx, "李超时");
                wang = NewUser(ctx, "王接手");
                // Handled for its actor an hour after it was sent (a first timeout alone).
                var flow = NewFlow(ctx);
                var step = Dialog(flow, "审批", zhang);
                // A one-hour timeout with handle type 1 and no second timeout.
                Timeout(step, 1, 1, null, 0);
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                autoFlow = Save(ctx, flow);
                // Given to wang two hours after it was sent (the second timeout).
                flow = NewFlow(ctx);
                step = Dialog(flow, "复核", li);
                // The first timeout takes no action; after two hours the second reassigns. The
                // handler names wang as the receiver.
                Timeout(step, 1, 0, 2, 2).FM_TimeoutHandler.Add(new FM_TimeoutHandler { Type = 0, SysUserID = wang, TimeoutType = 1 });
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                reassignFlow = Save(ctx, flow);
                // Handled an hour after it was sent: one of its two tasks ends the step.
                flow = NewFlow(ctx);
                step = Dialog(flow, "会签", li, wang);
                // The step has two actors, so it starts two tasks; the first timeout handles one
                // of them after an hour.
                Timeout(step, 1, 1, 8, 0);
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                sharedFlow = Save(ctx, flow);
                // Waits after its step while the step's custom action is set.
                flow = NewFlow(ctx);
                step = Dialog(flow, "申请", zhang);
                var wait = Element(flow, "等待", ActivityType.Wait);
                // The wait's condition tests the step's custom action against an empty string.
                wait.FM_WaitActivityProp.Add(new FM_WaitActivityProp { Condition = "##@@Custom Action@@## == ''" });
                Line(flow, StartElement(flow), step);
                Line(flow, step, wait);
                Line(flow, wait, Element(flow, "结束", ActivityType.End));
                waitFlow = Save(ctx, flow);
            }
            int autoTask, reassignTask, sharedInstance, waitInstance;
            using (var ctx = new Entities())
            {
                // Back-dated 61 minutes, just past the one-hour first timeout; 121 minutes puts
                // the next task past the two-hour second timeout.
                autoTask = OpenTask(ctx, FlowUtil.StartFlow(ctx, autoFlow, 0, 1, 1), 61);
                reassignTask = OpenTask(ctx, FlowUtil.StartFlow(ctx, reassignFlow, 0, 2, 1), 121);
                FM_FlowInstance shared = FlowUtil.StartFlow(ctx, sharedFlow, 0, 4, 1);
                // Saving gives the shared instance its ID and puts its two tasks in the database.
                // OpenTask can't back-date them because it expects exactly one open task.
                ctx.SaveChanges();
                sharedInstance = shared.ID;
                foreach (Sys_Message m in ctx.Sys_Message.Where(m => m.FlowInstanceID == sharedInstance).ToList())
                {
                    m.SendTime = DateTime.Now.AddMinutes(-61);
                }
                FM_FlowInstance fi = FlowUtil.StartFlow(ctx, waitFlow, 0, 3, 1);
                ctx.SaveChanges();
                // Zhang agrees, passing a custom action text, and the flow moves on to the wait
                // element.
                FlowUtil.RunFlow(ctx, OpenTask(ctx, fi, 0), zhang, false, null, (int)ApproveOperation.Agree, 0, "加急");
                ctx.SaveChanges();
                waitInstance = fi.ID;
                // After the agreement the instance is still ongoing, held at the wait element.
                Assert.Equal(InstanceStatus.Ongoing, fi.InstanceStatus);
                // Zhang was last active 10 minutes ago and should be set offline as stale. Li's
                // active time is in the future, so his login is left as it is.
                ctx.Sys_UserLogState.AddObject(new Sys_UserLogState { UserID = zhang, UserLogState = UserLogState.Available, ActiveTime = DateTime.Now.AddMinutes(-10) });
                ctx.Sys_UserLogState.AddObject(new Sys_UserLogState { UserID = li, UserLogState = UserLogState.Busy, ActiveTime = DateTime.Now.AddMinutes(5) });
                ctx.SaveChanges();
            }

            // The private timer handler is called directly, with null sender and args, so exactly
            // one pass runs on this thread without starting a timer.
            typeof(QFService).GetMethod("_timer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new QFService(), new object[] { null, null });

            using (var ctx = new Entities())
            {
                Sys_Message task = ctx.Sys_Message.Single(m => m.ID == autoTask);
                Assert.True(task.IsDealed);
                Assert.Equal(InstanceStatus.Finished, task.FM_FlowInstance.InstanceStatus);
                task = ctx.Sys_Message.Single(m => m.ID == reassignTask);
                // The reassigned task now belongs to wang and is still open.
                Assert.Equal(new object[] { wang, false }, new object[] { task.Receiver, task.IsDealed });
                Assert.Equal(InstanceStatus.Finished, ctx.FM_FlowInstance.Single(f => f.ID == waitInstance).InstanceStatus);
                Assert.Equal(InstanceStatus.Finished, ctx.FM_FlowInstance.Single(f => f.ID == sharedInstance).InstanceStatus);
                // Exactly one message must remain for the shared instance, and it must be dealt.
                Assert.Equal(new[] { true }, ctx.Sys_Message.Where(m => m.FlowInstanceID == sharedInstance).Select(m => m.IsDealed));
                Assert.Equal(UserLogState.Offline, ctx.Sys_UserLogState.Single(s => s.UserID == zhang).UserLogState);
                Assert.Equal(UserLogState.Busy, ctx.Sys_UserLogState.Single(s => s.UserID == li).UserLogState);
            }
        }

        [Fact]
        public void ScheduledFlowStartsWhenItsScheduleIsDueAndOnceADay()
        {
            int owner, dueFlow, notTodayFlow;
            using (var ctx = new Entities())
            {
                owner = NewUser(ctx, "赵计划");
                var flow = NewFlow(ctx);
                var step = Dialog(flow, "日报", owner);
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                dueFlow = Save(ctx, flow);
                flow = NewFlow(ctx);
                step = Dialog(flow, "周报", owner);
                Line(flow, StartElement(flow), step);
                Line(flow, step, Element(flow, "结束", ActivityType.End));
                notTodayFlow = Save(ctx, flow);
                // Converts to weekdays numbered Monday 1 through Sunday 7. For example, Sunday (0)
                // gives (0+6)%7+1 = 7, and Wednesday (3) gives (3+6)%7+1 = 3.
                int tomorrow = ((int)DateTime.Today.AddDays(1).DayOfWeek + 6) % 7 + 1;
                // A daily run at 00:00, a time already past today, so this schedule is due.
                Schedule(ctx, dueFlow, owner, new Sys_ScheduleSetting { ExeTime = "00:00", Type = 0, Frequence = string.Empty, Detail = "每天" });
                // A weekly run on tomorrow's weekday only, so it isn't due today.
                Schedule(ctx, notTodayFlow, owner, new Sys_ScheduleSetting { ExeTime = "00:00", Type = 1, Frequence = tomorrow.ToString(), Detail = "每周" });
                // Schedule only adds the objects, and this call writes both schedule tasks.
                ctx.SaveChanges();
            }

            AutoStartFlow.StartFlows();
            // StartFlows runs a second time, and the assertions below still require a single
            // instance, so a daily schedule starts only once per day.
            AutoStartFlow.StartFlows();

            using (var ctx = new Entities())
            {
                var started = ctx.FM_FlowInstance.Where(f => f.FM_Flow.FlowDefineID == dueFlow).ToList();
                Assert.Equal(new[] { owner }, started.Select(f => f.Starter));
                int fiId = started[0].ID;
                // The same Type 1 filter that OpenTask uses for tasks: the started flow's task
                // goes to the owner.
                Assert.Equal(new[] { owner }, ctx.Sys_Message.Where(m => m.FlowInstanceID == fiId && m.Type == 1).Select(m => m.Receiver));
                Assert.Equal(DateTime.Today, ctx.Sys_ScheduleTask.Single(t => t.WorkflowID == dueFlow).LastExeTime.Value.Date);
                Assert.False(ctx.FM_FlowInstance.Any(f => f.FM_Flow.FlowDefineID == notTodayFlow));
                // The schedule that wasn't due never ran, so its last execution time stays null.
                Assert.Null(ctx.Sys_ScheduleTask.Single(t => t.WorkflowID == notTodayFlow).LastExeTime);
            }
        }

        [Fact]
        public void ScheduleRulesForPeriodsWeeksAndMonths()
        {
            DateTime today = DateTime.Today;
            // Every 30 minutes: due once 30 minutes have passed (half a timer interval early is on time).
            Assert.True(AutoStartFlow.IsMatchTime(DateTime.Now.AddMinutes(-29), "Period 30"));
            Assert.False(AutoStartFlow.IsMatchTime(DateTime.Now.AddMinutes(-20), "Period 30"));
            // With no previous run, a time of day the current moment hasn't reached gives no
            // match.
            Assert.False(AutoStartFlow.IsMatchTime(null, "23:59:59.9999999"));
            // A period schedule runs again on the same day; a timed one doesn't.
            var daily = new Sys_ScheduleSetting { Type = 0, InnerType = 2 };
            // The last run was one minute into today. The final argument decides whether a second
            // run on the same day is allowed.
            Assert.True(AutoStartFlow.CanStart(today.AddMinutes(1), daily, false, today, true));
            Assert.False(AutoStartFlow.CanStart(today.AddMinutes(1), daily, false, today, false));
            // Every second day, week, month: not in the unit after the last run's.
            Assert.False(AutoStartFlow.CanStart(today.AddDays(-1), daily, false, today, false));
            Assert.True(AutoStartFlow.CanStart(today.AddDays(-2), daily, false, today, false));
            // The same Monday-as-1 weekday numbering as in the previous test, so today is one of
            // the listed days and only the interval decides.
            string weekday = (((int)today.DayOfWeek + 6) % 7 + 1).ToString();
            var weekly = new Sys_ScheduleSetting { Type = 1, InnerType = 2, Frequence = "9," + weekday };
            Assert.False(AutoStartFlow.CanStart(today.AddDays(-7), weekly, false, today, false));
            Assert.True(AutoStartFlow.CanStart(today.AddDays(-14), weekly, false, today, false));
            var monthly = new Sys_ScheduleSetting { Type = 2, InnerType = 2, Frequence = today.Day.ToString() };
            Assert.False(AutoStartFlow.CanStart(today.AddMonths(-1), monthly, false, today, false));
            Assert.True(AutoStartFlow.CanStart(today.AddMonths(-2), monthly, false, today, false));
            // d % 28 + 1 always differs from today and is between 1 and 28, so it exists in every
            // month. For example, day 5 gives 6, day 28 gives 1, and day 31 gives 4.
            monthly.Frequence = (today.Day % 28 + 1).ToString();
            // Even with no previous run, a monthly schedule can't start on a day other than its
            // listed one.
            Assert.False(AutoStartFlow.CanStart(null, monthly, false, today, false));
        }

        private static string Tag()
        {
            // The first 8 hex digits of a new GUID, used to keep numbers unique across runs.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A user (password "1"), with an employee in the department when one is given.</summary>
        private static int NewUser(Entities ctx, string name, HR_Organization department = null, HR_Position position = null)
        {
            // The password is stored encrypted, the form ValidateUser checks against "1".
            var user = new Sys_User { Number = "S" + Tag(), Name = name, Password = SecurityHelper.EncryptString("1"), GroupID = 1 };
            ctx.Sys_User.AddObject(user);
            ctx.SaveChanges();
            // Users without a department get no employee. That is enough for the timer and
            // schedule tests, which never query employees.
            if (department != null)
            {
                var employee = new HR_Employee { Number = user.Number, Name = name, EngName = user.Number, EmpType = (int)EmployeeType.Formal, HR_Organization = department, HR_Position = position, Sys_User = user };
                ctx.HR_Employee.AddObject(employee);
                ctx.SaveChanges();
                // The employee is inserted first, and only then is the user's own HR_Employee1
                // reference set and saved.
                user.HR_Employee1 = employee;
                ctx.SaveChanges();
            }
            return user.ID;
        }

        private static string Number(int userId)
        {
            using (var ctx = new Entities())
            {
                // ValidateUser takes the user number, not the ID, so it is read back in a separate
                // context.
                return ctx.Sys_User.Single(u => u.ID == userId).Number;
            }
        }

        /// <summary>A step that the first of its actors to agree ends.</summary>
        private static FM_Elements Dialog(FM_Flow flow, string name, params int[] actors)
        {
            // Ends by count, after one agreement.
            return FlowBuilder.Dialog(flow, name, ActivityEndMode.ByCount, 1, actors);
        }

        /// <summary>The step's timeouts in hours, each with its handling (0 none, 1 handle, 2 reassign, 3 remind), as the step dialog saves them.</summary>
        private static FM_TaskTimeout Timeout(FM_Elements step, decimal hours, int handleType, decimal? hours2, int handleType2)
        {
            var timeout = new FM_TaskTimeout { TimeOut = hours, HandleType = handleType, TimeOut2 = hours2, HandleType2 = handleType2 };
            // Single throws unless the step has exactly one activity property row.
            step.FM_ActivityProperty.Single().FM_TaskTimeout.Add(timeout);
            return timeout;
        }

        /// <summary>Saves the started flow; its open task, sent the given minutes ago.</summary>
        private static int OpenTask(Entities ctx, FM_FlowInstance fi, int minutesAgo)
        {
            // Saving first gives the instance its ID and puts its messages in the database for the
            // query.
            ctx.SaveChanges();
            // Single requires exactly one open Type 1 message, so a step with two actors would
            // throw here.
            Sys_Message task = ctx.Sys_Message.Single(m => m.FlowInstanceID == fi.ID && m.Type == 1 && !m.IsDealed);
            task.SendTime = DateTime.Now.AddMinutes(-minutesAgo);
            ctx.SaveChanges();
            return task.ID;
        }

        private static void Schedule(Entities ctx, int flowId, int owner, Sys_ScheduleSetting schedule)
        {
            // FromDate is yesterday so the schedule is already in effect today. Nothing is saved
            // here; the caller saves.
            var task = new Sys_ScheduleTask { Name = schedule.Detail, WorkflowID = flowId, FromDate = DateTime.Today.AddDays(-1), Sys_ScheduleSetting = schedule };
            task.Sys_ScheduleTaskOwner.Add(new Sys_ScheduleTaskOwner { UserID = owner });
            ctx.Sys_ScheduleTask.AddObject(task);
        }

        /// <summary>Connects and sends the first frame, which says whose the socket is.</summary>
        private static Socket SignOn(int port, int userId)
        {
            var client = new TcpClient("127.0.0.1", port);
            // A 5-second receive timeout makes a missing frame fail with SocketException instead
            // of hanging the test.
            client.Client.ReceiveTimeout = 5000;
            // The sign-on frame has no receivers and empty text; only From matters.
            Send(client.Client, new ChatMessage { From = userId, To = new int[0], Text = string.Empty, SendTime = DateTime.Now });
            return client.Client;
        }

        /// <summary>The server takes a sign-on in its own time: typing notices go until one arrives.</summary>
        private static void WaitForSignOn(Socket from, int fromId, Socket to, int toId)
        {
            // Polls with a short timeout. Up to 51 tries of about 200 ms each, then the 50-try
            // filter lets the SocketException propagate.
            to.ReceiveTimeout = 200;
            for (int i = 0; ; i++)
            {
                Send(from, new ChatMessage { From = fromId, To = new[] { toId }, Text = "Typing..." });
                try
                {
                    // Typing notices are not skipped here, because the notice itself is the proof
                    // of sign-on.
                    Read(to, false);
                    // The normal 5-second timeout is restored before any real message is awaited.
                    to.ReceiveTimeout = 5000;
                    return;
                }
                catch (SocketException) when (i < 50)
                {
                }
            }
        }

        private static void Send(Socket socket, ChatMessage message)
        {
            socket.Send(message.Serialize());
        }

        /// <summary>The next frame, its 0x0C stripped; typing notices are passed over unless asked for.</summary>
        private static ChatMessage Read(Socket socket, bool skipTyping = true)
        {
            while (true)
            {
                var xml = new List<byte>();
                var b = new byte[1];
                // Reads one byte at a time up to the 0x0C terminator. If Receive returns 0 because
                // the peer closed, the bytes gathered so far are deserialized.
                while (socket.Receive(b) == 1 && b[0] != 0x0C)
                {
                    xml.Add(b[0]);
                }
                ChatMessage message = ChatMessage.Deserialize(xml.ToArray());
                // Typing notices are dropped and the next frame is read, unless skipTyping is
                // false.
                if (!skipTyping || message.Text != "Typing...")
                {
                    return message;
                }
            }
        }
    }
}
