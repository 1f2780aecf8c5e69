/*
 * The constructor lists the saved user names and fills the form from the first one's saved
 * settings; picking another name or state from the drop-down panels refills it. DoLogin checks the
 * fields, recreates the service proxy and validates with a new token. It then saves the settings
 * and opens the chat socket before swapping MainForm into the main window. It runs from the
 * button, or once on first load when auto sign-in was saved and this is not a re-login.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.IM.UtilClass;

namespace EVTARIA.IM
{
    /// <summary>
    /// 登录: signs the user in to the service with the state chosen, then puts MainForm in its
    /// place in the main window.
    /// </summary>
    public partial class Login : UserControl
    {
        /// <summary>
        /// Indexed by the state number, taken from the saved UserEx.State or from
        /// lbStates.SelectedIndex, so states run from 0 to 2 and any other value would throw.
        /// </summary>
        private static readonly string[] StateNames = { "在线", "忙碌", "离开" };
        private readonly bool _isRelogin;
        /// <summary>
        /// The state sent to ValidateUser and saved; it is 0 unless a saved user or the state list
        /// sets it.
        /// </summary>
        private int _state;

        /// <param name="isRelogin">true after signing out or being signed out elsewhere: no automatic sign-in then.</param>
        public Login(bool isRelogin)
        {
            InitializeComponent();
            _isRelogin = isRelogin;
            foreach (string userName in UserEx.GetUsers())
            {
                lbUserNames.Items.Add(userName);
            }
            if (lbUserNames.Items.Count > 0)
            {
                ShowUser((string)lbUserNames.Items[0]);
            }
        }

        private void ShowUser(string userName)
        {
            tbUserName.Text = userName;
            UserEx ux = UserEx.GetInstance(userName);
            // With no saved settings only the name changes; the other fields keep what they showed
            // before.
            if (ux != null)
            {
                chkRememberPwd.IsChecked = ux.IsRememberPwd;
                pbPassword.Password = ux.IsRememberPwd ? ux.Password : string.Empty;
                chkAutoLogin.IsChecked = ux.IsAutoLogin;
                SetState(ux.State);
            }
        }

        private void SetState(int state)
        {
            _state = state;
            btnState.Content = StateNames[state];
        }

        private void Login_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooked so that only the first load can sign in by itself.
            Loaded -= Login_Loaded;
            if (!_isRelogin && chkAutoLogin.IsChecked == true)
            {
                // Queued rather than called directly: DoLogin replaces this control in the main
                // window, so the Loaded handling finishes first.
                Dispatcher.BeginInvoke(new Action(DoLogin));
            }
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            DoLogin();
        }

        private void DoLogin()
        {
            string userName = tbUserName.Text.Trim();
            // The name is trimmed but the password is not; neither may be empty.
            if (userName.Length == 0 || pbPassword.Password.Length == 0)
            {
                CueInfo.Show(InstanceManager.MainWin, "请输入账号和密码");
                return;
            }

            // CreateProxy also records the chat server's host and port, which Connect below needs,
            // so it must come first.
            IMHelper.Instance.CreateProxy();
            // A new token for each sign-in goes to the service and is kept in
            // InstanceManager.Token.
            string token = Guid.NewGuid().ToString("N");
            Employee user = IMHelper.Instance.IMService.ValidateUser(userName, pbPassword.Password, _state, token);
            if (user == null)
            {
                CueInfo.Show(InstanceManager.MainWin, "账号或密码错误");
                return;
            }
            user.State = _state;
            InstanceManager.User = user;
            InstanceManager.Token = token;

            // Existing settings keep their recent contacts; a first sign-in starts with an empty
            // list.
            UserEx ux = UserEx.GetInstance(userName) ?? new UserEx { RecentContactors = new List<int>() };
            ux.UserName = userName;
            ux.IsRememberPwd = chkRememberPwd.IsChecked == true;
            // Without remember-password the password is set to null, so Save keeps none.
            ux.Password = ux.IsRememberPwd ? pbPassword.Password : null;
            ux.IsAutoLogin = chkAutoLogin.IsChecked == true;
            ux.State = _state;
            ux.Save();
            InstanceManager.UserEx = ux;

            // Runs only after validation: Connect opens the chat socket and registers this user ID
            // on it.
            IMHelper.Instance.Connect(user.ID);
            NotifyIcon.notifyIconUserState(_state);

            InstanceManager.MainContent = new MainForm();
            // Child 0 of the layout grid is the view being shown; MainForm takes its place and the
            // window shrinks to 280 by 600.
            InstanceManager.MainWin.gridLayout.Children.RemoveAt(0);
            InstanceManager.MainWin.gridLayout.Children.Insert(0, InstanceManager.MainContent);
            InstanceManager.MainWin.Width = 280;
            InstanceManager.MainWin.Height = 600;
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            new SettingDlg { Owner = InstanceManager.MainWin }.ShowDialog();
        }

        private void btnUsers_Click(object sender, RoutedEventArgs e)
        {
            border1.Visibility = border1.Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
        }

        private void lbUserNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lbUserNames.SelectedItem != null)
            {
                ShowUser((string)lbUserNames.SelectedItem);
                border1.Visibility = Visibility.Hidden;
            }
        }

        private void btnState_Click(object sender, RoutedEventArgs e)
        {
            border2.Visibility = border2.Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
        }

        private void lbStates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, which keeps the current state.
            if (lbStates.SelectedIndex >= 0)
            {
                SetState(lbStates.SelectedIndex);
                border2.Visibility = Visibility.Hidden;
            }
        }

        // Signing in by itself needs the password kept.
        private void chkAutoLogin_Checked(object sender, RoutedEventArgs e)
        {
            chkRememberPwd.IsChecked = true;
        }

        private void chkRememberPwd_Unchecked(object sender, RoutedEventArgs e)
        {
            // Keeps the rule that auto sign-in is never checked without remember-password.
            chkAutoLogin.IsChecked = false;
        }
    }
}
