/*
 * Manages the system tray icon. Initial sets its text, icon and right-click menu.
 * notifyIconUserState switches the icon to match the user's status. FlashIcon alternates two icons
 * until the shared _needFlashIcon flag is cleared, which happens in the double-click handler.
 * Double-clicking the icon, or choosing the show item, opens a pending dialog, shows the hidden
 * window, or activates it. FreeNotifyIcon removes the icon on exit.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using EVTARIA.IM.UtilClass;

namespace EVTARIA.IM.UtilClass
{
    class NotifyIcon
    {
        /// <summary>
        /// Set by FlashIcon and cleared by the double-click handler. It is the only signal that
        /// ends the flashing loop.
        /// </summary>
        private static bool _needFlashIcon = false;   //是否需要闪动图标

        //初始化系统托盘图标
        public static void Initial() 
        {
            InstanceManager.notifyIcon.Text = "Q5 IM";
            InstanceManager.notifyIcon.Icon = InstanceManager.Icon_Login;
            InstanceManager.notifyIcon.Visible = true;

            //双击事件
            InstanceManager.notifyIcon.MouseDoubleClick += notifyIcon_MouseDoubleClick;

            //右键菜单选项
            InstanceManager.menuItems = new MenuItem[3];
            InstanceManager.menuItems[0] = new MenuItem();
            InstanceManager.menuItems[0].Text = "显示主面板";
            InstanceManager.menuItems[0].Click += new EventHandler(nofityShow_Click);

            InstanceManager.menuItems[1] = new MenuItem();
            // In WinForms, a MenuItem whose text is "-" is drawn as a separator line.
            InstanceManager.menuItems[1].Text = "-";

            InstanceManager.menuItems[2] = new MenuItem();
            InstanceManager.menuItems[2].Text = "退出";
            InstanceManager.menuItems[2].Click += new EventHandler(notifyExit_Click);

            // A default item is shown in bold in the tray menu.
            InstanceManager.menuItems[0].DefaultItem = true;
            InstanceManager.notifyIconMenu = new ContextMenu(InstanceManager.menuItems);
            InstanceManager.notifyIcon.ContextMenu = InstanceManager.notifyIconMenu;
        }

        /// <summary>
        /// 改变托盘图标状态
        /// </summary>
        public static void notifyIconUserState(int LoginState) 
        {
            // 0 means online, 1 busy and 2 away. The tooltip becomes the user's name followed by
            // the status in brackets.
            switch (LoginState)
            {
                case 0://在线
                    InstanceManager.notifyIcon.Icon = InstanceManager.Icon_Online;
                    InstanceManager.notifyIcon.Text = InstanceManager.User.Name + " (在线)";
                    break;
                case 1://忙碌
                    InstanceManager.notifyIcon.Icon = InstanceManager.Icon_Busyness;
                    InstanceManager.notifyIcon.Text = InstanceManager.User.Name + " (忙碌)";
                    break;
                case 2://离开
                    InstanceManager.notifyIcon.Icon = InstanceManager.Icon_Not;
                    InstanceManager.notifyIcon.Text = InstanceManager.User.Name + " (离开)";
                    break;
                // Any other value leaves both the icon and the tooltip unchanged.
                default:
                    break;
            }
        }

        //托盘图标双击事件  开启,关闭窗体
        private static void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While the icon is flashing, a double-click opens the pending dialog through
            // MainForm.CreateDialog. Its return value decides whether flashing continues, and
            // false ends the loop in FlashIcon. This cast assumes MainContent is a MainForm at
            // that point.
            if (_needFlashIcon)
            {
                _needFlashIcon = ((MainForm)InstanceManager.MainContent).CreateDialog();
                return;
            }

            if (InstanceManager.MainWin.Visibility == Visibility.Hidden)
            {
                InstanceManager.MainWin.Show();
                return;
            }

            // The window is already visible, so it is only brought to the front.
            InstanceManager.MainWin.Activate();
        }

        //闪动托盘图标
        internal static void FlashIcon()
        {
            // A call made while the icon is already flashing returns at once, so only one loop
            // runs.
            if (!_needFlashIcon)
            {
                _needFlashIcon = true;
                bool isHide = true;
                // The loop blocks the calling thread until the flag is cleared, so callers must
                // run it off the UI thread.
                while (_needFlashIcon)
                {
                    if (isHide)
                        InstanceManager.notifyIcon.Icon = InstanceManager.Icon_Hide;
                    else
                        InstanceManager.notifyIcon.Icon = InstanceManager.Icon_Online;
                    isHide = !isHide;
                    // Each icon stays up for 500 ms, which makes one full on/off cycle 1 second.
                    Thread.Sleep(500);
                }

                // Restores the online icon once flashing ends, whatever the user's status was
                // before.
                InstanceManager.notifyIcon.Icon = InstanceManager.Icon_Online;
            }
        }

        private static void nofityShow_Click(object sender, EventArgs e)
        {
            // Passes null event args, which is fine because the double-click handler never reads
            // e.
            notifyIcon_MouseDoubleClick(sender, null);
        }

        private static void notifyExit_Click(object sender, EventArgs e)
        {
            InstanceManager.ExitIM();
        }

        //释放托盘资源
        public static void FreeNotifyIcon()
        {
            // Hides the icon before disposing it so the tray entry is removed first.
            InstanceManager.notifyIcon.Visible = false;
            InstanceManager.notifyIcon.Dispose();
        }
    }
}
