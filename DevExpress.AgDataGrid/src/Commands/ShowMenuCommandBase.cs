/*
 * Base for commands that pop up a context menu for the grid. Each execution creates a new menu,
 * lets the subclass fill its items, copies the grid's font size, and asks the subclass to raise a
 * showing event. If that returns false, the menu is not shown. Otherwise it pops up below the
 * origin rectangle, and when it closes, the handler unsubscribes and Release clears the menu
 * reference.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.AgMenu;
using DevExpress.Xpf.Core;

namespace DevExpress.AgDataGrid.Commands {
	public abstract class ShowMenuCommandBase : AgDataGridCommand {
		private AgPopupMenu contextMenu;
		public ShowMenuCommandBase(AgDataGrid control)
			: base(control) {
		}
		protected AgPopupMenu ContextMenu {
			get { return contextMenu; }
		}
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			contextMenu = CreateContextMenu();
			BuildItems(ContextMenu.Items);
			ContextMenu.FontSize = Control.FontSize;
			// Items and font size are set first, so the showing event receives a fully built menu.
			if(!RaiseEventShowing(ContextMenu))
				return;
			Initialize();
			ContextMenu.PopupClosed += contextMenu_PopupClosed;
			ContextMenu.Popup(GetOriginControl(), GetPopupLocation());
		}
		protected abstract Rect ControlBounds { get; }
		protected abstract Rect OriginRect { get; }
		protected virtual void MenuItemClick(object sender, Action action) {
			action.Invoke();
		}
		protected abstract bool RaiseEventShowing(AgPopupMenu ContextMenu);
		protected virtual void Initialize() {
		}
		protected virtual void Release() {
			contextMenu = null;
		}
		protected string GetResourceName(string fileName) {
			return "Images/" + fileName + ".png";
		}
		protected abstract void BuildItems(IList items);
		protected virtual AgMenuItem CreateMenuItem(Action handler, string content, string fileName, bool enabled) {
			var item = new AgMenuItem();
			if(handler != null)
				item.Click += (s, e) => MenuItemClick(s, handler);
			item.Header = content;
			item.IsEnabled = enabled;
			if(!string.IsNullOrEmpty(fileName))
				item.Icon = GetIconImage(GetResourceName(fileName));
			return item;
		}
		void ClosePopup() {
			ContextMenu.CloseUp();
		}
		AgPopupMenu CreateContextMenu() {
			return new AgPopupMenu();
		}
		Image GetIconImage(string iconFileName) {
			BitmapSource image = new BitmapImage();
			// Icons are loaded from embedded resources at Images/<name>.png, with the path
			// lowercased before lookup.
			image.SetSource(AssemblyExtension.GetEmbeddedResource(this.GetType().Assembly, iconFileName.ToLower()));
			return new Image() {
				Source = image,
				Stretch = Stretch.None
			};
		}
		Point GetPopupLocation() {
			var rect = OriginRect;
			// The left edge is clamped so the menu never starts left of the control's bounds. The
			// top edge is the origin rectangle's bottom.
			return new Point(Math.Max(rect.Left, ControlBounds.Left), OriginRect.Bottom);
		}
		protected abstract FrameworkElement GetOriginControl();
		void contextMenu_PopupClosed(object sender, AgMenuPopupEventArgs e) {
			// The handler is removed before Release, which sets the menu reference to null.
			ContextMenu.PopupClosed -= contextMenu_PopupClosed;
			Release();
		}
	}
}
