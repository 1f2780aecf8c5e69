/*
 * Builds and runs the application's main page. One of three constructors identifies the current
 * user; the first two then read general settings from the server, while the third receives them as
 * arguments. Menu entries carry Sys_Module objects as their headers and tabs carry them as their
 * tags. OpenModule sends a module either to a report opened through browser script or to LoadTab,
 * which builds the tab content from the module's fields or from a separately loaded XAP. The
 * shared _context keeps the user, menu groups and Sys_BizSys rows that later calls read from its
 * cache. For users other than the super user, a one-minute timer saves chat and desktop state and
 * refreshes the message and task counts.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using DevExpress.AgMenu;
using GifImageLib;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Define;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.Resource;
using System.ServiceModel.DomainServices.Client;
using System.Threading;
using System.Windows.Browser;
using System.ServiceModel.Channels;
using EVTARIA.BPMN.BaseData;

namespace EVTARIA.BPMN
{
	public partial class MainPage : UserControl
	{
		#region Fields
		
		/// <summary>
		/// Busy indicator passed only to the six-argument constructor and null otherwise, so every
		/// use checks it for null first.
		/// </summary>
		private BusyIndicator _contianer;
		/// <summary>
		/// Context shared by the page for users, menu groups, Sys_BizSys rows and user settings;
		/// list and class tabs get their own contexts from CreateEntityContext instead.
		/// </summary>
		private EntityContext _context;
		/// <summary>
		/// Tab that was last right-clicked; popMenu_BeforePopup and popMenu_ItemClick both act on
		/// it.
		/// </summary>
		private TabItem _currentTabItem;
        /// <summary>
        /// Shown in the about dialog; it comes either from the constructor argument or from field 2
        /// of the general settings.
        /// </summary>
        private string _productName;
		/// <summary>
		/// Report parameters listed here don't count as custom ones, so a report whose parameters
		/// all appear here opens directly without a parameter dialog.
		/// </summary>
		private static readonly List<string> _systemReportParameters = new List<string> { "@CurrentUserID", "@CurrentEmpID", "@CurrentEmpPosID", "@CurrentEmpOrgID" };

        /// <summary>
        /// Records which focus state was last reported to the browser, so each change is sent once
        /// rather than on every focus event that bubbles up.
        /// </summary>
        private bool _hasFocus = true;
        /// <summary>
        /// Held in a field because a System.Threading.Timer with no remaining reference can be
        /// garbage-collected and stop firing.
        /// </summary>
        private Timer _timer;
		internal static List<string> SystemReportParameters
		{
			get { return _systemReportParameters;}
		}

        public EntityContext ObjContext
        {
            get { return _context; }
        }
        #endregion

        #region Ctors
        /// <summary>
        /// 创建机构条码登录主界面的构造方法
        /// </summary>
        public MainPage(string userNumber)
        {
            InitComponent();
            // Looks up the user by number, passing the UI culture name and a flag that is true
            // unless the query string has an "lt" key; the first returned entity becomes the
            // current user. This path doesn't call SetSysState.
            _context.Load<Sys_User>(_context.GetDomianUsersQuery(userNumber, Thread.CurrentThread.CurrentUICulture.Name, !HtmlPage.Document.QueryString.ContainsKey("lt")), lo => {
                Sys_User user = lo.Entities.First();
                this.InitUI(user);
            }, null);
        }

        public MainPage()
        {
            InitComponent();
            // Loads the already signed-in user, builds the UI, then shows the trial status.
            _context.Load<Sys_User>(_context.GetLoginedUsersQuery(), lo =>
            {
                Sys_User user = lo.Entities.First();
                this.InitUI(user);
                this.SetSysState(user);
            }, null);
        }

        /// <summary>
        /// Used when the caller has already set App.CurrentUser and read the general settings;
        /// lo_Completed clears the busy state after the menu is built.
        /// </summary>
        public MainPage(EntityContext context, BusyIndicator container, string company, string pName, Uri companyUrl, bool imOff)
        {
            InitializeComponent();
            TextMenuHelper.InitHelper(LayoutRoot);
            ((App)(Application.Current)).MainPage = this;
            // Stays busy until lo_Completed or a finished XAP load clears it.
            container.IsBusy = true;
            _context = context;
            _contianer = container;
            App app = (App)(Application.Current);
            Sys_User user = app.CurrentUser;
            _productName = pName;
            this.InitLables(company, companyUrl, user);
            this.InitUI(app, user, imOff);
            this.SetSysState(user);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Common setup for the two constructors that make their own context. App.MainPage is set
        /// before any load starts, so other code can reach this page while loads are still pending.
        /// </summary>
        private void InitComponent()
        {
            InitializeComponent();
            TextMenuHelper.InitHelper(LayoutRoot);
            ((App)(Application.Current)).MainPage = this;
            _context = new EntityContext();
            CommonHelper.SetBindingTimeout(_context);
        }

        private void InitUI(Sys_User user)
		{
            App app = Application.Current as App;
            app.CurrentUser = user;
            // The user with ID 1 is treated as the super user everywhere in this page.
            app.IsSuperUser = user.ID == 1;
            if (!app.IsSuperUser)
            {
                // Only other users need the list of organisation IDs, which is stored on the App.
                _context.ReadOrgIdsByUserID(io => { app.StrOrgIDs = io.Value; }, null);
            }
            new DBAdminContext().ReadGeneralSetting(io=>{
                // Form-feed-separated fields: index 2 is the product name, 5 the company label, 1
                // its link, 6 the chat port and 7 the IM switch, so at least eight fields are
                // expected.
                string[] settings = io.Value.Split('\f');
                _productName = settings[2];
                this.InitLables(settings[5], new Uri(settings[1], UriKind.RelativeOrAbsolute), user);
                // The port is set before InitUI, which may create the chat panel.
                ChatHelper.Port = int.Parse(settings[6]);
				// A value of "1" in field 7 turns chat off, for example "...\f1" hides the chat
				// panel.
				this.InitUI(app, user, settings[7] == "1");
            }, null);
		}
        /// <summary>显示系统的状态： 试用*天；试用中；已授权***。
        /// </summary>
        private void SetSysState(Sys_User user)
        {
            //用户执照<=-100或者为0的意思是系统试用了。
            if (user.LicenseAmount <= -100 || user.LicenseAmount == 0)
            {
                this.lblStatus.Foreground = new SolidColorBrush(Colors.Red);
                // Each -100 of LicenseAmount counts as one trial day. For example, -300 gives 3
                // and the text "试用版，剩余3天", while -700 gives 7, which is over 5, so only "试用版" is
                // shown. A value of 0 gives 0 remaining days.
                int days=user.LicenseAmount / -100;
                lblStatus.Text = string.Format("试用版{0}", (days <= 5 ? string.Format("，剩余{0}天", days) : string.Empty));
            }
        }
		private void RefreshStaticInfo()
		{
            // The server returns form-feed-separated counts: the first is messages and the second
            // is tasks.
            this._context.GetUserStatics(((App)(Application.Current)).CurrentUser.ID, io => {
				string[] counts = io.Value.Split('\f');
				this.UpdateStatcisInfo(counts[0], 0);
				this.UpdateStatcisInfo(counts[1], 1);
            }, null);
		}
        /// <summary>
        /// 更新待办数据
        /// </summary>
        private void UpdateStatcisInfo(string newCount, int type)
        {
            // Type 0 updates the message label and any other value updates the task label.
            TextBlock tb = type == 0 ? this.lblMsg : this.lblTask;
            // The desktop list is reloaded only when a count actually changes, so an unchanged
            // poll costs nothing. RefreshList gets true for tasks and false for messages.
            if (newCount != tb.Text)
            {
                tb.Text = newCount;
                // The tab for module ID 1 is the desktop, whose content is a MsgCenter.
                TabItem ti = this.FindTabItemByID(1);
                if (ti != null)
                {
                    (ti.Content as MsgCenter).RefreshList(type == 1);
                }
            }
        }
        private void InitLables(string company, Uri companyUrl, Sys_User user)
        {
            this.lblWelcome.Text = user.Name + MainResource.MainPage_xaml_1;
            this.lbCompany.Content = company;
            this.lbCompany.NavigateUri = companyUrl;
        }
        /// <summary>
        /// Finishes building the page once the user and settings are known. Both branches end in
        /// LoadNavibar, but for ordinary users only after their function list has been loaded into
        /// App.Funcs.
        /// </summary>
        private void InitUI(App app, Sys_User user, bool imOff)
        {
            IsolatedStorageSettings isolatedAppStorage = IsolatedStorageSettings.ApplicationSettings;
            if (app.IsSuperUser)
            {
                // The super user gets a start icon that reopens the introduction page in place of
                // the personal info dialog, and has no settings button.
                this.btnMyInfo.Content = new Image() { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/MainMenu/start.png", UriKind.Relative)), Width = 16, Height = 16 };
                ToolTipService.SetToolTip(this.btnMyInfo, MainResource.MainPage_xaml_8);
                this.btnSetting.Visibility = System.Windows.Visibility.Collapsed;
                this.LoadNavibar();
                this.HideChatPanel();
                this.ShowIntroducationPage();
            }
            else
            {
                // The chat panel is only built when the user has an employee record, the query
                // string has no "lt" key and IM is not switched off; every other case hides the
                // chat column.
                LoadOperation<HR_Employee> loadEmp = _context.Load(this._context.GetHR_EmployeeByUserIDQuery(user.ID));
                loadEmp.Completed += (sender, e) =>
                {
                    if (loadEmp.Entities.Count() > 0)
                    {
                        HR_Employee emp = loadEmp.Entities.First();
                        user.HR_Employee1 = emp;
                        if (!HtmlPage.Document.QueryString.ContainsKey("lt") && !imOff)
                        {
                            this.CreateChatPanel();
                        }
                        else
                        {
                            this.HideChatPanel();
                        }
                    }
                    else
                    {
                        this.HideChatPanel();
                    }
                };
                // Starts the one-minute polling; the first tick comes one period after this call.
                InitTimer();
                // The menu is built only after App.Funcs is filled, so it is built against the
                // user's functions.
                this._context.Load<FuncEntity>(this._context.GetFuncsByUserIDQuery(app.CurrentUser.ID), lo =>
                {
                    app.Funcs = lo.Entities;
                    LoadNavibar();
                }, null);
                this.spStaticInfo.Visibility = Visibility.Visible;
            }
            // Fills the context cache with Sys_BizSys rows, which LoadBizSys later searches
            // without issuing its own query.
            _context.Load(_context.GetSys_BizSysQuery());
			// Lets browser script call the ScriptableMember methods on this page through the name
			// "MainPage".
			HtmlPage.RegisterScriptableObject("MainPage", this);
        }

        private void CreateChatPanel()
        {
            // The chat panel gets the tab control and dialog panel so it can open content in them.
            chatContainer.Child = new ChatPanel(_context, contentTab,spDlgs);
            this.imgHide.Visibility = System.Windows.Visibility.Visible;
            ChatHelper.Instance.OnChatServiceReady += Instance_OnChatServiceReady;
        }

		void Instance_OnChatServiceReady(object sender, ServiceAvailableEventArgs e)
		{
			// The handler queues its work through the dispatcher, so the panel is updated on the
			// UI thread.
			this.Dispatcher.BeginInvoke(() =>
			{ 
				var panel = this.chatContainer.Child as ChatPanel;
				panel.IsEnabled = e.IsAvailable;
				panel.OnlineCount(e.IsAvailable);
				panel.InitChatPanel();
			});
		}

        private void ShowIntroducationPage()
        {
            // ID -1 makes LoadTab take its non-positive branch, which shows the Introducation
            // page, and keeps this tab from clashing with real module IDs.
            this.LoadTab(new Sys_Module()
            {
                ID = -1,
                Icon = "start",
                Name = MainResource.Activity_13,
            });
        }
        private void HideChatPanel()
        {
            chatContainer.Visibility = Visibility.Collapsed;
            // The content tabs take over column 0 and span all three columns, filling the space
            // the chat panel used.
            contentTab.SetValue(Grid.ColumnProperty, 0);
            contentTab.SetValue(Grid.ColumnSpanProperty, 3);
        }
		[ScriptableMember]
		public void HideWaitDialog()
		{
			// Closes the shared wait dialog and re-enables the whole root visual; browser script
			// calls this once its work is done.
			WaittingDlg.Instance.DialogResult = true;

			Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
		}

		[ScriptableMember]
		public void AddFormChatInfo(int taskId, int formId, int bizId, string formName)
		{
			(this.chatContainer.Child as ChatPanel).AddFormChatInfo(taskId, formId, bizId, formName);
		}
		#endregion


		private void popMenu_ItemClick(object sender, AgMenuEventEventArgs e)
		{
			// Items without a tag, such as separators, do nothing.
			if (e.Item.Tag == null) return;
			switch (e.Item.Tag.ToString())
			{
				case "Close":
					this.CloseTab(this._currentTabItem);
					break;
				case "CloseOtherAll":
					// Walks the list from the end so each removal doesn't shift the indexes still
					// to be visited.
					for (int i = this.contentTab.Items.Count - 1; i >= 0; i--)
					{
						if (this.contentTab.Items[i] != this._currentTabItem)
						{
							this.contentTab.Items.RemoveAt(i);
						}
					}
					break;
				case "CloseAll":
                    for (int i = this.contentTab.Items.Count - 1; i >= 0; i--)
					{
                        this.contentTab.Items.RemoveAt(i);
                    }
					break;
				case "Add":
					Sys_Module m = this._currentTabItem.Tag as Sys_Module;
					m.Added2Favorate = true;
					// A setting of type 1 marks a favourite; the new row is sent to the server
					// before the desktop function list is reloaded.
					this._context.US_Settings.Add(new US_Settings() { Setting = m.ID.ToString(), UserID = ((App)(Application.Current)).CurrentUser.ID,Type=1});
                    this._context.SubmitChanges(so => { this.RefreshFuncFlow(true); }, null);
					break;
				case "Remove":
					Sys_Module m2 = this._currentTabItem.Tag as Sys_Module;
					m2.Added2Favorate = false;
                    // Removes the type 1 setting for this module, then reloads the desktop
                    // function list.
                    this._context.RemovUS_Settings(m2.ID.ToString(), 1, io => { this.RefreshFuncFlow(true); }, null);
					break;
                case "AddAuto":
                    Sys_Module m3 = this._currentTabItem.Tag as Sys_Module;
                    m3.AutoOpen = true;
                    // A setting of type 4 is the kind LoadAutoOpenFuncs reads back to open modules
                    // at start-up.
                    this._context.US_Settings.Add(new US_Settings() { Setting = m3.ID.ToString(), UserID = ((App)(Application.Current)).CurrentUser.ID, Type = 4 });
                    this._context.SubmitChanges();
                    break;
                case "RemoveAuto":
                    Sys_Module m4 = this._currentTabItem.Tag as Sys_Module;
                    m4.AutoOpen = false;
                    this._context.RemovUS_Settings(m4.ID.ToString(), 4);
                    break;
				case "Setting":
                    // This entry only appears on the desktop tab, whose content is a MsgCenter
                    // (see popMenu_BeforePopup).
                    if (this._currentTabItem != null)
                        (this._currentTabItem.Content as EVTARIA.BPMN.BaseData.MsgCenter).OpenSettingDlg();
					break;
			}
		}


		internal void RefreshFuncFlow(bool func)
		{
			// Reloads the desktop's function list when func is true and its flow list otherwise;
			// if the desktop tab isn't open, nothing happens.
			TabItem ti = this.FindTabItemByID(1);
			if (ti != null)
			{
				if (func)
				{
					(ti.Content as MsgCenter).LoadFuncs();
				}
				else
				{
					(ti.Content as MsgCenter).LoadFlows();
				}
			}
		}

		/// <summary>
		/// 创建左侧的菜单栏
		/// </summary>
        private void LoadNavibar()
        {
            // The query depends on the super-user flag; lo_Completed builds the menu from the
            // result.
            LoadOperation<Sys_ModuleGroup> lo = _context.Load(_context.GetSys_ModuleGroupAndModulesQuery(((App)(Application.Current)).IsSuperUser));
            lo.Completed += new EventHandler(lo_Completed);
		}

		void lo_Completed(object sender, EventArgs e)
		{
			LoadOperation<Sys_ModuleGroup> lo = (LoadOperation<Sys_ModuleGroup>)sender;
			// The error is shown and marked handled, so the load operation doesn't raise it as an
			// unhandled exception.
			if (lo.HasError)
			{
                CommonHelper.ShowMsg(lo.Error.Message);
				lo.MarkErrorAsHandled();
			}
			else
			{
                // Each kept group is added as a top-level menu entry. The help menu then goes
                // last, and only after that are auto-open modules opened, since OpenModule(int)
                // searches the finished menu.
                List<Sys_ModuleGroup> gs = GetActualGroups(lo.Entities);
                foreach (Sys_ModuleGroup g in gs)
				{
					this.LoadModuleGroupMenu(this.menu.Items, g);
				}
				this.AddHelpMenu();
                this.LoadAutoOpenFuncs();
			}
			// The busy indicator is cleared whether or not the load failed.
			if (this._contianer != null)
				this._contianer.IsBusy = false;
		}
        /// <summary>
        /// 获取需要显示项目设置和试用项目设置，精选版本显示产品入口。
        /// </summary>
        internal static List<Sys_ModuleGroup> GetActualGroups(IEnumerable<Sys_ModuleGroup> gs)
        {
            List<Sys_ModuleGroup> groups = new List<Sys_ModuleGroup>();
            foreach (Sys_ModuleGroup item in gs)
            {
                // Groups with ID under 100 are always kept; those with 100 or more are kept only
                // under parent 18 or 24. For example, ID 30 is kept, ID 120 under parent 18 is
                // kept, and ID 120 under parent 5 is skipped.
                if (item.ID >= 100 && (item.ParentID != 18 && item.ParentID !=24))
                {
                    //不显示项目设置和试用设置版本。
                    continue;
                }
                groups.Add(item);
            }
            return groups;
        }
        //打开要自动打开的功能
        private void LoadAutoOpenFuncs()
        {
            // Reads the type 4 settings; each Setting holds a module ID as text.
            this._context.Load(this._context.GetUserSettingQuery(4), lo =>
            {
                foreach (var item in lo.Entities)
                {
                    // Passes true, so the opened module is flagged AutoOpen and the popup menu
                    // later offers to turn auto-open off.
                    this.OpenModule(int.Parse(item.Setting), true);
                }
            }, null);
        }

		internal static string GetShowName(string key, string name)
		{
			string ret = null;
			// For any culture except zh-Hans, a resource such as "Sys_ModuleGroup_7" is tried
			// first. zh-Hans, or a missing or empty resource, falls back to the stored name.
			if (System.Threading.Thread.CurrentThread.CurrentCulture.Name != "zh-Hans")
			{
				ret = MainResource.ResourceManager.GetString(key);
			}
			if (String.IsNullOrEmpty(ret))
			{
				ret = name;
			}
			return ret;
		}
        

		/// <summary>
		/// 加载菜单下的功能
		/// </summary>
		/// <param name="m">功能的菜单组</param>
		private void LoadModuleGroupMenu(ItemCollection mitems, Sys_ModuleGroup m)
		{
			// Builds the group's submenu, then adds it to mitems only if it ended up with at least
			// one real menu item.
			AgMenuItem mi = new AgMenuItem() { Header = GetShowName("Sys_ModuleGroup_"+m.ID, m.Name) };
			this.LoadModule(m, mi);//添加模块列表
			// A trailing separator is dropped so the submenu doesn't end with a bare line.
			if (mi.Items.Count > 0 && mi.Items.Last() is AgMenuSeparator)
				mi.Items.RemoveAt(mi.Items.Count - 1);
            // Subgroups of groups 18 and 24 are not loaded, as the inline comment says.
            if (m.ID != 18 && m.ID != 24)//项目设置和试用系统不需要加载模块组下面的子模块组
            {
                foreach (Sys_ModuleGroup g in m.Sys_ModuleGroup1)//添加下级组
                {
                    LoadModuleGroupMenu(mi.Items, g);
                }
            }
			// A submenu that holds only separators, or nothing at all, is left out.
			if (mi.Items.Count > 0)
			{
				foreach (object o in mi.Items)
				{
					if (o is AgMenuItem)
					{
						mitems.Add(mi);
						break;
					}
				}
			}
		}
		#region 帮助菜单
		private void AddHelpMenu()
		{
			AgMenuItem mi = new AgMenuItem() { Header = MainResource.MainPage_xaml_5 };
            AgMenuItem item = new AgMenuItem()
            {
                Header = MainResource.MainPage_xaml_6,
                Tag = CommonHelper.GetRootUrl() + "Documents/Q5.pdf",
                Icon = new Image() { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/MainMenu/help.png", UriKind.Relative)) }
            };
			AgMenuItem about = new AgMenuItem()
			{ 
                Header = MainResource.MainPage_xaml_7, 
                Tag = "A" ,
                Icon = new Image() { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/MainMenu/about.png", UriKind.Relative)) },
            };
			mi.Items.Add(item);
			mi.Items.Add(about);
			this.menu.Items.Add(mi);
		}
		#endregion

		/// <summary>
		/// 加载菜单组下的功能
		/// </summary>
		private void LoadModule(Sys_ModuleGroup group, AgMenuItem mi)
		{
			// Modules are listed in ModuleOrder, skipping those the user may not view and those
			// whose name ends with the desktop marker.
			foreach (Sys_Module m in group.Sys_Module.OrderBy(m => m.ModuleOrder))
			{
				if (m.NeedPermission && !RightHelper.HasViewPermission(m.ID))
					continue;
                if (m.Name.EndsWith("(用于用户桌面)"))
                    continue;
				// A module named "-" becomes a separator, but only after some item already exists,
				// so a submenu never starts with one.
				if (m.Name == "-")
				{
					if (mi.Items.Count > 0)
						mi.Items.Add(new AgMenuSeparator());
					continue;
				}
				// The module itself is the header, so click handlers and searches can read it back
				// from the menu item.
				AgMenuItem i = new AgMenuItem() { Header = m };
				if (!string.IsNullOrEmpty(m.Icon))
				{
                    i.Icon = new Image() { Source = new BitmapImage(new Uri(string.Format("/EVTARIA.BPMN;component/Images/MainMenu/{0}.png", m.Icon), UriKind.Relative)) };
				}
				mi.Items.Add(i);
                // The desktop module (ID 1) opens as soon as its menu entry is created.
                if (m.ID == 1)//默认显示的功能： 首页
                {
                    this.OpenModule(m);
                }
			}
		}
		internal void OpenModule(Sys_Module m)
		{
			// Report modules don't get a tab; they open through the browser by report ID.
			if (m.ClassName == "ReportViewer")
			{
				LoadReport(m);
				return;
			}
			this.LoadTab(m);
		}

		private void LoadReport(Sys_Module m)
		{
			// RefreshCurrent makes the parameter list overwrite any cached copy with the server's
			// values.
			this._context.Load<ReportParameterEntity>(this._context.GetReportParamsQuery((int)m.ReportID), LoadBehavior.RefreshCurrent, io =>
			{ 
				if (io.Entities.Count() > 0)
				{
					bool hasCustomeParam = false;
					foreach (ReportParameterEntity rp in io.Entities)
					{
						// One parameter outside the system list is enough to show the parameter
						// dialog. With no parameters, or only system ones, the report opens at
						// once.
						if (_systemReportParameters.IndexOf(rp.Name) == -1)
						{
							hasCustomeParam = true;
							break;
						}
					}
					if (hasCustomeParam)
					{
						ReportParameter rpd = new ReportParameter(this._context, (int)m.ReportID, io.Entities);
						rpd.Show();
					}
					else
					{
						OpenReport((int)m.ReportID);
					}
				}
				else
				{
					OpenReport((int)m.ReportID);
				}
			}, null);
		}
		internal static void OpenReport(int reportId,string param="")
		{
			// Calls the page's OpenReportViewerFromMenu script function; param defaults to an
			// empty string.
			HtmlPage.Window.Invoke("OpenReportViewerFromMenu", reportId, param);
		}
		/// <summary>
		/// 加载功能菜单界面
		/// </summary>
		private void LoadTab(Sys_Module m)
		{
			// A module that is already open is only selected again, never opened twice.
			TabItem ti = this.FindTabItemByID(m.ID);
			if (ti == null)
			{
				Grid grid = new Grid();
				grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
				grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
				// The header has three columns: the icon, the title, and a fixed 15-pixel column
				// for the close button.
				grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(15) });
				if (!String.IsNullOrEmpty(m.Icon))
				{
					grid.Children.Add(new Image()
					{
                        Source = new BitmapImage(new Uri(string.Format("/EVTARIA.BPMN;component/Images/MainMenu/{0}.png", m.Icon), UriKind.Relative))
					});
				}
				TextBlock tb = new TextBlock() { Text = m.ToString() };
				tb.Margin = new Thickness(4, 0, 4, 0);
				tb.SetValue(Grid.ColumnProperty, 1);
				grid.Children.Add(tb);
				Image img = new Image();
                img.Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/close.png", UriKind.Relative));
				img.SetValue(ToolTipService.ToolTipProperty, MainResource.MainPage_xaml_4);
				img.Width = 13;
				img.Height = 13;
				img.HorizontalAlignment = HorizontalAlignment.Right;
				// The lambda captures the variable ti, which is given the new TabItem a few lines
				// below, so the click closes this tab and not null.
				img.MouseLeftButtonDown += new MouseButtonEventHandler((s, e) => { this.CloseTab(ti); });
				img.SetValue(Grid.ColumnProperty, 2);
				grid.Children.Add(img);
				ti = new TabItem();
				ti.Header = grid;
				ti.Tag = m;
                // IDs of 0 or less mean the introduction page (ShowIntroducationPage uses -1).
                if (m.ID > 0)
                {
                    if (string.IsNullOrEmpty(m.Assembly))
                    {
                        // Modules without an assembly but with a positive ListID get a list
                        // viewer, chosen by ClassName, and any class name other than the two
                        // listed gives a tree list. Modules with neither are built by reflection
                        // from ClassName, whose constructor must take an EntityContext.
                        if (m.ListID > 0 && m.ListID != null)
                        {
                            if (m.ClassName == "ListViewer")
                            {
                                ti.Content = new ListQuery(CreateEntityContext(), (int)m.ListID, "", ListFormUsageType.ForEntityQuery);
                            }
                            else if (m.ClassName == "MCListViewer")
                            {
                                ti.Content = new MCListQuery(CreateEntityContext(), (int)m.ListID,null);
                            }
                            else
                            {
                                ti.Content = new TreeListQuery(CreateEntityContext(), (int)m.ListID);
                            }
                        }
                        else
                        {
                            ti.Content = Activator.CreateInstance(Type.GetType(m.ClassName), CreateEntityContext());
                        }
                    }
                    else
                    {
                        // Modules with an assembly are loaded from a XAP; the tab is added empty
                        // now and its content is set when the load finishes.
                        this.LoadBizSys(m, ti);
                    }
                }
                else
                {
                    ti.Content = new Introducation(this);
                }
                this.contentTab.Items.Add(ti);
				#region 关闭按钮监控
				// Right-clicking a tab records it and opens the tab popup menu.
				ti.MouseRightButtonDown += new MouseButtonEventHandler(TabItem_MouseRightButtonDown);
				#endregion
			}
			this.contentTab.SelectedItem = ti;
		}

		private void LoadBizSys(Sys_Module m, TabItem ti)
		{
            // The XAP name is the part of Assembly before the first ';', for example "Biz.xap"
            // from "Biz.xap;Biz.dll".
            string xapName = m.Assembly.Split(';')[0];
            // Searches only the Sys_BizSys rows already cached by InitUI; if none matches, the tab
            // stays without content.
            Sys_BizSys bs = this._context.Sys_BizSys.FirstOrDefault(b => b.XapName == xapName);
			if (bs == null)
				return;
            XapLoadHelper h = new XapLoadHelper();
			h.OnXapLoadCompleted += delegate(object s, XapLoadCompletedEventArgs e)
			{
				// The busy state is cleared before the result is checked, so it ends on failure
				// too.
				if (this._contianer != null && this._contianer.IsBusy)
					this._contianer.IsBusy = false;
				if (e.HasError)
				{
					CommonHelper.ShowError(e.ErrMsg);
					return;
				}
				ti.Content = e.Element;
			};
            // The page is shown as busy only when the loader reports that a load actually started.
            if (h.BeginLoadUIFromXAP(m.Assembly, m.ClassName, bs.VerNon) && this._contianer != null)
				this._contianer.IsBusy = true;
		}
		
		private EntityContext CreateEntityContext()
		{
			EntityContext ec = new EntityContext();
            CommonHelper.SetBindingTimeout(ec);
			return ec;
		}
		/// <summary>
		/// 右键菜单时调用
		/// </summary>
		void TabItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
            this._currentTabItem = (TabItem)sender;
			// The popup is positioned relative to the grid that holds the tab control, and the
			// event is marked handled so it doesn't bubble further.
			this.popMenu.Popup(this, e.GetPosition((Grid)this.contentTab.Parent));
			e.Handled = true;
		}
		public void CloseTab(TabItem item = null)
		{
			// With no argument, the selected tab is closed.
			if (item == null)
				item = (TabItem)this.contentTab.SelectedItem;
			if (item != null)
			{
                this.contentTab.Items.Remove(item);
                item = null;
			}
		}
		private TabItem FindTabItemByID(int id)
		{
			foreach (TabItem ti in this.contentTab.Items)
			{
				// Every tab with a tag is assumed to carry a Sys_Module.
				if (ti.Tag != null && ((Sys_Module)ti.Tag).ID == id)
				{
					return ti;
				}
			}
			return null;
		}

		//客户端调用接口: 根据模块ID打开模块对应的窗体
		[ScriptableMember]
		public void OpenModule(int moduleId, bool isAutoOpen = false)
		{
			// Searches only the direct children of the top-level menu entries, so this works only
			// after lo_Completed has built the menu.
			foreach (object o in this.menu.Items)
			{
				if (o is AgMenuItem)
				{
					foreach (object mi in ((AgMenuItem)o).Items)
					{
						if (mi is AgMenuItem)
						{
							AgMenuItem mim = (AgMenuItem)mi;
							if (mim.Header is Sys_Module && ((Sys_Module)(mim.Header)).ID == moduleId)
							{
                                Sys_Module m=(Sys_Module)mim.Header;
                                // Auto-open only sets the flag; it is never cleared here.
                                if (isAutoOpen)
                                    m.AutoOpen = true;
                                this.OpenModule(m);
								return;
							}
						}
					}
				}
			}
		}

		internal AgMenuItem GetMenuItemByModuleID(int id, ItemCollection items)
		{
			AgMenuItem ret = null;
			if (items == null)
				items = this.menu.Items;
			foreach (object o in items)
			{
				// Once a match is found, ret is no longer null and the remaining items are
				// skipped. Entries that have children are searched recursively, and only leaf
				// entries are compared by module ID.
				if (ret == null && o is AgMenuItem)
				{
					AgMenuItem ami = (AgMenuItem)o;
					if (ami.Items.Count > 0)
						ret = GetMenuItemByModuleID(id, ami.Items);
					else if (ami.Header is Sys_Module && ((Sys_Module)ami.Header).ID == id)
						ret = ami;
				}
			}
			return ret;
		}
		#region 菜单相应函数
		/// <summary>
		/// 左侧菜单的响应函数
		/// </summary>
		private void menu_ItemClick(object sender, AgMenuEventEventArgs e)
		{
			if (e.Item.Header is Sys_Module)
			{
				OpenModule((Sys_Module)e.Item.Header);
			}
			else if (e.Item.Tag is string)//帮助菜单走这里
			{
                string url = ((string)e.Item.Tag);//自己的变量命名一定要与系统变量命名区分开。
				switch (url)
				{
					// "A" opens the about dialog with the company link, company name and product
					// name; any other string is treated as a URL and handed to browser script.
					case "A":
                        AboutDlg aboutDlg = new AboutDlg(this.lbCompany.NavigateUri, this.lbCompany.Content.ToString(),this._productName);
                        aboutDlg.Show();
						break;
					default:
                        HtmlPage.Window.Invoke("OpenUrl", url.ToString());
						break;
				}
			}
		}

		private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SwitchChatPanel();
        }

        private void SwitchChatPanel()
        {
            string imgPath;
            // A hidden panel still leaves a 10-pixel column; shown, the column is 165 pixels wide.
            // The toggle image switches between Show and Hide to match.
            if (chatContainer.Visibility == Visibility.Visible)
            {
                LayoutRoot.ColumnDefinitions[0].Width = new GridLength(10);
                chatContainer.Visibility = Visibility.Collapsed;
                imgPath = "Show";
            }
            else
            {
                LayoutRoot.ColumnDefinitions[0].Width = new GridLength(165);
                chatContainer.Visibility = Visibility.Visible;
                imgPath = "Hide";
            }
            imgHide.Source = new BitmapImage(new Uri(String.Format("/EVTARIA.BPMN;component/Images/{0}.png", imgPath), UriKind.Relative));
        }

		private void btnChangPwd_Click(object sender, RoutedEventArgs e)
		{
			ChangePassword cp = new ChangePassword(false);
			cp.Show();
		}


		private void btnLogout_Click(object sender, RoutedEventArgs e)
		{
            HtmlPage.Window.Invoke("logoff");
		}


        private void btnMyInfo_Click(object sender, RoutedEventArgs e)
        {
            if (((App)(Application.Current)).IsSuperUser)
            {
                ShowIntroducationPage();
            }
            else
            {
                new MyInfo(this._context).Show();
            }
        }

        #endregion

        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // The browser is told about focus loss only on the first loss after gaining focus;
            // UserControl_GotFocus resets this.
            if (_hasFocus)
            {
                HtmlPage.Window.Invoke("WindowLostFocus");
                _hasFocus = false;
            }
        }

        private void UserControl_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_hasFocus )
            {
                HtmlPage.Window.Invoke("OnDialogFocus");
                _hasFocus = true;
            }
        }

        private void popMenu_BeforePopup(object sender, AgMenuBeforePopupEventArgs e)
        {
            if (this._currentTabItem != null)
            {
                // The fifth and sixth popup entries are reused: the first holds favourites or
                // desktop settings and the second holds auto-open. The super user sees neither.
                AgMenuItemBase item1 = (AgMenuItemBase)this.popMenu.Items[4];
                AgMenuItemBase item2 = (AgMenuItemBase)this.popMenu.Items[5];
                if (((App)(App.Current)).IsSuperUser)
                {
                    item1.Visibility = Visibility.Collapsed;
                    item2.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // On the desktop tab the first entry opens the MsgCenter settings, and
                    // auto-open is hidden.
                    if (this._currentTabItem.Tag is Sys_Module && ((Sys_Module)this._currentTabItem.Tag).ID == 1)
                    {
                        item1.Header = MainResource.MainPage_xaml_9;
                        item1.Tag = "Setting";
                        item1.Icon = new Image() { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Toolbar/FlowProperty.png", UriKind.Relative)) };
                        item2.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // The labels, tags and icons follow the module's current flags, so the
                        // same entry adds or removes a favourite and turns auto-open on or off.
                        bool b = ((Sys_Module)this._currentTabItem.Tag).Added2Favorate;
                        item1.Header = b ? MainResource.MainPage_xaml_10 : MainResource.MainPage_xaml_11;
                        item1.Tag = b ? "Remove" : "Add";
                        item1.Icon = new Image() { Source = new BitmapImage(new Uri(String.Format("/EVTARIA.BPMN;component/Images/{0}.png", b ? "Toolbar/deletegroup" : "MainMenu/addfavorate"), UriKind.Relative)) };

                        item2.Visibility = Visibility.Visible;
                        bool autoOpen = ((Sys_Module)this._currentTabItem.Tag).AutoOpen;
                        item2.Header = autoOpen ? "关闭自动打开" : "设为自动打开";
                        item2.Tag = autoOpen ? "RemoveAuto" : "AddAuto";
                        item2.Icon = new Image() { Source = new BitmapImage(new Uri(String.Format("/EVTARIA.BPMN;component/Images/Toolbar/{0}.png", autoOpen ? "removeauto" : "addauto"), UriKind.Relative)) };
                    }
                }
            }
        }

        private void Canvas_Loaded(object sender, RoutedEventArgs e)
        {
            // Reads the notice text from profile group 9; errors are marked handled and simply
            // leave the marquee empty.
            _context.Load<Sys_Profile>(_context.GetSys_ProfileByGroupIDQuery(9), lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                if (lo.Entities.Count() > 0)
                {
                    string content = lo.Entities.First().Value;
                    if (!String.IsNullOrWhiteSpace(content))
                    {
                        this.txtLorem.Text = content.Trim();
                        Canvas c = sender as Canvas;
                        // The text scrolls from the right edge to 0 at 40 pixels per second of
                        // canvas width; an 800-pixel canvas gives 20 seconds.
                        da.From = c.ActualWidth - this.txtLorem.ActualWidth;
                        da.To = 0;
                        da.Duration = new Duration(TimeSpan.FromSeconds(c.ActualWidth / 40));
                        sb.Begin();
                    }
                }
            }, null);
        }

        private void Canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Recalculates the start point and duration only when a notice is shown; To stays 0.
            if (txtLorem.Text.Length > 0)
            {
                Canvas c = sender as Canvas;
                da.From = c.ActualWidth - this.txtLorem.ActualWidth;
                da.Duration = new Duration(TimeSpan.FromSeconds(c.ActualWidth / 40));
            }
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            TabItem item=this.FindTabItemByID(1);
            // The dialog gets the desktop MsgCenter when the desktop tab is open, and null
            // otherwise.
            DeskSettingDlg dlg = new DeskSettingDlg(item == null ? null : (item.Content as MsgCenter));
            dlg.Show();
        }

        #region 通讯相关
        /// <summary>
        /// 通讯计时器
        /// </summary>
        private void InitTimer()
        {
            int period =60000;//1分钟查询一次
            // The callback runs on a thread-pool thread, so the work is sent to the UI thread
            // through the dispatcher. It saves the chat panel and desktop state and refreshes the
            // counts every 60000 ms.
            this._timer = new Timer((cb) => //每period毫秒执行一次
            {
                this.Dispatcher.BeginInvoke(() =>
                {
                    if (chatContainer.Child!=null)
                    {
                        ((ChatPanel)chatContainer.Child).Save();
                    }
                    this.RefreshStaticInfo();
                    TabItem ti=this.FindTabItemByID(1);
                    if(ti!=null)
                    {
                        (ti.Content as MsgCenter).Save();
                    }
                });
            }, null, period, period);
        }
        #endregion
    }
}
