using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVTARIA.IM.Tip
{
    /// <summary>
    /// A notice of new tasks and notices shown at the bottom right of the screen. It slides from
    /// StartPoint to EndPoint; its links carry the index of the main window's tab to open in Tag
    /// (2 tasks, 4 notices).
    /// </summary>
    public class MessageForm : Form
    {
        private const int TaskTab = 2;
        private const int NoticeTab = 4;
        private const int Step = 5;

        /// <summary>A link of the notice was clicked; sender is the LinkLabel.</summary>
        public event LinkLableCliked OnLinkLableCliked;
        /// <summary>The notice was closed, so the ones above it must move down.</summary>
        public event EventHandler OnResetLocation;

        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }

        private readonly Timer _moveTimer = new Timer { Interval = 10 };
        private readonly FlowLayoutPanel _links;

        private MessageForm(string userName)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.AliceBlue;
            Size = new Size(240, 110);

            Label title = new Label { Text = "消息提醒", Dock = DockStyle.Top, Height = 22, BackColor = Color.SteelBlue, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft };
            Label close = new Label { Text = "×", Dock = DockStyle.Right, Width = 22, Cursor = Cursors.Hand, TextAlign = ContentAlignment.MiddleCenter };
            close.Click += (s, e) => Close();
            title.Controls.Add(close);
            _links = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            _links.Controls.Add(new Label { Text = string.Format("{0}，您好！", userName), AutoSize = true });
            Controls.Add(_links);
            Controls.Add(title);

            _moveTimer.Tick += MoveTimer_Tick;
        }

        /// <summary>The summary shown when the main window loads: the totals.</summary>
        public MessageForm(string userName, int taskCount, int newsCount)
            : this(userName)
        {
            AddLink(string.Format("您有 {0} 条待办任务", taskCount), TaskTab);
            AddLink(string.Format("您有 {0} 条新闻公告", newsCount), NoticeTab);
        }

        /// <summary>
        /// What is new since the last refresh: tip 0 tasks, 1 notices, 2 both; the counts are the
        /// increases.
        /// </summary>
        public MessageForm(string userName, int tip, int taskCount, int newsCount)
            : this(userName)
        {
            if (tip != 1)
                AddLink(string.Format("您有 {0} 条新的待办任务", taskCount), TaskTab);
            if (tip != 0)
                AddLink(string.Format("您有 {0} 条新的新闻公告", newsCount), NoticeTab);
        }

        private void AddLink(string text, int tab)
        {
            LinkLabel link = new LinkLabel { Text = text, Tag = tab, AutoSize = true };
            link.LinkClicked += (s, e) =>
            {
                if (OnLinkLableCliked != null)
                    OnLinkLableCliked(s, e);
            };
            _links.Controls.Add(link);
        }

        /// <summary>Moves the notice from where it stands to EndPoint.</summary>
        public void ResetLocation()
        {
            _moveTimer.Start();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Location = StartPoint;
            ResetLocation();
        }

        private void MoveTimer_Tick(object sender, EventArgs e)
        {
            int dy = EndPoint.Y - Location.Y;
            if (Math.Abs(dy) <= Step)
            {
                _moveTimer.Stop();
                Location = EndPoint;
            }
            else
            {
                Location = new Point(EndPoint.X, Location.Y + Math.Sign(dy) * Step);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _moveTimer.Stop();
            base.OnFormClosed(e);
            if (OnResetLocation != null)
                OnResetLocation(this, EventArgs.Empty);
        }
    }
}
