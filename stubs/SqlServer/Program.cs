// SqlServer: a stand-in for Microsoft SQL Server. A small TDS 7.4 server on 127.0.0.1 for the
// managed System.Data.SqlClient: it runs each T-SQL statement, translated, on a SQLite file
// through Mono.Data.Sqlite and answers in TDS.
//
//   mono SqlServer.exe PORT LOGIN PASSWORD DBFILE [--init script1.sql script2.sql ...]
//
// PORT 0 takes a free port. --init deletes DBFILE and builds it afresh from the T-SQL scripts
// (batches split at lines that are just GO). When ready it prints "listening on 127.0.0.1:PORT"
// and serves until killed. In-process: Server.Start(...) with the same values returns the port.
//
// Protocol: PRELOGIN (no encryption), LOGIN7 (SQL login; only LOGIN/PASSWORD), SQL batches,
// RPC (sp_executesql and stored procedures by name), attention. No transactions (TM requests).
// T-SQL translated: CREATE TABLE (IDENTITY, decimal/money kept as REAL, text columns NOCASE),
// CREATE VIEW, CREATE/ALTER/DROP PROCEDURE and EXEC, TOP n, ISNULL, GETDATE(), SCOPE_IDENTITY(),
// @@IDENTITY, CAST and CONVERT (styles 23, 24, 108, 112, 120, 121), '+' on strings, dbo.,
// WITH (...) hints, N'..'. Datetimes are stored as text 'yyyy-MM-dd HH:mm:ss.fff'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServer
{
    public static class Server
    {
        /// <summary>
        /// Every login, batch and RPC takes this one lock, so requests from all connections run one
        /// at a time, while SQL Server runs sessions concurrently.
        /// </summary>
        internal static readonly object Gate = new object();

        static int Main(string[] args)
        {
            try
            {
                var init = args.Length > 4 && args[4] == "--init" ? args.Skip(5).ToArray() : null;
                int port = Start(int.Parse(args[0]), args[1], args[2], args[3], init);
                Console.WriteLine("listening on 127.0.0.1:" + port);
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e is IndexOutOfRangeException ? "usage: SqlServer.exe PORT LOGIN PASSWORD DBFILE [--init script.sql ...]" : e.Message);
                return 1;
            }
        }

        public static int Start(int port, string login, string password, string file, string[] init)
        {
            if (init != null)
            {
                File.Delete(file);
                using (var s = new Session(file))
                    foreach (var script in init)
                        foreach (var batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                            try { s.Batch(Sql.Tokens(batch), null, new List<Result>(), 0); }
                            catch (Exception e) { throw new Exception(script + ": " + e.Message + "\n" + batch.Trim()); }
            }
            new Session(file).Dispose();
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            new Thread(() =>
            {
                for (int id = 51; ; id++)
                {
                    var c = l.AcceptTcpClient();
                    c.NoDelay = true;
                    var tds = new Tds(c, id, login, password, file);
                    new Thread(tds.Run) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }
    }

    // Token writer (TDS is little-endian but for packet headers).
    class W : MemoryStream
    {
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        public W B(int b) { WriteByte((byte)b); return this; }
        public W U16(int v) => B(v).B(v >> 8);
        public W I32(int v) => U16(v).U16(v >> 16);
        public W I64(long v) => I32((int)v).I32((int)(v >> 32));
        public W Raw(byte[] b) { Write(b, 0, b.Length); return this; }
        public W BStr(string s) => B(s.Length).Raw(Encoding.Unicode.GetBytes(s));
        public W UStr(string s) => U16(s.Length).Raw(Encoding.Unicode.GetBytes(s));
        public W Tok(int t, W body) => B(t).U16((int)body.Length).Raw(body.ToArray());
        public W Done(int t, int status, int cmd, long count) => B(t).U16(status).U16(cmd).I64(count);
        public W Error(int no, int cls, string msg) => Tok(0xAA, new W().I32(no).B(1).B(cls).UStr(msg).BStr("SqlServer").BStr("").I32(1));
    }

    class Tds
    {
        readonly TcpClient client; readonly Stream s; readonly int spid; readonly string login, password, file;
        int size = 4096; byte pkt; Session db;

        public Tds(TcpClient c, int id, string login, string password, string file)
        {
            client = c; s = c.GetStream(); spid = id; this.login = login; this.password = password; this.file = file;
        }

        public void Run()
        {
            try
            {
                for (; ; )
                {
                    var d = Read(out int type);
                    if (d == null) break;
                    if (type == 0x12) Send(new W().Raw(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 }));
                    else if (type == 0x10) { if (!Login(d)) break; }
                    else if (type == 0x06) Send(new W().Done(0xFD, 0x20, 0, 0));
                    else if (db == null) break;
                    else if (type == 0x01 || type == 0x03) lock (Server.Gate) Send(type == 1 ? Batch(d) : Rpc(d));
                    else Send(new W().Error(40000, 16, "Request type " + type + " is not supported.").Done(0xFD, 2, 0, 0));
                }
            }
            catch (Exception) { } // the client went away, or sent what this server cannot read
            finally { db?.Dispose(); client.Close(); }
        }

        byte[] Read(out int type)
        {
            var ms = new MemoryStream(); var h = new byte[8]; type = 0;
            for (; ; )
            {
                if (!Fill(h)) return null;
                type = h[0];
                var b = new byte[(h[2] << 8 | h[3]) - 8];
                if (!Fill(b)) return null;
                ms.Write(b, 0, b.Length);
                if ((h[1] & 1) != 0) return ms.ToArray();
            }
        }

        bool Fill(byte[] b)
        {
            for (int o = 0, k; o < b.Length; o += k) if ((k = s.Read(b, o, b.Length - o)) <= 0) return false;
            return true;
        }

        void Send(W w)
        {
            var d = w.ToArray(); var o = new MemoryStream();
            int at = 0;
            do
            {
                int n = Math.Min(size - 8, d.Length - at);
                o.Write(new byte[] { 4, (byte)(at + n == d.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, ++pkt, 0 }, 0, 8);
                o.Write(d, at, n);
                at += n;
            } while (at < d.Length);
            o.WriteTo(s);
        }

        bool Login(byte[] d)
        {
            int U(int p) => d[p] | d[p + 1] << 8;
            byte[] Bytes(int p) => d.Skip(U(p)).Take(U(p + 2) * 2).ToArray();
            string Str(int p) => Encoding.Unicode.GetString(Bytes(p));
            // The password's bytes are XORed with 0xA5 and their nibbles swapped.
            string pw = Encoding.Unicode.GetString(Bytes(44).Select(b => (byte)((b ^ 0xA5) << 4 | (b ^ 0xA5) >> 4)).ToArray());
            string user = Str(40), name = Str(68);
            // Only the login name and password are checked, and the requested database is echoed
            // back without a check that it exists, while SQL Server refuses an unknown database.
            if (!user.Equals(login, StringComparison.OrdinalIgnoreCase) || pw != password)
            {
                Send(new W().Error(18456, 14, "Login failed for user '" + user + "'.").Done(0xFD, 2, 0, 0));
                return false;
            }
            lock (Server.Gate) db = new Session(file);
            int want = BitConverter.ToInt32(d, 8);
            var w = new W()
                .Tok(0xE3, new W().B(1).BStr(name == "" ? "master" : name).BStr("master"))
                .Tok(0xE3, new W().B(7).B(5).Raw(W.Collation).B(0))
                .Tok(0xAD, new W().B(1).Raw(new byte[] { 0x74, 0, 0, 4 }).BStr("SqlServer").Raw(new byte[] { 15, 0, 0x07, 0xD0 }))
                .Tok(0xE3, new W().B(4).BStr(want.ToString()).BStr(size.ToString()))
                .Done(0xFD, 0, 0, 0);
            Send(w);
            size = want;
            return true;
        }

        W Batch(byte[] d)
        {
            int h = BitConverter.ToInt32(d, 0);
            var res = new List<Result>();
            Exception err = null;
            try { db.Batch(Sql.Tokens(Encoding.Unicode.GetString(d, h, d.Length - h)), null, res, 0); }
            catch (Exception e) { err = e; }
            return Answer(res, err, 0xFD);
        }

        W Rpc(byte[] d)
        {
            int p = BitConverter.ToInt32(d, 0);
            var res = new List<Result>();
            Exception err = null;
            try
            {
                while (p < d.Length && err == null)
                {
                    int n = d[p] | d[p + 1] << 8; p += 2;
                    string name;
                    if (n == 0xFFFF) { n = d[p] | d[p + 1] << 8; p += 2; name = n == 10 ? "sp_executesql" : "#" + n; }
                    else { name = Encoding.Unicode.GetString(d, p, n * 2); p += n * 2; }
                    p += 2;
                    var args = new List<KeyValuePair<string, object>>();
                    while (p < d.Length && d[p] != 0x80 && d[p] < 0xFE)
                    {
                        // The parameter's status byte is skipped, so output parameters are read as
                        // inputs and no values are sent back for them.
                        string pn = Encoding.Unicode.GetString(d, p + 1, d[p] * 2); p += 1 + d[p] * 2 + 1;
                        args.Add(new KeyValuePair<string, object>(pn, Param.Read(d, ref p)));
                    }
                    p++;
                    name = name.Split('.').Last().Trim('[', ']');
                    // Procedures sent by an ID other than sp_executesql, such as sp_prepare, are
                    // rejected here, although SQL Server runs them.
                    if (name.StartsWith("#")) throw new SqlErr(2812, "Procedure " + name + " is not supported.");
                    db.Call(name, args, res, 0);
                }
            }
            catch (Exception e) { err = e; }
            return Answer(res, err, 0xFE);
        }

        static W Answer(List<Result> res, Exception err, int last)
        {
            var w = new W();
            for (int k = 0; k < res.Count; k++)
            {
                var r = res[k];
                if (r.Rows != null) w.Raw(r.Rows);
                // The return status is always 0, whatever the procedure returns.
                if (r.Token == 0xFE) w.B(0x79).I32(0);
                w.Done(r.Token, (k < res.Count - 1 || err != null ? 1 : 0) | (r.Counted ? 0x10 : 0), r.Cmd, r.Count);
            }
            if (err != null)
            {
                string m = err.Message.Split('\n').Last().Trim();
                int no = err is SqlErr se ? se.No : m.Contains("no such table") ? 208 : m.Contains("no such column") ? 207 : m.Contains("UNIQUE") ? 2627
                    : m.Contains("NOT NULL") ? 515 : m.Contains("syntax error") ? 102 : 50000;
                w.Error(no, 16, m).Done(last, 2, 0, 0);
            }
            else if (res.Count == 0) w.Done(last, 0, 0, 0);
            return w;
        }
    }
}
