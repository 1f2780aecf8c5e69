using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Web.Contract;

namespace EVTARIA.IM.UtilClass
{
    /// <summary>
    /// The client's two connections to the service (QFService): the IMService proxy over net.tcp,
    /// one port below the chat port, and the chat socket. On the socket each ChatMessage travels
    /// as a frame: its DataContractSerializer XML and one 0x0C byte. After connecting, the client
    /// sends one frame with its user ID in From and nobody in To, so the server knows whose the
    /// socket is; the server relays every frame to the users in To.
    /// </summary>
    public class IMHelper
    {
        public delegate void ShowReceivedMessageHandler(object sender, ChatMessage data);

        /// <summary>A frame arrived; raised on the socket's reading thread.</summary>
        public event ShowReceivedMessageHandler OnMessageReceived;

        private static readonly IMHelper _instance = new IMHelper();

        public static IMHelper Instance
        {
            get { return _instance; }
        }

        private readonly object _sendLock = new object();
        private ChannelFactory<IIMService> _factory;
        private string _host;
        private int _port;
        private Socket _socket;

        public IIMService IMService { get; private set; }

        /// <summary>(Re)creates the IMService proxy for InstanceManager.IMServer.</summary>
        public void CreateProxy()
        {
            CreateProxy(InstanceManager.IMServer);
        }

        /// <summary>(Re)creates the IMService proxy for a chat server given as net.tcp://host:port.</summary>
        public void CreateProxy(string server)
        {
            Uri uri = new Uri(server);
            _host = uri.Host;
            _port = uri.Port;
            if (_factory != null)
            {
                _factory.Abort();
            }
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None)
            {
                ReceiveTimeout = TimeSpan.FromMinutes(30),
                MaxReceivedMessageSize = int.MaxValue
            };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            _factory = new ChannelFactory<IIMService>(binding,
                new EndpointAddress(string.Format("net.tcp://{0}:{1}/IMService", _host, _port - 1)));
            IMService = _factory.CreateChannel();
        }

        /// <summary>Opens the chat socket of the server the proxy was made for and signs the user on.</summary>
        public void Connect(int userId)
        {
            Disconnect();
            TcpClient client = new TcpClient();
            client.Connect(_host, _port);
            _socket = client.Client;
            SendMessage(new ChatMessage { From = userId, To = new int[0], Text = string.Empty, SendTime = DateTime.Now });
            new Thread(Receive) { IsBackground = true }.Start(_socket);
        }

        public void SendMessage(ChatMessage data)
        {
            // Serialize already puts the closing 0x0C after the XML.
            byte[] frame = data.Serialize();
            lock (_sendLock)
            {
                _socket.Send(frame);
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

        private void Receive(object state)
        {
            Socket socket = (Socket)state;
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
                // The socket was closed (Disconnect, the server went away) or sent what is no
                // ChatMessage: this connection ends.
            }
            socket.Close();
        }
    }
}
