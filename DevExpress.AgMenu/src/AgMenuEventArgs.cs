/*
 * Event-argument types that carry the menu item an event concerns. The popup variants share a base
 * class that holds the item owning the popup. One variant adds a cancel flag, and the other adds a
 * showing/hiding flag together with a handled flag.
 */
namespace DevExpress.AgMenu {
    using System;
    public class AgMenuEventEventArgs : EventArgs {
        public AgMenuItemBase Item { get; private set; }

        public AgMenuEventEventArgs(AgMenuItemBase item) {
            Item = item;
        }
    }

    public class AgMenuPopupEventArgs : EventArgs {
        public AgMenuItemBase PopupOwnerItem { get; private set; }

        public AgMenuPopupEventArgs(AgMenuItemBase popupOwnerItem) {
            PopupOwnerItem = popupOwnerItem;
        }
    }

    public class AgMenuBeforePopupEventArgs : AgMenuPopupEventArgs {
        public bool Cancel { get; set; }

        public AgMenuBeforePopupEventArgs(AgMenuItemBase popupOwnerItem) : base(popupOwnerItem) {
            // Cancel starts false, so the popup is not cancelled unless a handler sets it.
            Cancel = false;
        }
    }

    public class AgMenuPopupAnimateEventArgs : AgMenuPopupEventArgs {
        public bool IsShowing { get; private set; }
        public bool Handled { get; set; }

        public AgMenuPopupAnimateEventArgs(AgMenuItemBase popupOwnerItem, bool isShowing) : base(popupOwnerItem) {
            IsShowing = isShowing;
            // Handled starts true, unlike Cancel, so it stays set unless a handler clears it.
            Handled = true;
        }
    }
}
