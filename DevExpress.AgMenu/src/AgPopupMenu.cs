/*
 * Shows an AgMenuBase as a floating menu inside an AgAnimatedPopup. It can stand alone at a point
 * or rectangle, or act as the submenu of the AgMenuItemBase given as PopupElement. Popup builds a
 * fresh AgAnimatedPopup; once ItemsHost exists, SetPopupBounds measures the menu, places it beside
 * the owner rectangle widened by PopupOffset, caps its height to the host and starts the show
 * animation. The Opened and Closed handlers keep a static list of visible popup menus in step.
 * While that list is non-empty, a root-visual click handler closes the menus when a click lands
 * outside all of them.
 */
namespace DevExpress.AgMenu {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Media;
	using DevExpress.AgMenu.Internal;
	using DevExpress.AgMenu.Utils;

	public class AgPopupMenu : AgMenuBase {
		public static readonly DependencyProperty PopupOffsetProperty = DependencyProperty.Register("PopupOffset", typeof(Thickness), typeof(AgPopupMenu), null);
		/// <summary>
		/// Shared by all popup menus and ordered by when each popup raised Opened. Index 0 is read
		/// as the first-opened menu, both here and by CloseUpController.
		/// </summary>
		static List<AgPopupMenu> visiblePopupMenus = new List<AgPopupMenu>();
		
		UIElement popupElement;
		Rect popupElementRect;
		Orientation popupAlign;
		/// <summary>
		/// Non-null only between Popup and HandlePopupClosed; each Popup call creates a new
		/// instance.
		/// </summary>
		AgAnimatedPopup popup;
		
		[Description("Gets or sets a container that displays the current popup menu on top of existing Silverlight content.")]
		public Popup Container { get; set; }
		[Description("Gets whether the current menu is the popup menu.")]
		public override bool IsPopupMenu { get { return true; } }
		[Description("This member supports the internal infrastructure and isn't intended to be used directly from your code.")]
		public AgAnimatedPopup MenuPopup { get { return popup; } }
		[Description("Gets or sets an element associated with the current menu.")]
		public UIElement PopupElement {
			get { return popupElement; }
			set {
				popupElement = value;
				// A submenu takes the parent menu's ScrollButtonClickMode as soon as its owner
				// element is assigned.
				UpdateScrollButtonClickModeFromParentMenu();
			}
		}
		[Description("Gets or sets the bounding rectangle of the popup element associated with the current menu.")]
		public Rect PopupElementRect {
			get { return popupElementRect; }
			set { popupElementRect = value; }
		}
		[Description("Gets or sets the offset from the popup element. This is a dependency property.")]
		public Thickness PopupOffset {
			get { return (Thickness)GetValue(PopupOffsetProperty); }
			set { SetValue(PopupOffsetProperty, value); }
		}
		[Description("Gets or sets the alignment of the menu relative to its popup element.")]
		public Orientation PopupAlign {
			get { return popupAlign; }
			set { popupAlign = value; }
		}
		[Description("Gets a menu which owns the current menu.")]
		public override AgMenuBase ParentMenu {
			get {
				// Only a submenu has a parent, namely the menu its owning item belongs to. A popup
				// shown for any other element returns null.
				if(!IsItemSubMenu) return null;
				AgMenuItemBase item = PopupElement as AgMenuItemBase;
				return item.Menu;
			}
		}
		[Description("Gets the number of popup menus currently being shown.")]
		public static int VisiblePopupMenuCount { get { return visiblePopupMenus.Count; } }
		
		protected bool IsItemSubMenu { get { return PopupElement is AgMenuItemBase; } }
		/// <summary>
		/// PopupElementRect widened by PopupOffset, written by CalcRealOwnerBounds and read by the
		/// position methods.
		/// </summary>
		protected Rect RealOwnerBounds { get; set; }

		public AgPopupMenu() {
			DefaultStyleKey = typeof(AgPopupMenu);
			UIElementExtensions.SetVisible(this, false);
		}
		#region CloseSubMenus & CloseUp
		public override void CloseAllSubMenus() {
			// Only a root popup menu closes itself after closing its submenus; a submenu leaves
			// this to its owner.
			bool canCloseUp = IsRootMenu;
			base.CloseAllSubMenus();
			if(canCloseUp)
				CloseUp();
		}
		public virtual void CloseUp() {
			if(popup == null || !popup.IsOpen) return;
			CloseSubMenus();
			CloseUpController.CloseUp(this);
			// The Closed handler is attached only on this path, so the cleanup runs when the popup
			// actually closes. DoAnimation(false) returns true only when the item or PopupAnimate
			// handler reported that it handled the hide; otherwise the popup is closed at once.
			popup.Closed += OnPopupClosed;
			if(!DoAnimation(false))
				popup.IsOpen = false;
		}
		
		public static AgPopupMenu GetVisiblePopupMenu(int index) {
			// The List indexer throws ArgumentOutOfRangeException for an index outside 0 to
			// VisiblePopupMenuCount - 1.
			return visiblePopupMenus[index];
		}
		#endregion
		#region Popup
		Panel ParentPanel { get { return FrameworkElementExtension.GetParent(this) as Panel; } }

		public virtual void Popup() {
			// Only a root menu lets RaiseBeforePopup cancel the show.
			if(IsRootMenu && !RaiseBeforePopup(null))
				return;
			// The menu is removed from any panel because it becomes the popup's Child below, and
			// an element can have only one visual parent.
			if(ParentPanel != null)
				ParentPanel.Children.Remove(this);
			if(popup != null) {
				// Re-showing an open menu first closes the old popup synchronously, without going
				// through its Closed handler.
				ForcedCloseUp();
			}
			popup = new AgAnimatedPopup(IsItemSubMenu ? PopupElement as AgMenuItemBase : null, Container) {
				IsOpen = false,
				SlideOrientation = GetSlideOrientation()
			};
			UIElementExtensions.SetVisible(this, true);
			popup.Child = this;
			// Without an ItemsHost, bounds are set later by ItemsHostChanged.
			if(ItemsHost != null)
				SetPopupBounds();
			popup.Opened += OnPopupOpened;
			popup.IsOpen = true;
		}
		public void Popup(UIElement popupElement, Point position) {
			// A point becomes an empty rectangle. The position methods treat zero width or height
			// as "place at this point" rather than "place beside an element".
			Popup(popupElement, new Rect(position, position));
		}
		public void Popup(UIElement popupElement, Rect popupElementRect) {
			PopupElement = popupElement;
			PopupElementRect = popupElementRect;
			Popup();
		}
		protected internal virtual void ForcedCloseUp() {
			// Detaching Closed first makes HandlePopupClosed run once, here. Passing false lets it
			// tolerate a menu that was never registered as visible.
			popup.Closed -= OnPopupClosed;
			popup.IsOpen = false;
			HandlePopupClosed(false);
		}
		protected void CalcRealOwnerBounds() {
			// Offsets apply only when the owner rectangle has both width and height. Each axis
			// grows only if the total offset would not shrink it to zero or less. Example:
			// Rect(10,20,100,30) with PopupOffset (0,0,0,2) becomes Rect(10,20,100,32).
			Rect resultRect = PopupElementRect;

			if(resultRect.Width != 0 && PopupElementRect.Height != 0) {
				if(-(PopupOffset.Left + PopupOffset.Right) < resultRect.Width) {
					resultRect.X -= PopupOffset.Left;
					resultRect.Width += PopupOffset.Left + PopupOffset.Right;
				}
				if(-(PopupOffset.Top + PopupOffset.Bottom) < resultRect.Height) {
					resultRect.Y -= PopupOffset.Top;
					resultRect.Height += PopupOffset.Top + PopupOffset.Bottom;
				}
			}

			RealOwnerBounds = resultRect;
		}
		protected override void OnMouseMove(object sender, MouseEventArgs e) {
			base.OnMouseMove(sender, e);
			// When the root is a popup menu or opens submenus on click, an open submenu whose item
			// is not the highlighted one becomes the close-up timer target. Otherwise the target
			// is cleared.
			if(RootMenu.IsPopupMenu || RootMenu.OpenSubMenuOnClick) {
				AgMenuItemBase ddItem = GetDroppedDownItem();
				CloseUpController.SetCloseUpTimerTarget(ddItem == null || ddItem == CloseUpController.HighlightedItem ? null : ddItem);
			}
		}
		
		protected virtual void CheckHeight() {
			// A menu whose top lies above the host is capped at the part that fits and moved so
			// its bottom stays put. Example: offset -50 and height 300 give MaxHeight 250; after
			// re-measuring, offset becomes 0. A menu running past the host bottom is capped at the
			// space below its top.
			if(popup.VerticalOffset < 0) {
				double maxHeight = popup.VerticalOffset + DesiredSize.Height;
				MaxHeight = Math.Max(0, maxHeight);
				InvalidateMeasureWithChildren(this);
				Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				popup.VerticalOffset = maxHeight - DesiredSize.Height;
			}
			else {
				if(popup.VerticalOffset + DesiredSize.Height > AppHelper.Height) {
					MaxHeight = AppHelper.Height - popup.VerticalOffset;
					InvalidateMeasureWithChildren(this);
					Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				}
			}
		}
		
		/// <summary>
		/// A submenu's owning item, or the PopupAnimate event for other popups, may handle the
		/// animation; result is true when they did not. Showing without a handler runs
		/// popup.Animate. Otherwise the method returns whether a handler took over.
		/// </summary>
		protected virtual bool DoAnimation(bool isShowing) {
			bool result = true;
			if(IsItemSubMenu) {
				result = !MenuItemDoAnimateSubMenu(PopupElement as AgMenuItemBase, isShowing);
			}
			else {
				result = !RaisePopupAnimate(null, isShowing);
			}
			if(isShowing && result)
				return popup.Animate(GetPopupAnimationType());
			else
				return !result;
		}
		protected virtual Point GetPositionForPopup() {
			// Must run first, because both coordinate methods read RealOwnerBounds, together with
			// the DesiredSize left by the preceding Measure.
			CalcRealOwnerBounds();

			return new Point(GetXPositionForPopup(), GetYPositionForPopup());
		}

		bool BoundsXTest { get { 
			return (RealOwnerBounds.Left + DesiredSize.Width > HostContentWidth); 
		} }
		bool BoundsYTest { get { 
			return (RealOwnerBounds.Top + DesiredSize.Height > HostContentHeight); 
		} }
		double HostContentWidth { get { return AppHelper.Width; } }
		double HostContentHeight { get { return AppHelper.Height; } }

		protected virtual double GetXPositionForPopup() {
			AgMenuBase parentMenu = ParentMenu;
			double resX;

			// Point case: the menu opens at the point. If it would overflow right, it opens to the
			// point's left; if that goes past 0, it is right-aligned to the host.
			if(RealOwnerBounds.Width == 0) {
				if(BoundsXTest) {
					resX = RealOwnerBounds.Left - DesiredSize.Width;
					if(resX < 0)
						resX = Math.Max(HostContentWidth - DesiredSize.Width, 0);
				}
				else {
					resX = Math.Max(RealOwnerBounds.Left, 0);
				}
			}
			else if(PopupAlign == Orientation.Horizontal) {
				// Below-owner case: left edges align, and the menu shifts left just enough to fit,
				// never below 0.
				resX = RealOwnerBounds.Left;
				if(BoundsXTest) {
					resX = HostContentWidth - DesiredSize.Width;
				}
				resX = Math.Max(resX, 0);
			}
			else {
				// Beside-owner case: the menu overlaps the owner's right edge by 1 pixel, and
				// flips to the left side with right-to-left animation when it overflows. Example:
				// host 800, width 300, owner 700 to 780 gives 779, which overflows, so the result
				// is 401.
				resX = RealOwnerBounds.Right - 1;
				if(resX + DesiredSize.Width > HostContentWidth) {
					resX = RealOwnerBounds.Left - DesiredSize.Width + 1;
					popup.IsRightToLeftAnimation = true;
					if(resX < 0) {
						// When neither side fits, overflow on each side is compared. Example: host
						// 500, width 300, owner 200 to 280 gives left overflow 100 and right
						// overflow 80, so the menu is right-aligned at 199 without right-to-left
						// animation.
						if(DesiredSize.Width - RealOwnerBounds.Left >= RealOwnerBounds.Right - (HostContentWidth - DesiredSize.Width)) {
							resX = Math.Max(HostContentWidth - DesiredSize.Width - 1, 0);
							popup.IsRightToLeftAnimation = false;
						} else
							resX = 0;
					}
				}
			}
			return resX;
		}
		protected virtual double GetYPositionForPopup() {
			AgMenuBase parentMenu = ParentMenu;
			double resY;

			// Point case: the menu opens at the point's Y. If it would overflow the bottom, it
			// goes above the point when there is room, else bottom-aligned to the host but not
			// above 0.
			if(RealOwnerBounds.Height == 0) {
				resY = RealOwnerBounds.Top;
				if(BoundsYTest) {
					if(DesiredSize.Height <= RealOwnerBounds.Top) {
						resY = RealOwnerBounds.Top - DesiredSize.Height;
					} else {
						resY = Math.Max(HostContentHeight - DesiredSize.Height, 0);
					}
				}
			}
			else if(PopupAlign == Orientation.Horizontal) {
				// Below-owner case: the menu overlaps the owner's bottom by 1 pixel. It flips
				// above only when more space lies above than below; otherwise it stays and
				// CheckHeight caps it.
				resY = RealOwnerBounds.Bottom - 1;
				if(resY + DesiredSize.Height > HostContentHeight) {
					if(RealOwnerBounds.Top > HostContentHeight - RealOwnerBounds.Bottom) {
						resY = RealOwnerBounds.Top - DesiredSize.Height + 1;
						popup.IsBottomToTopAnimation = true;
					}
				}
			}
			else {
				// Beside-owner case: top edges align, and the menu shifts up just enough to fit,
				// never above 0.
				resY = RealOwnerBounds.Top;
				if(BoundsYTest) {
					resY = HostContentHeight - DesiredSize.Height;
				}
				resY = Math.Max(resY, 0);
			}
			return resY;
		}

		protected virtual void HandlePopupClosed(bool checkPopupMenuVisibility) {
			// Both close paths end here. Afterwards popup is null, so CloseUp and SetPopupBounds
			// do nothing until the next Popup.
			UnregisterVisiblePopupMenu(this, checkPopupMenuVisibility);
			popup.Opened -= OnPopupOpened;
			popup = null;
			UIElementExtensions.SetVisible(this, false);
			if(IsItemSubMenu)
				MenuItemSubMenuClosed();
			else
				RaisePopupClosed(null);
		}
		protected override void ItemsHostChanged() {
			base.ItemsHostChanged();
			SetPopupBounds();
		}
		protected bool MenuItemDoAnimateSubMenu(AgMenuItemBase item, bool isShowing) {
			return item.DoAnimateSubMenu(isShowing);
		}
		protected void MenuItemSubMenuClosed() {
			AgMenuItemBase item = PopupElement as AgMenuItemBase;
			item.OnSubMenuClosed();
		}
		protected void MenuItemSubMenuOpened() {
			AgMenuItemBase item = PopupElement as AgMenuItemBase;
			item.OnSubMenuOpened();
		}
		protected virtual void OnPopupClosed(object sender, EventArgs e) {
			HandlePopupClosed(true);
		}
		protected virtual void OnPopupOpened(object sender, EventArgs e) {
			// Forces a layout pass when no ItemsHost exists yet at opening.
			if(ItemsHost == null)
				base.UpdateLayout();
			RegisterVisiblePopupMenu(this);
			if(IsItemSubMenu)
				MenuItemSubMenuOpened();
			else
				RaisePopupOpened(null);
		}
		protected virtual void RegisterVisiblePopupMenu() {
			// A menu is registered at most once. The first registration hooks the root-visual
			// click handler, and UnregisterVisiblePopupMenu unhooks it when the list empties.
			if(visiblePopupMenus.Contains(this))
				throw new Exception("RegisterVisiblePopupMenu requires not fit");
			visiblePopupMenus.Add(this);
			if(VisiblePopupMenuCount == 1) {
				RootVisualHelper.SubscribeOnClick();
				RootVisualHelper.OnClick += OnRootMouseLeftButtonDown;
			}
		}
		protected static void RegisterVisiblePopupMenu(AgPopupMenu menu) {
			if(menu != null)
				menu.RegisterVisiblePopupMenu();
		}
		protected virtual void SetPopupBounds() {
			if(popup == null)
				return;
			// MaxHeight and the scroll viewer's top index are reset so the menu is measured at
			// full size. The order measure, position, CheckHeight, animate is needed because
			// positioning reads DesiredSize and CheckHeight reads the chosen offsets.
			MaxHeight = double.PositiveInfinity;
			if(ItemsPresenterContainer is IAgMenuScrollViewer) {
				(ItemsPresenterContainer as IAgMenuScrollViewer).ResetTopIndex();
			}
			InvalidateMeasureWithChildren(this);
			Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
			Point position = GetPositionForPopup();
			popup.HorizontalOffset = position.X;
			popup.VerticalOffset = position.Y;
			CheckHeight();
			DoAnimation(true);
		}
		protected static void UnregisterVisiblePopupMenu(AgPopupMenu menu, bool checkPopupMenuVisibility) {
			if(menu != null)
				menu.UnregisterVisiblePopupMenu(checkPopupMenuVisibility);
		}
		protected virtual void UnregisterVisiblePopupMenu(bool checkPopupMenuVisibility) {
			// A missing entry is tolerated only when checkPopupMenuVisibility is false, which is
			// the ForcedCloseUp path.
			if(!visiblePopupMenus.Contains(this)) {
				if(checkPopupMenuVisibility) throw new Exception("UnregisterVisiblePopupMenu requires not fit");
				return;
			}
			visiblePopupMenus.Remove(this);
			if(visiblePopupMenus.Count == 0) {
				RootVisualHelper.UnsubscribeOnClick();
				RootVisualHelper.OnClick -= OnRootMouseLeftButtonDown;
			}
		}
		void InvalidateMeasureWithChildren(UIElement element) {
			// Recursive, so every descendant re-measures under the new MaxHeight instead of
			// keeping a cached size.
			element.InvalidateMeasure();
			for(int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++) {
				InvalidateMeasureWithChildren((UIElement)VisualTreeHelper.GetChild(element, i));
			}
		}
		AgPopupAnimationType GetPopupAnimationType() {
			if(IsRootMenu) {
				// A root popup either fades or does not animate; submenus use PopupAnimationType
				// as set.
				return PopupAnimationType != AgPopupAnimationType.None ? AgPopupAnimationType.Fade : AgPopupAnimationType.None;
			}
			return PopupAnimationType;
		}
		Orientation GetSlideOrientation() {
			return PopupAlign == Orientation.Horizontal ? Orientation.Horizontal : Orientation.Vertical;
		}
		static void OnRootMouseLeftButtonDown(object sender, MouseEventArgs e) {
			Point p = e.GetPosition(null);
			// A click inside any visible popup or its root menu is ignored. Otherwise a popup root
			// is closed through CloseUp, and any other root closes all its submenus.
			foreach(AgPopupMenu menu in visiblePopupMenus) {
				if(menu.GetBoundsNew(null).Contains(p) || menu.RootMenu.GetBoundsNew(null).Contains(p))
					return;
			}
			if(visiblePopupMenus[0].RootMenu.IsPopupMenu)
				(visiblePopupMenus[0].RootMenu as AgPopupMenu).CloseUp();
			else
				visiblePopupMenus[0].RootMenu.CloseAllSubMenus();
		}
		void UpdateScrollButtonClickModeFromParentMenu() {
			// A root menu keeps its own ScrollButtonClickMode.
			if(!IsRootMenu)
				ScrollButtonClickMode = ParentMenu.ScrollButtonClickMode;
		}
		#endregion
		#region AgMenuBase
		public override Orientation GetOrientation() {
			return Orientation.Horizontal;
		}
		#endregion
	}
}
