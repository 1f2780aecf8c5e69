/*
 * A settings dialog that loads the IM server address, Q5 site and auto-start flag, validates the
 * edited values on OK, applies them to InstanceManager, rebuilds the proxy, saves them to the exe
 * config and updates the startup entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Configuration;
using EVTARIA.IM.UtilClass;

namespace EVTARIA.IM
{
    public partial class SettingDlg : Window
    {
        public SettingDlg()
        {
            InitializeComponent();

            var serverParts = InstanceManager.IMServer.Split(':');
            tbServer.Text = serverParts[1].Replace("//", string.Empty);
            tbPort.Text = serverParts[2];
            tbSite.Text = InstanceManager.Q5Site;

            // A missing key or any value other than "1" leaves the box unchecked.
            chkAutoRun.IsChecked = ConfigurationManager.AppSettings["IsAutoStart"] == "1";
        }

        private void WinClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order and the first failure shows a message and returns, so nothing is
            // applied or saved.
            if (string.IsNullOrWhiteSpace(tbServer.Text))
            {
                CueInfo.Show(this, "服务器不能为空");
                return;
            }

            int port = 0;
            // Only ports from 4502 to 4531 are accepted.
            if (!Int32.TryParse(tbPort.Text, out port) || port < 4502 || port > 4531)
            {
                CueInfo.Show(this, "端口号不能为空，且必须在4502~4531之间");
                return;
            }

            if (string.IsNullOrWhiteSpace(tbSite.Text))
            {
                CueInfo.Show(this, "Q5站点不能为空");
                return;
            }

            InstanceManager.IMServer = string.Format("net.tcp://{0}:{1}", tbServer.Text, tbPort.Text);
            InstanceManager.Q5Site = tbSite.Text;
            // The proxy is recreated only after IMServer and Q5Site hold the new values.
            EVTARIA.IM.UtilClass.IMHelper.Instance.CreateProxy();

            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // These keys must already exist in the exe config file, because Settings[...] is
            // indexed directly.
            config.AppSettings.Settings["IMServer"].Value = InstanceManager.IMServer;
            config.AppSettings.Settings["Q5Site"].Value = InstanceManager.Q5Site;
            config.AppSettings.Settings["IsAutoStart"].Value = chkAutoRun.IsChecked == true ? "1" : "0";
            config.Save();

            // Passes the checkbox state so the startup entry is added or removed to match the
            // saved flag.
            CommonHelper.RunWhenStart(chkAutoRun.IsChecked == true, "Q5-IM", System.Windows.Forms.Application.StartupPath + "\\EVTARIA.IM.exe");
            this.DialogResult = true;
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held, which this handler guarantees.
            this.DragMove();
        }
    }
}
