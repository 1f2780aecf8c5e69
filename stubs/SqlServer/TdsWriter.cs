// Part of the SQL Server stand-in: builds the TDS tokens a SqlClient reads back
// (LOGINACK, ENVCHANGE, COLMETADATA, ROW, DONE, ERROR) and sends them as packets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    static class Done
    {
        public const ushort Final = 0, More = 1, Error = 2, InXact = 4, Count = 0x10, Attn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdOther = 0;
        public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;
    }

    /// <summary>How one result column goes over the wire, chosen from its PostgreSQL type and values.</summary>
    sealed class ColumnInfo
    {
        public string Name;
        public byte Type;       // TDS type byte
        public int Length;      // INTN/FLTN/DATETIMN length, or max length of var types (0xFFFF = max)
        public byte Scale;
    }

    sealed class TdsWriter
    {
        readonly Stream stream;
        readonly MemoryStream buf = new MemoryStream();
        public int PacketSize = 4096;
        // Chinese (PRC), case-insensitive: SqlClient sends varchar values in code page 936
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

        public TdsWriter(Stream s) { stream = s; }

        public void Byte(byte b) => buf.WriteByte(b);
        public void Bytes(byte[] b) => buf.Write(b, 0, b.Length);
        public void UShort(int v) { buf.WriteByte((byte)v); buf.WriteByte((byte)(v >> 8)); }
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>Sends what was written as packets of the given type, the last one marked end-of-message.</summary>
        public void Flush(byte type = 4)
        {
            byte[] data = buf.ToArray();
            buf.SetLength(0);
            int max = PacketSize - 8, off = 0, id = 1;
            do
            {
                int len = Math.Min(max, data.Length - off);
                var hdr = new byte[8];
                hdr[0] = type;
                hdr[1] = (byte)(off + len >= data.Length ? 1 : 0);
                hdr[2] = (byte)((len + 8) >> 8); hdr[3] = (byte)(len + 8);
                // The session id in every packet header is fixed at 51, whereas SQL Server writes
                // the SPID of the client's own session there.
                hdr[4] = 0; hdr[5] = 51;
                hdr[6] = (byte)id++;
                var packet = new byte[len + 8];
                hdr.CopyTo(packet, 0);
                Array.Copy(data, off, packet, 8, len);
                stream.Write(packet, 0, packet.Length);   // one write a packet (SmpStream wraps each)
                off += len;
            } while (off < data.Length);
            stream.Flush();
        }

        // a token whose body starts with a USHORT length: the body is built first
        void Sized(byte token, Action<TdsWriter> body)
        {
            var inner = new TdsWriter(null);
            body(inner);
            byte[] b = inner.buf.ToArray();
            Byte(token); UShort(b.Length); Bytes(b);
        }

        public void LoginAck(string progName, byte major, byte minor, int build) => Sized(0xAD, w =>
        {
            w.Byte(1);                                     // T-SQL interface
            // The TDS version is fixed at 7.3 whatever version the client's login asked for,
            // whereas SQL Server answers with the version it settles on for that client.
            w.Bytes(new byte[] { 0x73, 0x0B, 0x00, 0x03 }); // TDS 7.3 (the 2008 line)
            w.BVarChar(progName);
            w.Byte(major); w.Byte(minor); w.Byte((byte)(build >> 8)); w.Byte((byte)build);
        });

        public void EnvChange(byte type, string newValue, string oldValue) => Sized(0xE3, w =>
        {
            w.Byte(type); w.BVarChar(newValue); w.BVarChar(oldValue);
        });

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) => Sized(0xE3, w =>
        {
            w.Byte(type);
            w.Byte((byte)newValue.Length); w.Bytes(newValue);
            w.Byte((byte)oldValue.Length); w.Bytes(oldValue);
        });

        public void Message(bool error, int number, byte state, byte cls, string text, int line = 1) => Sized(error ? (byte)0xAA : (byte)0xAB, w =>
        {
            w.Int(number); w.Byte(state); w.Byte(cls);
            w.UsVarChar(text.Length > 4000 ? text.Substring(0, 4000) : text);
            // The server name written here is fixed and the procedure name is always empty,
            // whereas SQL Server reports its own instance name and the procedure that raised the
            // message.
            w.BVarChar("EVTARIA"); w.BVarChar(""); w.Int(line);
        });

        public void DoneToken(byte token, ushort status, ushort cmd, long count)
        {
            Byte(token); UShort(status); UShort(cmd); Long(count);
        }

        public void ReturnStatus(int v) { Byte(0x79); Int(v); }

        public void ColMetadata(List<ColumnInfo> cols)
        {
            Byte(0x81); UShort(cols.Count);
            foreach (var c in cols)
            {
                Int(0);          // user type
                // Every column is flagged nullable here, whereas SQL Server sets this flag for
                // each column from how that column is defined.
                UShort(0x0009);  // nullable, updatability unknown
                Byte(c.Type);
                switch (c.Type)
                {
                    case TdsTypes.IntN: case TdsTypes.BitN: case TdsTypes.FltN: case TdsTypes.DateTimN: case TdsTypes.Guid:
                        Byte((byte)c.Length); break;
                    case TdsTypes.DecimalN:
                        // Decimals always go out with length 17 and precision 38, whatever the
                        // column is, whereas SQL Server sends the column's declared precision with
                        // the matching length of 5, 9, 13 or 17.
                        Byte(17); Byte(38); Byte(c.Scale); break;
                    case TdsTypes.DateTime2N: case TdsTypes.TimeN:
                        Byte(c.Scale); break;
                    case TdsTypes.DateN: break;
                    case TdsTypes.NVarChar:
                        // Every string column carries the same fixed collation, whereas SQL Server
                        // sends each column's own collation.
                        UShort(c.Length); Bytes(Collation); break;
                    case TdsTypes.BigVarBinary:
                        UShort(c.Length); break;
                }
                BVarChar(c.Name ?? "");
            }
        }

        public void Row(List<ColumnInfo> cols, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
        }

        void Value(ColumnInfo c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Type)
            {
                case TdsTypes.IntN:
                    if (isNull) { Byte(0); break; }
                    Byte((byte)c.Length);
                    long l = Convert.ToInt64(v);
                    if (c.Length == 2) UShort((short)l); else if (c.Length == 4) Int((int)l); else Long(l);
                    break;
                case TdsTypes.BitN:
                    if (isNull) { Byte(0); break; }
                    Byte(1); Byte((byte)((bool)v ? 1 : 0)); break;
                case TdsTypes.FltN:
                    if (isNull) { Byte(0); break; }
                    Byte((byte)c.Length);
                    if (c.Length == 4) Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); else Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                    break;
                case TdsTypes.DecimalN:
                    if (isNull) { Byte(0); break; }
                    {
                        decimal d = Convert.ToDecimal(v);
                        Byte(17); Byte((byte)(d < 0 ? 0 : 1));
                        BigInteger m = Mantissa(Math.Abs(d), c.Scale);
                        var mb = new byte[16];
                        byte[] raw = m.ToByteArray();
                        Array.Copy(raw, mb, Math.Min(raw.Length, 16));
                        Bytes(mb);
                    }
                    break;
                case TdsTypes.DateTimN:
                    if (isNull) { Byte(0); break; }
                    {
                        DateTime dt = (DateTime)v;
                        Byte(8);
                        Int((int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays);
                        Int((int)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    }
                    break;
                case TdsTypes.DateTime2N:
                    if (isNull) { Byte(0); break; }
                    {
                        DateTime dt = (DateTime)v;
                        Byte(8);
                        long t = dt.TimeOfDay.Ticks;
                        for (int i = 0; i < 5; i++) Byte((byte)(t >> (8 * i)));
                        Days3(dt);
                    }
                    break;
                case TdsTypes.DateN:
                    if (isNull) { Byte(0); break; }
                    Byte(3); Days3((DateTime)v); break;
                case TdsTypes.TimeN:
                    if (isNull) { Byte(0); break; }
                    {
                        long t = ((TimeSpan)v).Ticks;
                        Byte(5);
                        for (int i = 0; i < 5; i++) Byte((byte)(t >> (8 * i)));
                    }
                    break;
                case TdsTypes.Guid:
                    if (isNull) { Byte(0); break; }
                    Byte(16); Bytes(((Guid)v).ToByteArray()); break;
                case TdsTypes.NVarChar:
                    Var(c, isNull ? null : Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)));
                    break;
                case TdsTypes.BigVarBinary:
                    Var(c, isNull ? null : (byte[])v);
                    break;
            }
        }

        void Days3(DateTime dt)
        {
            int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
            Byte((byte)days); Byte((byte)(days >> 8)); Byte((byte)(days >> 16));
        }

        void Var(ColumnInfo c, byte[] data)
        {
            if (c.Length != 0xFFFF)
            {
                if (data == null) { UShort(0xFFFF); return; }
                UShort(data.Length); Bytes(data); return;
            }
            // partially length-prefixed: total length, one chunk, terminator
            if (data == null) { Long(-1); return; }
            Long(data.Length);
            if (data.Length > 0) { Int(data.Length); Bytes(data); }
            Int(0);
        }

        static BigInteger Mantissa(decimal d, int scale)
        {
            int[] bits = decimal.GetBits(d);
            int s = (bits[3] >> 16) & 0xFF;
            var m = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            if (scale > s) m *= BigInteger.Pow(10, scale - s);
            else if (scale < s) m /= BigInteger.Pow(10, s - scale);
            return m;
        }
    }
}
