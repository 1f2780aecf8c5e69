/*
 * Runs the Silverlight application start-up and holds session state that the app's pages share:
 * the logged-in user, the user's organization IDs and the super-user flag. On start-up it picks a
 * culture, then uses the "target" init parameter to choose the root view. The "Default" instance
 * listens on a local messaging channel named "Default" and answers "GetOrg" requests. Other
 * base-data instances get the organization IDs from that channel, or from the server when opened
 * from IM, before they show their selector. Organization data travels as one string: IDs joined by
 * commas, then a vertical tab, then "1" or "0" for the super-user flag. receiver_MessageReceived
 * builds that string and the StrOrgIDs setter parses it.
 */
namespace EVTARIA.BPMN
{
    #region

    using System;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Messaging;

    using DevExpress.Xpf.Core;
    using System.Collections.Generic;

    using EVTARIA.BPMN.Helper;
    using EVTARIA.BPMN.Resource;
    using EVTARIA.BPMN.Web.DomainService;
    using EVTARIA.BPMN.Web.EntityDataModel;
    using System.Globalization;

    #endregion

    /// <summary>
    ///     Application类,主要包含全局变量
    /// </summary>
    public partial class App
    {
        /// <summary>
        ///     是否已经显示错误提示
        /// </summary>
        private bool _hasErrorMsgBoxShow;

        /// <summary>
        /// 是否超级管理员
        /// </summary>
        private bool? _isSuperUser;

        /// <summary>
        ///     Gets or sets CurrentUser,当前登录用户
        /// </summary>
        public Sys_User CurrentUser { get; set; }

        /// <summary>
        ///     Gets or sets MainPage,主容器
        /// </summary>
        public MainPage MainPage { get; set; }

        /// <summary>
        /// Gets or sets Funcs,系统功能
        /// </summary>        
        public IEnumerable<FuncEntity> Funcs { get; set; }

        /// <summary>
        /// Gets or sets 当前用户对应的组织，每隔组织用
        /// </summary>        
        public List<string> OrgIDs { get; set; }

        /// <summary>
        /// Gets or sets 当前用户对应的组织，每隔组织用
        /// </summary>        
        public string StrOrgIDs
        {
            // Returns only the ID part stored by the setter, without the flag, so assigning
            // "3,7\v1" reads back as "3,7".
            get
            {
                return _orgIds;
            }

            set
            {
                // A null assignment is ignored, which leaves _orgIds, OrgIDs and IsSuperUser
                // unchanged.
                if (value != null)
                {
                    // Splits on the vertical tab that receiver_MessageReceived uses: "3,7\v1"
                    // gives ["3,7", "1"], while a value without the separator gives one element
                    // and skips the flag branch below.
                    string[] strs = value.Split('\v');
                    _orgIds = strs[0];
                    List<string> orgs = new List<string>();
                    // For an empty value OrgIDs becomes an empty list rather than a list holding
                    // one empty string.
                    if (!string.IsNullOrEmpty(value))
                    {
                        string[] arr = _orgIds.Split(',');
                        orgs.AddRange(arr);
                    }
                    OrgIDs = orgs;

                    // Only a value with exactly two parts sets the flag ("3,7\v1" gives true,
                    // "3,7\v0" gives false); otherwise the lazily computed default from the
                    // IsSuperUser getter stays in force.
                    if (strs.Length == 2)
                    {
                        IsSuperUser = (strs[1] == "1");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets IsSuperUser,是否超级管理员
        /// </summary>        
        public bool IsSuperUser
        {
            get
            {
                // The value is computed once and cached. If no CurrentUser exists at the first
                // read, the cache becomes false and stays false after CurrentUser is set, until
                // the setter or StrOrgIDs assigns a value.
                if (_isSuperUser == null)
                {
                    if (CurrentUser == null)
                    {
                        _isSuperUser = false;
                    }
                    else
                    {
                        // By default only the user whose ID is 1 counts as super user.
                        _isSuperUser = CurrentUser.ID == 1;
                    }
                }

                return _isSuperUser.Value;
            }

            set
            {
                _isSuperUser = value;
            }
        }

        /// <summary>
        /// 当前用户对应的组织，每隔组织用
        /// </summary>
        string _orgIds = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public App()
        {
            Startup += Application_Startup;
            Exit += Application_Exit;
            UnhandledException += Application_UnhandledException;

            InitializeComponent();
        }

        /// <summary>
        /// 程序启动事件
        /// </summary>
        /// <param name="sender">启动事件委托</param>
        /// <param name="e">启动事件参数</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // The language is chosen in this order: the "Lan" init parameter, then the "Lan" value
            // saved in isolated storage, then this default culture name.
            string lang = "zh-Hans";
            IsolatedStorageSettings setting = IsolatedStorageSettings.ApplicationSettings;
            if (e.InitParams.ContainsKey("Lan"))
            {
                lang = e.InitParams["Lan"];
            }
            else if (setting.Contains("Lan"))
            {
                lang = setting["Lan"].ToString();
            }

            // Culture and UI culture are both set before any root view is created, so resource
            // lookups made by the views use this language.
            var culture = new CultureInfo(lang);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            // Without a "target" init parameter the login view opens with "-1"; with one, the
            // target decides which view opens.
            if (e.InitParams.ContainsKey("target"))
            {
                RegisterLocalMessager(e);
            }
            else
            {
                RootVisual = new Login("-1");
            }

            StyleManager.ApplicationTheme = Theme.Office2007Blue;
        }

        void RegisterLocalMessager(StartupEventArgs e)
        {
            // The target key selects the root view; keys not matched below are treated as
            // base-data selectors and routed through ShowBaseData.
            string key = e.InitParams["target"];

            switch (key)
            {
                case "Default":
                    // This instance owns the local messaging channel named "Default", and other
                    // instances send their "GetOrg" requests to it.
                    var receiver = new LocalMessageReceiver(key);
                    try
                    {
                        // Listen throws if a receiver with this name is already listening, for
                        // example when a second main page is open; the catch then shows a message
                        // and closes the browser window.
                        receiver.Listen();
                        receiver.MessageReceived += receiver_MessageReceived;

                        // A non-empty DomainUser opens MainPage for that user name. Otherwise
                        // HasLogin "1" opens MainPage without a name, and anything else opens the
                        // login view with DBVersion. The dictionary indexer throws for a missing
                        // key, which also lands in the catch.
                        string userName = e.InitParams["DomainUser"];
                        if (!string.IsNullOrEmpty(userName))
                        {
                            RootVisual = new MainPage(userName);
                        }
                        else if (e.InitParams["HasLogin"] == "1")
                        {
                            RootVisual = new MainPage();
                        }
                        else
                        {
                            RootVisual = new Login(e.InitParams["DBVersion"]);
                        }
                    }
                    catch
                    {
                        CommonHelper.ShowMsg(MainResource.App_xaml_1);
                        HtmlPage.Window.Eval("window.close();");
                    }
                    break;
                // The cases below read their IDs from the page query string; int.Parse throws when
                // a parameter is missing or not numeric, and nothing here catches it.
                case "ViewProcess":
                    RootVisual = new MyCenter.ViewProcess(
                        int.Parse(HtmlPage.Document.QueryString["flowId"]),
                        int.Parse(HtmlPage.Document.QueryString["flowInstanceId"]));
                    break;
                case "ViewChatRecord":
                    RootVisual = new Chat.ChatRecord(
                        int.Parse(HtmlPage.Document.QueryString["formid"]),
                        int.Parse(HtmlPage.Document.QueryString["bizid"]));
                    break;
                case "FormEntityTree":
                    RootVisual = new Define.FormEntityTree(
                        int.Parse(HtmlPage.Document.QueryString["EntityID"]));
                    break;
                case "BusiBaseDataSelector":
                    RootVisual = new BaseData.BuziBaseDataQuery(
                        int.Parse(HtmlPage.Document.QueryString["EntityID"]));
                    break;
                case "ActivitySelector":
                    RootVisual = new Define.SelectActivity(
                        int.Parse(HtmlPage.Document.QueryString["instanceId"]),
                        int.Parse(HtmlPage.Document.QueryString["activityId"]),
                        HtmlPage.Document.QueryString["type"] == "1");
                    break;
                case "FolderTree":
                    RootVisual = new Document.FolderTree();
                    break;
                case "FolderFile":
                    RootVisual = new Document.DocumentList(new EntityContext(), true);
                    break;
                case "ListQuery":
                    RootVisual = new BaseData.BuziBaseDataQuery(
                    int.Parse(HtmlPage.Document.QueryString["listid"]),
                    HtmlPage.Document.QueryString["c"]);
                    break;
                case "FormulaEditor":
                    RootVisual = new Define.FormulaEditor(
                    int.Parse(HtmlPage.Document.QueryString["entityid"]),
                    HtmlPage.Document.QueryString["formula"]);
                    break;
                default:
                    //IM调用和弹出框调用的入口
                    if (HtmlPage.Document.QueryString.ContainsKey("iscallbyim"))
                    {
                        // When opened from IM, the org IDs come from the server for the current
                        // user instead of from the "Default" instance. StrOrgIDs parses the result
                        // before the view is built, so the selector sees OrgIDs filled in.
                        EntityContext context = new EntityContext();
                        context.ReadOrgIdsByUserID(io =>
                        {
                            StrOrgIDs = io.Value;
                            ShowBaseData(key);
                        }, null);
                    }
                    else
                    {
                        //取得机构编号
                        LocalMessageSender sender = new LocalMessageSender("Default");
                        // The key travels as user state, and sender_SendCompleted uses it to pick
                        // the view once the "Default" instance has replied.
                        sender.SendCompleted += sender_SendCompleted;
                        sender.SendAsync("GetOrg", key);
                    }
                    break;
            }
        }

        void sender_SendCompleted(object sender, SendCompletedEventArgs e)
        {
            // StrOrgIDs must be set from the reply before ShowBaseData runs, so the selector is
            // created with OrgIDs and the super-user flag already in place.
            StrOrgIDs = e.Response;
            ShowBaseData((e.UserState).ToString());
        }

        void ShowBaseData(string key)
        {
            switch (key)
            {
                // Position and Organization both open BaseDataTree and differ only in its second
                // argument.
                case "Employee":
                    RootVisual = new BaseData.EmployeeSelector(false, null, null);
                    break;
                case "Position":
                    RootVisual = new BaseData.BaseDataTree(false, true, null, null, new EntityContext(), null);
                    break;
                case "Organization":
                    RootVisual = new BaseData.BaseDataTree(false, false, null, null, new EntityContext(), null);
                    break;
                // Any other key falls back to the login view with "-1".
                default:
                    RootVisual = new Login("-1");
                    break;
            }
        }

        /// <summary>
        /// 异地局部消息（跨ActiveX）响应
        /// </summary>
        /// <param name="sender">ActiveX</param>
        /// <param name="e">事件参数</param>
        void receiver_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            // Only "GetOrg" gets a reply. For org IDs "3,7" and a super user the reply is
            // "3,7\v1", which the requesting instance splits again in the StrOrgIDs setter.
            if (e.Message == "GetOrg")
            {
                e.Response = StrOrgIDs + '\v' + (IsSuperUser ? "1" : "0");
            }
        }

        /// <summary>
        /// 程序退出事件
        /// </summary>
        /// <param name="sender">推出事件委托</param>
        /// <param name="e">推出事件参数</param>
        void Application_Exit(object sender, EventArgs e)
        {
            // Chat logout runs only for a logged-in user whose ID is above 1, and only when the
            // query string has no "lt" key.
            if (CurrentUser != null && CurrentUser.ID > 1 && !HtmlPage.Document.QueryString.ContainsKey("lt"))
            {
                ChatHelper.Instance.Logout(CurrentUser.ID);
            }
        }

        /// <summary>
        /// 未处理异常事件
        /// </summary>
        /// <param name="sender">未处理异常事件委托</param>
        /// <param name="e">未处理异常事件参数</param>
        void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the plugin running, and the report is queued on
            // the dispatcher so it runs after this handler returns.
            e.Handled = true;

            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                ReportErrorToDOM(e);
            });
        }

        /// <summary>
        /// 上报异常
        /// </summary>
        /// <param name="e">未处理异常事件参数</param>
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            // Any exception thrown while reporting is swallowed, so the report cannot raise a
            // further unhandled exception.
            try
            {
                // Messages that contain the help-link text or "HRESULT E_FAIL" are not shown.
                // Messages whose second-level inner exception mentions "HRESULT E_FAIL" are not
                // shown either.
                if (e.ExceptionObject.Message.IndexOf("go.microsoft.com/fwlink/?") == -1
                    && e.ExceptionObject.Message.IndexOf("HRESULT E_FAIL") == -1)
                {
                    if (e.ExceptionObject.InnerException == null
                        || e.ExceptionObject.InnerException.InnerException == null
                        || e.ExceptionObject.InnerException.InnerException.Message.IndexOf("HRESULT E_FAIL") == -1)
                    {
                        // The flag is true only while ShowError runs, so a report arriving during
                        // that call is dropped instead of opening a second box; afterwards it is
                        // cleared so later errors show again.
                        if (!_hasErrorMsgBoxShow)
                        {
                            _hasErrorMsgBoxShow = true;
                            CommonHelper.ShowError(MainResource.App_xaml_2, e.ExceptionObject.Message);
                            _hasErrorMsgBoxShow = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
