// Part of the SQL Server stand-in: MARS (MultipleActiveResultSets=True, which the web app's
// connection strings ask for). After its login such a client wraps every TDS packet in an SMP
// packet (a 16-byte header: 0x53, flags SYN/ACK/FIN/DATA, session id, length, sequence number,
// window) and opens one SMP session per command that runs while a reader is still open. A batch's
// whole answer is sent before the next request is read, so the sessions share the connection's
// one PostgreSQL session and transaction; this stream only tags each answer with the session of
// its request and keeps each session's send window open.
using System;
using System.Collections.Generic;
using System.IO;

namespace SqlServerStandIn
{
    sealed class SmpStream : Stream
    {
        const byte Syn = 1, Ack = 2, Fin = 4, Data = 8;
        readonly Stream net;
        readonly Dictionary<ushort, uint[]> sessions = new Dictionary<ushort, uint[]>(); // sent, received
        byte[] data = new byte[0];
        int dataPos;
        ushort sid;

        /// <summary>Set once a client that asked for MARS has logged in: from then on packets travel in SMP.</summary>
        public bool On;

        public SmpStream(Stream s) { net = s; }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!On) return net.Read(buffer, offset, count);
            while (dataPos == data.Length)
            {
                var hdr = new byte[16];
                if (!ReadFull(net, hdr)) return 0;
                sid = BitConverter.ToUInt16(hdr, 2);
                var body = new byte[BitConverter.ToInt32(hdr, 4) - 16];
                if (!ReadFull(net, body)) return 0;
                if (!sessions.TryGetValue(sid, out uint[] counts)) sessions[sid] = counts = new uint[2];
                if (hdr[1] == Fin) sessions.Remove(sid);
                if (hdr[1] != Data) continue;
                counts[1]++;
                data = body; dataPos = 0;
                // a request of several packets: open the window for its next ones
                if (body.Length > 1 && (body[1] & 1) == 0) Send(Ack, new byte[0], 0, 0);
            }
            int n = Math.Min(count, data.Length - dataPos);
            Array.Copy(data, dataPos, buffer, offset, n);
            dataPos += n;
            return n;
        }

        /// <summary>Fills b from s; false if the stream ends first.</summary>
        public static bool ReadFull(Stream s, byte[] b)
        {
            for (int off = 0; off < b.Length;)
            {
                int r = s.Read(b, off, b.Length - off);
                if (r <= 0) return false;
                off += r;
            }
            return true;
        }

        /// <summary>One write is one TDS packet, sent as a DATA packet of the current session.</summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            if (On) Send(Data, buffer, offset, count); else net.Write(buffer, offset, count);
        }

        void Send(byte flags, byte[] buffer, int offset, int count)
        {
            uint[] counts = sessions[sid];
            if (flags == Data) counts[0]++;
            var hdr = new byte[16];
            hdr[0] = 0x53; hdr[1] = flags;
            BitConverter.GetBytes(sid).CopyTo(hdr, 2);
            BitConverter.GetBytes(16 + count).CopyTo(hdr, 4);
            BitConverter.GetBytes(counts[0]).CopyTo(hdr, 8);
            BitConverter.GetBytes(counts[1] + 4).CopyTo(hdr, 12);
            net.Write(hdr, 0, 16);
            net.Write(buffer, offset, count);
        }

        public override void Flush() => net.Flush();
        public override bool CanRead => true;
        public override bool CanWrite => true;
        public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
