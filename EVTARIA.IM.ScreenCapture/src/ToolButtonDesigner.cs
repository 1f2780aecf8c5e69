/*
 * Design-time support for a control that draws a dotted outline over it and stops the designer
 * from resizing it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace EVTARIA.IM.ScreenCapture
{
    public class ToolButtonDesigner : ControlDesigner
    {
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            var pen1 = new Pen(Color.SteelBlue, 1f);
            pen1.DashStyle = DashStyle.Dot;
            // Height is fixed at 20, not the control's height; width is the clip rectangle's minus
            // one, so the right edge stays inside.
            pe.Graphics.DrawRectangle(pen1, 0, 0, pe.ClipRectangle.Width - 1, 20);
            pen1.Dispose();
            base.OnPaintAdornments(pe);
        }

        public override SelectionRules SelectionRules
            => base.SelectionRules & ~SelectionRules.AllSizeable;
    }
}
