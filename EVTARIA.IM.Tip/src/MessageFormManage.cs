/*
 * Stacks notification forms upward from the bottom-right corner of a screen's working area and
 * restacks them when one leaves. A static Instance holds the list in display order. Adding a form
 * subscribes to its OnResetLocation event, derives its start and end points from the last form in
 * the list, then shows it. When a form raises that event, it is dropped from the list. Every form
 * after it gets its end point lowered and is asked to ResetLocation, in list order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace EVTARIA.IM.Tip
{
    public class MessageFormManage
    {
        private List<MessageForm> _msgPresebtionFormList = new List<MessageForm>();
        /// <summary>
        /// Placement always uses the first entry of Screen.AllScreens, whatever screen a form would
        /// otherwise open on.
        /// </summary>
        private Screen currentScreen = Screen.AllScreens[0];
        public MessageFormManage()
        {
        }
        private static object _locker = new object();
        private static MessageFormManage _instance = new MessageFormManage();
        public static MessageFormManage Instance
        {
            get {
                return _instance;
            }
        }

        private static object _addLocker = new object();
        public void AddMessageForm(MessageForm msgTip)
        {
            lock (_addLocker)
            {
                // This subscription is how a form later triggers its own removal and the
                // restacking of the forms above it.
                msgTip.OnResetLocation += new EventHandler(RemoveMessageForm);
                SetMsrPresebtionFormSEPoint(msgTip);
                _msgPresebtionFormList.Add(msgTip);
                msgTip.Show();
            }
        }

        private void SetMsrPresebtionFormSEPoint(MessageForm msgTip)
        {
            // Example: working area 1920x1040 and a 300x100 form give start (1620,1040), at the
            // bottom edge, and end (1620,940).
            if (_msgPresebtionFormList.Count == 0)
            {
                Point pStart = new Point();
                pStart.X = currentScreen.WorkingArea.Width - msgTip.Width;
                pStart.Y = currentScreen.WorkingArea.Height;
                msgTip.StartPoint = pStart;
                msgTip.Location = msgTip.StartPoint;
                Point pEnd = new Point();
                pEnd.X = msgTip.StartPoint.X;
                pEnd.Y = msgTip.StartPoint.Y - msgTip.Height;
                msgTip.EndPoint = pEnd;
            }
            else
            {
                // Continuing that example, the next 300x100 form starts at (1620,940) and ends at
                // (1620,840), so forms stack upward.
                MessageForm msgTipLast = _msgPresebtionFormList[_msgPresebtionFormList.Count - 1] as MessageForm;

                msgTip.StartPoint = msgTipLast.EndPoint;

                msgTip.Location = msgTip.StartPoint;
                Point pEnd = new Point();
                pEnd.X = msgTip.StartPoint.X;
                pEnd.Y = msgTip.StartPoint.Y - msgTip.Height;
                msgTip.EndPoint = pEnd;
            }
        }

        private static object _moveLocker = new object();
        private void RemoveMessageForm(object sender, EventArgs e)
        {
            lock (_moveLocker)
            {
                MessageForm msgTip = sender as MessageForm;
                int msgTipIndex = _msgPresebtionFormList.IndexOf(msgTip);
                // The last form has no forms above it, so removing it needs no restacking.
                if (_msgPresebtionFormList.IndexOf(msgTip) == _msgPresebtionFormList.Count - 1)
                {
                    _msgPresebtionFormList.Remove(msgTip);
                }
                else
                {
                    List<MessageForm> resetMsgTipList = new List<MessageForm>();
                    foreach (MessageForm msgTipTemp in _msgPresebtionFormList)
                    {
                        int msgTempIndex = _msgPresebtionFormList.IndexOf(msgTipTemp);
                        // Only forms added after the closed one sit above it, so only they move
                        // down.
                        if (msgTempIndex > msgTipIndex)
                        {
                            Point pEnd = new Point();
                            pEnd.X = msgTipTemp.Location.X;
                            // Each notice above the closed one ends one own height below its end point.
                            // This matches the gap only when the notices share the same height.
                            pEnd.Y = msgTipTemp.EndPoint.Y + msgTipTemp.Height;
                            msgTipTemp.EndPoint = pEnd;
                            resetMsgTipList.Add(msgTipTemp);
                        }
                    }
                    // Removal comes after the index comparisons, which must use positions that
                    // still include the closed form.
                    _msgPresebtionFormList.Remove(msgTip);
                    foreach (MessageForm msgTipTemp in resetMsgTipList)
                    {
                        // Each moved form gets ResetLocation in list order, with a 10 ms block of
                        // the calling thread between calls.
                        msgTipTemp.ResetLocation();
                        Thread.Sleep(10);
                    }
                }
            }
        }

    }
}
