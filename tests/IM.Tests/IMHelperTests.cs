using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.IM.UtilClass;
using Xunit;

namespace IM.Tests
{
    // IMHelper against a chat server made of a plain TcpListener and an IMService host, both on
    // this machine; the tests share IMHelper.Instance and so run one after the other.
    public class IMHelperTests
    {
        // A chat socket listener and, one port below, the IMService host: the two ports of QFService.
        static TcpListener StartServer(out ServiceHost host)
        {
            for (int attempt = 0; ; attempt++)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                host = new ServiceHost(typeof(TestIMService));
                host.AddServiceEndpoint(typeof(IIMService), new NetTcpBinding(SecurityMode.None),
                    string.Format("net.tcp://127.0.0.1:{0}/IMService", port - 1));
                try
                {
                    host.Open();
                    return listener;
                }
                catch (Exception) when (attempt < 5)
                {
                    host.Abort();
                    listener.Stop();
                }
            }
        }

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
        public void ChatMessagesTravelAsFramesOverTheChatSocket()
        {
            ServiceHost host;
            TcpListener listener = StartServer(out host);
            IMHelper.Instance.CreateProxy("net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            BlockingCollection<ChatMessage> received = new BlockingCollection<ChatMessage>();
            IMHelper.ShowReceivedMessageHandler handler = (s, m) => received.Add(m);
            IMHelper.Instance.OnMessageReceived += handler;
            try
            {
                IMHelper.Instance.Connect(7);
                using (Socket server = listener.AcceptSocket())
                {
                    // The first frame tells the server whose socket this is.
                    ChatMessage hello = ReadFrame(server);
                    Assert.Equal(7, hello.From);
                    Assert.Empty(hello.To);

                    // Two frames in one write, then one split over two writes.
                    byte[] text = new ChatMessage { From = 3, To = new[] { 7 }, Text = "<Paragraph FontSize=\"12\">你好</Paragraph>", SendTime = DateTime.Now }.Serialize();
                    byte[] logout = new ChatMessage { From = 3, To = new[] { 7 }, Text = "\f" }.Serialize();
                    byte[] blob = Enumerable.Range(0, 30000).Select(i => (byte)i).ToArray();
                    byte[] file = new ChatMessage { From = 3, To = new[] { 7, 9 }, Text = "SendingFileabc", Blob = blob, TaskID = 5 }.Serialize();
                    server.Send(text.Concat(logout).Concat(file.Take(100)).ToArray());
                    server.Send(file.Skip(100).ToArray());

                    ChatMessage[] got = new ChatMessage[3];
                    for (int i = 0; i < 3; i++)
                        Assert.True(received.TryTake(out got[i], 5000), "frame " + i + " did not arrive");
                    Assert.Equal("<Paragraph FontSize=\"12\">你好</Paragraph>", got[0].Text);
                    // A form feed inside a message does not end its frame.
                    Assert.Equal("\f", got[1].Text);
                    Assert.Equal(new[] { 7, 9 }, got[2].To);
                    Assert.Equal(blob, got[2].Blob);
                    Assert.Equal(5, got[2].TaskID);

                    IMHelper.Instance.SendMessage(new ChatMessage { From = 7, To = new[] { 3 }, Text = "Typing..." });
                    ChatMessage sent = ReadFrame(server);
                    Assert.Equal("Typing...", sent.Text);
                    Assert.Equal(new[] { 3 }, sent.To);

                    IMHelper.Instance.Disconnect();
                    server.ReceiveTimeout = 5000;
                    Assert.Equal(0, server.Receive(new byte[1]));
                }
            }
            finally
            {
                IMHelper.Instance.OnMessageReceived -= handler;
                IMHelper.Instance.Disconnect();
                listener.Stop();
                host.Close();
            }
        }

        [Fact]
        public void IMServiceIsReachedOnePortBelowTheChatPort()
        {
            ServiceHost host;
            TcpListener listener = StartServer(out host);
            try
            {
                IMHelper.Instance.CreateProxy("net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.Equal("2\f5", IMHelper.Instance.IMService.StaticInfo(9));
                Employee emp = IMHelper.Instance.IMService.GetEmpByIds("3,7").Single();
                Assert.Equal(new object[] { 3, "张三", 1, 2, "销售部" }, new object[] { emp.ID, emp.Name, emp.Gender, emp.State, emp.OrgName });
            }
            finally
            {
                host.Close();
                listener.Stop();
            }
        }

        // The service side of the two calls above; QFService hosts the real one.
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        class TestIMService : IIMService
        {
            public string StaticInfo(int userId) { return userId == 9 ? "2\f5" : null; }
            public IList<Employee> GetEmpByIds(string ids)
            {
                return ids == "3,7" ? new List<Employee> { new Employee { ID = 3, Name = "张三", Gender = 1, State = 2, OrgName = "销售部" } } : null;
            }
            public Employee ValidateUser(string userNo, string password, int state, string token) { throw new NotSupportedException(); }
            public IList<Organization> GetOrganizations() { throw new NotSupportedException(); }
            public IList<Employee> GetEmps(int organzationId) { throw new NotSupportedException(); }
            public IList<Employee> GetEmpsBySearch(string keyword, int curUserId) { throw new NotSupportedException(); }
            public void UpdateUserState(int id, int state, string motion) { throw new NotSupportedException(); }
            public int OnlineCount() { throw new NotSupportedException(); }
            public IList<ChatRecord> GetChatRecord(int sender, int receiverId, DateTime date) { throw new NotSupportedException(); }
            public IList<ChatRecord> GetUnreadChatRecord(int receiverId) { throw new NotSupportedException(); }
            public IList<NumberNameEntity> GetTasks(int receiverId) { throw new NotSupportedException(); }
            public IList<NumberNameEntity> GetNotices(int receiverId) { throw new NotSupportedException(); }
            public IList<Flow> GetReleasedFlows(int userId) { throw new NotSupportedException(); }
            public string GetTaskExInfo(int taskId) { throw new NotSupportedException(); }
        }
    }
}
