/*
 * Turns item state into VisualStateManager state names, trying fallbacks in order, and derives the
 * read-only Position, MenuOrientation and ViewStyle values. The owning menu and the panel-set
 * first and last visibility flags supply the inputs. Each Update method returns early without a
 * menu.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgMenu.Internal;

namespace DevExpress.AgMenu {
    public partial class AgMenuItemBase : IAgMenuPanelChild {
        /// <summary>
        /// The base VisualState yields only Normal, Disabled and Selected; the other values exist
        /// for derived items that override VisualState.
        /// </summary>
        protected enum MenuItemVisualState {
            Normal,
            Hot,
            Pressed,
            DroppedDown,
            DroppedDownSelected,
            DroppedDownHot,
            DroppedDownPressed,
            Disabled,
            Selected
        }
        [Description("Gets the current item's position among other items in a menu. This is a dependency property.")]
        public AgMenuItemPosition Position {
            get { return (AgMenuItemPosition)GetValue(PositionProperty); }
        }
        /// <summary>
        /// Unlike State, this tolerates a missing menu and falls back to Normal, which lets
        /// UpdateAppearance run from Loaded before Menu is assigned.
        /// </summary>
        protected virtual MenuItemVisualState VisualState {
            get {
                if (!IsEnabled) return MenuItemVisualState.Disabled;
                if (Menu == null || this != Menu.RootMenu.SelectedItem)
                    return MenuItemVisualState.Normal;
                return MenuItemVisualState.Selected;
            }
        }
        bool IsFirstVisibleItem {
            // Set by the layout panel through IAgMenuPanelChild; any change recomputes Position.
            get { return isFirstVisibleItem; }
            set {
                if (value == isFirstVisibleItem)
                    return;
                isFirstVisibleItem = value;
                UpdatePosition();
            }
        }
        bool IsLastVisibleItem {
            get { return isLastVisibleItem; }
            set {
                if (value == isLastVisibleItem)
                    return;
                isLastVisibleItem = value;
                UpdatePosition();
            }
        }
        protected void GoToState(string[] stateNames, bool useTransitions) {
            // Names are tried in order, and the first one the template accepts wins. If the
            // template defines none of them, the current visual state stays as it is.
            foreach (string stateName in stateNames) {
                if (VisualStateManager.GoToState(this, stateName, useTransitions))
                    break;
            }
        }
        protected virtual void MenuOrientationChanged() {
        }
        protected virtual void ViewStyleChanged(AgMenuItemViewStyle oldValue) {
        }
        protected virtual void PositionChanged() {
        }
        protected virtual void UpdateAppearance() {
            GoToState(GetVisualStateNames(VisualState), true);
        }
        protected virtual string[] GetVisualStateNames(MenuItemVisualState state) {
            // Each list runs from the most specific state to more general ones. For example,
            // DroppedDownPressed tries four names, so a template lacking DroppedDownPressed and
            // DroppedDownHot ends up in DroppedDownSelected.
            switch (state) {
                case MenuItemVisualState.Normal:
                    return new string[] { "Normal" };
                case MenuItemVisualState.Hot:
                    return new string[] { "Hot", "Normal" };
                case MenuItemVisualState.Pressed:
                    return new string[] { "Pressed", "Hot", "Normal" };
                case MenuItemVisualState.DroppedDown:
                    return new string[] { "DroppedDown", "DroppedDownSelected", "Normal"};
                case MenuItemVisualState.DroppedDownSelected:
                    return new string[] { "DroppedDownSelected", "Normal" };
                case MenuItemVisualState.DroppedDownHot:
                    return new string[] { "DroppedDownHot", "DroppedDownSelected", "Normal" };
                case MenuItemVisualState.DroppedDownPressed:
                    return new string[] { "DroppedDownPressed", "DroppedDownHot", "DroppedDownSelected", "Normal" };
                case MenuItemVisualState.Disabled:
                    return new string[] { "Disabled", "Normal" };
                case MenuItemVisualState.Selected:
                    return new string[] { "Selected", "Normal" };
            }
            // Reached only for a value outside the enum's defined members, such as an out-of-range
            // integer cast to MenuItemVisualState.
            throw new Exception();
        }
        /// <summary>
        /// Both flags start false, so Position computes as Middle until the panel reports
        /// visibility.
        /// </summary>
        bool isFirstVisibleItem = false;
        bool isLastVisibleItem = false;
        [Description("Gets a value that specifies the orientation of the menu which owns the current item. This is a dependency property.")]
        public Orientation MenuOrientation {
            get { return (Orientation)GetValue(MenuOrientationProperty); }
        }
        [Description("Gets the item's view style. This is a dependency property.")]
        public AgMenuItemViewStyle ViewStyle {
            get { return (AgMenuItemViewStyle)GetValue(ViewStyleProperty); }
        }
        void UpdateMenuOrientation() {
            if (Menu == null) return;
            // Orientation is copied from the menu rather than bound, so it refreshes only when
            // MenuChanged or a layout pass calls this method.
            SetValue(MenuOrientationProperty, Menu.GetOrientation());
        }
        void UpdatePosition() {
            if (Menu == null) return;
            bool hasEmptyAreaAfterLastItem = MenuHasEmptyAreaAfterLastItem();
            // Cases: first, last and no empty area gives Single; first otherwise gives First; last
            // with no empty area gives Last; anything else gives Middle. An item that is both
            // first and last in a menu with empty space after it counts as First.
            if (isFirstVisibleItem) {
                if (isLastVisibleItem && !hasEmptyAreaAfterLastItem)
                    SetValue(PositionProperty, AgMenuItemPosition.Single);
                else
                    SetValue(PositionProperty, AgMenuItemPosition.First);
            } else {
                if (isLastVisibleItem && !hasEmptyAreaAfterLastItem)
                    SetValue(PositionProperty, AgMenuItemPosition.Last);
                else
                    SetValue(PositionProperty, AgMenuItemPosition.Middle);
            }
        }
        void UpdateViewStyle() {
            if (Menu == null) return;
            // A two-by-two choice: whether the menu is a popup, and whether IsSubItem is true. The
            // base IsSubItem is false, so base items get InnerMenuItem or PopupMenuItem.
            if (!Menu.IsPopupMenu)
                SetValue(ViewStyleProperty, IsSubItem ? AgMenuItemViewStyle.InnerMenuSubItem : AgMenuItemViewStyle.InnerMenuItem);
            else
                SetValue(ViewStyleProperty, IsSubItem ? AgMenuItemViewStyle.PopupMenuSubItem : AgMenuItemViewStyle.PopupMenuItem);
        }
    }
}
