/*
 * Extension helpers for WPF elements covering position, visibility, measuring and owner lookup.
 * FindOwner searches the ancestors for the nearest element of a given type, and AgGroupStackPanel
 * uses it to locate its owner.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Resources;

namespace DevExpress.AgDataGrid
{
	public static class UIElementExtension
	{
		public static Point GetPosition(this UIElement obj, UIElement relativeTo)
		{
			// With a null relativeTo, the position is taken against the root visual of the
			// element's presentation source. Transforming the origin gives the element's top-left
			// corner in that space.
			return obj.TransformToVisual((Visual)relativeTo ?? PresentationSource.FromVisual(obj).RootVisual).Transform(new Point());
		}
	}
	internal static class FrameworkElementExtension
	{
		public static bool IsReallyVisible(this FrameworkElement obj)
		{
			// Width and Height are the explicitly set sizes, not ActualWidth/ActualHeight. An
			// unset size is NaN, which is not 0, so an element without explicit sizes counts as
			// visible whenever GetVisible is true.
			return obj.GetVisible() && obj.Width != 0 && obj.Height != 0;
		}
		public static void InvalidateMeasureEx(this UIElement obj)
		{
			// Only elements implementing IFrameworkElement are invalidated; any other element is
			// left alone.
			IFrameworkElement frameworkElement = obj as IFrameworkElement;
			if (frameworkElement == null)
			{
				return;
			}
			frameworkElement.InvalidateMeasureEx();
		}
		public static void MeasureEx(this UIElement obj, Size availableSize)
		{
			obj.Measure(availableSize);
		}
		public static Size GetDesiredSize(this UIElement obj)
		{
			// Any element that is not a FrameworkElement reports a 0 by 0 size.
			FrameworkElement frameworkElement = obj as FrameworkElement;
			if (frameworkElement == null)
			{
				return new Size();
			}
			return frameworkElement.DesiredSize;
		}
		public static T FindOwner<T>(this FrameworkElement obj) where T : class
		{
			// The search starts at the logical Parent and then climbs through visual parents, so
			// the element itself is never matched. It returns null when a step reaches a
			// non-FrameworkElement or a parent that is not a UIElement.
			UIElement element = obj.Parent as UIElement;
			while (element != null)
			{
				T result;
				if ((result = (element as T)) != null)
				{
					return result;
				}
				FrameworkElement frameworkElement = element as FrameworkElement;
				if (frameworkElement == null)
				{
					break;
				}
				element = VisualTreeHelper.GetParent(frameworkElement) as UIElement;
			}
			return default(T);
		}
	}
}
