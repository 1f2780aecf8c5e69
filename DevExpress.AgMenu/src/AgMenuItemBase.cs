/*
 * A base menu item that is an ItemsControl holding its header, icon, orientation, view style and
 * position as dependency properties, and that leans on its owning Menu for selection, state checks
 * and item templates. Assigning Menu runs MenuChanged, which refreshes orientation and view style.
 * While a menu is attached, each LayoutUpdated pass recomputes orientation, view style, position
 * and item template. Loaded applies the current visual state. Through IAgMenuPanelChild, a layout
 * panel reads icon-area metrics and rounded desired size from the item and pushes first and last
 * visibility flags into it, which drive Position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.AgMenu.Internal;
using DevExpress.AgMenu.Utils;

namespace DevExpress.AgMenu {
    [
    TemplatePart(Name = ElementContentPresenterName, Type = typeof(UIElement)),
    TemplatePart(Name = ElementRootName, Type = typeof(FrameworkElement)),
    TemplateVisualState(Name = "DroppedDownSelected", GroupName = "CommonStates"),
    TemplateVisualState(Name = "DroppedDown", GroupName = "CommonStates"),
    TemplateVisualState(Name = "DroppedDownPressed", GroupName = "CommonStates"),
    TemplateVisualState(Name = "Disabled", GroupName = "CommonStates"),
    TemplateVisualState(Name = "Hot", GroupName = "CommonStates"),
    TemplateVisualState(Name = "Normal", GroupName = "CommonStates"),
    TemplateVisualState(Name = "Pressed", GroupName = "CommonStates"),
    TemplateVisualState(Name = "Selected", GroupName = "CommonStates"),
    TemplateVisualState(Name = "DroppedDownHot", GroupName = "CommonStates")
    ]
    public partial class AgMenuItemBase : System.Windows.Controls.ItemsControl, IAgMenuPanelChild {
        /// <summary>
        /// Template part looked up in OnApplyTemplate; the icon-area members of IAgMenuPanelChild
        /// read it and return 0 when it is missing or does not implement
        /// IAgMenuItemContentPresenter.
        /// </summary>
        const string ElementContentPresenterName = "ElementContentPresenter";
        /// <summary>
        /// Template part name for the root element, matched to the TemplatePart attribute above and
        /// resolved in OnApplyTemplate.
        /// </summary>
        const string ElementRootName = "ElementRoot";
        /// <summary>
        /// The change callback hands only the old value to HeaderChanged, which is empty here, so a
        /// derived class decides how to react to a new header.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(AgMenuItemBase), new PropertyMetadata((d, e) => ((AgMenuItemBase)d).HeaderChanged(e.OldValue)));
        public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(AgMenuItemBase), new PropertyMetadata((d, e) => ((AgMenuItemBase)d).HeaderTemplateChanged((DataTemplate)e.OldValue)));
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(object), typeof(AgMenuItemBase), new PropertyMetadata((d, e) => ((AgMenuItemBase)d).IconChanged(e.OldValue)));
        /// <summary>
        /// This callback ignores both the old and new values; MenuOrientationChanged is told only
        /// that a change happened, and the value itself is written by UpdateMenuOrientation.
        /// </summary>
        public static readonly DependencyProperty MenuOrientationProperty = DependencyProperty.Register("MenuOrientation", typeof(Orientation), typeof(AgMenuItemBase), new PropertyMetadata((d, e) => ((AgMenuItemBase)d).MenuOrientationChanged()));
        public static readonly DependencyProperty ViewStyleProperty = DependencyProperty.Register("ViewStyle", typeof(AgMenuItemViewStyle), typeof(AgMenuItemBase), new PropertyMetadata((d, e) => ((AgMenuItemBase)d).ViewStyleChanged((AgMenuItemViewStyle)e.OldValue)));
        /// <summary>
        /// Position is written only through SetValue in UpdatePosition; the public wrapper exposes
        /// no setter.
        /// </summary>
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(AgMenuItemPosition), typeof(AgMenuItemBase), new PropertyMetadata((d, e) => ((AgMenuItemBase)d).PositionChanged()));
        /// <summary>
        /// Null until OnApplyTemplate runs, and also null when the template has no matching part or
        /// the part is not a UIElement.
        /// </summary>
        UIElement contentPresenter;
        /// <summary>
        /// Backing field written only through the internal Menu setter, so every change also runs
        /// MenuChanged and raises PropertyChanged.
        /// </summary>
        AgMenuBase menu;
        FrameworkElement rootElement;
        [Description("Gets or sets the menu item's header. This is a dependency property.")]
        [System.ComponentModel.TypeConverter(typeof(DevExpress.Xpf.Core.WPFCompatibility.ObjectConverter))]
        public object Header {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        [Description("Gets or sets a template used to display the content of the item's header. This is a dependency property.")]
        public DataTemplate HeaderTemplate {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }
        [Description("Gets or sets the item's icon. This is a dependency property.")]
        [System.ComponentModel.TypeConverter(typeof(DevExpress.Xpf.Core.WPFCompatibility.ObjectConverter))]
        public object Icon {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        [Description("Gets whether the current item's submenu is shown.")]
        public virtual bool IsDroppedDown {
            // The base item never drops down: the getter returns false and the setter discards the
            // value.
            get { return false; }
            set { }
        }
        [Description("Gets an object that represents the current menu item.")]
        public object Item { get; protected internal set; }
        [Description("Gets a collection of items owned by the current item.")]
        public virtual ItemCollection Items {
            get { return base.Items; }
        }
        [Description("Gets or sets a collection used to generate nested items for the current item.")]
        public virtual IEnumerable ItemsSource {
            get { return base.ItemsSource; }
            set { base.ItemsSource = value; }
        }
        [Description("Gets a menu which owns the current item.")]
        public AgMenuBase Menu {
            get { return menu; }
            internal set {
                // The equality check keeps MenuChanged and the "Menu" notification from firing
                // when the same menu is assigned again.
                if (value == menu)
                    return;
                menu = value;
                MenuChanged();
                RaisePropertyChanged("Menu");
            }
        }
        [Description("Gets the parent menu item.")]
        public AgMenuItemBase ParentItem {
            get {
                // Menu must be set before this is read. For a non-root menu, the cast expects an
                // AgPopupMenu whose PopupElement is a menu item. Root-menu items get null.
                if (!Menu.IsRootMenu)
                    return (AgMenuItemBase)((AgPopupMenu)Menu).PopupElement;
                return null;
            }
        }
        [Description("Gets the menu item's current state.")]
        public virtual AgMenuItemState State {
            get {
                // Disabled takes precedence over selection. Unlike VisualState, this reads
                // Menu.RootMenu without a null check, so it needs an attached menu.
                if (!IsEnabled) return AgMenuItemState.Disabled;
                // Selection is stored on the root menu, so only one item in the whole menu tree
                // compares as Selected.
                if (this != Menu.RootMenu.SelectedItem) return AgMenuItemState.Normal;
                return AgMenuItemState.Selected;
            }
        }
        [Description("Gets a submenu currently being opened, which is owned by the current item.")]
        public virtual AgPopupMenu SubMenu {
            get { return null; }
        }
        [Description("Gets whether the current menu item has child items.")]
        public virtual bool IsSubItem {
            get { return false; }
        }
        public AgMenuItemBase() {
            // The handlers wired here forward enable changes to the menu, recompute
            // layout-dependent properties on every layout pass, and apply the visual state once
            // loaded.
            IsEnabledChanged += new DependencyPropertyChangedEventHandler(OnIsEnabledChanged);
            LayoutUpdated += new EventHandler(OnLayoutUpdated);
            Loaded += new RoutedEventHandler(OnLoaded);
            DevExpress.Xpf.Core.StyleManager.SetApplyApplicationTheme(this, true);
        }
        public virtual bool CanFocus() {
            return false;
        }
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // The "as" casts leave the fields null rather than throwing when a template part has
            // an unexpected type.
            this.contentPresenter = base.GetTemplateChild(ElementContentPresenterName) as UIElement;
            this.rootElement = base.GetTemplateChild(ElementRootName) as FrameworkElement;
        }
        protected internal virtual bool DoAnimateSubMenu(bool isShowing) {
            return false;
        }
        protected internal virtual void AssignTemplate(DataTemplate template) {
            // A sub-item template fills several properties at once: it binds ItemsSource when a
            // binding is given, always copies ItemTemplate (null included), and replaces
            // HeaderTemplate only when it is non-null. Any other DataTemplate simply becomes the
            // header template.
            if (template is AgMenuSubItemDataTemplate) {
                AgMenuSubItemDataTemplate ListBoxItemTemplate = template as AgMenuSubItemDataTemplate;
                if (ListBoxItemTemplate.ItemsSource != null) {
                    SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, ListBoxItemTemplate.ItemsSource);
                }
                ItemTemplate = ListBoxItemTemplate.ItemTemplate;
                if (ListBoxItemTemplate.HeaderTemplate != null) {
                    HeaderTemplate = ListBoxItemTemplate.HeaderTemplate;
                }
            } else {
                HeaderTemplate = template;
            }
        }
        protected internal virtual void OnSubMenuClosed() {
        }
        protected internal virtual void OnSubMenuOpened() {
        }
        protected internal virtual void PrepareForTemplateChanging() {
            // Only Header and Icon values that are FrameworkElements get ClearParent called; other
            // values are left as they are.
            if (Header is FrameworkElement) {
                (Header as FrameworkElement).ClearParent();
            }
            if (Icon is FrameworkElement) {
                (Icon as FrameworkElement).ClearParent(); 
            }
        }
        protected internal virtual void StateChanged() {
            // Besides this item, the menu's dropped-down item is refreshed when it is a different
            // item, so a state change here is also reflected in that item's appearance.
            UpdateAppearance();
            AgMenuItemBase currentItem = Menu.GetDroppedDownItem();
            if(currentItem != null && currentItem != this) {
                currentItem.UpdateAppearance();
            }
        }
        protected virtual void HeaderChanged(object oldValue) {
        }
        protected virtual void HeaderTemplateChanged(DataTemplate oldValue) {
        }
        protected virtual void IconChanged(object oldValue) {
        }
        protected virtual void MenuChanged() {
            // Both updates return early without a menu, so clearing Menu leaves the last computed
            // orientation and view style in place.
            UpdateMenuOrientation();
            UpdateViewStyle();
        }
        protected void MenuCheckItemState(AgMenuItemState oldState) {
            // This helper and the three that follow it, except MenuUpdateItemTemplate, dereference
            // Menu without a null check, so callers must have a menu attached.
            AgMenuBase.CheckItemState(this, oldState);
        }
        protected System.Windows.Controls.ControlTemplate MenuGetItemContainerTemplate(AgMenuItemBase item) {
            return this.Menu.GetItemContainerTemplate(item);
        }
        protected bool MenuHasEmptyAreaAfterLastItem() {
            return this.Menu.HasEmptyAreaAfterLastItem();
        }
        protected void MenuItemStateChanged() {
            this.Menu.ItemStateChanged(this);
        }
        protected void MenuUpdateItemTemplate() {
            if (Menu == null) return;
            Menu.UpdateItemTemplate(this);
        }
        protected virtual void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // Enable changes that occur before a menu is attached are not forwarded; State and
            // VisualState read IsEnabled directly when the menu later asks.
            if (Menu != null) MenuItemStateChanged();
        }
        protected virtual void OnLayoutUpdated(object sender, EventArgs e) {
            // This runs on every layout pass, so orientation, view style, position and item
            // template follow menu changes without explicit notifications.
            if (Menu != null) {
                UpdateMenuOrientation();
                UpdateViewStyle();
                UpdatePosition();
                MenuUpdateItemTemplate();
            }
        }
        protected virtual void OnLoaded(object sender, RoutedEventArgs e) {
            UpdateAppearance();
        }
        protected virtual void Select() {
            // A no-op when no menu is attached or when the root menu disallows selection;
            // otherwise the root's SelectedItem moves to this item.
            if (Menu == null) return;
            var rootMenu = Menu.RootMenu;
            if (!rootMenu.AllowSelectItems) return;
            rootMenu.SelectedItem = this;
        }
        protected internal virtual bool HandleKeyDown(Key key) {
            // The base item returns false for every key.
            return false;
        }
        #region IAgMenuPanelChild Members
        double IAgMenuPanelChild.IconAreaLeft {
            get {
                // Offset of the icon area within this item: the presenter's own icon offset plus
                // the presenter's X from GetPositionNew relative to this item. For example, an
                // icon area at 4 inside a presenter at X 2 gives 6.
                if (contentPresenter is IAgMenuItemContentPresenter)
                    return (contentPresenter as IAgMenuItemContentPresenter).IconAreaLeft + ((FrameworkElement)contentPresenter).GetPositionNew(this).X;
                return 0.0;
            }
        }        
        double IAgMenuPanelChild.IconAreaWidth {
            get {
                // Width is 0 when there is no presenter with icon metrics, matching the 0 offset
                // returned by IconAreaLeft.
                if (!(contentPresenter is IAgMenuItemContentPresenter))
                    return 0.0;
                return (contentPresenter as IAgMenuItemContentPresenter).IconAreaWidth;
            }
        }
        bool IAgMenuPanelChild.IsFirstVisibleChild {
            // Routed through IsFirstVisibleItem, which recomputes Position only when the flag
            // actually changes.
            set { IsFirstVisibleItem = value; }
        }
        bool IAgMenuPanelChild.IsLastVisibleChild {
            // Routed through IsLastVisibleItem, which recomputes Position only when the flag
            // actually changes.
            set { IsLastVisibleItem = value; }
        }
        Size IAgMenuPanelChild.DesiredSize {
            // Both dimensions are rounded up, so a desired size of 40.2 by 18.5 is reported as 41
            // by 19.
            get { return new Size(Math.Ceiling(DesiredSize.Width), Math.Ceiling(DesiredSize.Height)); }
        }
        System.Windows.HorizontalAlignment IAgMenuPanelChild.HorizontalAlignment {
            get { return this.HorizontalAlignment; }
        }
        VerticalAlignment IAgMenuPanelChild.VerticalAlignment {
            // Reads through the virtual GetVerticalAlignment, so a derived item can report a
            // different alignment to the panel than its own VerticalAlignment.
            get { return GetVerticalAlignment(); }
        }
        void IAgMenuPanelChild.PrepareForVerticalLayout(List<IAgMenuPanelChild> items) {
            List<IAgMenuItemContentPresenter> presenters = new List<IAgMenuItemContentPresenter>();
            // The loop variable's type casts each child to AgMenuItemBase, so the list must hold
            // only menu items. Children without an icon-aware presenter are skipped.
            foreach (AgMenuItemBase child in items) {
                if (child.contentPresenter is IAgMenuItemContentPresenter)
                    presenters.Add(child.contentPresenter as IAgMenuItemContentPresenter);
            }
            // The whole presenter list goes to the first presenter, which works on all of them
            // together. Nothing happens when no child has such a presenter.
            if(presenters.Count > 0)
                presenters[0].PrepareForVerticalLayout(presenters);
        }
        #endregion
        protected virtual System.Windows.VerticalAlignment GetVerticalAlignment() {
            return VerticalAlignment;
        }
    }
}
