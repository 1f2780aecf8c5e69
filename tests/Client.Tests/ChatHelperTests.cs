using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Helper;
using Xunit;

namespace Client.Tests
{
    // ChatHelper against a chat server made of a plain TcpListener on this machine; the tests share
    // ChatHelper.Instance and so run one after the other.
    public class ChatHelperTests
    {
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        // Reads one frame: the XML up to the 0x0C that ends it.
        static ChatMessage ReadFrame(Socket socket)
        {
            List<byte> xml = new List<byte>();
            byte[] b = new byte[1];
            while (socket.Receive(b) == 1 && b[0] != 0x0C)
                xml.Add(b[0]);
            return ChatMessage.Deserialize(xml.ToArray());
        }

        [Fact]
        public void SignsOnThenSendsAndReceivesMessagesUntilLogout()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BlockingCollection<bool> ready = new BlockingCollection<bool>();
            BlockingCollection<ChatMessage> received = new BlockingCollection<ChatMessage>();
            EventHandler<ServiceAvailableEventArgs> onReady = (s, e) => ready.Add(e.IsAvailable);
            ChatHelper.ShowReceivedMessageHandler onMessage = (s, m) => received.Add(m);
            ChatHelper.Instance.OnChatServiceReady += onReady;
            ChatHelper.Instance.OnMessageReceived += onMessage;
            try
            {
                ChatHelper.Instance.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 7);
                using (Socket server = listener.AcceptSocket())
                {
                    // The first frame tells the server whose socket this is; then the panel hears that chat works.
                    ChatMessage hello = ReadFrame(server);
                    Assert.Equal(7, hello.From);
                    Assert.Empty(hello.To);
                    bool available;
                    Assert.True(ready.TryTake(out available, Wait));
                    Assert.True(available);

                    // A chat window's message goes out as one frame to the server.
                    ChatHelper.Instance.SendMessage(new ChatMessage { From = 7, To = new[] { 3, 9 }, Text = "<Paragraph FontSize=\"12\">开会</Paragraph>", SendTime = DateTime.Now, TaskID = 12, FormID = 4, BizID = 5, FormName = "请假单" });
                    ChatMessage sent = ReadFrame(server);
                    Assert.Equal(new[] { 3, 9 }, sent.To);
                    Assert.Equal("<Paragraph FontSize=\"12\">开会</Paragraph>", sent.Text);
                    Assert.Equal(12, sent.TaskID);
                    Assert.Equal("请假单", sent.FormName);

                    // What the server relays to this user comes to the panel.
                    server.Send(new ChatMessage { From = 3, To = new[] { 7 }, Text = "SendFile|a.txt|id1|3", SendTime = DateTime.Now }.Serialize());
                    ChatMessage got;
                    Assert.True(received.TryTake(out got, Wait));
                    Assert.Equal(3, got.From);
                    Assert.Equal("SendFile|a.txt|id1|3", got.Text);

                    // Logging another user out leaves the connection; this user's logout closes it.
                    ChatHelper.Instance.Logout(8);
                    Assert.True(ChatHelper.Instance.IsConnected);
                    ChatHelper.Instance.Logout(7);
                    Assert.False(ChatHelper.Instance.IsConnected);
                    server.ReceiveTimeout = 10000;
                    Assert.Equal(0, server.Receive(new byte[16]));
                }
            }
            finally
            {
                ChatHelper.Instance.OnChatServiceReady -= onReady;
                ChatHelper.Instance.OnMessageReceived -= onMessage;
                ChatHelper.Instance.Disconnect();
                listener.Stop();
            }
        }

        [Fact]
        public void NoServiceIsReportedAndMessagesAreDropped()
        {
            // A port nobody listens on: take one and close it again.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BlockingCollection<bool> ready = new BlockingCollection<bool>();
            EventHandler<ServiceAvailableEventArgs> onReady = (s, e) => ready.Add(e.IsAvailable);
            ChatHelper.Instance.OnChatServiceReady += onReady;
            try
            {
                ChatHelper.Instance.Connect("127.0.0.1", port, 7);
                bool available;
                Assert.True(ready.TryTake(out available, Wait));
                Assert.False(available);
                Assert.False(ChatHelper.Instance.IsConnected);
                ChatHelper.Instance.SendMessage(new ChatMessage { From = 7, To = new[] { 3 }, Text = "Typing..." });
            }
            finally
            {
                ChatHelper.Instance.OnChatServiceReady -= onReady;
            }
        }
    }
}
