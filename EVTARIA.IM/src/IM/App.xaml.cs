/*
 * Marks exceptions unhandled on the WPF dispatcher as handled so the app keeps running, shows the
 * message over the main window and logs it.
 */
using System;
using System.Windows;
using EVTARIA.IM.UtilClass;

namespace EVTARIA.IM
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private bool _hasErrorMsgBoxShow = false;
        
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;

            // An exception raised while CueInfo.Show is still running skips the box but is still
            // logged.
            if (!_hasErrorMsgBoxShow)
            {
                _hasErrorMsgBoxShow = true;
                CueInfo.Show(InstanceManager.MainWin, e.Exception.Message);
                _hasErrorMsgBoxShow = false;
            }
            InstanceManager.Log.Error(e.Exception.Message, e.Exception);
        }
    }
}
