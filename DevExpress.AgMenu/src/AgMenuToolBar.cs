namespace DevExpress.AgMenu {
	/// <summary>
	/// A bar of tool buttons: a menu with a toolbar look.
	/// </summary>
	public class AgMenuToolBar : AgMenu {
		public AgMenuToolBar() {
			DefaultStyleKey = typeof(AgMenuToolBar);
		}
	}
}
