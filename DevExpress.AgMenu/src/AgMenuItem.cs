namespace DevExpress.AgMenu {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Input;
	using DevExpress.AgMenu.Internal;
	using DevExpress.AgMenu.Utils;

	/// <summary>
	/// A clickable item. An item with child items owns a submenu: one AgPopupMenu, made on first
	/// opening and kept, that shows the item's own Items as they are when it opens. A click on an item without children
	/// toggles its check, raises Click, then the root menu's ItemClick, and closes the menus unless
	/// ClosePopupOnClick is off.
	/// </summary>
	public class AgMenuItem : AgMenuItemBase {
		public static readonly DependencyProperty IsCheckableProperty = DependencyProperty.Register("IsCheckable", typeof(bool), typeof(AgMenuItem), new PropertyMetadata((d, e) => ((AgMenuItem)d).UpdateCheckAreaVisibility()));
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(AgMenuItem), new PropertyMetadata((d, e) => ((AgMenuItem)d).IsCheckedChanged()));
		public static readonly DependencyProperty IsRadioItemProperty = DependencyProperty.Register("IsRadioItem", typeof(bool), typeof(AgMenuItem), null);
		public static readonly DependencyProperty GroupNameProperty = DependencyProperty.Register("GroupName", typeof(string), typeof(AgMenuItem), null);
		public static readonly DependencyProperty ClosePopupOnClickProperty = DependencyProperty.Register("ClosePopupOnClick", typeof(bool), typeof(AgMenuItem), new PropertyMetadata(true));
		/// <summary>
		/// Set by the item from IsCheckable, IsChecked and Icon; the template's content presenter
		/// draws the check from it.
		/// </summary>
		public static readonly DependencyProperty CheckAreaVisibilityProperty = DependencyProperty.Register("CheckAreaVisibility", typeof(AgMenuItemCheckAreaVisibility), typeof(AgMenuItem), null);
		AgPopupMenu subMenu;
		bool isDroppedDown;
		bool isPressed;

		public event EventHandler Click;

		public bool IsCheckable {
			get { return (bool)GetValue(IsCheckableProperty); }
			set { SetValue(IsCheckableProperty, value); }
		}
		public bool IsChecked {
			get { return (bool)GetValue(IsCheckedProperty); }
			set { SetValue(IsCheckedProperty, value); }
		}
		[Description("Gets or sets whether checking the item unchecks the other radio items of its group.")]
		public bool IsRadioItem {
			get { return (bool)GetValue(IsRadioItemProperty); }
			set { SetValue(IsRadioItemProperty, value); }
		}
		public string GroupName {
			get { return (string)GetValue(GroupNameProperty); }
			set { SetValue(GroupNameProperty, value); }
		}
		public bool ClosePopupOnClick {
			get { return (bool)GetValue(ClosePopupOnClickProperty); }
			set { SetValue(ClosePopupOnClickProperty, value); }
		}
		public AgMenuItemCheckAreaVisibility CheckAreaVisibility {
			get { return (AgMenuItemCheckAreaVisibility)GetValue(CheckAreaVisibilityProperty); }
		}
		public override bool IsSubItem { get { return HasItems; } }
		public override AgPopupMenu SubMenu { get { return isDroppedDown ? subMenu : null; } }
		/// <summary>
		/// Opening closes the sibling's submenu first and asks the root menu's BeforePopup, which may
		/// keep it closed.
		/// </summary>
		public override bool IsDroppedDown {
			get { return isDroppedDown; }
			set {
				if(value == isDroppedDown) return;
				if(value)
					OpenSubMenu();
				else
					CloseSubMenu();
			}
		}
		public override AgMenuItemState State {
			get {
				if(!IsEnabled) return AgMenuItemState.Disabled;
				if(IsDroppedDown) return AgMenuItemState.DroppedDown;
				if(isPressed) return AgMenuItemState.Pressed;
				if(CloseUpController.HighlightedItem == this) return AgMenuItemState.Hot;
				return base.State;
			}
		}
		protected override MenuItemVisualState VisualState {
			get {
				MenuItemVisualState state = base.VisualState;
				if(state == MenuItemVisualState.Disabled) return state;
				bool isHot = CloseUpController.HighlightedItem == this;
				if(IsDroppedDown) {
					if(isPressed) return MenuItemVisualState.DroppedDownPressed;
					if(isHot) return MenuItemVisualState.DroppedDownHot;
					return state == MenuItemVisualState.Selected ? MenuItemVisualState.DroppedDownSelected : MenuItemVisualState.DroppedDown;
				}
				if(isPressed) return MenuItemVisualState.Pressed;
				if(isHot) return MenuItemVisualState.Hot;
				return state;
			}
		}

		public AgMenuItem() {
			DefaultStyleKey = typeof(AgMenuItem);
		}
		/// <summary>
		/// A checkable item flips its check (a radio item stays checked), the item is selected if
		/// the root menu allows it, then Click and the root menu's ItemClick are raised.
		/// </summary>
		protected virtual void OnClick() {
			AgMenuBase menu = Menu;
			if(menu == null) return;
			AgMenuBase rootMenu = menu.RootMenu;
			if(IsCheckable)
				IsChecked = IsRadioItem || !IsChecked;
			Select();
			if(Click != null)
				Click(this, EventArgs.Empty);
			rootMenu.RaiseItemClick(this);
			if(ClosePopupOnClick)
				rootMenu.CloseAllSubMenus();
		}
		protected override void OnMouseEnter(MouseEventArgs e) {
			base.OnMouseEnter(e);
			if(Menu == null) return;
			CloseUpController.SetHighlightedItem(this);
			// Submenus open on hover in popups, in menus that don't wait for a click, and once a
			// sibling's submenu is open.
			if(IsSubItem && (Menu.IsPopupMenu || !Menu.OpenSubMenuOnClick || Menu.GetDroppedDownItem() != null))
				IsDroppedDown = true;
		}
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			if(Menu == null) return;
			AgMenuItemState oldState = State;
			isPressed = false;
			if(CloseUpController.HighlightedItem == this)
				CloseUpController.SetHighlightedItem(null);
			AgMenuBase.CheckItemState(this, oldState);
		}
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			if(Menu == null || !IsEnabled) return;
			e.Handled = true;
			AgMenuItemState oldState = State;
			isPressed = true;
			AgMenuBase.CheckItemState(this, oldState);
		}
		/// <summary>
		/// A press and release on the item is a click; on an item with children it opens the
		/// submenu, or closes it in a bar.
		/// </summary>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			if(!isPressed || Menu == null) return;
			e.Handled = true;
			AgMenuItemState oldState = State;
			isPressed = false;
			if(IsSubItem) {
				if(!IsDroppedDown)
					IsDroppedDown = true;
				else if(!Menu.IsPopupMenu)
					IsDroppedDown = false;
			}
			else
				OnClick();
			AgMenuBase.CheckItemState(this, oldState);
		}
		protected internal override bool HandleKeyDown(Key key) {
			switch(key) {
				case Key.Enter:
				case Key.Space:
					if(IsSubItem)
						IsDroppedDown = true;
					else
						OnClick();
					return true;
				case Key.Escape:
					if(!IsDroppedDown) break;
					IsDroppedDown = false;
					return true;
			}
			return base.HandleKeyDown(key);
		}
		protected internal override bool DoAnimateSubMenu(bool isShowing) {
			return Menu != null && Menu.RootMenu.RaisePopupAnimate(this, isShowing);
		}
		protected internal override void OnSubMenuOpened() {
			base.OnSubMenuOpened();
			if(Menu != null)
				Menu.RootMenu.RaisePopupOpened(this);
		}
		/// <summary>
		/// Also reached when the popup is closed from outside, so the flag is cleared here too.
		/// </summary>
		protected internal override void OnSubMenuClosed() {
			base.OnSubMenuClosed();
			if(Menu == null) return;
			AgMenuItemState oldState = State;
			isDroppedDown = false;
			AgMenuBase.CheckItemState(this, oldState);
			Menu.RootMenu.RaisePopupClosed(this);
		}
		protected override void IconChanged(object oldValue) {
			base.IconChanged(oldValue);
			UpdateCheckAreaVisibility();
		}
		void IsCheckedChanged() {
			UpdateCheckAreaVisibility();
			if(IsChecked && IsRadioItem && Menu != null)
				Menu.ItemCheckedChanged(this);
		}
		/// <summary>
		/// A checked item shows its check in place of a missing icon, else beside the icon; an
		/// unchecked one shows none.
		/// </summary>
		void UpdateCheckAreaVisibility() {
			AgMenuItemCheckAreaVisibility value = AgMenuItemCheckAreaVisibility.None;
			if(IsCheckable && IsChecked)
				value = Icon == null ? AgMenuItemCheckAreaVisibility.ReplaceIcon : AgMenuItemCheckAreaVisibility.ShowCheckInSeparateArea;
			SetValue(CheckAreaVisibilityProperty, value);
		}
		/// <summary>
		/// The submenu drops below an item of a bar and opens beside an item of a popup; it takes the
		/// root menu's animation, delay and submenu style.
		/// </summary>
		void OpenSubMenu() {
			AgMenuBase menu = Menu;
			if(menu == null || !IsSubItem || !IsEnabled) return;
			menu.CloseSubMenus();
			AgMenuBase rootMenu = menu.RootMenu;
			if(!rootMenu.RaiseBeforePopup(this)) return;
			AgMenuItemState oldState = State;
			if(subMenu == null)
				subMenu = new AgPopupMenu() { ItemTemplate = ItemTemplate };
			subMenu.ItemsSource = new ArrayList(Items);
			subMenu.PopupAlign = ((IAgMenuPanelOwner)menu).Orientation;
			subMenu.PopupAnimationType = rootMenu.PopupAnimationType;
			subMenu.PopupDelay = rootMenu.PopupDelay;
			subMenu.PopupElement = this;
			if(rootMenu.SubMenuStyleSelector != null) {
				Style style = rootMenu.SubMenuStyleSelector.SelectStyle(subMenu);
				if(style != null)
					subMenu.Style = style;
			}
			isDroppedDown = true;
			subMenu.Popup(this, this.GetBoundsNew(null));
			AgMenuBase.CheckItemState(this, oldState);
		}
		void CloseSubMenu() {
			AgMenuItemState oldState = State;
			isDroppedDown = false;
			subMenu.CloseUp();
			AgMenuBase.CheckItemState(this, oldState);
		}
	}
}
