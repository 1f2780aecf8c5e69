/*
 * Event data carrying the index of the item the client reports as checked.
 */
namespace DevExpress.AgMenu.Internal {
	using System;

	public class AgMenuCheckingControllerClientItemCheckedEventArgs : EventArgs {
		int itemIndex;
		public int ItemIndex { get { return itemIndex; } }
		public AgMenuCheckingControllerClientItemCheckedEventArgs(int itemIndex) {
			this.itemIndex = itemIndex;
		}
	}
}
