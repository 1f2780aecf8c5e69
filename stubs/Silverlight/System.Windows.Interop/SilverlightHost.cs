// Stand-in for Silverlight's plug-in host (Application.Host) and its content area: the content area
// is the root visual's area.
namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        readonly Content content = new Content();

        public Content Content { get { return content; } }
    }

    public class Content
    {
        FrameworkElement Root { get { return Application.Current == null ? null : Application.Current.RootVisual as FrameworkElement; } }

        public double ActualWidth { get { return Root == null ? 0 : Root.ActualWidth; } }

        public double ActualHeight { get { return Root == null ? 0 : Root.ActualHeight; } }
    }
}
