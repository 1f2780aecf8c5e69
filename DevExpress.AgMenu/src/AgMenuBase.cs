/*
 * Holds the behaviour shared by a menu bar and its popup submenus. Items become AgMenuItemBase
 * containers through the ItemsControl generator, and each prepared container gets its Menu set to
 * this menu. Items then reach the root menu through RootMenu to raise ItemClick, BeforePopup and
 * the popup events. Selection lives in the root menu's SelectedItem, and CheckItemState redraws an
 * item only when its state differs from the one captured before a change. Radio checking is
 * handled by an AgMenuCheckingController, which reads items by index through the
 * IAgMenuCheckingControllerClient members.
 */
namespace DevExpress.AgMenu {
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using DevExpress.AgMenu.Internal;

	/// <summary>
	/// Base of AgMenu and AgPopupMenu: an ItemsControl whose containers are menu items. A menu's
	/// orientation (GetOrientation) names the way its submenus open: Vertical (a bar) drops them
	/// down and lays its items out in a row, Horizontal (a popup) opens them at the side and stacks
	/// its items; the panel of items is told the layout direction through IAgMenuPanelOwner.
	/// A click on an item is reported once, by the root menu's ItemClick, whichever submenu the item
	/// sits in.
	/// </summary>
	[TemplatePart(Name = ElementItemsPresenterContainerName, Type = typeof(FrameworkElement))]
	public abstract class AgMenuBase : ItemsControl, IAgMenuPanelOwner, IAgMenuCheckingControllerClient {
		/// <summary>
		/// Template part looked up in OnApplyTemplate; a template without it leaves
		/// ItemsPresenterContainer null.
		/// </summary>
		const string ElementItemsPresenterContainerName = "ElementItemsPresenterContainer";
		public static readonly DependencyProperty AllowSelectItemsProperty = DependencyProperty.Register("AllowSelectItems", typeof(bool), typeof(AgMenuBase), new PropertyMetadata(false));
		public static readonly DependencyProperty OpenSubMenuOnClickProperty = DependencyProperty.Register("OpenSubMenuOnClick", typeof(bool), typeof(AgMenuBase), new PropertyMetadata(false));
		public static readonly DependencyProperty PopupAnimationTypeProperty = DependencyProperty.Register("PopupAnimationType", typeof(AgPopupAnimationType), typeof(AgMenuBase), new PropertyMetadata(AgPopupAnimationType.Slide));
		public static readonly DependencyProperty PopupDelayProperty = DependencyProperty.Register("PopupDelay", typeof(TimeSpan), typeof(AgMenuBase), new PropertyMetadata(TimeSpan.FromMilliseconds(300)));
		public static readonly DependencyProperty ScrollButtonClickModeProperty = DependencyProperty.Register("ScrollButtonClickMode", typeof(ClickMode), typeof(AgMenuBase), new PropertyMetadata(ClickMode.Hover));
		public static readonly DependencyProperty SubMenuStyleSelectorProperty = DependencyProperty.Register("SubMenuStyleSelector", typeof(AgMenuSubMenuStyleSelector), typeof(AgMenuBase), null);
		public static readonly DependencyProperty ItemContainerTemplatesProperty = DependencyProperty.Register("ItemContainerTemplates", typeof(AgMenuTemplateList), typeof(AgMenuBase), null);
		public static readonly DependencyProperty ItemContainerTemplateSelectorProperty = DependencyProperty.Register("ItemContainerTemplateSelector", typeof(AgMenuItemContainerTemplateSelector), typeof(AgMenuBase), null);
		/// <summary>
		/// The panel showing the items; changing it through ItemsHost calls the ItemsHostChanged
		/// hook.
		/// </summary>
		IAgMenuPanel itemsHost;
		AgMenuItemBase selectedItem;
		/// <summary>
		/// Backing delegate for the explicit IAgMenuCheckingControllerClient.ItemChecked event,
		/// which ItemCheckedChanged raises.
		/// </summary>
		EventHandler<AgMenuCheckingControllerClientItemCheckedEventArgs> itemChecked;
		/// <summary>
		/// Created in the constructor with this menu as its client, so it exists before any item
		/// can be checked.
		/// </summary>
		readonly AgMenuCheckingController checkingController;

		[Description("Occurs when an item of the menu or of any of its submenus is clicked.")]
		public event AgMenuItemEventHandler ItemClick;
		[Description("Occurs before the menu or a submenu opens; set Cancel to keep it closed.")]
		public event AgMenuBeforePopupEventHandler BeforePopup;
		public event AgMenuPopupEventHandler PopupOpened;
		public event AgMenuPopupEventHandler PopupClosed;
		public event AgMenuPopupAnimateEventHandler PopupAnimate;
		public event EventHandler IsMultilineChanged;
		public event EventHandler OrientationChanged;

		public bool AllowSelectItems {
			get { return (bool)GetValue(AllowSelectItemsProperty); }
			set { SetValue(AllowSelectItemsProperty, value); }
		}
		public bool OpenSubMenuOnClick {
			get { return (bool)GetValue(OpenSubMenuOnClickProperty); }
			set { SetValue(OpenSubMenuOnClickProperty, value); }
		}
		public AgPopupAnimationType PopupAnimationType {
			get { return (AgPopupAnimationType)GetValue(PopupAnimationTypeProperty); }
			set { SetValue(PopupAnimationTypeProperty, value); }
		}
		[Description("Gets or sets how long a submenu the mouse has left stays open.")]
		public TimeSpan PopupDelay {
			get { return (TimeSpan)GetValue(PopupDelayProperty); }
			set { SetValue(PopupDelayProperty, value); }
		}
		public ClickMode ScrollButtonClickMode {
			get { return (ClickMode)GetValue(ScrollButtonClickModeProperty); }
			set { SetValue(ScrollButtonClickModeProperty, value); }
		}
		public AgMenuSubMenuStyleSelector SubMenuStyleSelector {
			get { return (AgMenuSubMenuStyleSelector)GetValue(SubMenuStyleSelectorProperty); }
			set { SetValue(SubMenuStyleSelectorProperty, value); }
		}
		public AgMenuTemplateList ItemContainerTemplates {
			get { return (AgMenuTemplateList)GetValue(ItemContainerTemplatesProperty); }
			set { SetValue(ItemContainerTemplatesProperty, value); }
		}
		public AgMenuItemContainerTemplateSelector ItemContainerTemplateSelector {
			get { return (AgMenuItemContainerTemplateSelector)GetValue(ItemContainerTemplateSelectorProperty); }
			set { SetValue(ItemContainerTemplateSelectorProperty, value); }
		}
		public virtual bool IsPopupMenu { get { return false; } }
		public virtual AgMenuBase ParentMenu { get { return null; } }
		public bool IsRootMenu { get { return ParentMenu == null; } }
		/// <summary>
		/// Recursive walk up ParentMenu: for a popup opened from a popup opened from a bar, two
		/// steps reach the bar, whose ParentMenu is null.
		/// </summary>
		public AgMenuBase RootMenu { get { return IsRootMenu ? this : ParentMenu.RootMenu; } }
		/// <summary>
		/// The item last clicked, when AllowSelectItems is on; kept by the root menu. Both the old and
		/// the new item are redrawn if their state changes.
		/// </summary>
		public AgMenuItemBase SelectedItem {
			get { return selectedItem; }
			set {
				// Setting the same item again returns early, so nothing is redrawn.
				if(selectedItem == value) return;
				AgMenuItemBase oldItem = selectedItem;
				// Both states are captured before the field changes, so CheckItemState can compare
				// them with the states after the change and redraw only the items that differ.
				AgMenuItemState oldItemState = oldItem == null ? AgMenuItemState.Normal : oldItem.State;
				AgMenuItemState newItemState = value == null ? AgMenuItemState.Normal : value.State;
				selectedItem = value;
				if(oldItem != null) CheckItemState(oldItem, oldItemState);
				if(value != null) CheckItemState(value, newItemState);
			}
		}
		public IAgMenuPanel ItemsHost {
			get { return itemsHost; }
			set {
				if(itemsHost == value) return;
				itemsHost = value;
				ItemsHostChanged();
			}
		}
		protected FrameworkElement ItemsPresenterContainer { get; private set; }

		protected AgMenuBase() {
			checkingController = new AgMenuCheckingController(this);
			// Mouse tracking is subscribed once here so each menu keeps
			// CloseUpController.MouseSelectedMenu current.
			MouseMove += OnMouseMove;
			MouseLeave += OnMouseLeave;
		}
		public abstract Orientation GetOrientation();
		/// <summary>
		/// Reported to the items panel through IAgMenuPanelOwner.IsMultiline; a derived menu
		/// overriding it can call RaiseIsMultilineChanged when it changes.
		/// </summary>
		protected virtual bool GetIsMultiline() {
			return false;
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			ItemsPresenterContainer = GetTemplateChild(ElementItemsPresenterContainerName) as FrameworkElement;
		}
		/// <summary>
		/// Redraws the item only when its state has changed; an item out of any menu has none.
		/// </summary>
		public static void CheckItemState(AgMenuItemBase item, AgMenuItemState oldState) {
			// Items with no Menu are skipped, as are those whose state did not change.
			if(item.Menu != null && item.State != oldState)
				item.StateChanged();
		}
		public virtual void CloseAllSubMenus() {
			CloseSubMenus();
		}
		public void CloseSubMenus() {
			// Returns after the first open item, which is enough because AgMenuItem.OpenSubMenu
			// closes a sibling's submenu before opening its own.
			AgMenuItemBase item = GetDroppedDownItem();
			if(item != null)
				item.IsDroppedDown = false;
		}
		public AgMenuItemBase GetDroppedDownItem() {
			for(int i = 0; i < Items.Count; i++) {
				AgMenuItemBase item = GetItemContainer(i);
				if(item != null && item.IsDroppedDown)
					return item;
			}
			return null;
		}
		/// <summary>
		/// The selector decides first; else the first template whose key is the item's type or the
		/// item itself.
		/// </summary>
		public ControlTemplate GetItemContainerTemplate(AgMenuItemBase item) {
			AgMenuTemplateList templates = ItemContainerTemplates;
			// With no selector, or a selector that returns null, the list of templates is
			// searched.
			ControlTemplate template = ItemContainerTemplateSelector == null ? null : ItemContainerTemplateSelector.GetTemplate(item, item.GetType(), templates);
			if(template == null && templates != null) {
				foreach(AgMenuTemplateListItem listItem in templates) {
					// The first entry whose key matches either the container's type or its data
					// item wins, so the order of the list decides ties.
					if(object.Equals(listItem.Key, item.GetType()) || object.Equals(listItem.Key, item.Item))
						return listItem.Template;
				}
			}
			return template;
		}
		public bool HasEmptyAreaAfterLastItem() {
			// false while no panel is attached.
			return ItemsHost != null && ItemsHost.HasEmptyAreaAfterLastItem;
		}
		/// <summary>
		/// A disabled item loses its open submenu and the selection.
		/// </summary>
		public void ItemStateChanged(AgMenuItemBase item) {
			if(!item.IsEnabled) {
				item.IsDroppedDown = false;
				if(RootMenu.SelectedItem == item)
					RootMenu.SelectedItem = null;
			}
			// Runs for enabled and disabled items alike, so every state change redraws the item.
			item.StateChanged();
		}
		/// <summary>
		/// Gives the item the container template chosen for it; runs on each layout pass, so an
		/// unchanged template is left alone.
		/// </summary>
		public void UpdateItemTemplate(AgMenuItemBase item) {
			ControlTemplate template = GetItemContainerTemplate(item);
			// A null template leaves the current one in place. PrepareForTemplateChanging runs
			// before the new template is assigned.
			if(template != null && item.Template != template) {
				item.PrepareForTemplateChanging();
				item.Template = template;
			}
		}
		protected void UpdateTemplate() {
			for(int i = 0; i < Items.Count; i++) {
				AgMenuItemBase item = GetItemContainer(i);
				// Containers whose Menu is another menu are skipped, so this menu restyles only
				// its own items.
				if(item != null && item.Menu == this)
					UpdateItemTemplate(item);
			}
		}
		protected virtual void ItemsHostChanged() {
		}
		protected virtual void OnMouseMove(object sender, MouseEventArgs e) {
			// Marks this menu as the one under the mouse on every move.
			CloseUpController.MouseSelectedMenu = this;
		}
		protected virtual void OnMouseLeave(object sender, MouseEventArgs e) {
			// Clears the mark only if it still names this menu, so a menu that took the mark
			// meanwhile keeps it.
			if(CloseUpController.MouseSelectedMenu == this)
				CloseUpController.MouseSelectedMenu = null;
		}
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			// The key goes to the selected item only if base handling left it unhandled; the
			// item's answer decides whether it is marked handled.
			if(!e.Handled && SelectedItem != null && SelectedItem.HandleKeyDown(e.Key))
				e.Handled = true;
		}
		#region Item containers
		/// <summary>
		/// AgMenuItemBase objects in Items serve as their own containers; any other object gets a
		/// new AgMenuItem.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is AgMenuItemBase;
		}
		protected override DependencyObject GetContainerForItemOverride() {
			return new AgMenuItem();
		}
		/// <summary>
		/// An item generated for a data object shows the object as its header, through ItemTemplate.
		/// </summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			base.PrepareContainerForItemOverride(element, item);
			AgMenuItemBase menuItem = (AgMenuItemBase)element;
			// Item keeps the source object. For a generated container it differs from the
			// container, and the object becomes the header.
			menuItem.Item = item;
			if(menuItem != item) {
				menuItem.Header = item;
				if(ItemTemplate != null)
					menuItem.AssignTemplate(ItemTemplate);
			}
			// Menu is set last, after the header and template, so CheckItemState and
			// UpdateTemplate treat the item as belonging to this menu only once it is ready.
			menuItem.Menu = this;
		}
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			AgMenuItemBase menuItem = (AgMenuItemBase)element;
			if(menuItem.Menu == this) {
				// Only a container still owned by this menu is unregistered, and CloseUpController
				// is told before Menu is cleared.
				CloseUpController.CheckItemBeforeDeletion(menuItem);
				menuItem.Menu = null;
			}
			base.ClearContainerForItemOverride(element, item);
		}
		AgMenuItemBase GetItemContainer(int index) {
			// ContainerFromIndex gives null for items that are their own containers, so Items is
			// consulted; a data object with no generated container yields null.
			return ItemContainerGenerator.ContainerFromIndex(index) as AgMenuItemBase ?? Items[index] as AgMenuItemBase;
		}
		#endregion
		#region Events
		protected internal virtual void RaiseItemClick(AgMenuItemBase item) {
			// Called on the root menu by items of any submenu, so the sender is the root menu.
			if(ItemClick != null)
				ItemClick(this, new AgMenuEventEventArgs(item));
		}
		/// <summary>
		/// Returns false when a handler cancels the popup.
		/// </summary>
		protected internal virtual bool RaiseBeforePopup(AgMenuItemBase popupOwnerItem) {
			AgMenuBeforePopupEventArgs e = new AgMenuBeforePopupEventArgs(popupOwnerItem);
			if(BeforePopup != null)
				BeforePopup(this, e);
			// Cancel is read after every handler has run; true keeps the popup closed.
			return !e.Cancel;
		}
		protected internal virtual void RaisePopupOpened(AgMenuItemBase popupOwnerItem) {
			if(PopupOpened != null)
				PopupOpened(this, new AgMenuPopupEventArgs(popupOwnerItem));
		}
		protected internal virtual void RaisePopupClosed(AgMenuItemBase popupOwnerItem) {
			if(PopupClosed != null)
				PopupClosed(this, new AgMenuPopupEventArgs(popupOwnerItem));
		}
		/// <summary>
		/// Returns true when a handler performs the animation itself; with no handler the menu
		/// animates.
		/// </summary>
		protected internal virtual bool RaisePopupAnimate(AgMenuItemBase popupOwnerItem, bool isShowing) {
			// Returns early without building event arguments when nothing is subscribed.
			if(PopupAnimate == null)
				return false;
			AgMenuPopupAnimateEventArgs e = new AgMenuPopupAnimateEventArgs(popupOwnerItem, isShowing);
			PopupAnimate(this, e);
			return e.Handled;
		}
		protected void RaiseIsMultilineChanged() {
			if(IsMultilineChanged != null)
				IsMultilineChanged(this, EventArgs.Empty);
		}
		protected void RaiseOrientationChanged() {
			if(OrientationChanged != null)
				OrientationChanged(this, EventArgs.Empty);
		}
		#endregion
		#region IAgMenuPanelOwner
		bool IAgMenuPanelOwner.IsMultiline { get { return GetIsMultiline(); } }
		Orientation IAgMenuPanelOwner.Orientation {
			// The same inverted value sets a submenu's PopupAlign in AgMenuItem.OpenSubMenu. A bar
			// (Vertical) lays its items out horizontally and drops submenus down.
			get { return GetOrientation() == Orientation.Vertical ? Orientation.Horizontal : Orientation.Vertical; }
		}
		#endregion
		#region IAgMenuCheckingControllerClient
		/// <summary>
		/// Tells the radio-checking controller that the item, one of this menu's, was checked.
		/// </summary>
		internal void ItemCheckedChanged(AgMenuItemBase item) {
			// IndexFromContainer gives -1 for an item that is its own container, so Items.IndexOf
			// is tried next.
			int index = ItemContainerGenerator.IndexFromContainer(item);
			if(index < 0)
				index = Items.IndexOf(item);
			// Nothing is raised when the item is in neither list or when the controller is not
			// subscribed.
			if(index >= 0 && itemChecked != null)
				itemChecked(this, new AgMenuCheckingControllerClientItemCheckedEventArgs(index));
		}
		event EventHandler<AgMenuCheckingControllerClientItemCheckedEventArgs> IAgMenuCheckingControllerClient.ItemChecked {
			add { itemChecked += value; }
			remove { itemChecked -= value; }
		}
		/// <summary>
		/// Counts every item, including those whose container is not an AgMenuItem; the queries
		/// below answer false or null for them.
		/// </summary>
		int IAgMenuCheckingControllerClient.GetItemCount() {
			return Items.Count;
		}
		bool IAgMenuCheckingControllerClient.IsItemChecked(int index) {
			AgMenuItem item = GetItemContainer(index) as AgMenuItem;
			return item != null && item.IsChecked;
		}
		bool IAgMenuCheckingControllerClient.IsRadioItem(int index) {
			AgMenuItem item = GetItemContainer(index) as AgMenuItem;
			return item != null && item.IsRadioItem;
		}
		object IAgMenuCheckingControllerClient.GetItemGroup(int index) {
			AgMenuItem item = GetItemContainer(index) as AgMenuItem;
			return item == null ? null : item.GroupName;
		}
		void IAgMenuCheckingControllerClient.UncheckItem(int index) {
			AgMenuItem item = GetItemContainer(index) as AgMenuItem;
			// IsCheckedChanged notifies only when an item becomes checked, so unchecking here does
			// not call back into the controller.
			if(item != null)
				item.IsChecked = false;
		}
		#endregion
	}
}
