namespace DevExpress.AgMenu.Internal {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media;
	using System.Windows.Media.Animation;

	/// <summary>
	/// The popup a popup menu is shown in: the given container, or a popup of its own, placed at
	/// offsets from the root visual's top left corner. Animate fades the child in, or slides it in
	/// from the edge it opens at: down or up for a popup below or above its owner
	/// (SlideOrientation Horizontal), right or left for one beside it.
	/// </summary>
	public class AgAnimatedPopup {
		readonly Popup popup;
		readonly AgMenuItemBase ownerItem;

		public AgAnimatedPopup(AgMenuItemBase ownerItem, Popup container) {
			this.ownerItem = ownerItem;
			popup = container ?? new Popup();
			popup.AllowsTransparency = true;
			popup.Placement = PlacementMode.Relative;
			popup.PlacementTarget = Application.Current == null ? null : Application.Current.RootVisual;
		}
		public AgMenuItemBase OwnerItem { get { return ownerItem; } }
		public UIElement Child {
			get { return popup.Child; }
			set { popup.Child = value; }
		}
		/// <summary>
		/// Closing also lets go of the child, so that the menu can be shown by another popup.
		/// </summary>
		public bool IsOpen {
			get { return popup.IsOpen; }
			set {
				popup.IsOpen = value;
				if(!value)
					popup.Child = null;
			}
		}
		public double HorizontalOffset {
			get { return popup.HorizontalOffset; }
			set { popup.HorizontalOffset = value; }
		}
		public double VerticalOffset {
			get { return popup.VerticalOffset; }
			set { popup.VerticalOffset = value; }
		}
		public Orientation SlideOrientation { get; set; }
		public bool IsRightToLeftAnimation { get; set; }
		public bool IsBottomToTopAnimation { get; set; }
		public event EventHandler Opened {
			add { popup.Opened += value; }
			remove { popup.Opened -= value; }
		}
		public event EventHandler Closed {
			add { popup.Closed += value; }
			remove { popup.Closed -= value; }
		}
		/// <summary>
		/// Returns whether an animation runs.
		/// </summary>
		public bool Animate(AgPopupAnimationType animationType) {
			FrameworkElement child = Child as FrameworkElement;
			if(child == null || animationType == AgPopupAnimationType.None)
				return false;
			Duration duration = new Duration(TimeSpan.FromMilliseconds(200));
			if(animationType == AgPopupAnimationType.Fade) {
				child.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(0, 1, duration));
				return true;
			}
			TranslateTransform transform = new TranslateTransform();
			child.RenderTransform = transform;
			if(SlideOrientation == Orientation.Horizontal) {
				double height = child.DesiredSize.Height;
				transform.BeginAnimation(TranslateTransform.YProperty, new DoubleAnimation(IsBottomToTopAnimation ? height : -height, 0, duration));
			}
			else {
				double width = child.DesiredSize.Width;
				transform.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(IsRightToLeftAnimation ? width : -width, 0, duration));
			}
			return true;
		}
	}
}
