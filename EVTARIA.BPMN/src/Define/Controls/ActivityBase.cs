/*
 * Base class for flow activities, which hold lists of their incoming and outgoing connecting
 * lines. It draws the canvas's temporary line while the user drags out a new connection, and it
 * moves attached lines when the activity is resized. It keeps the saved entity as the element's
 * record, and it deletes its lines before deleting itself.
 */
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Define.Enum;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Define.Helper;

namespace EVTARIA.BPMN.Define.Controls
{
    /// <summary>
    /// 工单或步骤的基类
    /// </summary>
    public abstract class ActivityBase : Element
    {
        /// <summary>
        /// 指向当前元素箭头线对象集合
        /// </summary>
        public List<LineBase> InLines { get; set; }

        /// <summary>
        /// 流去向的连接线对象集合
        /// </summary>
        public List<LineBase> OutLines { get; set; }

        protected ActivityBase()
        {
            // Both lists start empty, so callers can add lines without null checks.
            InLines = new List<LineBase>();
            OutLines = new List<LineBase>();
        }

        protected ActivityBase(FM_Elements fm_element, FlowStatus flowStatus)
            : base(fm_element, flowStatus)
        {
            InLines = new List<LineBase>();
            OutLines = new List<LineBase>();
        }

        protected override void DrawingLine(Point p)
        {
            // End activities start no line. For the others, the line begins with zero length at
            // the press point, and MovingDrawLine then moves only its end.
            if (ActivityType != ActivityType.End)
            {
                ControlParent.DrawingLine.Visibility = Visibility.Visible;
                ControlParent.DrawingLine.X1 = p.X;
                ControlParent.DrawingLine.Y1 = p.Y;
                ControlParent.DrawingLine.X2 = p.X;
                ControlParent.DrawingLine.Y2 = p.Y;
            }
        }

        protected override void MovingDrawLine(Point p)
        {
            ControlParent.DrawingLine.X2 = p.X;
            ControlParent.DrawingLine.Y2 = p.Y;
        }


        public override void ResponseSizeChanged(Point newPoint,NotationHelper helper)
        {
            // Lines are moved after the base resize so they follow the activity's new position.
            base.ResponseSizeChanged(newPoint,helper);
            ControlParent.MoveLines(this, newPoint);
        }

        public override Entity  Save(FM_Flow flow)
        {
            var entity = base.Save(flow);
            // Keeps the element in step with the entity just saved; the cast expects the base to
            // return an FM_Elements.
            FM_Element = (FM_Elements)entity;
            return entity;
        }

        public override void Delete()
        {
            // Incoming lines are deleted with argument 1 and outgoing lines with argument 2. Both
            // lists are then cleared before the base removes the activity itself.
            for (int i = 0; i < InLines.Count; i++)
                InLines[i].Delete(1);
            for (int i = 0; i < OutLines.Count; i++)
                OutLines[i].Delete(2);
            InLines.Clear();
            OutLines.Clear();
            base.Delete();
        }
    }
}
