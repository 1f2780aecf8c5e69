/*
 * Lays out one grid row's cells in three horizontal zones: left frozen cells pinned at the left
 * edge, right frozen cells pinned at the right edge, and scrolling middle cells between them. The
 * middle cells are moved by Shift and clipped so they never draw over the frozen zones.
 * MeasureOverride stores the row height in maxHeight, and ArrangeOverride reuses it for every
 * child. Two lazily created rectangles mark the frozen boundaries. Their look comes from bindings
 * to this panel's FrozenLine properties, but their width depends on the grid's frozen counts.
 */
namespace DevExpress.AgDataGrid {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using DevExpress.Xpf.Core;

    public class CellsPresenterPanel : Panel {
        public static readonly DependencyProperty ShiftProperty =
           DependencyProperty.Register("Shift", typeof(double), typeof(CellsPresenterPanel), new PropertyMetadata(0.0d,
               (d, e) => ((CellsPresenterPanel)d).OnShiftChanged()));

        Rectangle leftLine;
        Rectangle rightLine;

        public static readonly DependencyProperty FrozenLineFillProperty =
            DependencyProperty.Register("FrozenLineFill", typeof(Brush), typeof(CellsPresenterPanel), new PropertyMetadata(new SolidColorBrush()));

        public static readonly DependencyProperty FrozenLineWidthProperty =
            DependencyProperty.Register("FrozenLineWidth", typeof(double), typeof(CellsPresenterPanel), new PropertyMetadata((double)0));

        public static readonly DependencyProperty ShowFrozenLineProperty =
            DependencyProperty.Register("ShowFrozenLine", typeof(bool), typeof(CellsPresenterPanel), new PropertyMetadata(false));

        public static readonly DependencyProperty FrozenLineMarginProperty =
            DependencyProperty.Register("FrozenLineMargin", typeof(Thickness), typeof(CellsPresenterPanel), null);

        public AgDataGridRow Row { get; set; }
        public AgDataGrid Grid { get { return (AgDataGrid)Row.Owner; } }

        void OnFrozenBeginElementCountChanged() {}

        void OnFrozenEndElementCountChanged() {}

        /// <summary>
        /// Shift is the horizontal scroll offset of the middle zone. Invalidating measure also
        /// brings a new arrange pass, which repositions the middle cells.
        /// </summary>
        void OnShiftChanged() {
            InvalidateMeasure();
        }

        public double Shift {
            set { SetValue(ShiftProperty, value); }
            get { return (double)GetValue(ShiftProperty); }
        }
        public Brush FrozenLineFill {
            set { SetValue(FrozenLineFillProperty, value); }
            get { return (Brush)GetValue(FrozenLineFillProperty); }
        }
        public double FrozenLineWidth {
            set { SetValue(FrozenLineWidthProperty, value); }
            get { return (double)GetValue(FrozenLineWidthProperty); }
        }
        public bool ShowFrozenLine {
            set { SetValue(ShowFrozenLineProperty, value); }
            get { return (bool)GetValue(ShowFrozenLineProperty); }
        }
        public Thickness FrozenLineMargin {
            set { SetValue(FrozenLineMarginProperty, value); }
            get { return (Thickness)GetValue(FrozenLineMarginProperty); }
        }
        /// <summary>
        /// Row height found by the last MeasureOverride. ArrangeOverride and the Arrange helpers
        /// give every child this height, so measure must run before arrange.
        /// </summary>
        double maxHeight { set; get; }

        /// <summary>
        /// Created on first access and appended to Children, after any cells already there. Margin,
        /// fill and visibility follow this panel's FrozenLineMargin, FrozenLineFill and
        /// ShowFrozenLine through bindings.
        /// </summary>
        public Rectangle LeftLine {
            get {
                if (leftLine == null) {
                    leftLine = new Rectangle();
                    leftLine.SetBinding(Rectangle.MarginProperty, new Binding("FrozenLineMargin") { Source = this});
                    leftLine.SetBinding(Rectangle.FillProperty, new Binding("FrozenLineFill") { Source = this });
                    leftLine.SetBinding(Rectangle.VisibilityProperty, new Binding("ShowFrozenLine") { Source = this, Converter = new BoolToVisibilityConverter()});
                    Children.Add(leftLine);
                }
                return leftLine;
            }
        }
        public Rectangle RightLine {
            get {
                if (rightLine == null) {
                    rightLine = new Rectangle();
                    rightLine.SetBinding(Rectangle.MarginProperty, new Binding("FrozenLineMargin") { Source = this });
                    rightLine.SetBinding(Rectangle.FillProperty, new Binding("FrozenLineFill") { Source = this });
                    rightLine.SetBinding(Rectangle.VisibilityProperty, new Binding("ShowFrozenLine") { Source = this, Converter = new BoolToVisibilityConverter() });
                    Children.Add(rightLine);
                }
                return rightLine;
            }
        }

        protected override Size MeasureOverride(Size availableSize) {
            // The width is zeroed when that side has no frozen columns or the grid hides frozen
            // lines, so the separator takes no space in the layout.
            LeftLine.Width = Grid.FrozenLeftColumnCount == 0 || !Grid.ShowFrozenLine ? 0 : FrozenLineWidth;
            RightLine.Width = Grid.FrozenRightColumnCount == 0 || !Grid.ShowFrozenLine ? 0 : FrozenLineWidth;
            LeftLine.Measure(availableSize);
            RightLine.Measure(availableSize);
            Size result = new Size(0, 0);
            // Children[0] to Children[VisibleColumns.Count - 1] must be the cells in column order,
            // and the frozen-line rectangles must come after them. For cells of 50, 80 and 30 wide
            // with heights 20, 25 and 22, the result is 160 by 25.
            for (int i = 0; i < Grid.VisibleColumns.Count; i++) {
                UIElement child = ((UIElement)Children[i]);
                child.Measure(availableSize);
                result.Height = Math.Max(result.Height, child.DesiredSize.Height);
                result.Width += child.DesiredSize.Width;
            }
            // With a finite width available, the panel claims exactly that width, however wide the
            // cells are, so the row always fills its slot.
            if (!double.IsInfinity(availableSize.Width))
                result.Width = availableSize.Width;
            maxHeight = result.Height;
            return result;
        }

        /// <summary>
        /// The right zone is arranged before the middle one because the middle clip needs its left
        /// boundary. For example, with a final width of 300, left frozen cells of 40 and 60, a line
        /// width of 2 and one right frozen cell of 50: leftShift is 100, rightShift is 250 - 2 =
        /// 248, and the middle zone spans 102 to 248.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize) {
            Size result = new Size(finalSize.Width, maxHeight);
            double leftShift = ArrangeLeft();
            LeftLine.Arrange(new Rect(leftShift, 0, LeftLine.DesiredSize.Width, maxHeight));

            double rightShift = ArrangeRight(finalSize.Width) - (RightLine.Width);
            RightLine.Arrange(new Rect(rightShift, 0, RightLine.DesiredSize.Width, maxHeight));

            ArrangeMiddle(leftShift + LeftLine.Width, rightShift);
            return result;
        }

        /// <summary>
        /// Places the first FrozenLeftColumnCount cells side by side from x = 0 and returns their
        /// total width. A count of zero returns 0.
        /// </summary>
        protected virtual double ArrangeLeft() {
            double shift = 0;
            for (int i = 0; i < Grid.FrozenLeftColumnCount; i++) {
                UIElement child = ((UIElement)Children[i]);
                child.Arrange(new Rect(shift, 0, child.DesiredSize.Width, maxHeight));
                // A cell can move between zones when the frozen counts change, so this clears any
                // clip that EnsureCellClip left from an earlier middle-zone pass.
                child.Clip = null;
                shift += child.DesiredSize.Width;
            }
            return shift;
        }

        /// <summary>
        /// Works backwards from the last visible cell, subtracting each width from the right edge
        /// first. It returns the x where the right frozen zone begins, or the full width when
        /// FrozenRightColumnCount is 0.
        /// </summary>
        protected virtual double ArrangeRight(double width) {
            double shift = width;
            for (int i = Grid.VisibleColumns.Count - 1; i >= Grid.VisibleColumns.Count - Grid.FrozenRightColumnCount; i--) {
                UIElement child = ((UIElement)Children[i]);
                shift -= child.DesiredSize.Width;
                child.Arrange(new Rect(shift, 0, child.DesiredSize.Width, maxHeight));
                child.Clip = null;
            }
            return shift;
        }

        protected virtual void ArrangeMiddle(double left, double right) {
            // The first middle cell starts Shift pixels to the left of the zone's start. A larger
            // Shift therefore scrolls the content left, and cells can begin outside the zone.
            double currentShift = -Shift + left;
            for (int i = Grid.FrozenLeftColumnCount; i < Grid.VisibleColumns.Count - Grid.FrozenRightColumnCount; i++) {
                UIElement child = ((UIElement)Children[i]);
                child.Arrange(new Rect(currentShift, 0, child.DesiredSize.Width, maxHeight));
                EnsureCellClip(child, child.DesiredSize.Width, maxHeight, left, right, currentShift);
                currentShift += child.DesiredSize.Width;
            }
        }

        /// <summary>
        /// Builds a clip in the cell's own coordinates that keeps only the part inside the range
        /// left to right. With left 102, right 248 and x 80: rectLeft is 22 and the clip width is
        /// 146, so the first 22 pixels are hidden behind the left zone. With x 230: rectLeft is 0
        /// and the width is 18. Past the right edge the width becomes 0.
        /// </summary>
        static void EnsureCellClip(UIElement cell, double width, double height, double left, double right, double x) {
            RectangleGeometry geometry = new RectangleGeometry();
            double rectLeft = Math.Max(0, left - x);
            double rectRight = Math.Max(0, right - x - rectLeft);
            geometry.Rect = new Rect(rectLeft, 0, rectRight, height);
            cell.Clip = geometry;
        }
    }
}
