// Part of the SQL Server stand-in: reads the typed parameter values SqlClient sends with
// sp_executesql, and picks the TDS column type for each PostgreSQL result column.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL variable or parameter: its value and the PostgreSQL type it is bound as.</summary>
    sealed class Var
    {
        public object Value;
        public NpgsqlDbType Type;
        public Var(object value, NpgsqlDbType type) { Value = value ?? DBNull.Value; Type = type; }
    }

    static class TdsTypes
    {
        public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, MoneyN = 0x6E, DateTimN = 0x6F, DecimalN = 0x6A, NumericN = 0x6C,
            Guid = 0x24, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B,
            BigVarChar = 0xA7, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF, BigVarBinary = 0xA5, BigBinary = 0xAD,
            Text = 0x23, NText = 0x63, Image = 0x22, Xml = 0xF1,
            Int1 = 0x30, Int2 = 0x34, Int4 = 0x38, Int8 = 0x7F, Bit = 0x32, Flt4 = 0x3B, Flt8 = 0x3E, DateTime = 0x3D, DateTim4 = 0x3A,
            Money = 0x3C, Money4 = 0x7A, Decimal = 0x37, Numeric = 0x3F;

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        /// <summary>Reads one TYPE_INFO and the value after it.</summary>
        public static Var ReadValue(BinaryReader r)
        {
            byte t = r.ReadByte();
            switch (t)
            {
                case Int1: return new Var(r.ReadByte(), NpgsqlDbType.Smallint);
                case Int2: return new Var(r.ReadInt16(), NpgsqlDbType.Smallint);
                case Int4: return new Var(r.ReadInt32(), NpgsqlDbType.Integer);
                case Int8: return new Var(r.ReadInt64(), NpgsqlDbType.Bigint);
                case Bit: return new Var(r.ReadByte() != 0, NpgsqlDbType.Boolean);
                case Flt4: return new Var(r.ReadSingle(), NpgsqlDbType.Real);
                case Flt8: return new Var(r.ReadDouble(), NpgsqlDbType.Double);
                case DateTime: return new Var(ReadDateTime(r, 8), NpgsqlDbType.Timestamp);
                case DateTim4: return new Var(ReadDateTime(r, 4), NpgsqlDbType.Timestamp);
                case Money: return new Var(ReadMoney(r, 8), NpgsqlDbType.Numeric);
                case Money4: return new Var(ReadMoney(r, 4), NpgsqlDbType.Numeric);
                case IntN:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        var type = len == 8 ? NpgsqlDbType.Bigint : len == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint;
                        object v = len switch { 0 => null, 1 => (short)r.ReadByte(), 2 => r.ReadInt16(), 4 => r.ReadInt32(), _ => (object)r.ReadInt64() };
                        return new Var(v, type);
                    }
                case BitN:
                    r.ReadByte();
                    return new Var(r.ReadByte() == 0 ? null : (object)(r.ReadByte() != 0), NpgsqlDbType.Boolean);
                case FltN:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        return len == 0 ? new Var(null, NpgsqlDbType.Double) : len == 4 ? new Var(r.ReadSingle(), NpgsqlDbType.Real) : new Var(r.ReadDouble(), NpgsqlDbType.Double);
                    }
                case MoneyN:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        return new Var(len == 0 ? null : (object)ReadMoney(r, len), NpgsqlDbType.Numeric);
                    }
                case DateTimN:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        return new Var(len == 0 ? null : (object)ReadDateTime(r, len), NpgsqlDbType.Timestamp);
                    }
                case DecimalN: case NumericN: case Decimal: case Numeric:
                    {
                        r.ReadByte(); r.ReadByte();
                        int scale = r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return new Var(null, NpgsqlDbType.Numeric);
                        bool positive = r.ReadByte() == 1;
                        var mag = new BigInteger(r.ReadBytes(len - 1), isUnsigned: true);
                        decimal d;
                        if (mag < (BigInteger.One << 96) && scale <= 28)
                        {
                            var w = new byte[12];
                            byte[] m = mag.ToByteArray(isUnsigned: true);
                            Array.Copy(m, w, Math.Min(12, m.Length));
                            d = new decimal(BitConverter.ToInt32(w, 0), BitConverter.ToInt32(w, 4), BitConverter.ToInt32(w, 8), !positive, (byte)scale);
                        }
                        else d = (decimal)((positive ? 1 : -1) * (double)mag / Math.Pow(10, scale));
                        return new Var(d, NpgsqlDbType.Numeric);
                    }
                case Guid:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        return new Var(len == 0 ? null : (object)new System.Guid(r.ReadBytes(16)), NpgsqlDbType.Uuid);
                    }
                case DateN:
                    {
                        int len = r.ReadByte();
                        return new Var(len == 0 ? null : (object)ReadDays3(r), NpgsqlDbType.Date);
                    }
                case TimeN:
                    {
                        int scale = r.ReadByte(), len = r.ReadByte();
                        return new Var(len == 0 ? null : (object)new TimeSpan(ReadTime(r, len, scale)), NpgsqlDbType.Time);
                    }
                case DateTime2N:
                    {
                        int scale = r.ReadByte(), len = r.ReadByte();
                        if (len == 0) return new Var(null, NpgsqlDbType.Timestamp);
                        long time = ReadTime(r, len - 3, scale);
                        return new Var(ReadDays3(r).AddTicks(time), NpgsqlDbType.Timestamp);
                    }
                case DateTimeOffsetN:
                    {
                        int scale = r.ReadByte(), len = r.ReadByte();
                        if (len == 0) return new Var(null, NpgsqlDbType.TimestampTz);
                        long time = ReadTime(r, len - 5, scale);
                        var utc = ReadDays3(r).AddTicks(time);
                        // The time zone offset is read and dropped, leaving only the UTC instant,
                        // whereas SQL Server keeps the offset with a datetimeoffset value.
                        r.ReadInt16();
                        return new Var(System.DateTime.SpecifyKind(utc, DateTimeKind.Utc), NpgsqlDbType.TimestampTz);
                    }
                case BigVarChar: case BigChar: case NVarChar: case NChar:
                    {
                        int max = r.ReadUInt16();
                        byte[] coll = r.ReadBytes(5);
                        byte[] data = max == 0xFFFF ? ReadPlp(r) : ReadUShortData(r);
                        return new Var(data == null ? null : Decode(data, t == NVarChar || t == NChar, coll), NpgsqlDbType.Unknown);
                    }
                case BigVarBinary: case BigBinary:
                    {
                        int max = r.ReadUInt16();
                        return new Var(max == 0xFFFF ? ReadPlp(r) : ReadUShortData(r), NpgsqlDbType.Bytea);
                    }
                case Text: case NText: case Image:
                    {
                        r.ReadInt32();
                        byte[] coll = t == Image ? null : r.ReadBytes(5);
                        int len = r.ReadInt32();
                        byte[] data = len < 0 ? null : r.ReadBytes(len);
                        if (t == Image) return new Var(data, NpgsqlDbType.Bytea);
                        return new Var(data == null ? null : Decode(data, t == NText, coll), NpgsqlDbType.Unknown);
                    }
                case Xml:
                    {
                        // The schema collection named in the type info is skipped, so typed XML is
                        // not checked against it here, unlike SQL Server, which validates it.
                        if (r.ReadByte() != 0) { r.ReadBytes(r.ReadByte() * 2); r.ReadBytes(r.ReadByte() * 2); r.ReadBytes(r.ReadUInt16() * 2); }
                        byte[] data = ReadPlp(r);
                        return new Var(data == null ? null : Encoding.Unicode.GetString(data), NpgsqlDbType.Unknown);
                    }
                default:
                    // This switch has no case for types such as sql_variant, table-valued or CLR
                    // user-defined parameters, so they are refused here, though SQL Server accepts
                    // them.
                    throw new TSqlException(8009, $"The parameter type 0x{t:X2} is not supported by this server.");
            }
        }

        static string Decode(byte[] data, bool unicode, byte[] coll)
        {
            if (unicode) return Encoding.Unicode.GetString(data);
            int lcid = coll[0] | (coll[1] << 8) | ((coll[2] & 0x0F) << 16);
            // Only a handful of locale ids map to their own code pages and every other one falls
            // back to 1252, so non-Unicode text in, say, a Cyrillic or Greek collation is decoded
            // as 1252 here, while SQL Server uses the collation's own code page.
            int cp = lcid switch { 0x0804 or 0x1004 => 936, 0x0404 or 0x0C04 or 0x1404 => 950, 0x0411 => 932, 0x0412 => 949, _ => 1252 };
            return Encoding.GetEncoding(cp).GetString(data);
        }

        static byte[] ReadUShortData(BinaryReader r)
        {
            int len = r.ReadUInt16();
            return len == 0xFFFF ? null : r.ReadBytes(len);
        }

        static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int len; (len = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(len), 0, len);
            return ms.ToArray();
        }

        static System.DateTime ReadDateTime(BinaryReader r, int len)
        {
            if (len == 4) { int d = r.ReadUInt16(); int m = r.ReadUInt16(); return Base1900.AddDays(d).AddMinutes(m); }
            int days = r.ReadInt32(); uint ticks = r.ReadUInt32();
            return Base1900.AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0)));
        }

        static decimal ReadMoney(BinaryReader r, int len)
        {
            long v = len == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32();
            return v / 10000m;
        }

        static System.DateTime ReadDays3(BinaryReader r)
        {
            int d = r.ReadByte() | (r.ReadByte() << 8) | (r.ReadByte() << 16);
            return System.DateTime.MinValue.AddDays(d);
        }

        static long ReadTime(BinaryReader r, int len, int scale)
        {
            long v = 0;
            for (int i = 0; i < len; i++) v |= (long)r.ReadByte() << (8 * i);
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }

        /// <summary>Chooses the TDS type of a result column from the PostgreSQL type and the values read.</summary>
        public static ColumnInfo Column(string name, Type clr, string pgType, List<object[]> rows, int ord)
        {
            var c = new ColumnInfo { Name = name };
            IEnumerable<object> vals = rows.Select(r => r[ord]).Where(v => v != null && !(v is DBNull));
            if (clr == typeof(bool)) { c.Type = BitN; c.Length = 1; }
            else if (clr == typeof(short) || clr == typeof(byte)) { c.Type = IntN; c.Length = 2; }
            else if (clr == typeof(int)) { c.Type = IntN; c.Length = 4; }
            else if (clr == typeof(long)) { c.Type = IntN; c.Length = 8; }
            else if (clr == typeof(float)) { c.Type = FltN; c.Length = 4; }
            else if (clr == typeof(double)) { c.Type = FltN; c.Length = 8; }
            else if (clr == typeof(decimal))
            {
                c.Type = DecimalN;
                c.Scale = (byte)vals.Select(v => (decimal.GetBits((decimal)v)[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
            }
            else if (clr == typeof(System.DateTime) && pgType == "date") c.Type = DateN;
            else if (clr == typeof(System.DateTime))
            {
                bool old = vals.Any(v => ((System.DateTime)v).Year < 1753);
                // Timestamp columns are reported as datetime unless a value falls before 1753,
                // whereas SQL Server reports the column's declared type whatever the values.
                if (old) { c.Type = DateTime2N; c.Scale = 7; } else { c.Type = DateTimN; c.Length = 8; }
            }
            else if (clr == typeof(TimeSpan)) { c.Type = TimeN; c.Scale = 7; }
            else if (clr == typeof(System.Guid)) { c.Type = Guid; c.Length = 16; }
            else if (clr == typeof(byte[]))
            {
                c.Type = BigVarBinary;
                c.Length = vals.Any(v => ((byte[])v).Length > 8000) ? 0xFFFF : 8000;
            }
            else
            {
                // Every type not matched above comes back as nvarchar here, even where SQL Server
                // would send varchar, char or another declared type.
                c.Type = NVarChar;
                c.Length = vals.Any(v => Convert.ToString(v).Length > 4000) ? 0xFFFF : 8000;
            }
            return c;
        }

        /// <summary>Turns a value read from PostgreSQL into what the chosen column type writes.</summary>
        public static object Normalize(object v)
        {
            if (v is System.DateTime dt && dt.Kind == DateTimeKind.Utc) return dt.ToLocalTime();
            if (v is DateTimeOffset dto) return dto.LocalDateTime;
            if (v is DateOnly d) return d.ToDateTime(TimeOnly.MinValue);
            if (v is TimeOnly to) return to.ToTimeSpan();
            if (v is uint u) return (long)u;
            return v;
        }

        public static Type NormalizeType(Type t) =>
            t == typeof(DateTimeOffset) || t == typeof(DateOnly) ? typeof(System.DateTime) : t == typeof(TimeOnly) ? typeof(TimeSpan) : t == typeof(uint) ? typeof(long) : t;
    }
}
