using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// A department box of OrgChart (written from OrgChart): a button
    /// showing the department, placed on the chart's canvas by level (Top) and by its subtree
    /// (CalculatePosition lays a subtree out left to right, ExtWidth is its width), then centred over
    /// its children from the lowest level up (CalcualteLeftPosition); DrawLines joins each box to its
    /// children with elbow lines.
    /// </summary>
    public class OrgNode : Button
    {
        public const double NodeWidth = 120;
        public const double NodeHeight = 33;
        const double HorizontalGap = 16;
        const double VerticalGap = 40;

        public OrgNode()
        {
            Width = NodeWidth;
            Height = NodeHeight;
        }

        public OrgNode ParentNode { get; set; }

        public int Level { get; set; }

        public List<OrgNode> Children { get; set; }

        /// <summary>The width of the subtree laid out by CalculatePosition.</summary>
        public double ExtWidth { get; private set; }

        /// <summary>Lays out the subtree from the left edge given, in the given colours.</summary>
        public void CalculatePosition(double left, Color fontColor, Color backColor)
        {
            Foreground = new SolidColorBrush(fontColor);
            Background = new SolidColorBrush(backColor);
            Canvas.SetTop(this, HorizontalGap + (Level - 1) * (NodeHeight + VerticalGap));
            var children = Children ?? new List<OrgNode>();
            if (children.Count == 0)
            {
                ExtWidth = NodeWidth + HorizontalGap;
                Canvas.SetLeft(this, left + HorizontalGap);
                return;
            }
            double x = left;
            foreach (var child in children)
            {
                child.CalculatePosition(x, fontColor, backColor);
                x += child.ExtWidth;
            }
            ExtWidth = x - left;
            Canvas.SetLeft(this, left + (ExtWidth - NodeWidth + HorizontalGap) / 2);
        }

        /// <summary>Centres the box over its children; false when it already was (or has none).</summary>
        public bool CalcualteLeftPosition()
        {
            if (Children == null || Children.Count == 0) return false;
            double centred = (Canvas.GetLeft(Children.First()) + Canvas.GetLeft(Children.Last())) / 2;
            if (centred == Canvas.GetLeft(this)) return false;
            Canvas.SetLeft(this, centred);
            return true;
        }

        /// <summary>Draws the lines from this box down to each child, and theirs.</summary>
        public void DrawLines(Canvas canvas, Color color)
        {
            if (Children == null) return;
            var brush = new SolidColorBrush(color);
            double x = Canvas.GetLeft(this) + NodeWidth / 2, y = Canvas.GetTop(this) + NodeHeight;
            foreach (var child in Children)
            {
                double cx = Canvas.GetLeft(child) + NodeWidth / 2, cy = Canvas.GetTop(child), middle = (y + cy) / 2;
                var line = new Polyline { Stroke = brush, StrokeThickness = 1 };
                line.Points.Add(new Point(x, y));
                line.Points.Add(new Point(x, middle));
                line.Points.Add(new Point(cx, middle));
                line.Points.Add(new Point(cx, cy));
                canvas.Children.Add(line);
                child.DrawLines(canvas, color);
            }
        }
    }
}
