using System.Collections.Generic;
using System.Net.Sockets;
using EVTARIA.BPMN.Chat;

namespace SocketService
{
    // The ClientSocketPacket will store the packet we will
    // want to send to the listening client sockets.
    public class ClientSocketPacket
    {
        public Socket ClientSocket;
        public int UserID;
        /// <summary>
        /// Each client gets its own fixed 1024-byte buffer. Datas is a separate list with no set
        /// limit.
        /// </summary>
        public byte[] DataBuffer = new byte[1024];
        public List<byte> Datas = new List<byte>();
        public Queue<ChatMessageTo> MessageQueue = new Queue<ChatMessageTo>();
        public bool IsBusy;
    }

    public class ChatMessageTo
    {
        public ChatMessage ChatMessage;
        public int To;
    }
}
