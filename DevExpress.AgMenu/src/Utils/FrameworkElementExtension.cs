namespace DevExpress.AgMenu.Utils {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

	/// <summary>
	/// Tree walks and positions for the menu. A null element to measure against means the root
	/// visual; an element in a popup is placed through screen coordinates, since a popup is a tree
	/// of its own.
	/// </summary>
	public static class FrameworkElementExtension {
		/// <summary>
		/// The visual parent, else the logical one: an item shown in a submenu sits in the submenu's
		/// panel while its logical parent is the item that owns it.
		/// </summary>
		public static FrameworkElement GetParent(this FrameworkElement element) {
			DependencyObject parent = VisualTreeHelper.GetParent(element) ?? element.Parent;
			return parent as FrameworkElement;
		}
		/// <summary>
		/// The nearest ancestor of the given type (a class or an interface), or null.
		/// </summary>
		public static FrameworkElement FindParent(FrameworkElement element, Type type) {
			FrameworkElement parent = element.GetParent();
			while(parent != null && !type.IsInstanceOfType(parent))
				parent = parent.GetParent();
			return parent;
		}
		/// <summary>
		/// Takes the element out of the panel, content or border that holds it, so that another
		/// template can host it.
		/// </summary>
		public static void ClearParent(this FrameworkElement element) {
			DependencyObject parent = VisualTreeHelper.GetParent(element) ?? element.Parent;
			if(parent is Panel)
				((Panel)parent).Children.Remove(element);
			else if(parent is ContentPresenter)
				((ContentPresenter)parent).Content = null;
			else if(parent is ContentControl)
				((ContentControl)parent).Content = null;
			else if(parent is Border)
				((Border)parent).Child = null;
		}
		public static Point GetPositionNew(this FrameworkElement element, UIElement relativeTo) {
			if(relativeTo == null)
				relativeTo = Application.Current == null ? null : Application.Current.RootVisual;
			if(relativeTo == null || relativeTo == element)
				return new Point();
			if(element.FindCommonVisualAncestor(relativeTo) != null)
				return element.TransformToVisual(relativeTo).Transform(new Point());
			if(PresentationSource.FromVisual(element) != null && PresentationSource.FromVisual(relativeTo) != null)
				return relativeTo.PointFromScreen(element.PointToScreen(new Point()));
			return new Point();
		}
		public static Rect GetBoundsNew(this FrameworkElement element, UIElement relativeTo) {
			return new Rect(element.GetPositionNew(relativeTo), new Size(element.ActualWidth, element.ActualHeight));
		}
	}
}
