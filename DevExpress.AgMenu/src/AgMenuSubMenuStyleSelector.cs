/*
 * Base selector whose SelectStyle returns null for every submenu.
 */
namespace DevExpress.AgMenu {
    using System.Windows;
    public class AgMenuSubMenuStyleSelector {
        public virtual Style SelectStyle(AgPopupMenu subMenu) { return null; }
    }
}
