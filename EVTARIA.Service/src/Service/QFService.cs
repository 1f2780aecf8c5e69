/*
 * Runs as a Windows service that, on start, opens a database context, starts a socket chat server
 * on its own thread and a net.tcp IM host, starts a periodic timer and makes sure two system
 * services run. Each timer tick runs a fixed sequence of jobs: domain sync, flow starts, data
 * import, user log state, system integration, cleanup, wait-activity and task-timeout handling,
 * and birthday SMS. Each job has its own try/catch, so a failure is logged and the later jobs
 * still run. Some jobs limit themselves by counting ticks or by checking the clock.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using EVTARIA.BPMN.Web.Common;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.Service.Properties;
using EVTARIA.Service.SocketChat;
using log4net;
using SocketService;
using System.ServiceProcess;
using PolicyServer;
using EVTARIA.BPMN.Engine;
using System.Data.Common;
using EVTARIA.BPMN.Web.DAO;
using System.IO;
using System.Net;
using IMService = EVTARIA.Service.SocketChat.IMService;

namespace EVTARIA.Service
{
    public partial class QFService : ServiceBase
    {
        /// <summary>
        /// Set for the length of a tick so that an Elapsed event arriving while the previous tick
        /// is still running returns at once instead of running the jobs twice.
        /// </summary>
        private bool _isInvoking = false;
        private System.Timers.Timer _timer = new System.Timers.Timer();
        private static readonly ILog _log = LogManager.GetLogger(typeof(QFService));
        private ChatSocketServer _server;
        private ServiceHost _imHost;
        private PolicyServer.PolicyServer _ps;
        /// <summary>
        /// Tick counter used only by ClearChatRecordAndUserLog to spread its work out; it resets to
        /// 0 when the cleanup runs.
        /// </summary>
        private int _timeCount = 0;
        /// <summary>
        /// Created once in OnStart and reused by SendBirthdayWish on every tick, whereas
        /// ClearChatRecordAndUserLog builds a fresh context each time.
        /// </summary>
        private Entities _objContext;

        /// <summary>
        /// Exposes the class logger to other types in this assembly.
        /// </summary>
        internal static ILog Log
        {
            get
            {
                return _log;
            }
        }

        public QFService()
        {
            InitializeComponent();

            // The Interval setting is in minutes and the timer wants milliseconds, so the default
            // 5 gives 5 * 60 * 1000 = 300000 ms between ticks.
            _timer.Interval = EVTARIA.Service.Properties.Settings.Default.Interval * 60 * 1000;
            _timer.Elapsed += _timer_Elapsed;
            //设置当前线程UI语言为 标准中文
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-Hans");
        }

        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_isInvoking)
            {
                return;
            }

            // Every job below catches its own exceptions, so control always reaches the reset at
            // the end of the method.
            _isInvoking = true;

            try
            {
                // Only a count of 0 or more is logged; a negative result produces no entry.
                int syncCount = AutoSychnDomain.SychnDomain();
                if (syncCount > -1)
                {
                    _log.Info(string.Format("本次同步了{0}条数据", syncCount));
                }
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
                // Only this job also logs the inner exception separately.
                if (ex.InnerException != null)
                {
                    _log.Fatal(ex.InnerException.Message, ex.InnerException);
                }
            }

            try
            {
                AutoStartFlow.StartFlows();
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            try
            {
                string message = AutoImportData.StartImportData();
                if (!string.IsNullOrEmpty(message))
                {
                    _log.Info(message);
                }
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            try
            {
                UpdateUserLogState.UpdateState();
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            try
            {
                SysIntegration.Integrate();
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            try
            {
                // These two share one try, so an exception during chat or log cleanup also skips
                // the temp-file deletion for that tick.
                ClearChatRecordAndUserLog();
                DeleteTempFile();
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            try
            {
                WaitActivityHandle.Handle();
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            try
            {
                TaskTimeoutHandle.Handle();
            }
            catch (System.Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            try
            {
                SendBirthdayWish();
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }

            _isInvoking = false;
        }

        /// <summary>
        /// 清空保留时间之前的聊天记录和用户登录记录
        /// </summary>
        private void ClearChatRecordAndUserLog()
        {
            // The threshold is 720 minutes divided by the tick length, using integer division:
            // with Interval 5 it is 144 ticks. The counter starts at 0, so the first cleanup
            // happens on tick 145, and later cleanups happen every 144 ticks.
            if (_timeCount >= ((12 * 60) / Settings.Default.Interval)) //12小时执行一次
            {
                _timeCount = 0;
                Entities objContext = new Entities();
                Sys_Profile profile = objContext.Sys_Profile.FirstOrDefault(p => p.ID == 51);
                int months;
                if (profile != null && int.TryParse(profile.Value, out months))
                {

                    // Profile 51 holds a month count. With 3, the date moves back 2 months and is
                    // then snapped to the 1st of that month, so the current month and the two
                    // before it are kept. Only chat records with no FormID are deleted.
                    DateTime dt = DateTime.Today.AddMonths((0 - months + 1));
                    dt = new DateTime(dt.Year, dt.Month, 1);
                    var chatRecords = objContext.Sys_ChatRecord.Where(c => c.SendTime < dt && c.FormID == null);
                    foreach (var record in chatRecords)
                    {
                        objContext.Sys_ChatRecord.DeleteObject(record);
                    }
                }

                profile = objContext.Sys_Profile.FirstOrDefault(p => p.ID == 56);
                int days;
                if (profile != null && int.TryParse(profile.Value, out days))
                {
                    // The value of profile 56 goes through the same month arithmetic, giving a
                    // cutoff on the 1st of the month (value − 1) months back.
                    DateTime dt = DateTime.Today.AddMonths((0 - days + 1));
                    dt = new DateTime(dt.Year, dt.Month, 1);
                    var userLogs = objContext.Sys_UserLog.Where(c => c.OccurTime < dt);
                    foreach (var log in userLogs)
                    {
                        objContext.Sys_UserLog.DeleteObject(log);
                    }
                }

                // A single save commits both sets of deletions. It runs even when neither profile
                // parsed.
                objContext.SaveChanges();
            }

            // Incremented on every call, including the call that ran the cleanup.
            _timeCount++;
        }

        /// <summary>
        /// 删除临时文件
        /// </summary>
        private void DeleteTempFile()
        {
            // 每天凌晨0-1点删除过期文件
            if (DateTime.Now.Hour == 0)
            {
                // The hour check is true on every tick between 00:00 and 00:59, so with 5-minute
                // ticks this can run up to 12 times in that hour.
                CommonHelper.DeleteExpiredFiles(Path.Combine(CommonHelper.GetRootPath(), "Upload"));
            }
        }

        protected override void OnStart(string[] args)
        {
            _log.Info("Service starting...");

            // All startup shares one try block. If the chat or IM startup throws, the timer and
            // required services are never started, the error is only logged, and OnStart still
            // returns normally.
            try
            {
                _objContext = new Entities();

                StartChatService();
                StartIMService();

                // The timer is started before the system services are checked, so a failure in
                // StartRequiredService leaves the timer running.
                _timer.Start();
                StartRequiredService();

                _log.Info("Service started");
            }
            catch (Exception ex)
            {
                _log.Fatal(ex.Message, ex);
            }
        }

        protected override void OnStop()
        {
            // Stopping the timer prevents new ticks, but a tick that is already running carries
            // on.
            if (_timer.Enabled)
            {
                _timer.Stop();
            }

            if (_server != null)
            {
                _server.StopSocketServer();
            }

            // The host is closed only when it reached the Opened state.
            if (_imHost != null && _imHost.State == CommunicationState.Opened)
            {
                _imHost.Close();
            }

            _log.Info("Service stoped");
        }

        private void StartChatService()
        {
            _ps = new PolicyServer.PolicyServer();
            _server = new ChatSocketServer();
            // StartSocketServer runs on a new thread so OnStart does not wait for it to return.
            Thread thread = new Thread(new ParameterizedThreadStart(StartSocket));
            thread.Start(_server);
        }

        private static void StartSocket(object state)
        {
            ChatSocketServer server = state as ChatSocketServer;
            server.StartSocketServer(Settings.Default.SocketPort);
        }

        /// <summary>
        /// 启动即时信息服务
        /// </summary>
        private void StartIMService()
        {
            // 创建并配置即时信息服务主机
            NetTcpBinding binding = new NetTcpBinding("MoreLong");
            // Overrides the receive timeout taken from the "MoreLong" binding configuration.
            binding.ReceiveTimeout = new TimeSpan(0, 30, 0); // 30分钟
            binding.Security.Mode = SecurityMode.None;

            string host = Settings.Default.Server;
            if (string.IsNullOrEmpty(host))
            {
                // With no configured Server, the first local address that is not IPv6 link-local
                // is used; this may be an IPv4 or another IPv6 address.
                host = Dns.GetHostAddresses(string.Empty).FirstOrDefault(ip => !ip.IsIPv6LinkLocal).ToString();
            }

            // The IM endpoint uses the port just below the chat socket port, so the default 4530
            // gives 4529.
            string address = string.Format("net.tcp://{0}:{1}/IMService", host, Settings.Default.SocketPort - 1);
            _log.Info("IMService正在启动@:" + address);
            _imHost = new ServiceHost(typeof(IMService));
            _imHost.AddServiceEndpoint(typeof(IIMService), binding, address);

            // The handler is attached before Open so that the success message is logged once the
            // host opens.
            _imHost.Opened += (object sender, EventArgs e) =>
                {
                    _log.Info("IMService启动成功@:" + address);
                };

            // Exceptions from Open go to OnStart's catch block.
            _imHost.Open();
        }

        /// <summary>
        /// 启动所需的系统服务
        /// </summary>
        private void StartRequiredService()
        {
            StartService("aspnet_state");   // 用于查看当前在ASP.NET应用程序中的会话用户数
            StartService("MSDTC");   // 分布式事务协调器
        }

        private static void StartService(string serviceName)
        {
            System.ServiceProcess.ServiceController sc = new ServiceController(serviceName);
            // A service in any other state, such as Stopped or Paused, is sent Start. Exceptions
            // go to OnStart's catch block.
            if (sc != null && sc.Status != ServiceControllerStatus.Running && sc.Status != ServiceControllerStatus.StartPending)
            {
                sc.Start();
            }
        }

        // 祝员工生日快乐
        private void SendBirthdayWish()
        {
            var now = DateTime.Now;
            DateTime current = new DateTime(now.Year, now.Month, now.Day, 9, 0, 0);
            // The window is [09:00, 09:00 + Interval minutes), for example 09:00:00–09:04:59 with
            // Interval 5, so that ticks Interval minutes apart land in it about once a day.
            if (now >= current && now < current.AddMinutes(Settings.Default.Interval))
            {
                // The context lives for the whole service, so OverwriteChanges makes this query
                // pick up the current profile values instead of cached entities.
                _objContext.Sys_Profile.MergeOption = MergeOption.OverwriteChanges;
                List<Sys_Profile> profiles = _objContext.Sys_Profile.Where(p => p.ID == 2100 || p.ID == 2101).ToList();
                // Both rows are needed: 2100 is the switch, checked against "1", and 2101 is the
                // message template.
                if (profiles.Count == 2)
                {
                    if (profiles.Where(p => p.ID == 2100).First().Value == "1")
                    {
                        string template = profiles.Where(p => p.ID == 2101).First().Value;
                        // The birthday match uses the database server's getdate(), while the 9:00
                        // window above uses the service machine's clock.
                        var query = _objContext.ExecuteStoreQuery<EVTARIA.BPMN.Web.OtherEntity.NumberNameEntity>(
                            @"select ID, Name, Mobile as Number from HR_Employee where Mobile is not null and Birthday is not null and MONTH(birthday)=MONTH(getdate()) and DAY(birthday)=DAY(getdate())");
                        foreach (var entity in query)
                        {
                            // Each employee gets the template with the placeholder replaced by
                            // their name, sent to the mobile number aliased as Number.
                            SMSUtil.SendSMS(template.Replace("#员工#", entity.Name), entity.Number, false);
                        }
                    }
                }
            }
        }
    }
}
