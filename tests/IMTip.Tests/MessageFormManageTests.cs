/*
 * Drives the IM tip windows and the screen-capture form on the test thread, pumping Windows Forms
 * messages with Application.DoEvents while windows move to their places. Tips are handed to the
 * shared MessageFormManage.Instance, which stacks them upward from the bottom right of the first
 * screen's working area. The tests check the final positions against multiples of a tip's height.
 * Protected or private handlers are called by reflection to stand for clicks and mouse moves.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVTARIA.IM.ScreenCapture;
using EVTARIA.IM.Tip;
using Xunit;

namespace IMTip.Tests
{
    // Run under Xvfb (test.sh). The tips go through MessageFormManage.Instance as the IM main
    // window hands them on; the screen capture (EVTARIA.IM.ScreenCapture) is here too, its forms on the same thread.
    public class MessageFormManageTests
    {
        /// <summary>
        /// Pumps messages until the condition holds or 10 seconds pass, so timers and moving
        /// windows advance on this thread, then asserts the condition.
        /// </summary>
        static void WaitUntil(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 10000)
                Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// A tip has finished moving when its location equals the EndPoint it was sent to.
        /// </summary>
        static bool Arrived(MessageForm f) => f.Location == f.EndPoint;

        [Fact]
        public void TipsStackAndMoveDownWhenOneCloses()
        {
            Screen screen = Screen.AllScreens[0];
            MessageForm[] tips =
            {
                new MessageForm("张三", 3, 5),
                new MessageForm("张三", 0, 1, 0),
                new MessageForm("张三", 2, 1, 2),
            };
            foreach (MessageForm tip in tips)
                MessageFormManage.Instance.AddMessageForm(tip);
            WaitUntil(() => tips.All(Arrived));

            // Slots count up from the bottom of the working area: the first tip sits at bottom -
            // h, the second at bottom - 2h, the third at bottom - 3h, and all are flush with the
            // right edge.
            int h = tips[0].Height, bottom = screen.WorkingArea.Height;
            Assert.Equal(screen.WorkingArea.Width - tips[0].Width, tips[2].Location.X);
            Assert.Equal(new[] { bottom - h, bottom - 2 * h, bottom - 3 * h }, tips.Select(t => t.Location.Y));

            // Closing the middle tip moves the one above it down into its slot, from bottom - 3h
            // to bottom - 2h, while the lowest tip does not move.
            tips[1].Close();
            WaitUntil(() => Arrived(tips[2]));
            Assert.Equal(bottom - 2 * h, tips[2].Location.Y);
            Assert.Equal(bottom - h, tips[0].Location.Y);

            // A new tip goes on top of the two that are left.
            MessageForm next = new MessageForm("张三", 1, 0, 1);
            MessageFormManage.Instance.AddMessageForm(next);
            WaitUntil(() => Arrived(next));
            Assert.Equal(bottom - 3 * h, next.Location.Y);

            // A tip closed while the one above it still slides up: that one too ends on the stack.
            MessageForm late = new MessageForm("张三", 1, 0, 1);
            MessageFormManage.Instance.AddMessageForm(late);
            // tips[2] closes while late is still moving. next drops to the second slot, and late,
            // once it arrives, takes the third slot instead of the place it was first sent to.
            tips[2].Close();
            WaitUntil(() => Arrived(late) && Arrived(next));
            Assert.Equal(new[] { bottom - 2 * h, bottom - 3 * h }, new[] { next.Location.Y, late.Location.Y });

            late.Close();
            next.Close();
            tips[0].Close();
        }

        [Fact]
        public void ClickingALinkRaisesTheEventWithTheTabOfTheLink()
        {
            MessageForm tip = new MessageForm("张三", 1, 0, 2);
            object clicked = null;
            // The handler receives the LinkLabel itself as its sender.
            tip.OnLinkLableCliked += (s, e) => clicked = s;
            MessageFormManage.Instance.AddMessageForm(tip);
            Application.DoEvents();

            LinkLabel link = AllControls(tip).OfType<LinkLabel>().Single();
            // OnLinkClicked is protected, so reflection calls it to raise the same event that a
            // click on the first link raises.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

            Assert.Same(link, clicked);
            // MainForm switches to tabMain's item named by Tag: 4 is the notices tab.
            Assert.Equal(4, Convert.ToInt32(((LinkLabel)clicked).Tag));
            tip.Close();
        }

        [Fact]
        public void DoubleClickInsideTheSelectionAcceptsIt()
        {
            // The using block disposes the capture form even when an assertion fails.
            using (var capture = new FrmCapture())
            {
                capture.Show();
                // Each string names a mouse handler followed by clicks, x and y. The sequence
                // drags from (10,10) to (60,40) to make a selection, clicks inside it at (30,20),
                // then double-clicks (clicks 2) at the same point.
                foreach (string e in new[] { "OnMouseDown 1 10 10", "OnMouseMove 0 60 40", "OnMouseUp 1 60 40", "OnMouseDown 1 30 20", "OnMouseUp 1 30 20", "OnMouseDown 2 30 20" })
                {
                    int[] a = e.Split(' ').Skip(1).Select(int.Parse).ToArray();
                    // Every event is sent with the left button and a wheel delta of 0.
                    typeof(FrmCapture).GetMethod(e.Split(' ')[0], BindingFlags.NonPublic | BindingFlags.Instance).Invoke(capture, new object[] { new MouseEventArgs(MouseButtons.Left, a[0], a[1], a[2], 0) });
                }
                // The double click inside the selected rectangle closes the form with OK.
                Assert.Equal(DialogResult.OK, capture.DialogResult);
            }
        }

        /// <summary>
        /// Lists every descendant control depth-first, each before its children, so a link nested
        /// in a panel is found too.
        /// </summary>
        static Control[] AllControls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x))).ToArray();
    }
}
