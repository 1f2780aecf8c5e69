/*
 * Draws a yellow dashed connector between an activity and a comment on the design canvas. The
 * first constructor sets the stroke, dash pattern and z-order. The second rebuilds a line from a
 * stored line record by looking up its start and end element IDs in the container. Each redraw in
 * DrawLine recomputes both ends from the current element centres and replaces the path geometry.
 * Save runs the base save and then marks records whose ID is still 0 as dash lines.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define.Controls
{
    public class DashLine : LineBase
    {
        public DashLine(ActivityBase activity, Comment comment)
            : base(activity, comment, false)
        {
            this.Stroke = new SolidColorBrush(Colors.Yellow);
            if (activity is GroupBox)
            {
                // -600 is below the -300 that GroupBox gives itself, so a line starting at a group
                // box is drawn beneath that box.
                this.SetValue(Canvas.ZIndexProperty, -600);
            }
            else
            {
                // -200 is above the -300 of group boxes, so these lines show over any group box.
                this.SetValue(Canvas.ZIndexProperty, -200);
            }

            this.StrokeThickness = 2;
            // Dash values are in multiples of StrokeThickness: 5 drawn and 3 blank at thickness 2
            // give 10 units of line and 6 units of gap.
            this.StrokeDashArray = new DoubleCollection();
            this.StrokeDashArray.Add(5);
            this.StrokeDashArray.Add(3);
            this.StrokeDashCap = PenLineCap.Flat;
        }

        /// <summary>
        /// The casts throw InvalidCastException if the stored start element is not an ActivityBase
        /// or the stored end element is not a Comment.
        /// </summary>
        public DashLine(Container container, FM_Lines line)
            : this(
                (ActivityBase)Element.GetElementByID(container, line.StartElement),
                (Comment)Element.GetElementByID(container, line.EndElement))
        {
            CreateMarkRect();
            this.FM_Line = line;
        }
  
        protected override void DrawLine(bool needCalculatePosition, bool needMoveOthers, Point p)
        {
            // Each end is the centre of its element's box, e.g. X1=100 and X2=200 give x=150.
            this.StartPoint = new Point((this.StartActivity.X1 + this.StartActivity.X2) / 2, (this.StartActivity.Y1 + this.StartActivity.Y2) / 2);
            this.EndPoint = new Point((this.EndActivity.X1 + this.EndActivity.X2) / 2, (this.EndActivity.Y1 + this.EndActivity.Y2) / 2);
            CalculateSizeAndPosition();

            // Points holds only the two centres and is cleared on every redraw, so stale points do
            // not build up.
            this.Points.Clear();
            this.Points.Add(StartPoint);
            this.Points.Add(EndPoint);
            // A new geometry with a single figure is built on each call; CreateLine finishes the
            // figure from InnerStartPoint toward InnerEndPoint.
            PathGeometry pg = new PathGeometry();
            pg.Figures = new PathFigureCollection();
            PathFigure pf = new PathFigure();
            pg.Figures.Add(pf);
            pf.StartPoint = this.InnerStartPoint;
            CreateLine(pf, InnerEndPoint);
            this.Data = pg;
        }

        public override System.ServiceModel.DomainServices.Client.Entity Save(FM_Flow flow)
        {
            System.ServiceModel.DomainServices.Client.Entity result = base.Save(flow);
            // Only records whose ID is still 0 get LineType set; records with any other ID keep
            // their stored type.
            if (this.FM_Line.ID == 0)
            {
                FM_Line.LineType = (int)Enum.LineType.DashLine;
            }
            return result;
        }
    }
}
