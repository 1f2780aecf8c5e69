/*
 * Declares the delegates for menu events: item clicks, popup open and close, the cancellable
 * before-popup, and animation.
 */
namespace DevExpress.AgMenu {
	public delegate void AgMenuItemEventHandler(object sender, AgMenuEventEventArgs e);
	public delegate void AgMenuPopupEventHandler(object sender, AgMenuPopupEventArgs e);
	public delegate void AgMenuBeforePopupEventHandler(object sender, AgMenuBeforePopupEventArgs e);
	public delegate void AgMenuPopupAnimateEventHandler(object sender, AgMenuPopupAnimateEventArgs e);
}
