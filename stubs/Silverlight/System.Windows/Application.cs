// Stand-in for Silverlight's Application.RootVisual and Application.Host, which WPF's Application
// lacks: C# 14 extension members on WPF's Application.
using System.Windows.Interop;

namespace System.Windows
{
    public static class SilverlightApplication
    {
        static UIElement rootVisual;
        static SilverlightHost host;

        extension(Application application)
        {
            /// <summary>The page the plug-in shows; setting it shows it as the main window's content.</summary>
            public UIElement RootVisual
            {
                get { return rootVisual; }
                set
                {
                    rootVisual = value;
                    if (application.MainWindow == null)
                    {
                        application.MainWindow = new Window();
                        application.MainWindow.Show();
                    }
                    application.MainWindow.Content = value;
                }
            }

            /// <summary>The plug-in that hosts the application.</summary>
            public SilverlightHost Host
            {
                get { return host ?? (host = new SilverlightHost()); }
            }
        }
    }
}
