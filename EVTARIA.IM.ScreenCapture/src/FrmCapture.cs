using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTARIA.IM.ScreenCapture
{
    /// <summary>
    /// Covers the primary screen with a still picture of it; the user drags out a rectangle and
    /// accepts it (the OK button, a double-click or Enter): the part chosen is put on the
    /// clipboard and the dialog answers OK. Cancel, Escape or the right button end it with Cancel.
    /// </summary>
    public class FrmCapture : Form
    {
        private readonly Bitmap _screen;
        private Point _start;
        private Rectangle _selection;
        private bool _dragging;
        private readonly Panel _toolBar;

        public FrmCapture()
        {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            _screen = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(_screen))
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = bounds;
            TopMost = true;
            ShowInTaskbar = false;
            KeyPreview = true;
            Cursor = Cursors.Cross;
            DoubleBuffered = true;

            ToolButton ok = new ToolButton { Text = "完成", Location = new Point(2, 2) };
            ok.Click += (s, e) => Accept();
            ToolButton cancel = new ToolButton { Text = "取消", Location = new Point(52, 2) };
            cancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
            _toolBar = new Panel { Size = new Size(102, 24), BackColor = Color.SteelBlue, Visible = false };
            _toolBar.Controls.Add(ok);
            _toolBar.Controls.Add(cancel);
            Controls.Add(_toolBar);
        }

        /// <summary>The part of the screen chosen, in screen pixels.</summary>
        private Rectangle Selection
        {
            get { return _selection; }
            set
            {
                _selection = value;
                _toolBar.Location = new Point(Math.Max(0, value.Right - _toolBar.Width),
                    Math.Min(Height - _toolBar.Height, value.Bottom + 2));
                _toolBar.Visible = value.Width > 0 && value.Height > 0;
                Invalidate();
            }
        }

        /// <summary>Puts the chosen part on the clipboard and closes with OK.</summary>
        private void Accept()
        {
            if (_selection.Width <= 0 || _selection.Height <= 0)
                return;
            // Not disposed: the clipboard holds it. Mono's X11 clipboard offers other programs text
            // only, so under Mono the picture stays within this process.
            Clipboard.SetImage(_screen.Clone(_selection, _screen.PixelFormat));
            DialogResult = DialogResult.OK;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
                DialogResult = DialogResult.Cancel;
            else if (e.Button == MouseButtons.Left && e.Clicks == 2 && _selection.Contains(e.Location))
                Accept();
            else if (e.Button == MouseButtons.Left && !_selection.Contains(e.Location))   // a press inside waits for the double-click
            {
                _dragging = true;
                _start = e.Location;
                Selection = Rectangle.Empty;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
                Selection = Rectangle.FromLTRB(Math.Min(_start.X, e.X), Math.Min(_start.Y, e.Y),
                    Math.Max(_start.X, e.X), Math.Max(_start.Y, e.Y));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
            else if (e.KeyCode == Keys.Enter)
                Accept();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(_screen, 0, 0);
            using (Brush shade = new SolidBrush(Color.FromArgb(100, Color.Black)))
            using (Region outside = new Region(ClientRectangle))
            {
                outside.Exclude(_selection);
                e.Graphics.FillRegion(shade, outside);
            }
            if (_selection.Width > 0 && _selection.Height > 0)
                e.Graphics.DrawRectangle(Pens.DeepSkyBlue, _selection.X, _selection.Y, _selection.Width - 1, _selection.Height - 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _screen.Dispose();
            base.Dispose(disposing);
        }
    }
}
