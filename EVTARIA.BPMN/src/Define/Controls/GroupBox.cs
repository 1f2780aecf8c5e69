/*
 * Implements a group container on the canvas. When it is placed by position it is 300 by 200 and
 * centred on the given point; it is styled from application resources and held at z-order -300.
 * When a line drawn from it ends over a Comment, it also asks its parent to create a dash line to
 * that comment. Clone builds a copy near the original and then copies its properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace EVTARIA.BPMN.Define.Controls
{
    public class GroupBox : ActivityBase
    {
        public GroupBox(Point pos)
        {
            double width = 300, height = 200;

            // Half the size is subtracted so that pos becomes the centre: pos (400,300) gives left
            // 250 and top 200.
            this.SetValue(Canvas.LeftProperty, pos.X - width / 2);
            this.SetValue(Canvas.TopProperty, pos.Y - height / 2);
            this.SetValue(WidthProperty, width);
            this.SetValue(HeightProperty, height);
            NewGroupBox();
        }

        private void NewGroupBox()
        {
            this.Style = (Style)Application.Current.Resources["GroupBoxStyle"];
            ActivityType = Enum.ActivityType.GroupBox;
            this.SetValue(Canvas.ZIndexProperty, -300);
        }

        public GroupBox(EVTARIA.BPMN.Web.EntityDataModel.FM_Elements fm_element, Enum.FlowStatus flowStatus)
            : base(fm_element, flowStatus)
        {
            NewGroupBox();
        }

        protected override void CreateLine(Point p)
        {
            base.CreateLine(p);
            Element element = GetActivityControlByPosition(p, typeof(Comment));
            if (element != null)
            {
                ControlParent.CreateDashLine(this, (Comment)element);
            }
        }

        public override UIElement Clone(Container parent)
        {
            // The point is used as the copy's centre, not its corner, because this constructor
            // centres the box on the point it is given.
            GroupBox groupbox = new GroupBox(new Point(this.X1 + 5, this.Y1 + 5));
            CloneProperty(parent, groupbox);
            return groupbox;
        }
    }
}
