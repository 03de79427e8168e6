// Part of the SQL Server stand-in (see ../Contract.cs): TDS data types. TYPE_INFO and values are read from requests
// (RPC parameters, bulk-load rows) and written in replies (result columns, output parameters).
using System;
using System.Data;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServer.Tds
{
    /// <summary>A TYPE_INFO: the TDS type, its length (bytes; 0xFFFF for a (max) type sent as PLP), precision, scale and collation.</summary>
    internal sealed class TypeInfo
    {
        public const byte Null = 0x1F, Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B, Money = 0x3C,
            DateTime = 0x3D, Flt8 = 0x3E, Money4 = 0x7A, Int8 = 0x7F, Guid = 0x24, IntN = 0x26, Decimal = 0x37, Numeric = 0x3F,
            BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E, DateTimN = 0x6F, DateN = 0x28, TimeN = 0x29,
            DateTime2N = 0x2A, DateTimeOffsetN = 0x2B, Char = 0x2F, VarChar = 0x27, Binary = 0x2D, VarBinary = 0x25,
            BigVarBin = 0xA5, BigVarChr = 0xA7, BigBinary = 0xAD, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF, Xml = 0xF1,
            Text = 0x23, Image = 0x22, NText = 0x63, Variant = 0x62;

        /// <summary>The server's collation: Latin1 (code page 1252), case-insensitive (SQL_Latin1_General_CP1_CI_AS).</summary>
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);
        private static readonly System.DateTime Epoch1900 = new System.DateTime(1900, 1, 1);

        public byte Type;
        public int Length;
        public byte Precision, Scale;
        public byte[] Collation;

        public bool IsPlp => Type == Xml || Length == 0xFFFF && (Type == BigVarBin || Type == BigVarChr || Type == BigBinary || Type == BigChar || Type == NVarChar || Type == NChar);
        public bool IsLong => Type == Text || Type == NText || Type == Image;
        public bool IsFixed => Type == Int1 || Type == Bit || Type == Int2 || Type == Int4 || Type == DateTim4 || Type == Flt4 || Type == Money
            || Type == DateTime || Type == Flt8 || Type == Money4 || Type == Int8;

        /// <summary>The SqlDbType of a TYPE_INFO read from a request.</summary>
        public SqlDbType DbType
        {
            get
            {
                switch (Type)
                {
                    case Int1: return SqlDbType.TinyInt;
                    case Int2: return SqlDbType.SmallInt;
                    case Int4: return SqlDbType.Int;
                    case Int8: return SqlDbType.BigInt;
                    case IntN:
                        return Length == 1 ? SqlDbType.TinyInt : Length == 2 ? SqlDbType.SmallInt
                            : Length == 4 ? SqlDbType.Int : SqlDbType.BigInt;
                    case Bit: case BitN: return SqlDbType.Bit;
                    case Decimal: case Numeric: case DecimalN: case NumericN: return SqlDbType.Decimal;
                    case Flt4: return SqlDbType.Real;
                    case Flt8: return SqlDbType.Float;
                    case FltN: return Length == 4 ? SqlDbType.Real : SqlDbType.Float;
                    case Money: return SqlDbType.Money;
                    case Money4: return SqlDbType.SmallMoney;
                    case MoneyN: return Length == 4 ? SqlDbType.SmallMoney : SqlDbType.Money;
                    case DateTime: return SqlDbType.DateTime;
                    case DateTim4: return SqlDbType.SmallDateTime;
                    case DateTimN: return Length == 4 ? SqlDbType.SmallDateTime : SqlDbType.DateTime;
                    case DateN: return SqlDbType.Date;
                    case TimeN: return SqlDbType.Time;
                    case DateTime2N: return SqlDbType.DateTime2;
                    case DateTimeOffsetN: return SqlDbType.DateTimeOffset;
                    case Guid: return SqlDbType.UniqueIdentifier;
                    case Char: case BigChar: return SqlDbType.Char;
                    case VarChar: case BigVarChr: return SqlDbType.VarChar;
                    case NChar: return SqlDbType.NChar;
                    case NVarChar: return SqlDbType.NVarChar;
                    case Binary: case BigBinary: return SqlDbType.Binary;
                    case VarBinary: case BigVarBin: return SqlDbType.VarBinary;
                    case Text: return SqlDbType.Text;
                    case NText: return SqlDbType.NText;
                    case Image: return SqlDbType.Image;
                    case Xml: return SqlDbType.Xml;
                    case Variant: return SqlDbType.Variant;
                    default: return SqlDbType.NVarChar;
                }
            }
        }

        // The declared size in characters (for nchar/nvarchar/ntext) or bytes; -1 for (max), text, ntext, image and xml.
        public int Size
        {
            get
            {
                if (IsPlp || IsLong || Type == Xml) return -1;
                if (Type == NChar || Type == NVarChar) return Length / 2;
                return Length;
            }
        }

        // ---- reading ----

        public static TypeInfo Read(PayloadReader r)
        {
            var t = new TypeInfo { Type = r.Byte() };
            switch (t.Type)
            {
                case Null: break;
                case Int1: case Bit: t.Length = 1; break;
                case Int2: t.Length = 2; break;
                case Int4: case DateTim4: case Flt4: case Money4: t.Length = 4; break;
                case Money: case DateTime: case Flt8: case Int8: t.Length = 8; break;
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN: case Char: case VarChar: case Binary: case VarBinary:
                    t.Length = r.Byte(); break;
                case Decimal: case Numeric: case DecimalN: case NumericN:
                    t.Length = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte(); break;
                case DateN: t.Length = 3; break;
                case TimeN: case DateTime2N: case DateTimeOffsetN: t.Scale = r.Byte(); break;
                case BigVarChr: case BigChar: case NVarChar: case NChar: t.Length = r.UShort(); t.Collation = r.Bytes(5); break;
                case BigVarBin: case BigBinary: t.Length = r.UShort(); break;
                case Text: case NText: t.Length = r.Int(); t.Collation = r.Bytes(5); break;
                case Image: case Variant: t.Length = r.Int(); break;
                case Xml:
                    if (r.Byte() != 0) { r.BVarChar(); r.BVarChar(); r.USVarChar(); }
                    break;
                default: throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2") + " is not supported");
            }
            return t;
        }

        /// <summary>Reads a value of this type; inRow is true in a bulk-load row, where text, ntext and image carry a text pointer.</summary>
        public object ReadValue(PayloadReader r, bool inRow)
        {
            byte[] data;
            switch (Type)
            {
                case Null: return DBNull.Value;
                case Int1: case Bit: case Int2: case Int4: case DateTim4: case Flt4: case Money4: case Money: case DateTime: case Flt8: case Int8:
                    data = r.Bytes(Length); break;
                case Text: case NText: case Image: case Variant:
                    if (inRow && Type != Variant)
                    {
                        int pointer = r.Byte();
                        if (pointer == 0) return DBNull.Value;
                        r.Bytes(pointer + 8);
                    }
                    int length = r.Int();
                    if (length == -1) return DBNull.Value;
                    data = r.Bytes(length);
                    break;
                case BigVarBin: case BigVarChr: case BigBinary: case BigChar: case NVarChar: case NChar: case Xml:
                    if (IsPlp) data = ReadPlp(r);
                    else
                    {
                        int n = r.UShort();
                        data = n == 0xFFFF ? null : r.Bytes(n);
                    }
                    if (data == null) return DBNull.Value;
                    break;
                default:
                    int count = r.Byte();
                    if (count == 0 && Type != Char && Type != VarChar && Type != Binary && Type != VarBinary) return DBNull.Value;
                    data = r.Bytes(count);
                    break;
            }
            return Decode(data);
        }

        private static byte[] ReadPlp(PayloadReader r)
        {
            if (r.Long() == -1) return null;
            var all = new System.IO.MemoryStream();
            for (int chunk; (chunk = r.Int()) != 0;)
            {
                byte[] part = r.Bytes(chunk);
                all.Write(part, 0, part.Length);
            }
            return all.ToArray();
        }

        private object Decode(byte[] d)
        {
            switch (Type)
            {
                case Int1: case Int2: case Int4: case Int8: case IntN:
                    return d.Length == 1 ? d[0] : d.Length == 2 ? BitConverter.ToInt16(d, 0) : d.Length == 4 ? BitConverter.ToInt32(d, 0) : (object)BitConverter.ToInt64(d, 0);
                case Bit: case BitN: return d[0] != 0;
                case Flt4: case Flt8: case FltN: return d.Length == 4 ? BitConverter.ToSingle(d, 0) : (object)BitConverter.ToDouble(d, 0);
                case Money: case Money4: case MoneyN:
                    return d.Length == 4 ? BitConverter.ToInt32(d, 0) / 10000m : (((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m;
                case DateTime: case DateTim4: case DateTimN:
                    return d.Length == 4
                        ? Epoch1900.AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2))
                        : Epoch1900.AddDays(BitConverter.ToInt32(d, 0)).AddTicks((long)Math.Round(BitConverter.ToInt32(d, 4) * 1e7 / 300));
                case Decimal: case Numeric: case DecimalN: case NumericN:
                    var mantissa = new BigInteger(Concat(Slice(d, 1, d.Length - 1), new byte[] { 0 }));
                    return ToDecimal(d[0] == 0 ? -mantissa : mantissa, Scale);
                case Guid: return new Guid(d);
                case DateN: return ReadDate(d, 0);
                case TimeN: return new TimeSpan(ReadTime(d, 0, d.Length));
                case DateTime2N: return ReadDate(d, d.Length - 3).AddTicks(ReadTime(d, 0, d.Length - 3));
                case DateTimeOffsetN:
                    var offset = TimeSpan.FromMinutes(BitConverter.ToInt16(d, d.Length - 2));
                    var utc = ReadDate(d, d.Length - 5).AddTicks(ReadTime(d, 0, d.Length - 5));
                    return new DateTimeOffset(System.DateTime.SpecifyKind(utc + offset, DateTimeKind.Unspecified), offset);
                case Char: case VarChar: case BigChar: case BigVarChr: case Text: return Ansi.GetString(d);
                case NChar: case NVarChar: case NText: return Encoding.Unicode.GetString(d);
                case Xml: return Encoding.Unicode.GetString(d).TrimStart('\uFEFF');
                case Variant:
                    var inner = new TypeInfo { Type = d[0] };
                    int props = d[1];
                    if (inner.Type == DecimalN || inner.Type == NumericN) { inner.Precision = d[2]; inner.Scale = d[3]; }
                    else if (inner.Type == TimeN || inner.Type == DateTime2N || inner.Type == DateTimeOffsetN) inner.Scale = d[2];
                    return inner.Decode(Slice(d, 2 + props, d.Length - 2 - props));
                default: return d;
            }
        }

        private long ReadTime(byte[] d, int offset, int length)
        {
            long units = 0;
            for (int i = length - 1; i >= 0; i--) units = (units << 8) | d[offset + i];
            for (int i = Scale; i < 7; i++) units *= 10;
            return units;
        }

        private static System.DateTime ReadDate(byte[] d, int offset) => System.DateTime.MinValue.AddDays(d[offset] | (d[offset + 1] << 8) | (d[offset + 2] << 16));

        private static decimal ToDecimal(BigInteger value, int scale)
        {
            // System.Decimal holds 96 bits and a scale up to 28: a longer value loses its last decimals.
            bool negative = value.Sign < 0;
            value = BigInteger.Abs(value);
            while ((value >> 96) != 0 && scale > 0 || scale > 28) { value /= 10; scale--; }
            byte[] b = value.ToByteArray();
            Array.Resize(ref b, 12);
            return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), negative, (byte)scale);
        }

        // ---- writing ----

        /// <summary>
        /// The TYPE_INFO that SQL Server gives a column (or output parameter) of this SqlDbType. A column that can't be NULL
        /// has the fixed-length form of an integer, bit, float, money or datetime type, as the client expects.
        /// </summary>
        public static TypeInfo For(SqlDbType type, int size, byte precision, byte scale, bool nullable = true)
        {
            var t = new TypeInfo();
            switch (type)
            {
                case SqlDbType.BigInt: t.Type = IntN; t.Length = 8; break;
                case SqlDbType.Int: t.Type = IntN; t.Length = 4; break;
                case SqlDbType.SmallInt: t.Type = IntN; t.Length = 2; break;
                case SqlDbType.TinyInt: t.Type = IntN; t.Length = 1; break;
                case SqlDbType.Bit: t.Type = BitN; t.Length = 1; break;
                case SqlDbType.Decimal:
                    t.Type = DecimalN; t.Length = 17;
                    t.Precision = precision == 0 ? (byte)38 : precision;
                    t.Scale = scale;
                    break;
                case SqlDbType.Float: t.Type = FltN; t.Length = 8; break;
                case SqlDbType.Real: t.Type = FltN; t.Length = 4; break;
                case SqlDbType.Money: t.Type = MoneyN; t.Length = 8; break;
                case SqlDbType.SmallMoney: t.Type = MoneyN; t.Length = 4; break;
                case SqlDbType.DateTime: t.Type = DateTimN; t.Length = 8; break;
                case SqlDbType.SmallDateTime: t.Type = DateTimN; t.Length = 4; break;
                case SqlDbType.Date: t.Type = DateN; break;
                case SqlDbType.Time: t.Type = TimeN; t.Scale = scale == 0 && precision == 0 ? (byte)7 : scale; break;
                case SqlDbType.DateTime2: t.Type = DateTime2N; t.Scale = scale == 0 && precision == 0 ? (byte)7 : scale; break;
                case SqlDbType.DateTimeOffset: t.Type = DateTimeOffsetN; t.Scale = scale == 0 && precision == 0 ? (byte)7 : scale; break;
                case SqlDbType.UniqueIdentifier: t.Type = Guid; t.Length = 16; break;
                case SqlDbType.Char: t.Type = BigChar; t.Length = Bounded(size, 1, 8000); break;
                case SqlDbType.VarChar: t.Type = BigVarChr; t.Length = Bounded(size, 1, 8000); break;
                case SqlDbType.NChar: t.Type = NChar; t.Length = Bounded(size, 2, 8000); break;
                case SqlDbType.Binary: t.Type = BigBinary; t.Length = Bounded(size, 1, 8000); break;
                case SqlDbType.VarBinary: t.Type = BigVarBin; t.Length = Bounded(size, 1, 8000); break;
                case SqlDbType.Timestamp: t.Type = BigBinary; t.Length = 8; break;
                case SqlDbType.Text: t.Type = Text; t.Length = int.MaxValue; break;
                case SqlDbType.NText: t.Type = NText; t.Length = int.MaxValue / 2 * 2; break;
                case SqlDbType.Image: t.Type = Image; t.Length = int.MaxValue; break;
                case SqlDbType.Xml: t.Type = Xml; break;
                default: t.Type = NVarChar; t.Length = Bounded(size, 2, 8000); break;
            }
            if (t.Type == BigChar || t.Type == BigVarChr || t.Type == NChar || t.Type == NVarChar || t.Type == Text || t.Type == NText)
                t.Collation = DefaultCollation;
            if (!nullable)
            {
                if (t.Type == IntN) t.Type = t.Length == 1 ? Int1 : t.Length == 2 ? Int2 : t.Length == 4 ? Int4 : Int8;
                else if (t.Type == BitN) t.Type = Bit;
                else if (t.Type == FltN) t.Type = t.Length == 4 ? Flt4 : Flt8;
                else if (t.Type == MoneyN) t.Type = t.Length == 4 ? Money4 : Money;
                else if (t.Type == DateTimN) t.Type = t.Length == 4 ? DateTim4 : DateTime;
            }
            return t;
        }

        // A size in characters or bytes as a TDS length in bytes; -1, 0 or more than 8000 bytes is (max).
        private static int Bounded(int size, int bytesPerUnit, int limit) => size <= 0 || size * bytesPerUnit > limit ? 0xFFFF : size * bytesPerUnit;

        public void Write(PacketWriter w)
        {
            w.Byte(Type);
            switch (Type)
            {
                case Guid: case IntN: case BitN: case FltN: case MoneyN: case DateTimN: w.Byte((byte)Length); break;
                case DecimalN: case NumericN: w.Byte((byte)Length); w.Byte(Precision); w.Byte(Scale); break;
                case TimeN: case DateTime2N: case DateTimeOffsetN: w.Byte(Scale); break;
                case BigVarChr: case BigChar: case NVarChar: case NChar: w.UShort(Length); w.Bytes(Collation); break;
                case BigVarBin: case BigBinary: w.UShort(Length); break;
                case Text: case NText: w.Int(Length); w.Bytes(Collation); break;
                case Image: w.Int(Length); break;
                case Xml: w.Byte(0); break;
            }
        }

        /// <summary>Writes a value as a ROW or RETURNVALUE carries it; null or DBNull is NULL.</summary>
        public void WriteValue(PacketWriter w, object value)
        {
            bool isNull = value == null || value is DBNull;
            if (IsFixed)
            {
                if (isNull) throw new InvalidOperationException("NULL in a column that is not nullable");
                w.Bytes(Encode(value));
            }
            else if (IsPlp)
            {
                if (isNull) { w.Long(-1); return; }
                byte[] data = Encode(value);
                w.Long(data.Length);
                if (data.Length > 0) { w.Int(data.Length); w.Bytes(data); }
                w.Int(0);
            }
            else if (IsLong)
            {
                if (isNull) { w.Byte(0); return; }
                byte[] data = Encode(value);
                w.Byte(16);
                w.Bytes(new byte[24]);
                w.Int(data.Length);
                w.Bytes(data);
            }
            else if (Type == BigVarBin || Type == BigVarChr || Type == BigBinary || Type == BigChar || Type == NVarChar || Type == NChar)
            {
                if (isNull) { w.UShort(0xFFFF); return; }
                byte[] data = Encode(value);
                if (data.Length > Length) Array.Resize(ref data, Length);
                w.UShort(data.Length);
                w.Bytes(data);
            }
            else
            {
                if (isNull) { w.Byte(0); return; }
                byte[] data = Encode(value);
                w.Byte((byte)data.Length);
                w.Bytes(data);
            }
        }

        private byte[] Encode(object v)
        {
            var c = CultureInfo.InvariantCulture;
            switch (Type)
            {
                case IntN: case Int1: case Int2: case Int4: case Int8:
                    return Length == 1 ? new[] { Convert.ToByte(v, c) } : Length == 2 ? BitConverter.GetBytes(Convert.ToInt16(v, c))
                        : Length == 4 ? BitConverter.GetBytes(Convert.ToInt32(v, c)) : BitConverter.GetBytes(Convert.ToInt64(v, c));
                case BitN: case Bit: return new[] { (byte)(Convert.ToBoolean(v, c) ? 1 : 0) };
                case FltN: case Flt4: case Flt8: return Length == 4 ? BitConverter.GetBytes(Convert.ToSingle(v, c)) : BitConverter.GetBytes(Convert.ToDouble(v, c));
                case MoneyN: case Money: case Money4:
                    long money = (long)Math.Round(Convert.ToDecimal(v, c) * 10000m);
                    return Length == 4 ? BitConverter.GetBytes((int)money) : Concat(BitConverter.GetBytes((int)(money >> 32)), BitConverter.GetBytes((uint)money));
                case DecimalN: case NumericN:
                    decimal number = Math.Round(Convert.ToDecimal(v, c), Math.Min((int)Scale, 28), MidpointRounding.AwayFromZero);
                    int[] bits = decimal.GetBits(number);
                    var value = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                    value *= BigInteger.Pow(10, Scale - ((bits[3] >> 16) & 0xFF));
                    byte[] magnitude = value.ToByteArray();
                    Array.Resize(ref magnitude, 16);
                    return Concat(new[] { (byte)(number < 0 ? 0 : 1) }, magnitude);
                case DateTimN: case DateTime: case DateTim4:
                    System.DateTime dt = ToDateTime(v);
                    if (Length == 4)
                    {
                        int minutes = (int)Math.Round(dt.TimeOfDay.TotalMinutes);
                        return Concat(BitConverter.GetBytes((ushort)((dt.Date - Epoch1900).Days + minutes / 1440)), BitConverter.GetBytes((ushort)(minutes % 1440)));
                    }
                    int days = (dt.Date - Epoch1900).Days, ticks = (int)Math.Round(dt.TimeOfDay.Ticks * 300 / 1e7);
                    if (ticks >= 300 * 86400) { days++; ticks = 0; }
                    return Concat(BitConverter.GetBytes(days), BitConverter.GetBytes(ticks));
                case DateN: return Date(ToDateTime(v));
                case TimeN: return Time(v is TimeSpan span ? span.Ticks : ToDateTime(v).TimeOfDay.Ticks);
                case DateTime2N:
                    System.DateTime dt2 = ToDateTime(v);
                    return Concat(Time(dt2.TimeOfDay.Ticks), Date(dt2));
                case DateTimeOffsetN:
                    DateTimeOffset dto = v is DateTimeOffset o ? o : new DateTimeOffset(System.DateTime.SpecifyKind(ToDateTime(v), DateTimeKind.Utc));
                    System.DateTime u = dto.UtcDateTime;
                    return Concat(Time(u.TimeOfDay.Ticks), Date(u), BitConverter.GetBytes((short)dto.Offset.TotalMinutes));
                case Guid: return (v is Guid g ? g : v is byte[] b ? new Guid(b) : new Guid(Convert.ToString(v, c))).ToByteArray();
                case BigVarChr: case BigChar: case Text: return Ansi.GetBytes(AsString(v));
                case NVarChar: case NChar: case NText: case Xml: return Encoding.Unicode.GetBytes(AsString(v));
                default: return v is byte[] bytes ? bytes : v is Guid guid ? guid.ToByteArray() : Ansi.GetBytes(AsString(v));
            }
        }

        private static string AsString(object v) =>
            v is string s ? s : v is System.DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
            : v is bool b ? (b ? "1" : "0") : Convert.ToString(v, CultureInfo.InvariantCulture);

        private static System.DateTime ToDateTime(object v) =>
            v is System.DateTime d ? d : v is DateTimeOffset o ? o.DateTime : Convert.ToDateTime(v, CultureInfo.InvariantCulture);

        private static byte[] Date(System.DateTime d)
        {
            int days = (d.Date - System.DateTime.MinValue).Days;
            return new[] { (byte)days, (byte)(days >> 8), (byte)(days >> 16) };
        }

        private byte[] Time(long ticks)
        {
            for (int i = Scale; i < 7; i++) ticks /= 10;
            int length = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
            byte[] all = BitConverter.GetBytes(ticks);
            return Slice(all, 0, length);
        }

        private static byte[] Slice(byte[] data, int offset, int count)
        {
            var part = new byte[count];
            Array.Copy(data, offset, part, 0, count);
            return part;
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var all = new System.IO.MemoryStream();
            foreach (byte[] part in parts) all.Write(part, 0, part.Length);
            return all.ToArray();
        }
    }
}
