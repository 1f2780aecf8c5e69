/*
 * Static state shared by all menus for hover-driven submenu closing: the highlighted item, the
 * menu under the mouse, and a single close-up timer aimed at one dropped-down item. Each change of
 * highlight or mouse-selected menu runs CheckSubMenusToCloseUp, which may retarget the timer. When
 * the timer ticks, or at once for a zero PopupDelay, the target's drop-down closes unless the
 * highlighted item lies in its submenu or deeper. Popup menus call CloseUp while hiding, so
 * highlight and timer state stop pointing at them.
 */
namespace DevExpress.AgMenu.Internal {
	using System;
	using System.Windows.Threading;
	using DevExpress.AgMenu.Utils;
    
	public static class CloseUpController {
		static DispatcherTimer closeUpTimer;
		static AgMenuItemBase closeUpTimerTarget;
		static AgMenuBase mouseSelectedMenu;
		static AgMenuItemBase highlightedItem;

		internal static AgMenuItemBase HighlightedItem { get { return highlightedItem; } }
		internal static AgMenuBase MouseSelectedMenu{
			get { return mouseSelectedMenu; }
			set {
				if(mouseSelectedMenu == value)
					return;
				mouseSelectedMenu = value;
				CheckSubMenusToCloseUp();
			}
		}
		
		internal static void CloseUp(AgPopupMenu menu) {
			CheckHighlightedItemAndMenuBeforeHiding(menu);
			// The timer is cancelled only when it targets this menu's own owning item.
			if(menu.PopupElement is AgMenuItemBase && menu.PopupElement == CloseUpTimerTarget)
				SetCloseUpTimerTarget(null);
		}
		internal static bool IsTargetForClosingUp(AgMenuItemBase item) {
			return item == CloseUpTimerTarget;
		}
		internal static void CheckItemBeforeDeletion(AgMenuItemBase item) {
			// Clears every reference this class holds to an item being removed, stopping its timer
			// as well.
			item.IsDroppedDown = false;
			if(item == HighlightedItem)
				highlightedItem = null;
			if(item == CloseUpTimerTarget) {
				StopCloseUpTimer();
				closeUpTimerTarget = null;
			}
		}
		internal static void CheckSubMenusToCloseUp() {
			if(AgPopupMenu.VisiblePopupMenuCount == 0) {
				SetCloseUpTimerTarget(null);
			}
			else {
				AgPopupMenu targetMenu = AgPopupMenu.GetVisiblePopupMenu(0);
				// Leaves the current target unchanged when the first visible popup is a root menu
				// or its parent opens submenus on click.
				if(targetMenu.IsRootMenu || targetMenu.ParentMenu.OpenSubMenuOnClick) {
					return;
				}
				SetCloseUpTimerTarget(GetNewCloseUpTimerTarget());
			}
		}
		internal static void SetHighlightedItem(AgMenuItemBase value) {
			SetHighlightedItem(value, false);
		}
		internal static void SetHighlightedItem(AgMenuItemBase value, bool closeUpUnhighlightedItem) {
			if(value == highlightedItem)
				return;
			// Items of a menu that is not Visible cannot take the highlight.
			if(value != null && value.Menu != null && value.Menu.Visibility != System.Windows.Visibility.Visible)
				return;

			// States are read before the field changes, so CheckItemState receives each item's
			// state from before the switch.
			AgMenuItemState oldState = highlightedItem == null ? AgMenuItemState.Normal : highlightedItem.State;
			AgMenuItemState newState = value == null ? AgMenuItemState.Normal : value.State;
			AgMenuItemBase oldValue = highlightedItem;
			highlightedItem = value;
			if(oldValue != null) {
				AgMenuBase.CheckItemState(oldValue, oldState);
				if(closeUpUnhighlightedItem)
					oldValue.IsDroppedDown = false;
			}
			if(highlightedItem != null)
				AgMenuBase.CheckItemState(highlightedItem, newState);
			CheckSubMenusToCloseUp();
		}
		internal static void SetCloseUpTimerTarget(AgMenuItemBase value) {
			if(CloseUpTimerTarget == value)
				return;
			AgMenuItemState oldState = closeUpTimerTarget == null ? AgMenuItemState.Normal : closeUpTimerTarget.State;
			AgMenuItemState newState = value == null ? AgMenuItemState.Normal : value.State;
			AgMenuItemBase oldCloseUpTimerTarget = closeUpTimerTarget;
			closeUpTimerTarget = value;
			// The old timer is stopped before a new one starts, because StartCloseUpTimer throws
			// while a timer exists.
			if(oldCloseUpTimerTarget != null) {
				StopCloseUpTimer();
				AgMenuBase.CheckItemState(oldCloseUpTimerTarget, oldState);
			}
			if(closeUpTimerTarget != null) {
				AgMenuBase.CheckItemState(closeUpTimerTarget, newState);
				StartCloseUpTimer();
			}
		}
		static private AgMenuItemBase CloseUpTimerTarget { get { return closeUpTimerTarget; } }

		static void CheckHighlightedItemAndMenuBeforeHiding(AgMenuBase menu) {
			if(HighlightedItem != null && HighlightedItem.Menu == menu)
				SetHighlightedItem(null);
			if(MouseSelectedMenu == menu)
				MouseSelectedMenu = null;
		}
		static AgMenuItemBase GetNewCloseUpTimerTarget() {
			if(AgPopupMenu.VisiblePopupMenuCount == 0) {
				return null;
			}
			else {
				AgPopupMenu popupMenu = AgPopupMenu.GetVisiblePopupMenu(0);
				if(popupMenu.IsRootMenu || popupMenu.ParentMenu.OpenSubMenuOnClick) {
					return null;
				}
				AgMenuItemBase newCloseUpTimerTarget = null;
				// Walks from the newest popup toward the oldest and stops at a root menu or the
				// menu under the mouse; the match kept is the oldest qualifying one. Example: with
				// [S1,S2,S3] visible, the mouse over S1 and no highlight, the target is S2's
				// owning item.
				for(int i = AgPopupMenu.VisiblePopupMenuCount - 1; i >= 0; i--) {
					popupMenu = AgPopupMenu.GetVisiblePopupMenu(i);
					if(popupMenu.IsRootMenu || popupMenu == MouseSelectedMenu)
						break;
					if((popupMenu.PopupElement is AgMenuItemBase) && (popupMenu.PopupElement != HighlightedItem))
						newCloseUpTimerTarget = popupMenu.PopupElement as AgMenuItemBase;
				}
				return newCloseUpTimerTarget;
			}
		}
		/// <summary>
		/// Follows ParentItem links from item and returns true if any item on the way belongs to
		/// menu.
		/// </summary>
		static bool FindParentMenuForSelectedItem(AgMenuItemBase item, AgMenuBase menu) {
			if(item == null || menu == null)
				return false;
			if(item.Menu == menu)
				return true;
			return FindParentMenuForSelectedItem(item.ParentItem, menu);
		}
		static void OnCloseUpTimerTick(object sender, EventArgs e) {
			// Stopping first makes each tick act once.
			StopCloseUpTimer();
			if(CloseUpTimerTarget != null) {
				if((HighlightedItem == null) || !FindParentMenuForSelectedItem(HighlightedItem, CloseUpTimerTarget.SubMenu)) {
					CloseUpTimerTarget.IsDroppedDown = false;
					SetCloseUpTimerTarget(null);
				}
			}
		}
		static void StartCloseUpTimer() {
			// Requires no existing timer and at least one visible popup; the delay comes from the
			// first visible popup.
			if(closeUpTimer != null || AgPopupMenu.VisiblePopupMenuCount == 0)
				throw new Exception("StartCloseUpTimer requires not fit");
			TimeSpan interval = AgPopupMenu.GetVisiblePopupMenu(0).PopupDelay;
			// A zero delay closes at once and leaves closeUpTimer null.
			if(interval == TimeSpan.Zero) {
				OnCloseUpTimerTick(null, null);
				return;
			}
			closeUpTimer = new DispatcherTimer();
			closeUpTimer.Interval = interval;
			closeUpTimer.Tick += OnCloseUpTimerTick;
			closeUpTimer.Start();
		}
		static void StopCloseUpTimer() {
			if(closeUpTimer == null)
				return;
			closeUpTimer.Stop();
			closeUpTimer = null;
		}
	}
}
