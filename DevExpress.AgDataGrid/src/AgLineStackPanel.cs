/*
 * Two panels lay out their children one after another along their orientation and leave a gap
 * after them. AgLineStackPanel fills each gap with a drawn line, and AgIndentStackPanel leaves a
 * fixed empty indent. Both receive the children already sorted by OrderPanelBase and add their
 * gaps to the size the base measure returns. AgLineStackPanel asks IsLineShown about each gap in
 * both measure and arrange. It stores the line rectangles during arrange and paints them with
 * LineBrush in OnRender, so what is drawn matches the last arrange pass.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core.Native;

namespace DevExpress.AgDataGrid {
	public delegate void ShowLineEventHandler(object sender, ShowLineEventArgs e);
	/// <summary>
	/// Asks whether a separator line is drawn between two neighbouring elements; at the panel's
	/// edges one of them is null.
	/// </summary>
	public class ShowLineEventArgs : EventArgs {
		public ShowLineEventArgs(UIElement prevContent, UIElement nextContent) {
			PrevContent = prevContent;
			NextContent = nextContent;
			// Defaults to true, so a line is drawn unless a handler objects; all handlers of one
			// raise share this instance and see each other's choice.
			ShowLine = true;
		}
		public UIElement PrevContent { get; private set; }
		public UIElement NextContent { get; private set; }
		/// <summary>
		/// Settable by handlers; IsLineShown reads it after every handler has run, so the last
		/// handler to write it decides.
		/// </summary>
		public bool ShowLine { get; set; }
	}
	/// <summary>
	/// Stacks its children in visible-index order with a line of LineWidth after each one (rows in
	/// the data panel, cells and totals in a row). Each line can be suppressed through ShowLine.
	/// </summary>
	public class AgLineStackPanel : OrderPanelBase {
		public static readonly DependencyProperty LineWidthProperty = DependencyProperty.Register("LineWidth", typeof(double), typeof(AgLineStackPanel),
			new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty ShowLinesProperty = DependencyProperty.Register("ShowLines", typeof(bool), typeof(AgLineStackPanel),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty LineBrushProperty = DependencyProperty.Register("LineBrush", typeof(Brush), typeof(AgLineStackPanel),
			new FrameworkPropertyMetadata(Brushes.LightGray, FrameworkPropertyMetadataOptions.AffectsRender));
		public static readonly DependencyProperty PanelOrientationProperty = DependencyProperty.Register("PanelOrientation", typeof(Orientation), typeof(AgLineStackPanel),
			new FrameworkPropertyMetadata(Orientation.Vertical, FrameworkPropertyMetadataOptions.AffectsMeasure, (d, e) => ((AgLineStackPanel)d).Orientation = (Orientation)e.NewValue));
		/// <summary>
		/// Line rectangles from the most recent arrange, in panel coordinates; cleared and rebuilt
		/// on every arrange.
		/// </summary>
		readonly List<Rect> lines = new List<Rect>();
		public AgLineStackPanel() : base(Orientation.Vertical) { }
		public double LineWidth { get { return (double)GetValue(LineWidthProperty); } set { SetValue(LineWidthProperty, value); } }
		public bool ShowLines { get { return (bool)GetValue(ShowLinesProperty); } set { SetValue(ShowLinesProperty, value); } }
		public Brush LineBrush { get { return (Brush)GetValue(LineBrushProperty); } set { SetValue(LineBrushProperty, value); } }
		public Orientation PanelOrientation { get { return (Orientation)GetValue(PanelOrientationProperty); } set { SetValue(PanelOrientationProperty, value); } }
		public event ShowLineEventHandler ShowLine;
		/// <summary>
		/// With ShowLines off the answer is false and the event is not raised. The event fires for
		/// every gap on every measure and every arrange, so a handler must give the same answer for
		/// the same pair, or the measured and arranged lengths disagree.
		/// </summary>
		protected virtual bool IsLineShown(UIElement prev, UIElement next) {
			if(!ShowLines) return false;
			ShowLineEventArgs e = new ShowLineEventArgs(prev, next);
			if(ShowLine != null) ShowLine(this, e);
			return e.ShowLine;
		}
		/// <summary>
		/// The gap after child i is LineWidth or 0. The last child also gets a gap, paired with
		/// null, so n children can have up to n lines.
		/// </summary>
		double ActualLineWidth(IList<UIElement> children, int i) {
			return IsLineShown(children[i], i + 1 < children.Count ? children[i + 1] : null) ? LineWidth : 0;
		}
		protected override Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren) {
			Size result = base.MeasureSortedChildrenOverride(availableSize, sortedChildren);
			for(int i = 0; i < sortedChildren.Count; i++) {
				// Example: if the base reports 50 high for two vertical children and both lines
				// are shown with LineWidth 1, the result becomes 52.
				if(Orientation == Orientation.Vertical) result.Height += ActualLineWidth(sortedChildren, i);
				else result.Width += ActualLineWidth(sortedChildren, i);
			}
			return result;
		}
		protected override Size ArrangeSortedChildrenOverride(Size finalSize, IList<UIElement> sortedChildren) {
			// Cleared first, so lines from a previous arrange with more children or other sizes
			// are not painted again.
			lines.Clear();
			double offset = 0;
			for(int i = 0; i < sortedChildren.Count; i++) {
				UIElement child = sortedChildren[i];
				double line = ActualLineWidth(sortedChildren, i);
				if(Orientation == Orientation.Vertical) {
					// Each child spans the whole cross axis and its desired length along the
					// stack, and the line starts where the child ends. Heights 20 and 30 with
					// LineWidth 1 give: child at 0, line at 20, child at 21, line at 51.
					child.Arrange(new Rect(0, offset, finalSize.Width, child.DesiredSize.Height));
					offset += child.DesiredSize.Height;
					if(line > 0) lines.Add(new Rect(0, offset, finalSize.Width, line));
				} else {
					child.Arrange(new Rect(offset, 0, child.DesiredSize.Width, finalSize.Height));
					offset += child.DesiredSize.Width;
					if(line > 0) lines.Add(new Rect(offset, 0, line, finalSize.Height));
				}
				offset += line;
			}
			// The stored rectangles may have changed while no render-affecting property did, so a
			// redraw is requested to paint them.
			InvalidateVisual();
			return finalSize;
		}
		protected override void OnRender(DrawingContext dc) {
			base.OnRender(dc);
			foreach(Rect line in lines)
				dc.DrawRectangle(LineBrush, null, line);
		}
	}
	/// <summary>
	/// Stacks its children in visible-index order with Indent between them (the grouped column
	/// headers in the group panel).
	/// </summary>
	public class AgIndentStackPanel : OrderPanelBase {
		public static readonly DependencyProperty IndentProperty = DependencyProperty.Register("Indent", typeof(double), typeof(AgIndentStackPanel),
			new FrameworkPropertyMetadata(10d, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public AgIndentStackPanel() : this(Orientation.Horizontal) { }
		public AgIndentStackPanel(Orientation orientation) : base(orientation) { }
		public double Indent { get { return (double)GetValue(IndentProperty); } set { SetValue(IndentProperty, value); } }
		protected override Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren) {
			Size result = base.MeasureSortedChildrenOverride(availableSize, sortedChildren);
			// One indent per gap between children, none before the first or after the last;
			// Math.Max keeps an empty panel at 0. Three children with Indent 10 add 20.
			double indents = Math.Max(0, sortedChildren.Count - 1) * Indent;
			if(Orientation == Orientation.Horizontal) result.Width += indents; else result.Height += indents;
			if(sortedChildren.Count == 0) result.Width = double.NaN;
			return result;
		}
		protected override Size ArrangeSortedChildrenOverride(Size finalSize, IList<UIElement> sortedChildren) {
			double offset = 0;
			foreach(UIElement child in sortedChildren) {
				// Children keep their desired size in both directions. Indent is added after every
				// child, including the last, but that final offset is not used.
				if(Orientation == Orientation.Horizontal) { child.Arrange(new Rect(offset, 0, child.DesiredSize.Width, child.DesiredSize.Height)); offset += child.DesiredSize.Width + Indent; }
				else { child.Arrange(new Rect(0, offset, child.DesiredSize.Width, child.DesiredSize.Height)); offset += child.DesiredSize.Height + Indent; }
			}
			return finalSize;
		}
	}
}
