/*
 * A flat text button that paints itself: entering and leaving with the mouse flips a hover flag
 * and invalidates, and each paint fills the background by that flag and centres Text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVTARIA.IM.ScreenCapture
{
    /// <summary>
    /// A flat 20-pixel-high button of the capture tool bar; ToolButtonDesigner outlines it and
    /// keeps it from being resized in the designer.
    /// </summary>
    [Designer(typeof(ToolButtonDesigner))]
    public class ToolButton : Control
    {
        /// <summary>
        /// True between mouse enter and mouse leave; it chooses the colour OnPaint clears to.
        /// </summary>
        private bool _hover;

        public ToolButton()
        {
            // UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, and the double
            // buffer keeps the full clear-and-redraw from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Size = new Size(48, 20);
            Cursor = Cursors.Hand;
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(_hover ? Color.LightSteelBlue : Color.WhiteSmoke);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}
