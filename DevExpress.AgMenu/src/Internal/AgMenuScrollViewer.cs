namespace DevExpress.AgMenu.Internal {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using DevExpress.AgMenu.Utils;

	/// <summary>
	/// Holds a popup menu's items. When AgPopupMenu.CheckHeight limits the menu's height, an up and
	/// a down button appear and scroll the items one at a time; the buttons react as the menu's
	/// ScrollButtonClickMode says. The panel of items registers itself through SetChild.
	/// </summary>
	[
	TemplatePart(Name = ElementScrollUpButtonName, Type = typeof(ButtonBase)),
	TemplatePart(Name = ElementScrollDownButtonName, Type = typeof(ButtonBase))
	]
	public class AgMenuScrollViewer : ScrollViewer, IAgMenuScrollViewer, IAgMenuScrollViewerChildrenOwner {
		const string ElementScrollUpButtonName = "ElementScrollUpButton";
		const string ElementScrollDownButtonName = "ElementScrollDownButton";
		IAgMenuScrollViewerContent child;
		ButtonBase scrollUpButton;
		ButtonBase scrollDownButton;
		int topIndex;

		public AgMenuScrollViewer() {
			DefaultStyleKey = typeof(AgMenuScrollViewer);
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			scrollUpButton = GetTemplateChild(ElementScrollUpButtonName) as ButtonBase;
			scrollDownButton = GetTemplateChild(ElementScrollDownButtonName) as ButtonBase;
			AgMenuBase menu = TemplatedParent as AgMenuBase;
			foreach(ButtonBase button in new ButtonBase[] { scrollUpButton, scrollDownButton }) {
				if(button == null) continue;
				if(menu != null)
					button.ClickMode = menu.ScrollButtonClickMode;
				button.Click += OnScrollButtonClick;
			}
			UpdateScrollButtons();
		}
		protected override void OnScrollChanged(ScrollChangedEventArgs e) {
			base.OnScrollChanged(e);
			UpdateScrollButtons();
		}
		void OnScrollButtonClick(object sender, RoutedEventArgs e) {
			if(child == null) return;
			int newTopIndex = topIndex + (sender == scrollUpButton ? -1 : 1);
			topIndex = Math.Max(0, Math.Min(newTopIndex, child.ChildCount - 1));
			double offset = 0;
			for(int i = 0; i < topIndex; i++)
				offset += child.GetChildHeight(i);
			ScrollToVerticalOffset(offset);
		}
		/// <summary>
		/// The buttons show only while the items don't fit.
		/// </summary>
		void UpdateScrollButtons() {
			bool canScroll = ScrollableHeight > 0;
			if(scrollUpButton != null) scrollUpButton.SetVisible(canScroll);
			if(scrollDownButton != null) scrollDownButton.SetVisible(canScroll);
		}
		#region IAgMenuScrollViewer, IAgMenuScrollViewerChildrenOwner
		void IAgMenuScrollViewer.ResetTopIndex() {
			topIndex = 0;
			ScrollToVerticalOffset(0);
		}
		void IAgMenuScrollViewerChildrenOwner.SetChild(IAgMenuScrollViewerContent child) {
			this.child = child;
		}
		#endregion
	}
}
