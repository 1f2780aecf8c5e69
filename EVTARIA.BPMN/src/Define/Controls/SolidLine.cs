using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define.Controls
{
    /// <summary>
    /// The arrow that carries a flow from one activity to the next. It leaves its start on the
    /// side facing the end and enters the end on the opposite side; each activity spreads the
    /// lines on one side evenly (Activity.CalculatePoint). When the ends are not level, the
    /// line bends twice, in the gap between the two activities.
    /// </summary>
    public class SolidLine : LineBase
    {
        private const double ARROW_LENGTH = 10;
        private const double ARROW_WIDTH = 4;

        public SolidLine(Activity startActivity, Activity endActivity, bool isStarted)
            : base(startActivity, endActivity, isStarted)
        {
        }

        /// <summary>
        /// Rebuilds a saved line between the two elements on the canvas that its row names.
        /// </summary>
        public SolidLine(Container container, FM_Lines line, bool isStarted)
            : this((Activity)Element.GetElementByID(container, line.StartElement),
                (Activity)Element.GetElementByID(container, line.EndElement), isStarted)
        {
            CreateMarkRect();
            FM_Line = line;
        }

        protected override void DrawLine(bool needCalculatePosition, bool needMoveOthers, Point p)
        {
            var start = (Activity)StartActivity;
            var end = (Activity)EndActivity;
            Direction startSide, endSide;
            GetSides(start, end, out startSide, out endSide);
            double rate = start.CalculatePoint(needMoveOthers, startSide, this, p);
            end.CalculatePoint(needMoveOthers, endSide, this, p);

            // The bend sits at the rate's share of the gap (the middle when the rate is 0), so
            // lines leaving one side bend at different places.
            double share = rate > 0 && rate < 1 ? rate : 0.5;
            Points.Clear();
            Points.Add(StartPoint);
            if (startSide == Direction.Left || startSide == Direction.Right)
            {
                if (StartPoint.Y != EndPoint.Y)
                {
                    double x = StartPoint.X + (EndPoint.X - StartPoint.X) * share;
                    Points.Add(new Point(x, StartPoint.Y));
                    Points.Add(new Point(x, EndPoint.Y));
                }
            }
            else if (StartPoint.X != EndPoint.X)
            {
                double y = StartPoint.Y + (EndPoint.Y - StartPoint.Y) * share;
                Points.Add(new Point(StartPoint.X, y));
                Points.Add(new Point(EndPoint.X, y));
            }
            Points.Add(EndPoint);
            CalculateSizeAndPosition();

            var pg = new PathGeometry();
            var pf = new PathFigure { StartPoint = InnerStartPoint, IsFilled = false };
            for (int i = 1; i < Points.Count; i++)
            {
                CreateLine(pf, ToInner(Points[i]));
            }
            pg.Figures.Add(pf);
            pg.Figures.Add(CreateArrow(ToInner(Points[Points.Count - 2]), InnerEndPoint));
            Data = pg;
            Fill = Stroke;
        }

        /// <summary>
        /// The end activity to the right or left of the start gives a horizontal line, otherwise
        /// a vertical one.
        /// </summary>
        private static void GetSides(Element start, Element end, out Direction startSide, out Direction endSide)
        {
            if (end.X1 > start.X2)
            {
                startSide = Direction.Right;
                endSide = Direction.Left;
            }
            else if (end.X2 < start.X1)
            {
                startSide = Direction.Left;
                endSide = Direction.Right;
            }
            else if ((end.Y1 + end.Y2) >= (start.Y1 + start.Y2))
            {
                startSide = Direction.Bottom;
                endSide = Direction.Top;
            }
            else
            {
                startSide = Direction.Top;
                endSide = Direction.Bottom;
            }
        }

        /// <summary>
        /// A filled head at the end point, pointing along the last segment.
        /// </summary>
        private static PathFigure CreateArrow(Point from, Point to)
        {
            Vector v = to - from;
            if (v.Length == 0) v = new Vector(1, 0);
            v.Normalize();
            var n = new Vector(-v.Y, v.X);
            Point back = to - v * ARROW_LENGTH;
            var arrow = new PathFigure { StartPoint = to, IsClosed = true, IsFilled = true };
            arrow.Segments.Add(new LineSegment { Point = back + n * ARROW_WIDTH });
            arrow.Segments.Add(new LineSegment { Point = back - n * ARROW_WIDTH });
            return arrow;
        }

        /// <summary>
        /// Opens the route's properties (name and the condition under which the flow takes it).
        /// A line not saved yet gets its row here; saving the flow joins it to the flow.
        /// </summary>
        public void ShowPropertyDlg()
        {
            if (FM_Line == null)
            {
                FM_Line = new FM_Lines { Name = string.Empty, LineType = (int)LineType.SolidLine };
            }
            var dlg = new LineProperty(FM_Line, ControlParent.MainPage.Context);
            dlg.Show();
        }
    }
}
