/*
 * Lays visible children out in a single horizontal row. Each child is measured with unlimited
 * width and the panel's height; the widths add up and the height is the tallest. Any finite
 * available dimension replaces the computed one, so the panel takes exactly the space it is
 * offered. Children are arranged left to right at their desired widths and stretched to the final
 * height, and children that are not visible are neither measured nor arranged.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

namespace DevExpress.AgDataGrid
{
    public class AgHorizontalFrozenLineStackPanelMiddlePanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            Size desired = new Size();
            foreach (UIElement element in this.Children)
            {
                if (element.Visibility == System.Windows.Visibility.Visible)
                {
                    element.Measure(new Size(System.Double.PositiveInfinity, availableSize.Height));
                    desired.Width += element.DesiredSize.Width;
                    desired.Height = Math.Max(desired.Height, element.DesiredSize.Height);
                }

            }
            // Example: children 40, 60 and 50 wide, offered a width of 100, add up to 150 but
            // report 100. The third child is still arranged at an offset of 100, past the reported
            // width.
            if (!double.IsInfinity(availableSize.Width))
            {
                desired.Width = availableSize.Width;
            }
            if (!double.IsInfinity(availableSize.Height))
            {
                desired.Height = availableSize.Height;
            }
            return desired;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double y = 0;
            foreach (UIElement element in this.Children)
            {
                if (element.Visibility == System.Windows.Visibility.Visible)
                {
                    // Despite its name, y is the running horizontal offset. Children 40 and 60
                    // wide are placed at x = 0 and x = 40.
                    element.Arrange(new Rect(y, 0, element.DesiredSize.Width, finalSize.Height));
                    y += element.DesiredSize.Width;
                }
            }
            return finalSize;
        }
    }
}
