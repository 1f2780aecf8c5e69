namespace DevExpress.AgMenu {
	/// <summary>
	/// The state an item reports through AgMenuItemBase.State; AgMenuBase.CheckItemState compares
	/// it before and after a change to decide whether the item redraws.
	/// </summary>
	public enum AgMenuItemState { Normal, Hot, Pressed, DroppedDown, Selected, Disabled }
	/// <summary>
	/// How an item is drawn: in an inner menu (bar or toolbar) or in a popup menu, and whether it
	/// owns a submenu.
	/// </summary>
	public enum AgMenuItemViewStyle { InnerMenuItem, InnerMenuSubItem, PopupMenuItem, PopupMenuSubItem }
	/// <summary>
	/// An item's place among the visible items of its menu, as the panel reports it.
	/// </summary>
	public enum AgMenuItemPosition { Middle, First, Last, Single }
	/// <summary>
	/// Where a checked item shows its check mark: nowhere, in place of the icon, or in a column of
	/// its own beside the icon.
	/// </summary>
	public enum AgMenuItemCheckAreaVisibility { None, ReplaceIcon, ShowCheckInSeparateArea }
	public enum AgPopupAnimationType { None, Fade, Slide }
}
