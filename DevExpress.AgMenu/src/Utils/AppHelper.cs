namespace DevExpress.AgMenu.Utils {
	using System.Windows;

	/// <summary>
	/// The size of the plug-in's content area, which popups must stay inside.
	/// </summary>
	public static class AppHelper {
		public static double Width { get { return Application.Current == null ? 0 : Application.Current.Host.Content.ActualWidth; } }
		public static double Height { get { return Application.Current == null ? 0 : Application.Current.Host.Content.ActualHeight; } }
	}
}
