using System;
using System.Configuration;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using EVTARIA.BPMN.Web.Contract;
using log4net;

namespace EVTARIA.IM.UtilClass
{
    /// <summary>
    /// What the IM client holds while it runs: the signed-in user, the main window and the view it
    /// shows (Login or MainForm), the settings, the log and the tray icon.
    /// </summary>
    public static class InstanceManager
    {
        /// <summary>登录用户; State is the state chosen at login.</summary>
        public static Employee User { get; set; }
        public static MainWin MainWin { get; set; }
        /// <summary>The first child of MainWin's layout grid: Login or MainForm.</summary>
        public static System.Windows.Controls.UserControl MainContent { get; set; }
        public static UserEx UserEx { get; set; }
        /// <summary>Handed to the service at login; the web site signs the user in by it.</summary>
        public static string Token { get; set; }
        public static string Q5Site { get; set; }
        /// <summary>net.tcp://host:port of the service's chat socket.</summary>
        public static string IMServer { get; set; }
        public static ILog Log { get; private set; }

        public static System.Windows.Forms.NotifyIcon notifyIcon;
        public static System.Windows.Forms.ContextMenu notifyIconMenu;
        public static System.Windows.Forms.MenuItem[] menuItems;
        public static Icon Icon_Login;
        public static Icon Icon_Online;
        public static Icon Icon_Busyness;
        public static Icon Icon_Not;
        public static Icon Icon_Hide;

        static InstanceManager()
        {
            log4net.Config.XmlConfigurator.Configure();
            Log = LogManager.GetLogger(typeof(InstanceManager));
            IMServer = ConfigurationManager.AppSettings["IMServer"];
            Q5Site = ConfigurationManager.AppSettings["Q5Site"];

            Icon_Login = LoadIcon("login");
            Icon_Online = LoadIcon("online");
            Icon_Busyness = LoadIcon("busyness");
            Icon_Not = LoadIcon("not");
            Icon_Hide = LoadIcon("hide");
            notifyIcon = new System.Windows.Forms.NotifyIcon();
            NotifyIcon.Initial();
        }

        private static Icon LoadIcon(string name)
        {
            var info = System.Windows.Application.GetResourceStream(new Uri(string.Format("pack://application:,,,/Images/{0}.ico", name)));
            return new Icon(info.Stream);
        }

        /// <summary>退出: keeps the user's settings, leaves the chat server and the tray.</summary>
        public static void ExitIM()
        {
            if (UserEx != null)
            {
                UserEx.Save();
            }
            IMHelper.Instance.Disconnect();
            NotifyIcon.FreeNotifyIcon();
            System.Windows.Application.Current.Shutdown();
        }
    }
}
