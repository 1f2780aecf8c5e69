// Stand-in for SQL Server (a 2008-line server, version 10.50): a TDS listener on 127.0.0.1 that
// System.Data.SqlClient logs into. Each SQL batch, sp_executesql call and transaction request is
// carried out on PostgreSQL (through Npgsql) after the T-SQL is rewritten; see README.md.
// Usage: SqlServer <port> <Npgsql connection string without Database>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SqlServer <port> <PostgreSQL connection string>");
                return 2;
            }
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new TdsConnection(client, args[1]).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One client connection: reads TDS messages and answers them.</summary>
    sealed class TdsConnection
    {
        const byte SqlBatch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        readonly TcpClient client;
        readonly SmpStream stream;
        readonly TdsWriter w;
        readonly string pgBase;
        Session session;
        bool mars;

        public TdsConnection(TcpClient c, string pg)
        {
            client = c; pgBase = pg;
            stream = new SmpStream(c.GetStream());
            w = new TdsWriter(stream);
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] msg = ReadMessage(out type, out status);
                    if (msg == null) break;
                    if ((status & 0x08) != 0 && session != null) session.Reset((status & 0x10) == 0);
                    switch (type)
                    {
                        case PreLogin: AnswerPreLogin(msg); break;
                        case Login7: Login(msg); break;
                        case SqlBatch: Batch(msg); break;
                        case Rpc: RpcCall(msg); break;
                        case TransactionManager: TranRequest(msg); break;
                        case Attention:
                            w.DoneToken(Done.TokDone, Done.Attn, 0, 0);
                            w.Flush();
                            break;
                        default: throw new IOException("unexpected TDS packet type " + type);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally
            {
                session?.Dispose();
                client.Close();
            }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            var hdr = new byte[8];
            type = 0; status = 0;
            byte first = 0;
            while (true)
            {
                if (!SmpStream.ReadFull(stream, hdr)) return null;
                type = hdr[0]; status = hdr[1];
                if (ms.Length == 0) first = status;
                int len = (hdr[2] << 8 | hdr[3]) - 8;
                var body = new byte[len];
                if (!SmpStream.ReadFull(stream, body)) return null;
                ms.Write(body, 0, len);
                if ((status & 1) != 0) break;
            }
            status = first;
            return ms.ToArray();
        }

        void AnswerPreLogin(byte[] m)
        {
            // MARS as the client asks (option 4)
            bool mars = false;
            for (int i = 0; i + 4 < m.Length && m[i] != 0xFF; i += 5)
                if (m[i] == 4 && m[i + 4] > 0) mars = m[m[i + 1] << 8 | m[i + 2]] == 1;
            // VERSION 10.50.1600, ENCRYPTION not supported, INSTOPT, THREADID, MARS
            var opts = new List<(byte, byte[])>
            {
                (0, new byte[] { 10, 50, 0x06, 0x40, 0, 0 }),
                (1, new byte[] { 2 }),
                (2, new byte[] { 0 }),
                (3, new byte[0]),
                (4, new byte[] { (byte)(mars ? 1 : 0) }),
            };
            int off = opts.Count * 5 + 1;
            foreach (var (tok, data) in opts)
            {
                w.Byte(tok); w.Byte((byte)(off >> 8)); w.Byte((byte)off); w.Byte(0); w.Byte((byte)data.Length);
                off += data.Length;
            }
            w.Byte(0xFF);
            foreach (var (_, data) in opts) w.Bytes(data);
            w.Flush();
            this.mars = mars;
        }

        void Login(byte[] m)
        {
            int packetSize = BitConverter.ToInt32(m, 8);
            string Str(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            string db = Str(68);
            // An empty database name, or master, is swapped here for one fixed database, whereas
            // SQL Server would open the login's default database or master itself.
            if (string.IsNullOrEmpty(db) || db.Equals("master", StringComparison.OrdinalIgnoreCase)) db = "evtaria";
            try
            {
                // This stub checks no user name or password from the login record, while SQL
                // Server authenticates the login and rejects bad credentials.
                session = new Session(pgBase, db, w);
            }
            catch (Exception e)
            {
                w.Message(true, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. {e.Message}");
                w.DoneToken(Done.TokDone, Done.Error, 0, 0);
                w.Flush();
                return;
            }
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            w.EnvChange(1, db, "master");
            w.Message(false, 5701, 2, 0, $"Changed database context to '{db}'.");
            w.EnvChangeBytes(7, TdsWriter.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.LoginAck("Microsoft SQL Server", 10, 50, 1600);
            w.EnvChange(4, packetSize.ToString(), "4096");
            w.DoneToken(Done.TokDone, Done.Final, 0, 0);
            w.Flush();
            w.PacketSize = packetSize;
            stream.On = mars;   // a MARS client speaks SMP from its first request after the login
        }

        // ALL_HEADERS precede the payload of batches, RPCs and transaction requests
        static int SkipHeaders(byte[] m) => m.Length >= 4 && BitConverter.ToInt32(m, 0) <= m.Length ? BitConverter.ToInt32(m, 0) : 0;

        void Batch(byte[] m)
        {
            int off = SkipHeaders(m);
            string sql = Encoding.Unicode.GetString(m, off, m.Length - off);
            session.RunBatch(sql, new Dictionary<string, Var>(), false);
            w.Flush();
        }

        void RpcCall(byte[] m)
        {
            var r = new BinaryReader(new MemoryStream(m));
            r.BaseStream.Position = SkipHeaders(m);
            while (r.BaseStream.Position < m.Length)
            {
                int nameLen = r.ReadUInt16();
                string proc = nameLen == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
                r.ReadUInt16();
                var names = new List<string>();
                var vals = new List<Var>();
                while (r.BaseStream.Position < m.Length)
                {
                    byte b = r.ReadByte();
                    if (b == 0x80 || b == 0xFF || b == 0xFE) break;
                    string name = Encoding.Unicode.GetString(r.ReadBytes(b * 2));
                    r.ReadByte();
                    names.Add(name);
                    vals.Add(TdsTypes.ReadValue(r));
                }
                if (proc == "#10" || proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var vars = new Dictionary<string, Var>();
                    for (int i = 2; i < vals.Count; i++) vars[names[i].TrimStart('@').ToLowerInvariant()] = vals[i];
                    session.RunBatch(vals.Count > 0 ? vals[0].Value as string : "", vars, true);
                }
                else
                {
                    // Only sp_executesql runs in this stub: every other procedure, system ones
                    // included, gets error 2812 here, while SQL Server would run it.
                    w.Message(true, 2812, 62, 16, $"Could not find stored procedure '{proc}'.");
                    w.DoneToken(Done.TokDoneProc, Done.Error, 0, 0);
                }
            }
            w.Flush();
        }

        void TranRequest(byte[] m)
        {
            var r = new BinaryReader(new MemoryStream(m));
            r.BaseStream.Position = SkipHeaders(m);
            int request = r.ReadUInt16();
            string Name() { int n = r.BaseStream.Position < m.Length ? r.ReadByte() : 0; return Encoding.Unicode.GetString(r.ReadBytes(n)); }   // n counts bytes
            try
            {
                switch (request)
                {
                    // The isolation level byte of the begin request is read and ignored here,
                    // whereas SQL Server starts the transaction at that level.
                    case 5: r.ReadByte(); session.BeginTran(); break;
                    case 7:
                    case 8:
                        {
                            string name = Name();
                            bool again = r.BaseStream.Position < m.Length && (r.ReadByte() & 1) != 0;
                            if (request == 7) session.CommitTran(true); else session.RollbackTran(name);
                            if (again) session.BeginTran();
                            break;
                        }
                    case 9: session.SaveTran(Name()); break;
                    // This stub refuses distributed transaction requests, while SQL Server can
                    // enlist in them.
                    default: throw new TSqlException(8509, "Distributed transactions are not supported by this server.");
                }
                w.DoneToken(Done.TokDone, Done.Final, 0, 0);
            }
            catch (TSqlException e)
            {
                w.Message(true, e.Number, 1, e.Class, e.Message);
                w.DoneToken(Done.TokDone, Done.Error, 0, 0);
            }
            w.Flush();
        }
    }
}
