namespace DevExpress.AgMenu.Utils {
	using System.Windows;

	/// <summary>
	/// Visibility as a flag: visible or collapsed.
	/// </summary>
	public static class UIElementExtensions {
		public static bool GetVisible(this UIElement element) {
			return element.Visibility == Visibility.Visible;
		}
		public static void SetVisible(this UIElement element, bool visible) {
			element.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
