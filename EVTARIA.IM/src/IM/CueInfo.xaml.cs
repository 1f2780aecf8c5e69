/*
 * Shows a message in a modal window owned by the given window. The window can be dragged with the
 * left mouse button, and it closes from the confirm button or from a left click on the close
 * element.
 */
using System.Windows;
using System.Windows.Input;

namespace EVTARIA.IM
{

    /// <summary>
    /// CueInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CueInfo : Window
    {
        public CueInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示异常信息 
        /// </summary>
        /// <param name="p">所属窗口</param>
        /// <param name="Message">提示内容</param>
        public static void Show(Window p, string Message)
        {
            CueInfo ci = new CueInfo();
            ci.Owner = p;
            ci.CueInfoText.Text = Message;
            // Blocks the caller until the window closes.
            ci.ShowDialog();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so only a left press starts a drag.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void Certain_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void WinClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                this.Close();
            }
        }
    }
}
