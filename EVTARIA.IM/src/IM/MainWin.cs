/*
 * Main IM window. Its constructor puts a Login view into the layout grid, registers that view and
 * the window with InstanceManager, and places the window near the right edge. Mouse handlers exit
 * the program, hide the window, drag it, and write the dragged position back into Location.
 */
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.IM.UtilClass;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EVTARIA.IM
{
    /// <summary>
    /// MainWin.xaml 的交互逻辑
    /// </summary>
    public partial class MainWin : Window
    {
        public MainWin()
        {
            InitializeComponent();

            InstanceManager.MainContent = new Login(false);
            // Inserted at index 0, so it is drawn first and any later grid children declared in
            // XAML overlay it.
            gridLayout.Children.Insert(0, InstanceManager.MainContent);

            InitLocation();
            // Other code, such as the tray icon handlers, reaches this window through
            // InstanceManager.MainWin.
            InstanceManager.MainWin = this;
        }

        /// <summary>
        /// 初始化窗体位置
        /// </summary>
        private void InitLocation()
        {
            // Example: a WindowWidth of 1920 and a window Width of 300 give left = 1920 - 300 - 60
            // = 1560.
            Location.WindowLeft = Location.WindowWidth - this.Width - 60;
            // Centres the window vertically: 1080 and 500 give (1080 - 500) / 2 = 290.
            Location.WindowTop = (Location.WindowHeight - this.Height) / 2;
            Location.WindowLocation(this, Location.WindowLeft, Location.WindowTop);
        }

        //关闭窗口
        private void WinClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                InstanceManager.ExitIM();
            }
        }

        private void Minimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // The window is hidden rather than minimised, and the tray double-click restores
                // it by calling Show when it is Hidden.
                this.Hide();
            }
        }

        private void Win_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // Only applies while the Login view is the current content.
                if (InstanceManager.MainContent is Login)
                {
                    Login login = (Login)InstanceManager.MainContent;
                    login.border1.Visibility = Visibility.Hidden;
                    login.border2.Visibility = Visibility.Hidden;
                }

                // DragMove only works while the left button is down, which the check above
                // ensures. It returns once the button is released.
                this.DragMove();
            }
        }

        //鼠标抬起时，记录窗体位置
        private void Win_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // Stores the dragged position so later code reading Location uses where the user
                // left the window.
                Location.WindowLeft = this.Left;
                Location.WindowTop = this.Top;
            }
        }
    }
}
