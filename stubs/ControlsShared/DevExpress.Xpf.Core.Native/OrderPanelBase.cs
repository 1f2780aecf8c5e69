// Stand-in for the outside core library's ordering panel the grid's panels derive from: children
// stack along Orientation in the order of their attached VisibleIndex; an index below zero hides
// the child.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core.Native
{
    public class OrderPanelBase : Panel
    {
        public static readonly DependencyProperty VisibleIndexProperty = DependencyProperty.RegisterAttached("VisibleIndex", typeof(int), typeof(OrderPanelBase),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static int GetVisibleIndex(DependencyObject element) { return (int)element.GetValue(VisibleIndexProperty); }

        public static void SetVisibleIndex(DependencyObject element, int value) { element.SetValue(VisibleIndexProperty, value); }

        public OrderPanelBase() : this(Orientation.Vertical) { }

        public OrderPanelBase(Orientation orientation) { Orientation = orientation; }

        public Orientation Orientation { get; set; }

        protected IList<UIElement> SortedChildren
        {
            get { return Children.Cast<UIElement>().Where(c => GetVisibleIndex(c) >= 0 && c.Visibility != Visibility.Collapsed).OrderBy(GetVisibleIndex).ToList(); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
                if (GetVisibleIndex(child) < 0) child.Measure(new Size());
            Size size = MeasureSortedChildrenOverride(availableSize, SortedChildren);
            return new Size(double.IsNaN(size.Width) ? 0 : size.Width, double.IsNaN(size.Height) ? 0 : size.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in Children)
                if (GetVisibleIndex(child) < 0) child.Arrange(new Rect());
            return ArrangeSortedChildrenOverride(finalSize, SortedChildren);
        }

        protected virtual Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren)
        {
            Size result = new Size();
            Size childSize = Orientation == Orientation.Vertical ? new Size(availableSize.Width, double.PositiveInfinity) : new Size(double.PositiveInfinity, availableSize.Height);
            foreach (UIElement child in sortedChildren)
            {
                child.Measure(childSize);
                if (Orientation == Orientation.Vertical) { result.Height += child.DesiredSize.Height; result.Width = System.Math.Max(result.Width, child.DesiredSize.Width); }
                else { result.Width += child.DesiredSize.Width; result.Height = System.Math.Max(result.Height, child.DesiredSize.Height); }
            }
            return result;
        }

        protected virtual Size ArrangeSortedChildrenOverride(Size finalSize, IList<UIElement> sortedChildren)
        {
            double offset = 0;
            foreach (UIElement child in sortedChildren)
            {
                if (Orientation == Orientation.Vertical) { child.Arrange(new Rect(0, offset, finalSize.Width, child.DesiredSize.Height)); offset += child.DesiredSize.Height; }
                else { child.Arrange(new Rect(offset, 0, child.DesiredSize.Width, finalSize.Height)); offset += child.DesiredSize.Width; }
            }
            return finalSize;
        }
    }
}
