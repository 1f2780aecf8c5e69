// Stand-in for the members of Silverlight's Application class that WPF's lacks and that an
// application class reads by simple name (RootVisual, UnhandledException), its event arguments,
// the InitParams of StartupEventArgs (the plug-in's initParams; here the program's key=value
// arguments) and Deployment.Current. An App.xaml whose code is Silverlight's derives from
// PluginApplication.
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public class PluginApplication : Application
    {
        public PluginApplication()
        {
            DispatcherUnhandledException += (sender, e) =>
            {
                var handler = UnhandledException;
                if (handler == null) return;
                var args = new ApplicationUnhandledExceptionEventArgs(e.Exception, false);
                handler(this, args);
                e.Handled = args.Handled;
            };
        }

        /// <summary>Raised for an exception that no code caught on the UI thread; Handled keeps the application running.</summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>The page the plug-in shows (Application.RootVisual).</summary>
        public UIElement RootVisual
        {
            get { return ((Application)this).RootVisual; }
            set { ((Application)this).RootVisual = value; }
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public static class SilverlightStartupEventArgs
    {
        extension(StartupEventArgs e)
        {
            /// <summary>The program's arguments of the form key=value, as the host page's initParams.</summary>
            public IDictionary<string, string> InitParams
            {
                get
                {
                    var result = new Dictionary<string, string>();
                    foreach (var arg in e.Args)
                    {
                        int i = arg.IndexOf('=');
                        if (i > 0 && !arg.Contains("://")) result[arg.Substring(0, i)] = arg.Substring(i + 1);
                    }
                    return result;
                }
            }
        }
    }

    /// <summary>The running application's deployment; its Dispatcher is the application's UI dispatcher.</summary>
    public class Deployment : DependencyObject
    {
        static Deployment current;

        public static Deployment Current
        {
            get { return current ?? (current = new Deployment()); }
        }

        public new Dispatcher Dispatcher
        {
            get { return Application.Current != null ? Application.Current.Dispatcher : base.Dispatcher; }
        }
    }
}
