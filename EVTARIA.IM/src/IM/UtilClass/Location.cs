/*
 * Keeps the primary screen's working-area size, read once in the static constructor, together with
 * a remembered main-window position. It moves and activates the main window, and it opens a dialog
 * offset from the stored WindowLeft and WindowTop.
 */
using System.Windows;
using System.Windows.Forms;

namespace EVTARIA.IM.UtilClass
{
    class Location
    {
        public static double WindowWidth;
        public static double WindowHeight;

        public static double WindowLeft { get; set; }
        public static double WindowTop { get; set; }

        /// <summary>
        /// 主面板的位置
        /// </summary>
        /// <param name="window"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        public static void WindowLocation(IM.MainWin window, double left, double top)
        {
            window.Left = left;
            window.Top = top;
            window.Activate();
        }

        public static void WindowLocation(Window WinWarn)
        {
            // The dialog is placed relative to WindowLeft and WindowTop, so those must be set
            // before this call. ShowDialog blocks until the dialog closes.
            WinWarn.Left = WindowLeft - 15;
            WinWarn.Top = WindowTop + 150;
            WinWarn.ShowDialog();
        }
        static Location()
        {
            WindowWidth = Screen.PrimaryScreen.WorkingArea.Size.Width;
            WindowHeight = Screen.PrimaryScreen.WorkingArea.Size.Height;
        }
    }
}
