using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define.Controls
{
    /// <summary>
    /// A swim lane: a 600x200 band with a title, drawn behind the activities (ZIndex -400). It is
    /// centred on the point clicked and carries no lines.
    /// </summary>
    public class Pool : Element
    {
        public Pool(string title, Point pos)
        {
            double width = 600, height = 200;
            SetValue(Canvas.LeftProperty, pos.X - width / 2);
            SetValue(Canvas.TopProperty, pos.Y - height / 2);
            SetValue(WidthProperty, width);
            SetValue(HeightProperty, height);
            Content = title;
            NewPool();
        }

        public Pool(FM_Elements fm_element, Enum.FlowStatus flowStatus)
            : base(fm_element, flowStatus)
        {
            Content = fm_element.Name;
            NewPool();
        }

        private void NewPool()
        {
            Style = (Style)Application.Current.Resources["PoolStyle"];
            ActivityType = Enum.ActivityType.Pool;
            CanEditContent = true;
            SetValue(Canvas.ZIndexProperty, -400);
        }

        public override UIElement Clone(Container parent)
        {
            var pool = new Pool(Content.ToString(), new Point(X1 + 5, Y1 + 5));
            CloneProperty(parent, pool);
            return pool;
        }
    }
}
