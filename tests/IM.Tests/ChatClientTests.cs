extern alias client;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;
using EVTARIA.BPMN.Chat;
using client::EVTARIA.BPMN.Helper;
using EVTARIA.IM.UtilClass;
using Service.Tests;
using Xunit;

namespace IM.Tests
{
    /// <summary>
    /// The two chat clients, the IM client's IMHelper and the web client's ChatHelper, through
    /// QFService started in this process as mono-service starts it (its chat socket and IMService).
    /// </summary>
    public class ChatClientTests
    {
        [Fact]
        public void IMAndWebClientsChatThroughTheServiceUntilSignedOnElsewhere()
        {
            TestDatabase.Register();
            var service = new StartedService();
            service.Start();
            int port = service.Port;
            string server = "net.tcp://127.0.0.1:" + port;
            IMHelper im = new IMHelper(), im2 = new IMHelper();
            var web = new ChatHelper();
            BlockingCollection<ChatMessage> toIm = new BlockingCollection<ChatMessage>(), toWeb = new BlockingCollection<ChatMessage>();
            im.OnMessageReceived += (s, m) => toIm.Add(m);
            web.OnMessageReceived += (s, m) => toWeb.Add(m);
            try
            {
                // The IM login's first call goes to the IMService one port below the chat port:
                // the administrator has no employee, so the IM client refuses him.
                im.CreateProxy(server);
                Assert.Null(im.IMService.ValidateUser("admin", "", 0, null));
                im.Connect(7);
                web.Connect("127.0.0.1", port, 8);
                // The server takes a sign-on in its own time: typing notices go until one arrives.
                for (int i = 0; i < 50 && toWeb.Count == 0; i++)
                {
                    im.SendMessage(new ChatMessage { From = 7, To = new[] { 8 }, Text = "Typing..." });
                    System.Threading.Thread.Sleep(200);
                }

                // A file's data (more than one read of the socket) from the web client to the IM client, and the answer.
                byte[] blob = Enumerable.Range(0, 30000).Select(i => (byte)i).ToArray();
                web.SendMessage(new ChatMessage { From = 8, To = new[] { 7 }, Text = "SendingFileabc", Blob = blob, TaskID = 5, SendTime = DateTime.Now });
                ChatMessage got = Next(toIm);
                Assert.Equal(new object[] { 8, "SendingFileabc", 5 }, new object[] { got.From, got.Text, got.TaskID });
                Assert.Equal(blob, got.Blob);
                im.SendMessage(new ChatMessage { From = 7, To = new[] { 8 }, Text = "ReceiveFileabc", SendTime = DateTime.Now });
                Assert.Equal("ReceiveFileabc", Next(toWeb).Text);

                // The web user signs on in the IM client too: the browser's connection is told to log out.
                im2.CreateProxy(server);
                im2.Connect(8);
                Assert.Equal("\f", Next(toWeb).Text);
            }
            finally
            {
                ((ICommunicationObject)im.IMService).Abort();
                ((ICommunicationObject)im2.IMService).Abort();
                im.Disconnect();
                im2.Disconnect();
                web.Disconnect();
                service.Stop();
            }
        }

        /// <summary>The next message that is no typing notice.</summary>
        private static ChatMessage Next(BlockingCollection<ChatMessage> inbox)
        {
            ChatMessage message;
            do
            {
                Assert.True(inbox.TryTake(out message, 10000), "no message");
            }
            while (message.Text == "Typing...");
            return message;
        }
    }
}
