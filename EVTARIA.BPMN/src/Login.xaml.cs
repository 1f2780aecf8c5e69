/*
 * Runs the login screen, which has two modes: a user login against the entity service and a
 * database-administration login against the admin service. A flag chosen by SwitchLogin sets which
 * path DoLogin takes, and which isolated-storage keys are used to restore and save the user name
 * and remembered password. The constructor fills the branding from cached or server-read
 * configuration and settles the database version that user login checks first. A successful login
 * replaces the busy container's content with MainPage or DBList.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Windows.Threading;
using System.IO.IsolatedStorage;
using System.Threading;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.DBAdmin;

namespace EVTARIA.BPMN
{
    public partial class Login : UserControl
    {
        /// <summary>
        /// Selects admin mode when true. It picks the "1" or "0" suffix of the remembered-password
        /// keys and routes DoLogin.
        /// </summary>
        private bool _loadAdmin = false;
        /// <summary>
        /// Created fresh on each user login attempt. It is passed to MainPage on success.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// Shared by the constructor's version lookup and the admin login, and handed to DBList
        /// after admin login.
        /// </summary>
        private DBAdminContext _dbAdminContext;
        private string _fullCompanyName;
        /// <summary>
        /// Holds null or empty (no version given, which forces admin mode), the "-1" sentinel
        /// (resolve it from the server), or a version string that DoSysLogin compares with "6.5.0".
        /// </summary>
        private string _dbVersion;
        /// <summary>
        /// Set by LoadConfigInfo and passed on to MainPage.
        /// </summary>
        private bool _imOff = false;

        /// <summary>
        /// 有dbVersion,代表是从管理页导航过来的
        /// </summary>
        /// <param name="dbVersion"></param>
        public Login(string dbVersion)
        {
            this.InitializeComponent();
            InitUI();
            _dbAdminContext = new DBAdminContext();
            // InitUI has already run LoadSetting(true), which fills this field from a cached
            // "ConfigInfo" entry. So the server read only happens when no cache exists or the
            // cached sixth field is empty.
            if (string.IsNullOrEmpty(_fullCompanyName))
            {
                _dbAdminContext.ReadGeneralSetting(io =>
                {
                    CommonHelper.InvokeOperationAction(io, cb =>
                    {
                        LoadConfigInfo(io.Value);

                        //保存
                        var settings = IsolatedStorageSettings.ApplicationSettings;
                        // Caches the raw string so later constructions can load it synchronously
                        // in LoadSetting.
                        settings["ConfigInfo"] = io.Value;
                    });
                }, null);
            }

            _dbVersion = dbVersion;
            if (string.IsNullOrEmpty(_dbVersion))
            {
                // With no version to check, the screen opens in admin mode, and the toggle link is
                // hidden so user login cannot be chosen.
                this.SwitchLogin(true);
                coTip.Visibility = Visibility.Visible;
                lbDB.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (_dbVersion == "-1")
                {
                    container.IsBusy = true;
                    // Resolves the "-1" sentinel by querying database entries with an empty
                    // password argument and the flag set to true. The version of the first
                    // returned entry becomes _dbVersion.
                    _dbAdminContext.Load(_dbAdminContext.GetDBEntityQuery(string.Empty, true, null), lo =>
                    {
                        container.IsBusy = false;

                        if (lo.HasError)
                        {
                            lblMsg.Text = Resource.MainResource.Login_xaml_14;
                            lblMsg.SetValue(ToolTipService.ToolTipProperty, lo.Error.Message);
                            lo.MarkErrorAsHandled();
                            return;
                        }

                        // No database entry means there is nothing to log in to as a user, so the
                        // screen falls back to admin mode as in the empty-version case.
                        if (lo.Entities.Count() == 0)
                        {
                            lbDB.Visibility = Visibility.Collapsed;
                            coTip.Visibility = Visibility.Visible;
                            SwitchLogin(true);
                            return;
                        }
                        _dbVersion = lo.Entities.First().Version;
                    }, null);
                }
            }
        }

        private void LoadConfigInfo(string configInfo)
        {
            // Fields are separated by form feeds, and at least seven are needed (indices 0 to 6),
            // or indexing throws. Index 0 is not read.
            var cis = configInfo.Split('\f');
            tbVersion.Text = string.Format("{0}(V{1})", cis[4], "6.5.0");
            lbCompany.NavigateUri = new Uri(cis[1], UriKind.RelativeOrAbsolute);
            tbProduct.Text = cis[2];
            tbSlogan.Text = cis[3];
            _fullCompanyName = cis[5];
            // int.Parse throws if the seventh field is not an integer.
            ChatHelper.Port = int.Parse(cis[6]);
            // The eighth field is optional. With only seven fields, _imOff becomes true, and with
            // eight it is true only when that field is "1".
            _imOff = cis.Length < 8 || cis[7] == "1";
            tbCopyright.Text = "版权所有©" + DateTime.Today.Year;
        }

        private void InitUI()
        {
            // handledEventsToo is true, so the handler still fires if the PasswordBox marks the
            // right-button event as handled itself.
            pbPwd.AddHandler(UIElement.MouseRightButtonDownEvent, new MouseButtonEventHandler(pbPwd_MouseLeftButtonDown), true);
            TextMenuHelper.InitHelper(LayoutRoot);

            LoadSetting(true);
        }

        /// <summary>
        /// Restores remembered input for the current mode. It only reads the optional ConfigInfo
        /// when asked, which happens at startup.
        /// </summary>
        private void LoadSetting(bool loadConfigInfo = false)
        {
            var settings = IsolatedStorageSettings.ApplicationSettings;

            // The user name is remembered only for user login; admin login needs no name.
            if (!_loadAdmin && settings.Contains("UserName"))
            {
                tbUserName.Text = settings["UserName"].ToString();
                // A non-empty field gets the same white background that GotFocus sets.
                tbUserName.Background = new SolidColorBrush(Colors.White);
                pbPwd.Focus();
            }
            var suffix = _loadAdmin ? "1" : "0";
            if (settings.Contains("RemPwd" + suffix))
            {
                // If the flag key exists but no password was stored, the password box keeps
                // whatever it already held.
                if (settings.Contains("Pwd" + suffix))
                {
                    pbPwd.Password = settings["Pwd" + suffix].ToString();
                    pbPwd.Background = new SolidColorBrush(Colors.White);
                }
                chkRem.IsChecked = true;
            }
            else
            {
                pbPwd.Password = string.Empty;
                chkRem.IsChecked = false;
            }

            if (loadConfigInfo)
            {
                if (settings.Contains("ConfigInfo"))
                {
                    LoadConfigInfo(settings["ConfigInfo"].ToString());
                }
            }
        }

        private void SwitchLogin(bool adminLogin)
        {
            _loadAdmin = adminLogin;
            // Cleared before LoadSetting because LoadSetting does not touch the name in admin
            // mode. The admin branch then fills it with fixed text and disables the box.
            tbUserName.Text = string.Empty;
            LoadSetting(false);
            if (adminLogin)
            {
                lbDB.Content = Resource.MainResource.Login_xaml_12;
                pbPwd.Focus();
                tbUserName.Text = "登陆数据库管理不需要输入用户名";
            }
            else
            {
                lbDB.Content = Resource.MainResource.Login_xaml_13;
                tbUserName.Focus();
            }
            lblMsg.Text = string.Empty;
            tbUserName.IsEnabled = !adminLogin;
        }

        private void PasswordBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                DoLogin();
            }
        }

        //执行登录
        private void enterButton_Click(object sender, RoutedEventArgs e)
        {
            DoLogin();
        }

        private void DoLogin()
        {
            lblMsg.Visibility = Visibility.Visible;
            lbLicense.Visibility = Visibility.Collapsed;

            if (_loadAdmin)
            {
                DoAdminLogin();
            }
            else
            {
                DoSysLogin();
            }
        }

        private void DoSysLogin()
        {
            // User login is refused unless the database version equals the application's "6.5.0".
            // This also covers the null version left when the constructor's lookup found nothing.
            if (_dbVersion != "6.5.0")
            {
                lblMsg.Text = string.Format(Resource.MainResource.Login_xaml_11, _dbVersion, "6.5.0");
                return;
            }

            if (string.IsNullOrWhiteSpace(tbUserName.Text))
            {
                lblMsg.Text = Resource.MainResource.Login_xaml_1;
                tbUserName.Focus();
                return;
            }
            else
            {
                lblMsg.Text = string.Empty;
            }

            enterButton.IsEnabled = false;

            // An empty password is replaced by a fixed string before encoding, so the service
            // never receives an empty value. The result is Base64 of
            // CommonHelper.ConvertStr2Bytes.
            var userPwd = string.IsNullOrEmpty(pbPwd.Password) ? "ques_opton_oter" : pbPwd.Password;
            userPwd = Convert.ToBase64String(CommonHelper.ConvertStr2Bytes(userPwd));

            _context = new EntityContext();

            loadingBar.AutoPlay = true;
            loadingBar.Visibility = Visibility.Visible;

            // The context is also passed as user state, and the callback reads it back through
            // io.UserState for LoadUserOrgs.
            _context.Load(_context.GetValidatedUsersQuery(tbUserName.Text.Trim(), userPwd, Thread.CurrentThread.CurrentUICulture.Name), io =>
            {
                loadingBar.Visibility = Visibility.Collapsed;
                loadingBar.Stop();

                // Each outcome (error, a user found, no user) re-enables the button it disabled
                // before the call.
                if (io.HasError)
                {
                    lblMsg.Text = Resource.MainResource.Login_xaml_14;
                    lblMsg.SetValue(ToolTipService.ToolTipProperty, io.Error.Message);

                    io.MarkErrorAsHandled();

                    enterButton.IsEnabled = true;
                    return;
                }

                if (io.Entities != null && io.Entities.Count() > 0)
                {
                    enterButton.IsEnabled = true;

                    var user = io.Entities.First();
                    // LicenseAmount codes -1 to -9 each block login with a message. For -1 and -4
                    // a clickable license link replaces the message label. Any other value,
                    // including zero and positive numbers, proceeds to login.
                    switch (user.LicenseAmount)
                    {
                        case -1:
                            lblMsg.Visibility = Visibility.Collapsed;
                            lbLicense.Content = "未找到许可文件，点击获取";
                            lbLicense.Visibility = Visibility.Visible;
                            break;
                        case -2:
                            lblMsg.Text = Resource.MainResource.Login_xaml_5;
                            break;
                        case -3:
                            lblMsg.Text = Resource.MainResource.Login_xaml_6;
                            break;
                        case -4:
                            lblMsg.Visibility = Visibility.Collapsed;
                            lbLicense.Content = "许可证已过期，点击获取正式许可证";
                            lbLicense.Visibility = Visibility.Visible;
                            break;
                        case -5:
                            lblMsg.Text = Resource.MainResource.Login_xaml_8;
                            break;
                        case -6:
                            lblMsg.Text = Resource.MainResource.Login_xaml_9;
                            break;
                        case -7:
                            lblMsg.Text = Resource.MainResource.Login_xaml_10;
                            break;
                        case -8:
                            lblMsg.Text = "购买的许可和当前登录的产品类型不一致！";
                            break;
                        case -9:
                            lblMsg.Text = "当前在线用户数已达到最大在线用户数，请稍后重试！";
                            break;
                        default:
                            {
                                // Saves the name and password and sets CurrentUser before any
                                // password-expiry check. These are kept even if the change dialog
                                // below is cancelled.
                                SaveLogInfo();

                                (Application.Current as App).CurrentUser = user;
                                LoadUserOrgs(io.UserState as EntityContext, user.ID);
                                // Expiry applies only when PwdExpireDays is positive and a change
                                // date exists, using whole days. For example, with PwdExpireDays
                                // 90 and a change date 90 days before today, 90 >= 90 forces the
                                // dialog.
                                if (user.PwdExpireDays > 0 && user.PwdChangeDate != null && DateTime.Today.Subtract(user.PwdChangeDate.Value.Date).Days >= user.PwdExpireDays)
                                {
                                    var cp = new ChangePassword(false);
                                    cp.Closed += (s, ee) =>
                                    {
                                        // MainPage opens only if the dialog reports success.
                                        // Otherwise the login screen stays.
                                        if (cp.DialogResult ?? false)
                                        {
                                            container.Content = new MainPage(_context, container, _fullCompanyName, tbProduct.Text, lbCompany.NavigateUri, _imOff);
                                        }
                                    };
                                    cp.Show();
                                }
                                else
                                {
                                    container.Content = new MainPage(_context, container, _fullCompanyName, tbProduct.Text, lbCompany.NavigateUri, _imOff);
                                }
                            }
                            break;
                    }
                }
                else
                {
                    lblMsg.Text = Resource.MainResource.Login_xaml_3;
                    pbPwd.Password = string.Empty;
                    pbPwd.Focus();
                    enterButton.IsEnabled = true;
                }
            }, _context);
        }

        private void SaveLogInfo()
        {
            //储存用户名用于下次登陆时填写
            var settings = IsolatedStorageSettings.ApplicationSettings;
            // In admin mode the name box holds fixed text, so it is not stored.
            if (!_loadAdmin)
            {
                settings["UserName"] = tbUserName.Text.Trim();
            }
            var suffix = _loadAdmin ? "1" : "0";

            //是否记住密码
            if (chkRem.IsChecked ?? false)
            {
                settings["RemPwd" + suffix] = 1;
                settings["Pwd" + suffix] = pbPwd.Password;
            }
            else
            {
                // Unticking removes only the flag. A stored "Pwd" entry remains, but LoadSetting
                // ignores it without the flag.
                if (settings.Contains("RemPwd" + suffix))
                {
                    settings.Remove("RemPwd" + suffix);
                }
            }
        }

        private void DoAdminLogin()
        {
            lblMsg.Text = string.Empty;
            enterButton.IsEnabled = false;
            coTip.Visibility = Visibility.Collapsed;

            loadingBar.AutoPlay = true;
            loadingBar.Visibility = Visibility.Visible;

            // The admin password itself is the query argument, with the flag false, plus the UI
            // culture name. The result is handled by io_Completed.
            var lo = _dbAdminContext.Load(_dbAdminContext.GetDBEntityQuery(pbPwd.Password, false, Thread.CurrentThread.CurrentUICulture.Name));
            lo.Completed += new EventHandler(io_Completed);
        }

        void io_Completed(object sender, EventArgs e)
        {
            loadingBar.Stop();
            loadingBar.Visibility = Visibility.Collapsed;
            var lo = sender as LoadOperation<DBEntity>;

            if (lo.HasError)
            {
                lblMsg.Text = Resource.MainResource.Login_xaml_14;
                lblMsg.SetValue(ToolTipService.ToolTipProperty, lo.Error.Message);
                lo.MarkErrorAsHandled();
                enterButton.IsEnabled = true;
                return;
            }

            // A single entry whose ID is -1 is how the service signals a wrong admin password. Any
            // other result is treated as the database list.
            if (lo.Entities.Count() == 1 && lo.Entities.First().ID == -1)
            {
                lblMsg.Text = Resource.MainResource.AdminLogin_xaml_2;
                pbPwd.Password = string.Empty;
                pbPwd.Focus();
                enterButton.IsEnabled = true;
            }
            else
            {
                SaveLogInfo();

                // DBList receives the shared admin context, the loaded entries and the entered
                // password.
                container.Content = new DBList(_dbAdminContext, lo.Entities, pbPwd.Password);
            }
        }

        /// <summary>
        /// Users with an ID above 1 get their organization IDs stored on App asynchronously. ID 1
        /// or lower is flagged as super user instead.
        /// </summary>
        void LoadUserOrgs(EntityContext context, int userId)
        {
            //加载用户所属部门信息
            if (userId > 1)
            {
                context.ReadOrgIdsByUserID(io =>
                {
                    (Application.Current as App).StrOrgIDs = io.Value;
                }, null);
            }
            else
            {
                (Application.Current as App).IsSuperUser = true;
            }
        }

        private void lbDB_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between the two modes. SwitchLogin also reloads the remembered input for the
            // new mode.
            SwitchLogin(!_loadAdmin);
        }

        private void tbUserName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter in the name box only moves to the password; login itself is triggered by
                // Enter in the password box.
                pbPwd.Focus();
            }
        }

        /// <summary>
        /// 密码框右键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbPwd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Called for right-button presses through the registration in InitUI. Handling the
            // event stops further processing of that press.
            pbPwd.Focus();
            TextMenuHelper.ShowMenu(pbPwd, e);
            e.Handled = true;
        }

        /// <summary>
        /// Shared by both input boxes. A TextBox sender means the name box; anything else is taken
        /// to be the password box.
        /// </summary>
        private void tbUserName_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
            {
                tbUserName.Background = new SolidColorBrush(Colors.White);
            }
            else
            {
                pbPwd.Background = new SolidColorBrush(Colors.White);
            }
        }

        /// <summary>
        /// The background returns to transparent only when the field is left empty. Filled fields
        /// stay white.
        /// </summary>
        private void tbUserName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
            {
                if (tbUserName.Text.Length == 0)
                {
                    tbUserName.Background = new SolidColorBrush(Colors.Transparent);
                }
            }
            else
            {
                if (pbPwd.Password.Length == 0)
                {
                    pbPwd.Background = new SolidColorBrush(Colors.Transparent);
                }
            }
        }
    }
}
