/*
 * A note element for the diagram canvas. It is built either at a point, as a 180x60 box, or from a
 * stored element record. Both paths then apply the comment style, type and editability through
 * NewComment. Drawing a line from a note to an Activity or GroupBox also adds a dash line between
 * them. Its text edit box is placed inside the note's bounds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define.Controls
{
    public class Comment : ActivityBase
    {
        public Comment(Point pos, string content)
        {
            double w = 180;
            double h = 60;
            // Subtracting half the size centres the box on pos; for example, pos (300,200) puts
            // the top-left corner at (210,170).
            SetValue(Canvas.LeftProperty, pos.X - w / 2);
            SetValue(Canvas.TopProperty, pos.Y - h / 2);
            SetValue(Canvas.WidthProperty, w);
            SetValue(Canvas.HeightProperty, h); 

            Content = content;

            NewComment();
        }
        

        void NewComment()
        {
            // Throws if the application resources have no entry named CommentStyle.
            Style = (Style)Application.Current.Resources["CommentStyle"];
            ActivityType = Enum.ActivityType.Comment;
            CanEditContent = true;
        }
        
        public Comment(FM_Elements fm_element, Enum.FlowStatus flowStatus)
            : base(fm_element, flowStatus)
        {
            // For stored notes, the text shown is the record's Name.
            Content = fm_element.Name;
            NewComment();
        }

        protected override void CreateLine(Point p)
        {
            base.CreateLine(p);
            // Only an Activity or GroupBox under p gets a dash line; any other element, or none,
            // adds nothing beyond the base line.
            Element e = GetActivityControlByPosition(p, typeof(ActivityBase));
            if (e is Activity || e is GroupBox)
            {
                // The target is passed first and this note second.
                ControlParent.CreateDashLine((ActivityBase)e, this);
            }
        }

        protected override void SizeAndPosEditBox(TextBox tb)
        {
            // Insets the box 2 units left, right and bottom and 20 units from the top; a 180x60
            // note gets a 176x38 box.
            tb.SetValue(Canvas.LeftProperty, X1 + 2);
            tb.SetValue(Canvas.TopProperty, Y1 + 20);
            tb.SetValue(WidthProperty, Width - 4);
            tb.SetValue(HeightProperty, Height - 22);
        }

        /// <summary>
        /// 克隆对象
        /// </summary>
        public override UIElement Clone(Container parent)
        {
            Comment cmt = new Comment(new Point((double)(X1 + 5), (double)(Y1 + 5)), this.Content.ToString());
            // CloneProperty copies the remaining shared properties into the new note for the given
            // parent.
            CloneProperty(parent, cmt);
            return cmt;
        }  
    }
}
