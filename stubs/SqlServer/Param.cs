// Reads an RPC parameter's TYPE_INFO and value into what SQLite binds (long, double, string, byte[]).
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Text;

namespace SqlServer
{
    static class Param
    {
        public const string Stamp = "yyyy-MM-dd HH:mm:ss.fff";

        public static object Read(byte[] d, ref int p)
        {
            int t = d[p++], len;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // INTN BITN FLTN MONEYN DATETIMN GUID
                    p++;
                    if ((len = d[p++]) == 0) return DBNull.Value;
                    p += len;
                    int a = p - len;
                    switch (t)
                    {
                        case 0x26: return len == 1 ? d[a] : len == 2 ? BitConverter.ToInt16(d, a) : len == 4 ? BitConverter.ToInt32(d, a) : BitConverter.ToInt64(d, a);
                        case 0x68: return d[a] != 0 ? 1L : 0L;
                        case 0x6D: return len == 4 ? BitConverter.ToSingle(d, a) : BitConverter.ToDouble(d, a);
                        // MONEY becomes a double here, while SQL Server keeps the exact scaled
                        // integer.
                        case 0x6E: return (double)(len == 4 ? BitConverter.ToInt32(d, a) : (long)BitConverter.ToInt32(d, a) << 32 | BitConverter.ToUInt32(d, a + 4)) / 10000;
                        case 0x24: { int g = a; return new Guid(Take(d, ref g, 16)).ToString(); }
                    }
                    var dt = len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, a)).AddMinutes(BitConverter.ToUInt16(d, a + 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, a)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, a + 4) / 0.3));
                    return dt.ToString(Stamp);
                case 0x6A: case 0x6C: // DECIMALN NUMERICN
                    byte prec = d[p + 1], scale = d[p + 2];
                    p += 3;
                    if ((len = d[p++]) == 0) return DBNull.Value;
                    var m = new int[4];
                    Buffer.BlockCopy(d, p + 1, m, 0, len - 1);
                    p += len;
                    // DECIMAL and NUMERIC become a double, which loses digits that SQL Server
                    // would keep.
                    return (double)new SqlDecimal(prec, scale, d[p - len] == 1, m).Value;
                case 0x28: case 0x29: case 0x2A: case 0x2B: // DATE TIME DATETIME2 DATETIMEOFFSET
                    int sc = t == 0x28 ? 0 : d[p++];
                    if ((len = d[p++]) == 0) return DBNull.Value;
                    int tl = len - (t == 0x29 ? 0 : 3) - (t == 0x2B ? 2 : 0);
                    long time = 0, day = 0;
                    for (int i = tl - 1; i >= 0; i--) time = time << 8 | d[p + i];
                    for (int i = 2; i >= 0 && t != 0x29; i--) day = day << 8 | d[p + tl + i];
                    var v = new DateTime(1, 1, 1).AddDays(day).AddTicks(time * (long)Math.Pow(10, 7 - sc));
                    // The offset is added to the stored UTC time and then dropped from the result,
                    // so the text carries no offset.
                    if (t == 0x2B) v = v.AddMinutes(BitConverter.ToInt16(d, p + tl + 3));
                    p += len;
                    return t == 0x29 ? v.ToString("HH:mm:ss.fff") : v.ToString(Stamp);
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // [N]VARCHAR [N]CHAR VARBINARY BINARY
                    int max = BitConverter.ToUInt16(d, p);
                    // The collation bytes are skipped, and text is decoded as code page 1252
                    // whatever collation the client sent.
                    p += t == 0xA5 || t == 0xAD ? 2 : 7;
                    byte[] b;
                    if (max != 0xFFFF) { len = BitConverter.ToUInt16(d, p); p += 2; b = len == 0xFFFF ? null : Take(d, ref p, len); }
                    else if (BitConverter.ToInt64(d, p) == -1) { p += 8; b = null; }
                    else
                    {
                        p += 8;
                        var ms = new MemoryStream();
                        while ((len = BitConverter.ToInt32(d, p)) > 0) { p += 4; ms.Write(Take(d, ref p, len), 0, len); }
                        p += 4;
                        b = ms.ToArray();
                    }
                    return Text(t, b);
                case 0x23: case 0x63: case 0x22: // TEXT NTEXT IMAGE
                    p += t == 0x22 ? 4 : 9;
                    len = BitConverter.ToInt32(d, p); p += 4;
                    return Text(t, len == -1 ? null : Take(d, ref p, len));
            }
            // XML, sql_variant and table-valued parameters end here, although SQL Server accepts
            // them.
            throw new SqlErr(8016, "Parameter type 0x" + t.ToString("X2") + " is not supported.");
        }

        static object Text(int t, byte[] b)
        {
            if (b == null) return DBNull.Value;
            if (t == 0xE7 || t == 0xEF || t == 0x63) return Encoding.Unicode.GetString(b);
            if (t == 0xA7 || t == 0xAF || t == 0x23) return Encoding.GetEncoding(1252).GetString(b);
            return b;
        }

        static byte[] Take(byte[] d, ref int p, int n)
        {
            var b = new byte[n];
            Buffer.BlockCopy(d, p, b, 0, n);
            p += n;
            return b;
        }
    }
}
