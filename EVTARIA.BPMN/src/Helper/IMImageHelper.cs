using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Define.Enum;

namespace EVTARIA.BPMN.Helper
{
    /// <summary>
    /// A picture sent in a chat and its Image in the chat window. The sender sends it in parts of
    /// at most 20,480 bytes ("SendingImage", the last "SendingImageDone"), the next one each time
    /// the receiver asks for it ("RequestImageData"); the identity follows each command. The
    /// receiver shows a placeholder until the last part has come.
    /// </summary>
    public class IMImageHelper
    {
        private const int MaxSendByte = 20480;

        private readonly ChatWindow _cw;
        private readonly bool _isSend;
        private List<byte> _content;
        private int _sendedCount;
        private bool _isActivied = true;

        public IMImageHelper(ChatWindow cw, bool isSend, string identity, List<byte> content)
        {
            _cw = cw;
            _isSend = isSend;
            Identity = identity;
            _content = content;
            Image = new Image
            {
                Stretch = Stretch.None,
                Source = isSend ? (ImageSource)CommonHelper.LoadImg(content.ToArray())
                    : new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Chat/getimg.png", UriKind.Relative))
            };
        }

        public string Identity { get; private set; }

        public Image Image { get; private set; }

        public bool IsMeet(string identity)
        {
            return _isActivied && identity == Identity;
        }

        /// <summary>Sends the next part of the picture.</summary>
        public void Send()
        {
            ChatMessage message = _cw.BuildMessage("SendingImage" + Identity);
            message.Blob = _content.Skip(_sendedCount).Take(MaxSendByte).ToArray();
            _sendedCount += message.Blob.Length;
            if (_sendedCount >= _content.Count)
            {
                message.Text = "SendingImageDone" + Identity;
                _isActivied = false;
                _content = null;
            }
            ChatHelper.Instance.SendMessage(message);
        }

        public void HandleMessage(FileSendOperation operation, ChatMessage data)
        {
            switch (operation)
            {
                case FileSendOperation.RequestData:
                    if (_isSend)
                        Send();
                    break;
                case FileSendOperation.Sending:
                case FileSendOperation.SendDone:
                    if (_content == null)
                        _content = new List<byte>();
                    _content.AddRange(data.Blob);
                    if (operation == FileSendOperation.SendDone)
                    {
                        Image.Source = CommonHelper.LoadImg(_content.ToArray());
                        _isActivied = false;
                        _content = null;
                    }
                    else
                    {
                        ChatHelper.Instance.SendMessage(_cw.BuildMessage("RequestImageData" + Identity));
                    }
                    break;
            }
        }
    }
}
