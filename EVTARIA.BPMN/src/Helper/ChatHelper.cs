using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Browser;
using EVTARIA.BPMN.Chat;

namespace EVTARIA.BPMN.Helper
{
    /// <summary>
    /// Whether the chat service could be reached (OnChatServiceReady).
    /// </summary>
    public class ServiceAvailableEventArgs : EventArgs
    {
        public ServiceAvailableEventArgs(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }

        public bool IsAvailable { get; private set; }
    }

    /// <summary>
    /// The client's connection to the service's chat socket (QFService listens on the port that the
    /// general setting names, ChatHelper.Port, on the host the site is served from). Each ChatMessage
    /// travels as a frame: its DataContractSerializer XML and one 0x0C byte, which the receiver strips
    /// before deserializing. After connecting, the client sends one frame with its user ID in From and
    /// an empty To, so the server knows whose socket it is; the server relays each frame to the users
    /// in To. Connecting runs in the background: OnChatServiceReady tells whether it succeeded, and
    /// both it and OnMessageReceived are raised on the socket's thread.
    /// </summary>
    public class ChatHelper
    {
        public delegate void ShowReceivedMessageHandler(object sender, ChatMessage data);

        private static readonly ChatHelper _instance = new ChatHelper();

        private readonly object _sendLock = new object();
        private Socket _socket;
        private int _userId;

        public static ChatHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>The chat socket's port (the general setting's sixth field).</summary>
        public static int Port { get; set; }

        public event EventHandler<ServiceAvailableEventArgs> OnChatServiceReady;

        public event ShowReceivedMessageHandler OnMessageReceived;

        public bool IsConnected
        {
            get { return _socket != null; }
        }

        /// <summary>Signs the user on at the chat socket of the host the site is served from.</summary>
        public void Connect(int userId)
        {
            Connect(HtmlPage.Document.DocumentUri.Host, Port, userId);
        }

        /// <summary>Connects in the background and signs the user on; OnChatServiceReady tells the outcome.</summary>
        public void Connect(string host, int port, int userId)
        {
            Disconnect();
            _userId = userId;
            new Thread(() =>
            {
                Socket socket = null;
                try
                {
                    TcpClient client = new TcpClient();
                    client.Connect(host, port);
                    socket = client.Client;
                    _socket = socket;
                    SendMessage(new ChatMessage { From = userId, To = new int[0], Text = string.Empty, SendTime = DateTime.Now });
                }
                catch (SocketException)
                {
                    if (socket != null) socket.Close();
                    _socket = null;
                    socket = null;
                }
                EventHandler<ServiceAvailableEventArgs> ready = OnChatServiceReady;
                if (ready != null)
                {
                    ready(this, new ServiceAvailableEventArgs(socket != null));
                }
                if (socket != null)
                {
                    Receive(socket);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Sends the message to the users in its To; nothing is sent while not connected.</summary>
        public void SendMessage(ChatMessage data)
        {
            Socket socket = _socket;
            if (socket == null) return;
            // Serialize already puts the closing 0x0C after the XML.
            byte[] frame = data.Serialize();
            lock (_sendLock)
            {
                try
                {
                    socket.Send(frame);
                }
                catch (SocketException)
                {
                    Disconnect();
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>Ends the user's chat connection (the program is closing).</summary>
        public void Logout(int userId)
        {
            if (_userId == userId)
            {
                Disconnect();
            }
        }

        public void Disconnect()
        {
            Socket socket = _socket;
            _socket = null;
            if (socket != null)
            {
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch (SocketException)
                {
                }
                socket.Close();
            }
        }

        private void Receive(Socket socket)
        {
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[8192];
            try
            {
                int count;
                while ((count = socket.Receive(buffer)) > 0)
                {
                    foreach (byte[] frame in ChatFrame.Split(pending, buffer, count))
                    {
                        ChatMessage message = ChatMessage.Deserialize(frame);
                        ShowReceivedMessageHandler handler = OnMessageReceived;
                        if (message != null && handler != null)
                        {
                            handler(this, message);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The socket was closed (Logout, the server went away) or sent what is no
                // ChatMessage: this connection ends.
            }
            if (_socket == socket)
            {
                _socket = null;
            }
            socket.Close();
        }
    }
}
