/*
 * Lays out the panel's visible children as a horizontal or vertical menu strip, wrapping them into
 * rows or columns when IsMultiLine is set. Measure asks an orientation-specific layout calculator
 * for one rectangle per visible child plus the panel size, and arrange lets the same calculator
 * adjust those results for the final size before placing the children. The panel also finds its
 * owning menu elements in the visual tree after each layout pass, registers itself as the owner's
 * ItemsHost, and copies the owner's Orientation and IsMultiline. It exposes icon-column metrics,
 * scrolling helpers and the empty-area flag to other menu code.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgMenu.Utils;
using DevExpress.Xpf.Core;
namespace DevExpress.AgMenu.Internal {
	public class AgMenuPanel : Panel, IAgMenuScrollViewerContent, IAgMenuPanel {
		public static readonly DependencyProperty ChildrenOffsetXProperty;
		public static readonly DependencyProperty ChildrenOffsetYProperty;
		public static readonly DependencyProperty IsMultiLineProperty;
		public static readonly DependencyProperty OrientationProperty;
		public static readonly DependencyProperty PaddingProperty;
		double iconAreaLeft;
		double iconAreaWidth;
		/// <summary>
		/// One rectangle per visible child, in the same order as GetVisibleChildren; written in
		/// MeasureOverride, adjusted in ArrangeOverride, and read by
		/// AdjustHeightForFullyVisibleItems.
		/// </summary>
		Rect[] calculatedChildBoundsList;
		Size calculatedSize;
		/// <summary>
		/// Set by the calculator; reported through IAgMenuPanel.HasEmptyAreaAfterLastItem.
		/// </summary>
		bool hasEmptyAreaAfterLastChild;
		IAgMenuPanelLayoutCalculator layoutCalculator;
		/// <summary>
		/// The ancestor currently subscribed to; kept so its event handlers and ItemsHost can be
		/// released when the ancestor changes.
		/// </summary>
		IAgMenuPanelOwner owner;
		public double ChildrenOffsetX {
			get { return (double)GetValue(ChildrenOffsetXProperty); }
			set { SetValue(ChildrenOffsetXProperty, value); }
		}
		public double ChildrenOffsetY {
			get { return (double)GetValue(ChildrenOffsetYProperty); }
			set { SetValue(ChildrenOffsetYProperty, value); }
		}
		public bool IsMultiLine {
			get { return (bool)GetValue(IsMultiLineProperty); }
			set { SetValue(IsMultiLineProperty, value); }
		}
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
		public Thickness Padding {
			get { return (Thickness)GetValue(PaddingProperty); }
			set { SetValue(PaddingProperty, value); }
		}
		/// <summary>
		/// Created on first use from the current Orientation; UpdateLayoutCalculator clears it so
		/// the next access builds the calculator that matches a new orientation.
		/// </summary>
		protected IAgMenuPanelLayoutCalculator LayoutCalculator {
			get {
				if (layoutCalculator == null)
					layoutCalculator = CreateLayoutCalculator();
				return layoutCalculator;
			}
		}
		public AgMenuPanel() {
			// Owner discovery runs after every layout pass rather than once, because the panel's
			// ancestors may be unknown or may change after construction.
			LayoutUpdated += OnLayoutUpdated;
		}
		static AgMenuPanel() {
			ChildrenOffsetXProperty = DependencyProperty.Register("ChildrenOffsetX", typeof(double), typeof(AgMenuPanel), new PropertyMetadata(new PropertyChangedCallback(OnChildrenOffsetXPropertyChanged)));
			ChildrenOffsetYProperty = DependencyProperty.Register("ChildrenOffsetY", typeof(double), typeof(AgMenuPanel), new PropertyMetadata(new PropertyChangedCallback(OnChildrenOffsetYPropertyChanged)));
			IsMultiLineProperty = DependencyProperty.Register("IsMultiLine", typeof(bool), typeof(AgMenuPanel), new PropertyMetadata(new PropertyChangedCallback(OnIsMultiLinePropertyChanged)));
			OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(AgMenuPanel), new PropertyMetadata(new PropertyChangedCallback(OnOrientationPropertyChanged)));
			PaddingProperty = DependencyProperty.Register("Padding", typeof(Thickness), typeof(AgMenuPanel), new PropertyMetadata(new PropertyChangedCallback(OnPaddingPropertyChanged)));
		}
		protected override Size ArrangeOverride(Size finalSize) {
			// Adjusts the bounds and size from the last measure pass using the final size, so
			// measure must have run first.
			LayoutCalculator.CorrectLayout(FillLayoutCalculatorInputData(finalSize), ref calculatedChildBoundsList, ref calculatedSize, ref hasEmptyAreaAfterLastChild);
			int index = 0;
			UIElement firstChild = null;
			UIElement lastChild = null;
			Rect bounds;
			foreach (UIElement child in GetVisibleChildren()) {
				// Bounds are indexed by position among visible children, which matches the order
				// FillLayoutCalculatorInputData used to build the list.
				bounds = calculatedChildBoundsList[index];
				// The calculator leaves zero-sized rectangles for children it skipped, so such
				// children never count as first or last.
				if (bounds.Width != 0 && bounds.Height != 0) {
					if (firstChild == null)
						firstChild = child;
					lastChild = child;
				}
				child.Arrange(calculatedChildBoundsList[index++]);
			}
			// Every child, visible or not, must implement IAgMenuPanelChild; children that are not
			// the first or last sized child get both flags cleared.
			foreach (IAgMenuPanelChild child in Children) {
				child.IsFirstVisibleChild = child == firstChild;
				child.IsLastVisibleChild = child == lastChild;
			}
			UpdateIconAreaValues();
			return finalSize;
		}
		protected virtual void ChildrenOffsetXChanged(double oldValue) {
			InvalidateMeasure();
		}
		protected virtual void ChildrenOffsetYChanged(double oldValue) {
			InvalidateMeasure();
		}
		protected virtual IAgMenuPanelLayoutCalculator CreateLayoutCalculator() {
			if (Orientation == Orientation.Horizontal)
				return new AgMenuPanelHorizontalLayoutCalculator();
			return new AgMenuPanelVerticalLayoutCalculator();
		}
		protected virtual void IsMultiLineChanged() {
			InvalidateMeasure();
		}
		protected override Size MeasureOverride(Size availableSize) {
			foreach (UIElement child in Children)
				child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity)); 
			CalcLayout(availableSize);
			return calculatedSize;
		}
		void OnLayoutUpdated(object sender, System.EventArgs e) {
			IAgMenuScrollViewerChildrenOwner scrollViewerChildrenOwner = GetOwner(typeof(IAgMenuScrollViewerChildrenOwner)) as IAgMenuScrollViewerChildrenOwner;
			if (scrollViewerChildrenOwner != null)
				scrollViewerChildrenOwner.SetChild(this);
			IAgMenuPanelOwner newOwner = GetOwner(typeof(IAgMenuPanelOwner)) as IAgMenuPanelOwner;
			if (newOwner != owner) {
				if (owner != null) {
					// ItemsHost is cleared only if it still points at this panel, so a panel that
					// has since taken over the old owner stays attached.
					if (owner.ItemsHost == this) {
						owner.ItemsHost = null;
					}
					owner.IsMultilineChanged -= OnOwnerIsMultilineChanged;
					owner.OrientationChanged -= OnOwnerOrientationChanged;					
				}
				owner = newOwner;
				if (owner != null) {
					owner.ItemsHost = this;
					owner.IsMultilineChanged += OnOwnerIsMultilineChanged;
					owner.OrientationChanged += OnOwnerOrientationChanged;
				}
				// Runs only when the owner actually changed; later owner changes arrive through
				// the two event handlers instead.
				UpdatePropertiesFromOwner();
			}
		}
		protected virtual void OrientationChanged(Orientation oldValue) {
			// The calculator must be dropped before remeasuring, otherwise the old orientation's
			// calculator would be reused.
			UpdateLayoutCalculator();
			InvalidateMeasure();
		}
		protected virtual void PaddingChanged(Thickness oldValue) {
			InvalidateMeasure();
		}
		protected void UpdateLayoutCalculator() {
			layoutCalculator = null;
		}
		private void CalcLayout(Size availableSize) {
			LayoutCalculator.CalcLayout(FillLayoutCalculatorInputData(availableSize), out calculatedChildBoundsList, out calculatedSize, out hasEmptyAreaAfterLastChild);
		}
		object GetOwner(System.Type t) {
			FrameworkElement fe = this.GetParent();
			// The walk stops at the first AgMenuBase even when it is not of type t, so the search
			// never leaves the enclosing menu; the caller's cast then yields null unless that
			// element implements t.
			while (fe != null && !t.IsInstanceOfType(fe) && !(fe is AgMenuBase))
				fe = fe.GetParent();
			return fe;
		}
		AgMenuPanelLayoutCalculatorInputData FillLayoutCalculatorInputData(Size availableSize) {
			List<IAgMenuPanelChild> children = new List<IAgMenuPanelChild>();
			// Every visible child must implement IAgMenuPanelChild or this cast throws.
			foreach (UIElement child in GetVisibleChildren())
				children.Add((IAgMenuPanelChild)child);
			// PanelSize carries the explicit Width and Height, which are NaN when unset; the
			// horizontal calculator checks Height for NaN.
			return new AgMenuPanelLayoutCalculatorInputData() { AvailableSize = availableSize, Children = children, ChildrenOffsetX = this.ChildrenOffsetX, ChildrenOffsetY = this.ChildrenOffsetY, IsMultiLine = this.IsMultiLine, Padding = this.Padding, PanelSize = new Size(Width, Height) };
		}
		UIElement GetFirstVisibleChild() {
			foreach (UIElement child in GetVisibleChildren())
				return child;
			return null;
		}
		double GetChildMaxIconAreaWidth() {
			double childMaxIconArea = 0;
			foreach (IAgMenuPanelChild child in GetVisibleChildren())
				childMaxIconArea = System.Math.Max(childMaxIconArea, child.IconAreaWidth);
			return childMaxIconArea;
		}
		IEnumerable<UIElement> GetVisibleChildren() {
			foreach (UIElement child in Children)
				if (child.Visibility == Visibility.Visible)
					yield return child;
		}
		static void OnChildrenOffsetXPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			(d as AgMenuPanel).ChildrenOffsetXChanged((double)e.OldValue);
		}
		static void OnChildrenOffsetYPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			(d as AgMenuPanel).ChildrenOffsetYChanged((double)e.OldValue);
		}
		static void OnIsMultiLinePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			(d as AgMenuPanel).IsMultiLineChanged();
		}
		static void OnOrientationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			(d as AgMenuPanel).OrientationChanged((System.Windows.Controls.Orientation)e.OldValue);
		}
		void OnOwnerIsMultilineChanged(object sender, System.EventArgs e) {
			UpdatePropertiesFromOwner();
		}
		void OnOwnerOrientationChanged(object sender, System.EventArgs e) {
			UpdatePropertiesFromOwner();
		}
		static void OnPaddingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			(d as AgMenuPanel).PaddingChanged((Thickness)e.OldValue);
		}
		void UpdateIconAreaValues() {
			if (Orientation == Orientation.Vertical && GetFirstVisibleChild() != null) {
				UIElement firstChild = GetFirstVisibleChild();
				// The icon column's left edge is the first visible child's own icon offset plus
				// that child's X position within this panel.
				this.iconAreaLeft = ((IAgMenuPanelChild)firstChild).IconAreaLeft + ((FrameworkElement)firstChild).GetPositionNew(this).X;
				// The width is the largest IconAreaWidth among visible children, so all items can
				// share one icon column.
				this.iconAreaWidth = GetChildMaxIconAreaWidth();
			}
			else {
				this.iconAreaLeft = 0;
				this.iconAreaWidth = 0;
			}
		}
		void UpdatePropertiesFromOwner() {
			if (owner != null) {
				IsMultiLine = owner.IsMultiline;
				Orientation = owner.Orientation;
			}
		}
		#region IAgMenuPanel
		Size IAgMenuPanel.DesiredSize { get { return DesiredSize; } }
		bool IAgMenuPanel.HasEmptyAreaAfterLastItem { get { return hasEmptyAreaAfterLastChild; } }
		double IAgMenuPanel.IconAreaLeft { get { return iconAreaLeft; } }
		double IAgMenuPanel.IconAreaWidth { get { return iconAreaWidth; } }
		#endregion
		#region IAgMenuScrollViewerContent
		int IAgMenuScrollViewerContent.ChildCount { get { return Children.Count; } }
		void IAgMenuScrollViewerContent.AdjustHeightForFullyVisibleItems(ref double height) {
			// Finds the first child whose bottom passes the given height and cuts the height back
			// to the previous child's bottom. For example, with bottoms 20, 40 and 60 and height
			// 50, the height becomes 40. The height is left unchanged when the first child already
			// overflows or when every child fits.
			for (int i = 0; i < this.calculatedChildBoundsList.Length; i++) {
				if (this.calculatedChildBoundsList[i].Bottom > height) {
					if (i <= 0)
						break;
					height = this.calculatedChildBoundsList[i - 1].Bottom;
					break;
				}
			}
		}
		double IAgMenuScrollViewerContent.GetChildHeight(int index) {
			// The index counts all children, including hidden ones, and an index at or beyond
			// Count yields 0.
			if (index < Children.Count)
				return (Children[index] as FrameworkElement).ActualHeight;
			return 0;
		}
		#endregion
		public UIElement GetItemByIndex(int i) {
			return Children[i];
		}
	}
}
