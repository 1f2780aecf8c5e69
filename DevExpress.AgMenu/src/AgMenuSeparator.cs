namespace DevExpress.AgMenu {
	/// <summary>
	/// A line between items; it takes no clicks.
	/// </summary>
	public class AgMenuSeparator : AgMenuItemBase {
		public AgMenuSeparator() {
			DefaultStyleKey = typeof(AgMenuSeparator);
		}
	}
}
