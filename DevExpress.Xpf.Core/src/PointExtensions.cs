/*
 * Converts points between an element's own coordinates and the application root visual's
 * coordinates, and hit-tests a point against an element's size; the root-coordinate test converts
 * the point to local space and then reuses the local test.
 */
using System;
using System.Linq;
using System.Windows;
namespace DevExpress.Xpf.Core {
	public static class PointExtensions {
		static FrameworkElement RootVisual { get { return (FrameworkElement)Application.Current.RootVisual; } }
		public static Point ToRootVisual(this Point pt, object from) {
			var element = from as UIElement;
			// Anything that is not a UIElement, including null, leaves the point unchanged.
			if(element == null) return pt;
			var transform = element.TransformToVisual(RootVisual);
			return transform.Transform(pt);
		}
		public static Point ToLocal(this Point pt, object from) {
			var element = from as UIElement;
			if(element == null) return pt;
			var transform = RootVisual.TransformToVisual(element);
			return transform.Transform(pt);
		}
		public static bool IsIn(this Point localPt, FrameworkElement element) {
			// The rectangle starts at 0,0 with the element's size, so the point must already be in
			// the element's local coordinates.
			if(element != null) return RectHelper.New(element.GetSize()).Contains(localPt);
			return false;
		}
		public static bool IsInRootVisualCoordinates(this Point Pt, FrameworkElement element) {
			Point pt = RootVisual.TransformToVisual(element).Transform(Pt);		   
			return IsIn(pt, element);
		}
	}		
}
