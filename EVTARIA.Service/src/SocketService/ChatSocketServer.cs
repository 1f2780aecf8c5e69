/*
 * Runs on the thread that calls StartSocketServer, which blocks in Accept until StopSocketServer
 * closes the listener. Each accepted socket gets one SocketAsyncEventArgs that reads into its
 * packet's DataBuffer. Receive and the Completed handler pass each batch of bytes to Received,
 * which splits it into frames for Handle. Handle either signs the socket on under a user ID in
 * _clients or looks up the connected receivers, records the message and queues a copy for each.
 * The send chain (Send, SendNext, SendAsync, Sent) drains one packet's queue, one frame at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Web.EntityDataModel;
using log4net;

namespace SocketService
{
    /// <summary>
    /// 聊天服务: the chat relay of the IM client (EVTARIA.IM) and the web client (EVTARIA.BPMN). Every ChatMessage
    /// travels as a frame, its XML and one 0x0C byte. A client's first frame carries its user ID in
    /// From and nobody in To: it tells whose the socket is, and the socket the same user had before
    /// gets a lone form feed (forced logout). Every other frame goes to the users in To that are
    /// connected, each client's frames queued and sent one after the other (ClientSocketPacket).
    /// A user's message (paragraph XAML) is kept in Sys_ChatRecord for each receiver before it goes
    /// out, unread where the receiver is not connected, for the chat history and the offline messages.
    /// </summary>
    public class ChatSocketServer
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(ChatSocketServer));
        /// <summary>
        /// Maps a user ID to the socket that signed on last for that user. Completed handlers run
        /// on thread-pool threads, so every read or write of it is made under its lock.
        /// </summary>
        private readonly Dictionary<int, ClientSocketPacket> _clients = new Dictionary<int, ClientSocketPacket>();
        private Socket _listener;
        /// <summary>
        /// Set by StopSocketServer so that the Accept loop and its catch can tell a requested stop
        /// from a failure.
        /// </summary>
        private bool _stopped;

        /// <summary>Listens on the port and takes clients until StopSocketServer.</summary>
        public void StartSocketServer(int port)
        {
            try
            {
                _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _listener.Bind(new IPEndPoint(IPAddress.Any, port));
                _listener.Listen(100);
                _log.Info("聊天服务启动成功@:" + port);
                while (!_stopped)
                {
                    ClientSocketPacket packet = new ClientSocketPacket { ClientSocket = _listener.Accept() };
                    // This one event-args object is reused for every receive on this client.
                    SocketAsyncEventArgs e = new SocketAsyncEventArgs { UserToken = packet };
                    e.SetBuffer(packet.DataBuffer, 0, packet.DataBuffer.Length);
                    // Completed fires only when ReceiveAsync went pending. It handles those bytes
                    // and then starts the next receive.
                    e.Completed += (sender, args) =>
                    {
                        if (Received(args))
                        {
                            Receive(args);
                        }
                    };
                    Receive(e);
                }
            }
            catch (Exception ex)
            {
                // Closing the listener makes the blocked Accept throw; once _stopped is set, that
                // exception is not logged as Fatal.
                if (!_stopped)
                {
                    _log.Fatal(ex.Message, ex);
                }
            }
        }

        public void StopSocketServer()
        {
            _stopped = true;
            if (_listener != null)
            {
                _listener.Close();
            }
            lock (_clients)
            {
                foreach (ClientSocketPacket packet in _clients.Values.ToList())
                {
                    packet.ClientSocket.Close();
                }
                _clients.Clear();
            }
            _log.Info("聊天服务已停止");
        }

        private void Receive(SocketAsyncEventArgs e)
        {
            ClientSocketPacket packet = (ClientSocketPacket)e.UserToken;
            try
            {
                // ReceiveAsync returns false when it finished at once, and then Completed does not
                // fire. The loop handles that data itself and asks again, instead of recursing, as
                // long as data keeps arriving inline.
                while (!packet.ClientSocket.ReceiveAsync(e))
                {
                    if (!Received(e))
                    {
                        return;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // A socket already closed by Remove or StopSocketServer throws
                // ObjectDisposedException here.
                Remove(packet);
            }
        }

        /// <summary>Takes the bytes that came in, each 0x0C ending a frame; false when the client has gone.</summary>
        private bool Received(SocketAsyncEventArgs e)
        {
            ClientSocketPacket packet = (ClientSocketPacket)e.UserToken;
            // Zero bytes with success means the client closed its end of the connection.
            if (e.SocketError != SocketError.Success || e.BytesTransferred == 0)
            {
                Remove(packet);
                return false;
            }
            foreach (byte[] frame in ChatFrame.Split(packet.Datas, packet.DataBuffer, e.BytesTransferred))
            {
                Handle(packet, frame);
            }
            return true;
        }

        private void Handle(ClientSocketPacket packet, byte[] frame)
        {
            ChatMessage message;
            try
            {
                message = ChatMessage.Deserialize(frame);
            }
            catch (Exception ex)
            {
                _log.Error("无法识别的聊天消息: " + ex.Message);
                return;
            }
            if (message == null)
            {
                return;
            }
            if (message.To == null || message.To.Length == 0)
            {
                SignOn(packet, message.From);
                return;
            }

            Dictionary<int, ClientSocketPacket> receivers = new Dictionary<int, ClientSocketPacket>();
            lock (_clients)
            {
                // Drops repeats, the sender and anyone not connected. For example, From 3 and To
                // {5,5,3,7} with 7 offline gives receivers {5}.
                foreach (int to in message.To.Distinct().Where(id => id != message.From && _clients.ContainsKey(id)))
                {
                    receivers[to] = _clients[to];
                }
            }
            // The record is written before anything is sent. Only the users in receivers, the ones
            // connected at this moment, are marked read.
            SaveChatRecord(message, receivers.Keys);
            foreach (KeyValuePair<int, ClientSocketPacket> receiver in receivers)
            {
                // Each receiver gets its own ChatMessageTo wrapper that names it in To.
                Send(receiver.Value, new ChatMessageTo { ChatMessage = message, To = receiver.Key });
            }
        }

        private void SignOn(ClientSocketPacket packet, int userId)
        {
            ClientSocketPacket old;
            lock (_clients)
            {
                _clients.TryGetValue(userId, out old);
                // UserID is set before the packet goes into the map, so a later Remove can find
                // it.
                packet.UserID = userId;
                _clients[userId] = packet;
            }
            // The old socket is not closed here; it only receives the form feed. Its map entry has
            // already been replaced, so when it closes, Remove leaves the new socket's entry in
            // place.
            if (old != null && old != packet)
            {
                // 强制下线: the user signed on again elsewhere.
                Send(old, new ChatMessageTo { ChatMessage = new ChatMessage { From = userId, To = new[] { userId }, Text = "\f", SendTime = DateTime.Now }, To = userId });
            }
            _log.Info(string.Format("用户{0}已连接聊天服务", userId));
        }

        private void Remove(ClientSocketPacket packet)
        {
            lock (_clients)
            {
                ClientSocketPacket current;
                // Removes the entry only if it is still this packet, so an older socket closing
                // after a re-sign-on does not drop the newer one.
                if (_clients.TryGetValue(packet.UserID, out current) && current == packet)
                {
                    _clients.Remove(packet.UserID);
                    _log.Info(string.Format("用户{0}已断开聊天服务", packet.UserID));
                }
            }
            packet.ClientSocket.Close();
        }

        private void Send(ClientSocketPacket packet, ChatMessageTo message)
        {
            lock (packet)
            {
                packet.MessageQueue.Enqueue(message);
                // IsBusy means a send chain is already draining this queue and will pick this
                // message up. That way, frames to one client never overlap on the socket.
                if (packet.IsBusy)
                {
                    return;
                }
                packet.IsBusy = true;
            }
            SendNext(packet);
        }

        private void SendNext(ClientSocketPacket packet)
        {
            ChatMessageTo next;
            lock (packet)
            {
                // IsBusy is cleared under the same lock that Send checks it under. A message
                // enqueued at the same moment is either dequeued here or starts a new chain.
                if (packet.MessageQueue.Count == 0)
                {
                    packet.IsBusy = false;
                    return;
                }
                next = packet.MessageQueue.Dequeue();
            }
            byte[] frame = next.ChatMessage.Serialize();
            // Each message gets fresh event args, which Sent disposes once the whole frame has
            // gone out.
            SocketAsyncEventArgs e = new SocketAsyncEventArgs { UserToken = packet };
            e.SetBuffer(frame, 0, frame.Length);
            e.Completed += (sender, args) => Sent(args);
            SendAsync(e);
        }

        private void SendAsync(SocketAsyncEventArgs e)
        {
            try
            {
                // False means the send finished at once and Completed will not fire, so Sent is
                // called directly.
                if (!((ClientSocketPacket)e.UserToken).ClientSocket.SendAsync(e))
                {
                    Sent(e);
                }
            }
            catch (ObjectDisposedException)
            {
                Remove((ClientSocketPacket)e.UserToken);
            }
        }

        private void Sent(SocketAsyncEventArgs e)
        {
            ClientSocketPacket packet = (ClientSocketPacket)e.UserToken;
            if (e.SocketError != SocketError.Success)
            {
                Remove(packet);
                return;
            }
            // A send may move only part of the buffer. With a 1000-byte frame and 600 bytes sent
            // from offset 0, done is 600, and the rest goes out from offset 600 with a length of
            // 400.
            int done = e.Offset + e.BytesTransferred;
            if (done < e.Buffer.Length)
            {
                e.SetBuffer(done, e.Buffer.Length - done);
                SendAsync(e);
                return;
            }
            e.Dispose();
            SendNext(packet);
        }

        private static void SaveChatRecord(ChatMessage message, ICollection<int> delivered)
        {
            // Only message text that starts with "<Paragraph " is stored, so the sign-on frame and
            // the form-feed logout are never recorded.
            if (message.Text == null || !message.Text.StartsWith("<Paragraph "))
            {
                return;
            }
            try
            {
                using (Entities context = new Entities())
                {
                    // One row is written per distinct receiver other than the sender, including
                    // receivers who are offline, so they can get the message later.
                    foreach (int to in message.To.Distinct().Where(id => id != message.From))
                    {
                        context.Sys_ChatRecord.AddObject(new Sys_ChatRecord
                        {
                            Sender = message.From, Receiver = to, Content = message.Text, IsReaded = delivered.Contains(to),
                            SendTime = message.SendTime == DateTime.MinValue ? DateTime.Now : message.SendTime,
                            BizID = message.BizID, FormID = message.FormID, TaskID = message.TaskID, FormName = message.FormName
                        });
                    }
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                // A database failure is only logged; the message is still relayed.
                _log.Error(ex.Message, ex);
            }
        }
    }
}
