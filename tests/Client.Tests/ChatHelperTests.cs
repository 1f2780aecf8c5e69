/*
 * Points the shared ChatHelper at a loopback port that was just freed, so nothing answers there.
 * The test then checks that OnChatServiceReady reports the service as unavailable, that
 * IsConnected stays false and that SendMessage still returns without throwing. ChatHelper.Instance
 * is one object shared by every test, so the handler is added for this test only and removed in
 * finally.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Helper;
using Xunit;

namespace Client.Tests
{
    // ChatHelper with no chat server to reach; IM.Tests has it chat through the service's.
    public class ChatHelperTests
    {
        /// <summary>
        /// This is an upper bound, not a delay: TryTake returns as soon as the event has added its
        /// value.
        /// </summary>
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        [Fact]
        public void NoServiceIsReportedAndMessagesAreDropped()
        {
            // A port nobody listens on: take one and close it again.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system choose a free port. Stopping the listener right away leaves
            // that port with no listener for Connect to reach.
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
                // Without this removal, later tests that raise OnChatServiceReady would still add
                // to this test's collection.
                ChatHelper.Instance.OnChatServiceReady -= onReady;
            }
        }
    }
}
