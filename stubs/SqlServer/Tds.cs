// Stands in for Microsoft SQL Server (stubs/SqlServer): the TDS 7.4 wire format as Mono's System.Data.SqlClient
// speaks it: packets, the tokens of a response, and the typed values of RPC parameters and result columns.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Reads a request's payload.</summary>
sealed class TdsReader
{
    readonly byte[] b;
    public int Pos;
    public TdsReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
    public bool End => Pos >= b.Length;
    public byte U8() => b[Pos++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(Pos)); Pos += 2; return v; }
    public uint U32() { var v = BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(Pos)); Pos += 4; return v; }
    public ulong U64() { var v = BinaryPrimitives.ReadUInt64LittleEndian(b.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var r = b.AsSpan(Pos, n).ToArray(); Pos += n; return r; }
    public string Utf16(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }

    /// <summary>A parameter's TYPE_INFO and value, as the SQL type it has and the CLR value it holds.</summary>
    public (SqlType type, object value) TypedValue()
    {
        byte t = U8();
        switch (t)
        {
            case 0x26: { int max = U8(); int n = U8(); var k = max switch { 1 => K.TinyInt, 2 => K.SmallInt, 8 => K.BigInt, _ => K.Int };
                    object v = n switch { 0 => null, 1 => U8(), 2 => (short)U16(), 4 => (int)U32(), _ => (long)U64() }; return (new SqlType(k), v); }
            case 0x68: { U8(); int n = U8(); return (SqlType.Bit, n == 0 ? null : U8() != 0); }
            case 0x6D: { int max = U8(); int n = U8(); object v = n == 0 ? null : n == 4 ? BitConverter.Int32BitsToSingle((int)U32()) : BitConverter.Int64BitsToDouble((long)U64());
                    return (new SqlType(max == 4 ? K.Real : K.Float), v); }
            case 0x6E: { U8(); int n = U8(); object v = n == 0 ? null : n == 4 ? (int)U32() / 10000m : (((long)(int)U32() << 32) | U32()) / 10000m;
                    return (new SqlType(K.Money, 19, 4), v); }
            case 0x6F: { U8(); int n = U8(); object v = null;
                    if (n == 4) { int days = U16(); int mins = U16(); v = new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                    else if (n == 8) { int days = (int)U32(); uint ticks = U32(); v = new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(ticks * 10 / 3.0); }
                    return (SqlType.DateTime, v); }
            case 0x6A: case 0x6C: { U8(); int prec = U8(), scale = U8(); int n = U8(); object v = null;
                    if (n > 0) { bool pos = U8() == 1; var mag = new BigInteger(Bytes(n - 1), isUnsigned: true);
                        var d = (decimal)mag / (decimal)BigInteger.Pow(10, scale); v = pos ? d : -d; }
                    return (new SqlType(K.Decimal, prec, scale), v); }
            case 0x24: { U8(); int n = U8(); return (SqlType.Guid, n == 0 ? null : new Guid(Bytes(16))); }
            case 0x28: { int n = U8(); return (new SqlType(K.Date), n == 0 ? null : new DateTime(1, 1, 1).AddDays(U24())); }
            case 0x2A: { int scale = U8(); int n = U8(); if (n == 0) return (SqlType.DateTime, null);
                    ulong time = 0; for (int i = 0; i < n - 3; i++) time |= (ulong)U8() << (8 * i);
                    var d = new DateTime(1, 1, 1).AddDays(U24()).AddTicks((long)(time * (ulong)Math.Pow(10, 7 - scale)));
                    return (SqlType.DateTime, d); }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: {
                    int max = U16(); var coll = Bytes(5);
                    bool unicode = t is 0xE7 or 0xEF;
                    byte[] data = max == 0xFFFF ? Plp() : Short();
                    string s = data == null ? null : unicode ? Encoding.Unicode.GetString(data) : CodePage(coll).GetString(data);
                    return (new SqlType(K.NVarChar) { Length = max == 0xFFFF ? -1 : unicode ? max / 2 : max }, s); }
            case 0xA5: case 0xAD: { int max = U16(); var data = max == 0xFFFF ? Plp() : Short();
                    return (new SqlType(K.VarBinary) { Length = max == 0xFFFF ? -1 : max }, data); }
            case 0x23: case 0x63: case 0x22: {
                    U32(); var coll = t == 0x22 ? null : Bytes(5);
                    int n = (int)U32(); if (n == -1) return (new SqlType(t == 0x22 ? K.VarBinary : K.NVarChar), null);
                    var data = Bytes(n);
                    return t == 0x22 ? (SqlType.VarBinary, data) : (SqlType.NVarChar, t == 0x63 ? Encoding.Unicode.GetString(data) : CodePage(coll).GetString(data)); }
        }
        // Types with no case here are refused with error 8016, such as time, datetimeoffset,
        // sql_variant and table-valued parameters, though SQL Server accepts them.
        throw new SqlError(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{t:X2} is not supported.");
    }

    int U24() { int v = b[Pos] | b[Pos + 1] << 8 | b[Pos + 2] << 16; Pos += 3; return v; }
    byte[] Short() { int n = U16(); return n == 0xFFFF ? null : Bytes(n); }
    byte[] Plp()
    {
        ulong total = U64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint n; (n = U32()) != 0;) ms.Write(Bytes((int)n));
        return ms.ToArray();
    }

    /// <summary>The code page of a collation (its LCID): Hungarian and its neighbours write in 1250.</summary>
    public static Encoding CodePage(byte[] coll)
    {
        int lcid = coll[0] | coll[1] << 8 | (coll[2] & 0x0F) << 16;
        // Every other LCID reads as 1252 here, while SQL Server takes each collation's own code
        // page, such as 1251 for Cyrillic ones.
        return Encoding.GetEncoding(lcid is 0x040E or 0x0405 or 0x0415 or 0x041B or 0x0424 or 0x041A or 0x0418 ? 1250 : 1252);
    }
}

/// <summary>Builds a response and sends it as packets of the negotiated size.</summary>
sealed class TdsWriter
{
    public static readonly byte[] Collation = { 0x0E, 0x04, 0xD0, 0x00, 0x00 };   // Hungarian_CI_AS
    readonly MemoryStream ms = new();
    int lastDone = -1;

    public void U8(int v) => ms.WriteByte((byte)v);
    public void U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); ms.Write(s); }
    public void U32(uint v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(s, v); ms.Write(s); }
    public void U64(ulong v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(s, v); ms.Write(s); }
    public void Raw(byte[] b) => ms.Write(b);
    public void BVarChar(string s) { U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public bool Empty => ms.Length == 0;

    /// <summary>A token with a 2-byte length: the body is written by the action.</summary>
    public void Token(int type, Action body)
    {
        U8(type);
        long at = ms.Position; U16(0);
        body();
        long end = ms.Position;
        ms.Position = at; U16((int)(end - at - 2)); ms.Position = end;
    }

    public void EnvChange(int type, string now, string before) => Token(0xE3, () => { U8(type); BVarChar(now); BVarChar(before); });

    public void Error(int number, string message, string server, int cls = 16) => Token(0xAA, () =>
    {
        // State and line number are always 1 and the procedure name is empty, while SQL Server
        // gives each error's own state, procedure and line.
        U32((uint)number); U8(1); U8(cls); USVarChar(message); BVarChar(server); BVarChar(""); U32(1);
    });

    public const int More = 0x01, Err = 0x02, Count = 0x10, Attn = 0x20;

    public void Done(int token, int status, int cmd, long count)
    {
        lastDone = (int)ms.Position;
        U8(token); U16(status); U16(cmd); U64((ulong)count);
    }

    /// <summary>The last DONE of a batch says no more follows.</summary>
    public void EndBatch()
    {
        if (lastDone < 0) { Done(0xFD, 0, 0, 0); return; }
        long end = ms.Position;
        ms.Position = lastDone + 1;
        int st = ms.ReadByte();
        ms.Position = lastDone + 1;
        U16(st & ~More);
        ms.Position = end;
    }

    public void Send(Stream s, int packetSize, ref byte packetId)
    {
        var data = ms.ToArray();
        int chunk = packetSize - 8, off = 0;
        do
        {
            int n = Math.Min(chunk, data.Length - off);
            var head = new byte[8];
            head[0] = 0x04; head[1] = (byte)(off + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(head.AsSpan(2), (ushort)(n + 8));
            head[6] = packetId++;
            s.Write(head);
            s.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        s.Flush();
        ms.SetLength(0); lastDone = -1;
    }

    // ---------------------------------------------------------------- typed columns and values
    static bool Plp(SqlType t) => (t.Kind == K.NVarChar && (t.Length < 0 || t.Length > 4000)) || (t.Kind == K.VarBinary && (t.Length < 0 || t.Length > 8000));

    public void TypeInfo(SqlType t)
    {
        switch (t.Kind)
        {
            case K.Int: U8(0x26); U8(4); break;
            case K.BigInt: U8(0x26); U8(8); break;
            case K.SmallInt: U8(0x26); U8(2); break;
            case K.TinyInt: U8(0x26); U8(1); break;
            case K.Bit: U8(0x68); U8(1); break;
            // Decimals always go out with the 17-byte length, while SQL Server sizes it by
            // precision as 5, 9, 13 or 17.
            case K.Decimal: U8(0x6A); U8(17); U8(Math.Clamp(t.Prec, 1, 38)); U8(t.Scale); break;
            case K.Money: U8(0x6E); U8(8); break;
            case K.Float: U8(0x6D); U8(8); break;
            case K.Real: U8(0x6D); U8(4); break;
            // Date columns go out as datetime at midnight, while SQL Server sends them as its date
            // type to TDS 7.3 and later clients.
            case K.DateTime: case K.Date: U8(0x6F); U8(8); break;
            case K.Guid: U8(0x24); U8(16); break;
            // Non-max binary and text columns are both announced at 8000 bytes, and text always
            // with the one fixed collation, while SQL Server sends each column's declared length
            // and its own collation.
            case K.VarBinary: U8(0xA5); U16(Plp(t) ? 0xFFFF : 8000); break;
            default: U8(0xE7); U16(Plp(t) ? 0xFFFF : 8000); Raw(Collation); break;
        }
    }

    public void Value(SqlType t, object v)
    {
        bool plp = Plp(t);
        if (v == null)
        {
            if (t.Kind is K.NVarChar or K.VarBinary) { if (plp) U64(ulong.MaxValue); else U16(0xFFFF); }
            else U8(0);
            return;
        }
        switch (t.Kind)
        {
            case K.Int: U8(4); U32((uint)Convert.ToInt32(v)); break;
            case K.BigInt: U8(8); U64((ulong)Convert.ToInt64(v)); break;
            case K.SmallInt: U8(2); U16(Convert.ToInt16(v)); break;
            case K.TinyInt: U8(1); U8(Convert.ToByte(v)); break;
            case K.Bit: U8(1); U8(Convert.ToBoolean(v) ? 1 : 0); break;
            case K.Decimal:
                {
                    decimal d = Math.Round(Convert.ToDecimal(v), t.Scale, MidpointRounding.AwayFromZero);
                    var mag = BigInteger.Abs(new BigInteger(d * (decimal)BigInteger.Pow(10, t.Scale)));
                    var bytes = new byte[16];
                    mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                    U8(17); U8(d < 0 ? 0 : 1); Raw(bytes);
                    break;
                }
            case K.Money:
                {
                    long m = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
                    U8(8); U32((uint)(m >> 32)); U32((uint)m);
                    break;
                }
            case K.Float: U8(8); U64((ulong)BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); break;
            case K.Real: U8(4); U32((uint)BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); break;
            case K.DateTime: case K.Date:
                {
                    var d = (DateTime)v;
                    if (t.Kind == K.Date) d = d.Date;
                    int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    uint ticks = (uint)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    U8(8); U32((uint)days); U32(ticks);
                    break;
                }
            case K.Guid: U8(16); Raw(((Guid)v).ToByteArray()); break;
            default:
                {
                    var data = t.Kind == K.VarBinary ? (byte[])v : Encoding.Unicode.GetBytes(Convert.ToString(v));
                    if (plp) { U64((ulong)data.Length); if (data.Length > 0) { U32((uint)data.Length); Raw(data); } U32(0); }
                    else { U16(data.Length); Raw(data); }
                    break;
                }
        }
    }

    public void Result(Result r)
    {
        U8(0x81); U16(r.Names.Count);
        for (int i = 0; i < r.Names.Count; i++)
        {
            var t = r.Types[i];
            U32(0);
            // Every column is announced as nullable whatever its declaration, while SQL Server
            // reports each column's real nullability.
            U16(0x01 | (t.Identity ? 0x10 : 0x08));             // nullable; identity (read-only) or updatable
            TypeInfo(t);
            BVarChar(r.Names[i]);
        }
        if (r.Origins != null)
        {
            var tables = r.Origins.Where(o => o.Table != null).Select(o => o.Table).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            Token(0xA4, () => { foreach (var tb in tables) { U8(1); USVarChar(tb); } });
            Token(0xA5, () =>
            {
                for (int i = 0; i < r.Origins.Count; i++)
                {
                    var o = r.Origins[i];
                    bool diff = o.Column != null && !string.Equals(o.Column, r.Names[i], StringComparison.Ordinal);
                    U8(i + 1);
                    U8(o.Table == null ? 0 : tables.FindIndex(x => string.Equals(x, o.Table, StringComparison.OrdinalIgnoreCase)) + 1);
                    U8((o.Table == null ? 0x04 : 0) | (o.Key ? 0x08 : 0) | (diff ? 0x20 : 0));
                    if (diff) BVarChar(o.Column);
                }
            });
        }
        foreach (var row in r.Rows)
        {
            U8(0xD1);
            for (int i = 0; i < row.Length; i++) Value(r.Types[i], row[i]);
        }
    }

    public void ReturnValue(int ordinal, string name, SqlType t, object v)
    {
        U8(0xAC); U16(ordinal); BVarChar(name); U8(0x01); U32(0); U16(0x01);
        TypeInfo(t);
        Value(t, v);
    }
}
