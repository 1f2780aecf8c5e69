/*
 * Repositions a popup so it stays inside the application window, optionally jumping across a clear
 * zone instead of sliding over it; offsets are measured in the placement target's space, and the
 * overloads read, correct and write back the offset.
 */
using System;
using System.Windows.Controls.Primitives;

using System.Windows;
namespace DevExpress.Xpf.Core {
	public static class PopupExtensions {
		public static void MakeVisible(this Popup popup) {
			MakeVisible(popup, null, null);
		}
		public static void MakeVisible(this Popup popup, Point? offset, Rect? clearZone) {
			UIElement placementTarget = popup.GetParent() as UIElement;	
			popup.SetOffset(MakeVisible(placementTarget, offset.HasValue ? offset.Value : popup.GetOffset(), clearZone, popup.Child));
		}
		public static Point MakeVisible(UIElement placementTarget, Point popupOffset, Rect? clearZone, UIElement popupChild) {
			// An unmeasured child reports zero size, so it is measured with unlimited space to
			// learn its natural size first.
			if (popupChild.DesiredSize.IsZero())
				popupChild.Measure(SizeHelper.Infinite);
			var popupSize = popupChild.DesiredSize;
			Rect windowBounds = new Rect(0, 0, Application.Current.Host.Content.ActualWidth, Application.Current.Host.Content.ActualHeight);
			if (placementTarget != null) {
				// Maps window bounds from root into target coordinates so they compare directly
				// with target-relative offsets.
				windowBounds = placementTarget.TransformToVisual(null).Inverse.TransformBounds(windowBounds);
			}
			if (popupOffset.X + popupSize.Width > windowBounds.Right) {
				// If the popup overlaps the clear zone vertically, it is mirrored to the zone's
				// other side: an offset equal to the zone's right edge becomes the zone's left
				// edge minus the popup width.
				if (clearZone != null && popupOffset.Y < clearZone.Value.Bottom && popupOffset.Y + popupSize.Height > clearZone.Value.Top)
					popupOffset.X = popupOffset.X - (2 * (popupOffset.X - clearZone.Value.Right) + clearZone.Value.Width + popupSize.Width);
				else
					popupOffset.X = windowBounds.Right - popupSize.Width;
			}
			// Clamping after the right-edge fix makes a popup wider than the window start at the
			// left edge.
			popupOffset.X = Math.Max(windowBounds.Left, popupOffset.X);
			if (popupOffset.Y + popupSize.Height > windowBounds.Bottom) {
				if (clearZone != null && popupOffset.X < clearZone.Value.Right && popupOffset.X + popupSize.Width > clearZone.Value.Left)
					popupOffset.Y = popupOffset.Y - (2 * (popupOffset.Y - clearZone.Value.Bottom) + clearZone.Value.Height + popupSize.Height);
				else
					popupOffset.Y = windowBounds.Bottom - popupSize.Height;
			}
			popupOffset.Y = Math.Max(windowBounds.Top, popupOffset.Y);
			return popupOffset;
		}
		public static Point GetOffset(this Popup popup) {
			return new Point(popup.HorizontalOffset, popup.VerticalOffset);
		}
		public static void SetOffset(this Popup popup, Point offset) {
			if (popup.HorizontalOffset != offset.X)
				popup.HorizontalOffset = offset.X;
			if (popup.VerticalOffset != offset.Y)
				popup.VerticalOffset = offset.Y;
		}
		public static void BringToFront(this Popup popup) {
			popup.IsOpen = false;
			popup.IsOpen = true;
		}
	}
}
