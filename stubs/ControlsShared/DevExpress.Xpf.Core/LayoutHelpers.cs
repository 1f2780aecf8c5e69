// Stand-in for the layout helpers of the outside core library that DevExpress.AgMenu and DevExpress.Xpf.Core call
// (RectHelper, SizeHelper and the element extensions): plain geometry and tree reads.
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    public static class RectHelper
    {
        public static Rect New(Size size) { return new Rect(size); }

        public static void Offset(ref Rect rect, double offsetX, double offsetY) { rect.Offset(offsetX, offsetY); }
    }

    public static class SizeHelper
    {
        public static readonly Size Infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);

        public static bool IsZero(this Size size) { return size.Width == 0 && size.Height == 0; }
    }

    public static class ElementExtensions
    {
        public static Size GetSize(this FrameworkElement element) { return new Size(element.ActualWidth, element.ActualHeight); }

        /// <summary>The visual parent, else the logical one (a popup's parent is the element it was placed in).</summary>
        public static DependencyObject GetParent(this DependencyObject element)
        {
            DependencyObject parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
            if (parent == null && element is FrameworkElement)
                parent = ((FrameworkElement)element).Parent;
            return parent;
        }
    }
}
