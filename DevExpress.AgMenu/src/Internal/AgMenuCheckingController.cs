/*
 * Enforces radio groups for a client's items. When the client reports an item checked and that
 * item is a radio item, every other checked radio item in the same group is unchecked. Groups are
 * compared with object.Equals, so two null groups count as one group.
 */
namespace DevExpress.AgMenu.Internal {
	using System;

	public class AgMenuCheckingController {
		IAgMenuCheckingControllerClient client;
		protected IAgMenuCheckingControllerClient Client { get { return client; } }
		public AgMenuCheckingController(IAgMenuCheckingControllerClient client) {
			this.client = client;
			this.client.ItemChecked += ItemChecked;
		}
		#region Event Handling
		private void ItemChecked(object sender, AgMenuCheckingControllerClientItemCheckedEventArgs e) {
			DoItemChecked(e.ItemIndex);
		}
		#endregion
		protected virtual void DoItemChecked(int itemIndex) {
			if(Client.IsRadioItem(itemIndex)) {
				for(int i = 0; i < Client.GetItemCount(); i++) {
					if(i != itemIndex && Client.IsItemChecked(i) && Client.IsRadioItem(i) && object.Equals(Client.GetItemGroup(i), Client.GetItemGroup(itemIndex))) {
						Client.UncheckItem(i);
					}
				}
			}
		}
	}
}
