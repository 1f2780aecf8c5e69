namespace DevExpress.AgMenu.Utils {
	using System.Windows;
	using System.Windows.Input;

	/// <summary>
	/// Hands on left-button presses anywhere on the root visual, handled ones included, so open
	/// popup menus can close on an outside click. Subscriptions are counted; the root is listened to
	/// while the count is above zero.
	/// </summary>
	public static class RootVisualHelper {
		static int subscriptionCount;
		static UIElement root;

		public static event MouseButtonEventHandler OnClick;

		public static void SubscribeOnClick() {
			if(subscriptionCount++ > 0) return;
			root = Application.Current == null ? null : Application.Current.RootVisual;
			if(root != null)
				root.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnRootMouseLeftButtonDown), true);
		}
		public static void UnsubscribeOnClick() {
			if(subscriptionCount == 0 || --subscriptionCount > 0) return;
			if(root != null)
				root.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnRootMouseLeftButtonDown));
			root = null;
		}
		static void OnRootMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(OnClick != null)
				OnClick(sender, e);
		}
	}
}
