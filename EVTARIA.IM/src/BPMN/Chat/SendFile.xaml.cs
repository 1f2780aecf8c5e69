/*
 * One offer object runs on each side. The sender holds the whole file in _content and slices it;
 * the receiver appends each part and writes the file when the last one arrives. IsMeet lets a
 * caller find the offer a message belongs to, and HandleMessage then acts on it: Accept and each
 * RequestData produce one Send, and each Sending part makes the receiver ask for the next. The
 * progress bar counts bytes against the announced size, and Done ends the offer on either side and
 * drops the bytes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.IM.UtilClass;
using Microsoft.Win32;

namespace EVTARIA.BPMN.Chat
{
    /// <summary>
    /// 发送文件: one file offered in a chat, on the sender's and on the receiver's side. The
    /// receiver accepts ("ReceiveFile"), the sender then sends the file in parts of at most
    /// 20,480 bytes ("SendingFile", the last "SendingFileDone"), the next one each time the
    /// receiver asks for it ("RequestData"). Each message carries the offer's identity after its
    /// command.
    /// </summary>
    public partial class SendFile : UserControl
    {
        private const int MaxSendByte = 20480;

        private readonly string _fileName;
        private readonly ChatWindow _cw;
        private readonly bool _isSend;
        /// <summary>
        /// For the sender, this is the whole file; for the receiver, it is the bytes received so
        /// far, or null until the first part if none were given; it is null again after Done.
        /// </summary>
        private List<byte> _content;
        private string _savePath;
        /// <summary>
        /// Receiver only: set once the user accepts, so that Cancel then cancels the transfer
        /// instead of rejecting the offer.
        /// </summary>
        private bool _isSending;
        /// <summary>
        /// The sender's offset of the next part; it grows by MaxSendByte with each full part.
        /// </summary>
        private int _sendedCount;

        public SendFile(ChatWindow cw, string fileName, string identity, List<byte> content, int byteCount, bool isSend)
        {
            InitializeComponent();

            // The size is appended for display, so 1,536 bytes gives "name (1.5 KB)"; lbOk_Click
            // cuts it off again for the save dialog.
            _fileName = string.Format("{0} ({1})", fileName, FormatSize(byteCount));
            Identity = identity;
            // Progress is counted in bytes, so the bar's Value is a byte count on both sides.
            pb.Maximum = byteCount;
            _cw = cw;
            _content = content;
            IsActivied = true;
            _isSend = isSend;
            if (isSend)
            {
                lblTip.Text = string.Format("等待对方接收文件：{0}", _fileName);
                lbOk.Visibility = Visibility.Collapsed;
                lbCancel.Content = "取消发送";
            }
            else
            {
                lblTip.Text = string.Format("对方发送文件：{0}", _fileName);
                lbOk.Content = "接收";
                lbCancel.Content = "拒绝";
            }
        }

        public bool IsActivied { get; set; }

        public string Identity { get; set; }

        private static string FormatSize(int bytes)
        {
            // 1023 stays "1023 B"; the "0.#" format keeps at most one decimal and drops a zero
            // one, so 1,048,576 gives "1 MB".
            if (bytes < 1024)
                return bytes + " B";
            if (bytes < 1024 * 1024)
                return (bytes / 1024.0).ToString("0.#") + " KB";
            return (bytes / 1024.0 / 1024.0).ToString("0.#") + " MB";
        }

        private void lbOk_Click(object sender, RoutedEventArgs e)
        {
            // LastIndexOf finds the suffix added in the constructor, so a name that itself
            // contains " (" keeps that part.
            SaveFileDialog sfd = new SaveFileDialog { FileName = _fileName.Substring(0, _fileName.LastIndexOf(" (")) };
            // ShowDialog returns false or null when the dialog is cancelled; the offer then stays
            // open and can still be accepted or rejected.
            if (sfd.ShowDialog() == true)
            {
                _savePath = sfd.FileName;
                lblTip.Text = string.Format("正在接收文件：{0}", _fileName);
                lbOk.Visibility = Visibility.Collapsed;
                lbCancel.Content = "取消";
                _isSending = true;
                // Tells the sender to start; the sender's HandleMessage sees Accept and sends the
                // first part.
                IMHelper.Instance.SendMessage(_cw.BuildMessage("ReceiveFile" + Identity));
            }
        }

        private void lbCancel_Click(object sender, RoutedEventArgs e)
        {
            // The three branches send different commands, so the other side can show whether the
            // send was cancelled, the receive was cancelled or the offer was rejected.
            if (_isSend)
            {
                IMHelper.Instance.SendMessage(_cw.BuildMessage("CancelSendFile" + Identity));
                Done("您取消了发送文件：" + _fileName);
            }
            else if (_isSending)
            {
                IMHelper.Instance.SendMessage(_cw.BuildMessage("CancelReceiveFile" + Identity));
                Done("您取消了接收文件：" + _fileName);
            }
            else
            {
                IMHelper.Instance.SendMessage(_cw.BuildMessage("RejectFile" + Identity));
                Done("您拒绝了接收文件：" + _fileName);
            }
        }

        private void Done(string msg)
        {
            lblTip.Text = msg;
            pb.Visibility = Visibility.Collapsed;
            lbOk.Visibility = Visibility.Collapsed;
            lbCancel.Visibility = Visibility.Collapsed;
            // Late messages for this offer no longer find it.
            IsActivied = false;
            _content = null;
        }

        internal bool IsMeet(string identity)
        {
            return IsActivied && identity == Identity;
        }

        internal void HandleMessage(FileSendOperation operation, ChatMessage msg)
        {
            switch (operation)
            {
                case FileSendOperation.Accept:
                    lblTip.Text = "正在发送文件：" + _fileName;
                    Send();
                    break;
                case FileSendOperation.Reject:
                    Done(string.Format("{0} 拒绝了接收文件：{1}", _cw.UserContactor.Name, _fileName));
                    break;
                case FileSendOperation.CancelSend:
                    Done(string.Format("{0} 取消了发送文件：{1}", _cw.UserContactor.Name, _fileName));
                    break;
                case FileSendOperation.CancelReceive:
                    Done(string.Format("{0} 取消了接收文件：{1}", _cw.UserContactor.Name, _fileName));
                    break;
                case FileSendOperation.SendDone:
                    Receive(msg, true);
                    break;
                case FileSendOperation.Sending:
                    Receive(msg, false);
                    break;
                case FileSendOperation.RequestData:
                    Send();
                    break;
            }
        }

        private void Send()
        {
            ChatMessage message = _cw.BuildMessage("SendingFile" + Identity);
            // The test is strictly greater, so a full part goes only when bytes remain after it.
            // With 50,000 bytes the parts are 20,480, then 20,480, then a final 9,040 tagged as
            // done. A file of exactly 20,480 bytes, or an empty one, goes as a single final part.
            if (_content.Count > MaxSendByte + _sendedCount)
            {
                message.Blob = _content.Skip(_sendedCount).Take(MaxSendByte).ToArray();
                IMHelper.Instance.SendMessage(message);
                _sendedCount += MaxSendByte;
                pb.Value += MaxSendByte;
            }
            else
            {
                message.Blob = _content.Skip(_sendedCount).ToArray();
                // The same message carries the last bytes, retagged so that the receiver saves and
                // finishes instead of asking for more.
                message.Text = "SendingFileDone" + Identity;
                IMHelper.Instance.SendMessage(message);
                pb.Value = pb.Maximum;
                Done("文件发送完成：" + _fileName);
            }
        }

        private void Receive(ChatMessage data, bool isDone)
        {
            if (_content == null)
                _content = new List<byte>(data.Blob);
            else
                _content.AddRange(data.Blob);

            // The bar follows the bytes received only while they stay within the announced size.
            if (_content.Count <= pb.Maximum)
                pb.Value = _content.Count;

            if (isDone)
            {
                // The whole file is written at once to the path chosen in lbOk_Click.
                CommonHelper.SaveFile(_savePath, _content.ToArray());
                pb.Value = pb.Maximum;
                Done("文件接收完成：" + _savePath);
            }
            else
            {
                // Asking for each next part keeps one part in flight at a time; the sender answers
                // RequestData with Send.
                IMHelper.Instance.SendMessage(_cw.BuildMessage("RequestData" + Identity));
            }
        }
    }
}
