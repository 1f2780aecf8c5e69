/*
 * Drives one file transfer between two chat users, shown as a tip, a progress bar and two link
 * buttons; both ends use this class, and isSend selects the side. The receiver accepts by picking
 * a save path and sending "ReceiveFile". The sender then answers each Accept or RequestData with
 * one chunk of at most MaxSendByte bytes, and the receiver requests the next chunk after every
 * non-final one. Receive appends each chunk and saves the bytes when called with isDone. Every
 * message text ends with Identity, and IsMeet matches incoming operations to the active transfer
 * with that identity.
 */
namespace EVTARIA.BPMN.Chat
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using EVTARIA.BPMN.Helper;
    using EVTARIA.BPMN.Resource;
    using System.Collections.Generic;

    using EVTARIA.BPMN.Define.Enum;
    using System.Linq;

    /// <summary>
    /// 发送文件
    /// </summary>
    public partial class SendFile : UserControl
    {
        /// <summary>
        /// 每次发送的最大字节数
        /// </summary>
        private const int MaxSendByte = 20480;

        /// <summary>
        /// 文件名称
        /// </summary>
        private string _fileName;

        /// <summary>
        /// 接收文件是保存保存文件的路径
        /// </summary>
        private SaveFileDialog _saveFileDlg;

        /// <summary>
        /// 是否正在接收
        /// </summary>
        private bool _isSending;

        /// <summary>
        /// 是否发送还是接收
        /// </summary>
        private bool _isSend;

        /// <summary>
        /// 文件内容,发送时为原始内容，接收时为已经接收完的内容
        /// </summary>
        private List<byte> _content;

        /// <summary>
        /// The chat window this transfer belongs to; it builds outgoing messages and supplies the
        /// other party's name for status text.
        /// </summary>
        private ChatWindow _cw;

        /// <summary>
        /// 已发送数量
        /// </summary>
        private int _sendedCount = 0;

        /// <summary>
        /// Initializes a new instance of the SendFile class
        /// 构造函数,发送和接收时都调用这个构造函数
        /// </summary>
        /// <param name="cw">聊天窗口</param>
        /// <param name="fileName">文件名称</param>
        /// <param name="identity">标识</param>
        /// <param name="content">文件原始内容</param>
        /// <param name="byteCount">文件字节数</param>
        /// <param name="isSend">是否发送</param>
        public SendFile(ChatWindow cw, string fileName, string identity, List<byte> content, int byteCount, bool isSend)
        {
            this.InitializeComponent();

            // The displayed name carries the formatted size in parentheses, and lbOk_Click relies
            // on that suffix when deriving the extension.
            this._fileName = string.Format("{0} ({1})", fileName, CommonHelper.FormatSize(byteCount));
            this.Identity = identity;
            // The progress maximum is the announced byte count, so on the receiving end progress
            // is measured against the size the sender reported.
            this.pb.Maximum = byteCount;

            this._cw = cw;
            this._content = content;

            // A transfer starts active; Done clears the flag so IsMeet ignores later messages for
            // the same identity.
            this.IsActivied = true;

            this._isSend = isSend;
            // The sender gets only a cancel link, with empty OK text; the receiver gets accept and
            // decline links.
            if (isSend)
            {
                this.lblTip.Text = string.Format(MainResource.SendFile_xaml_1, _fileName);
                this.lbOk.Content = string.Empty;
                this.lbCancel.Content = MainResource.SendFile_xaml_2;
            }
            else
            {
                this.lblTip.Text = string.Format(MainResource.SendFile_xaml_3, _fileName);
                this.lbOk.Content = MainResource.SendFile_xaml_4;
                this.lbCancel.Content = MainResource.Activity_10;
            }
        }

        public bool IsActivied { get; set; }

        public string Identity { get; set; }

        /// <summary>
        /// lbOk_Click
        /// 接收时选择保存路径并确认接收
        /// </summary>
        /// <param name="sender">HyperlinkButton</param>
        /// <param name="e">事件参数</param>
        private void lbOk_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // The extension is the text after the last '.' up to the first space, which strips the
            // size suffix; a name without '.' gets no filter.
            string[] arrExt = this._fileName.Split('.');
            if (arrExt.Length >= 2)
            {
                var ext = arrExt[arrExt.Length - 1].Split(' ');
                sfd.Filter = string.Format("{0} files|*.{0}", ext[0]);
            }

            //接收方，选择保存路径
            if (sfd.ShowDialog() == true)
            {
                // The dialog itself is kept because Receive passes it to CommonHelper.SaveFile
                // when the last chunk arrives.
                this._saveFileDlg = sfd;
                this.lblTip.Text = string.Format(MainResource.SendFile_xaml_5, this._fileName);
                this.lbOk.Visibility = Visibility.Collapsed;
                this.lbCancel.Content = MainResource.DBPathSelector_3;

                // Marks the receiver as mid-transfer, so lbCancel_Click then sends a cancel
                // instead of a reject.
                this._isSending = true;

                //发送确认
                ChatHelper.Instance.SendMessage(_cw.BuildMessage("ReceiveFile" + Identity));
            }
        }

        /// <summary>
        /// lbCancel_Click
        /// 发送或接收中取消发送，收到文件前取消发送
        /// </summary>
        /// <param name="sender">HyperlinkButton</param>
        /// <param name="e">事件参数</param>
        private void lbCancel_Click(object sender, RoutedEventArgs e)
        {
            // There are three outcomes. The sender sends "CancelSendFile", a receiver that has
            // accepted sends "CancelReceiveFile", and a receiver that has not accepted sends
            // "RejectFile". Each then ends the transfer locally.
            if (_isSend)
            {
                ChatHelper.Instance.SendMessage(_cw.BuildMessage("CancelSendFile" + Identity));
                this.Done(MainResource.SendFile_xaml_6 + this._fileName);
            }
            else if (_isSending)
            {
                ChatHelper.Instance.SendMessage(_cw.BuildMessage("CancelReceiveFile" + Identity));
                this.Done(MainResource.SendFile_xaml_7 + this._fileName);
            }
            else
            {
                ChatHelper.Instance.SendMessage(_cw.BuildMessage("RejectFile" + Identity));
                this.Done(MainResource.SendFile_xaml_8 + this._fileName);
            }
        }

        /// <summary>
        /// Ends the transfer on this side for completion, cancel and reject alike: it hides the
        /// controls, deactivates the transfer and drops the buffered content.
        /// </summary>
        private void Done(string msg)
        {
            this.lblTip.Text = msg;
            this.pb.Visibility = Visibility.Collapsed;
            this.lbOk.Visibility = Visibility.Collapsed;
            this.lbCancel.Visibility = Visibility.Collapsed;
            this.IsActivied = false;
            _content = null;
        }

        /// <summary>
        /// 是否满足当前对话
        /// </summary>
        /// <param name="identity">发送方的标识</param>
        /// <returns>满足返回true,不满足返回false</returns>
        internal bool IsMeet(string identity)
        {
            // Both checks are needed, because a finished transfer keeps its identity but must stop
            // taking messages.
            return IsActivied && identity == this.Identity;
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="operation">操作类型</param>
        /// <param name="msg">消息内容</param>
        internal void HandleMessage(FileSendOperation operation, ChatMessage msg)
        {
            switch (operation)
            {
                // Accept and RequestData both send the next chunk, so the sender moves forward
                // only after the receiver responds and keeps one chunk in flight at a time.
                case FileSendOperation.Accept:
                    this.lblTip.Text = MainResource.SendFile_xaml_9 + _fileName;
                    this.Send();
                    break;
                // Reject, CancelSend and CancelReceive each report the other party's name and end
                // the transfer.
                case FileSendOperation.Reject:
                    this.Done(string.Format(MainResource.SendFile_xaml_10, _cw.UserContactor.Name, this._fileName));
                    break;
                case FileSendOperation.CancelSend:
                    this.Done(string.Format(MainResource.SendFile_xaml_11, _cw.UserContactor.Name, this._fileName));
                    break;
                case FileSendOperation.CancelReceive:
                    this.Done(string.Format(MainResource.SendFile_xaml_12, _cw.UserContactor.Name, this._fileName));
                    break;
                case FileSendOperation.SendDone:
                    this.Receive(msg, true);
                    break;
                case FileSendOperation.Sending:
                    this.Receive(msg, false);
                    break;
                case FileSendOperation.RequestData:
                    this.Send();
                    break;
                default:
                    break;
            }
        }

        private void Send()
        {
            int originalCount = _content.Count;
            ChatMessage message = _cw.BuildMessage("SendingFile" + this.Identity);

            // A chunk is non-final only if bytes remain after it. With 50000 bytes, two calls send
            // bytes 0–20479 and 20480–40959. The third call finds 50000 > 61440 false and sends
            // the last 9040 bytes as final. A file of exactly 20480 bytes, or an empty one, goes
            // out as a single final message.
            if (originalCount > MaxSendByte + _sendedCount)
            {
                message.Blob = _content.Skip(_sendedCount).Take(MaxSendByte).ToArray();
                ChatHelper.Instance.SendMessage(message);
                _sendedCount += MaxSendByte;
                this.pb.Value += MaxSendByte;
            }
            else
            {
                message.Blob = _content.Skip(_sendedCount).ToArray();
                // The final chunk reuses the message with a different text, which separates it
                // from the intermediate "SendingFile" chunks.
                message.Text = "SendingFileDone" + this.Identity;
                ChatHelper.Instance.SendMessage(message);
                this.pb.Value = this.pb.Maximum;
                this.Done(string.Format(MainResource.SendFile_xaml_13, this._fileName));
            }
        }

        private void Receive(ChatMessage data, bool isDone)
        {
            // The first chunk starts a buffer when none was passed in, and later chunks append in
            // arrival order; this matches the send order because the sender waits for each
            // request.
            if (_content == null)
            {
                _content = new List<byte>(data.Blob);
            }
            else
            {
                _content.AddRange(data.Blob);
            }

            // Progress updates only while the received count stays within the announced size, so a
            // larger payload cannot push Value past Maximum.
            if (_content.Count <= this.pb.Maximum)
            {
                this.pb.Value = _content.Count;
            }

            if (isDone)
            {
                // Saves through the dialog chosen in lbOk_Click.
                CommonHelper.SaveFile(this._saveFileDlg, _content.ToArray());
                this.pb.Value = this.pb.Maximum;
                this.Done(string.Format(MainResource.SendFile_xaml_14, this._fileName));
            }
            else
            {
                //接收端，请求数据
                ChatHelper.Instance.SendMessage(_cw.BuildMessage("RequestData" + this.Identity));
            }
        }
    }
}
