/*
 * A style selector that sets each submenu's PopupOffset. It adds 2 pixels to the bottom of the
 * owner rectangle for items of a vertical root menu, and 2 to the right for other root menus.
 * Items of nested submenus get 1 pixel to the right.
 */
namespace DevExpress.AgMenu.BlueStyle {
	using System.Windows.Controls;
	using System.Windows;

	public class AgMenuBlueStyleSubMenuStyleSelector : AgMenuSubMenuStyleSelector {
		public override Style SelectStyle(AgPopupMenu subMenu) {
			Style style = new Style() { TargetType = typeof(AgPopupMenu) };
			AgMenuBase subMenuItemsOwner = ((AgMenuItemBase)subMenu.PopupElement).Menu;
			Thickness offset;
			if(subMenuItemsOwner.IsRootMenu) {
				if(subMenuItemsOwner.GetOrientation() == Orientation.Vertical)
					offset = new Thickness(0, 0, 0, 2);
				else
					offset = new Thickness(0, 0, 2, 0);
			}
			else {
				offset = new Thickness(0, 0, 1, 0);
			}
			style.Setters.Add(new Setter(AgPopupMenu.PopupOffsetProperty, offset));
			return style;
		}
	}
}
