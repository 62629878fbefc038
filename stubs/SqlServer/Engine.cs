// Runs translated statements on SQLite and encodes their results as TDS tokens.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    class SqlErr : Exception
    {
        public int No;
        public SqlErr(int no, string msg) : base(msg) { No = no; }
    }

    // One statement's answer: result set (COLMETADATA and ROWs), then a DONE-type token.
    class Result
    {
        public byte[] Rows; public byte Token; public int Cmd; public long Count; public bool Counted;
    }

    class Session : IDisposable
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Dictionary<string, HashSet<string>> texts = new Dictionary<string, HashSet<string>>(); // text-typed columns, for '+'
        readonly SqliteConnection c; readonly string file;

        public Session(string file)
        {
            this.file = file;
            c = new SqliteConnection("Data Source=" + file);
            c.Open();
            Scalar("CREATE TABLE IF NOT EXISTS tds_procs(name TEXT PRIMARY KEY COLLATE NOCASE, head TEXT, body TEXT)", null);
        }

        public void Dispose() => c.Dispose();

        object Scalar(string sql, IDictionary<string, object> prm)
        {
            using (var cmd = Cmd(sql, prm)) return cmd.ExecuteScalar();
        }

        SqliteCommand Cmd(string sql, IDictionary<string, object> prm)
        {
            var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            if (prm != null) foreach (var p in prm) cmd.Parameters.Add(new SqliteParameter(p.Key, p.Value ?? DBNull.Value));
            return cmd;
        }

        public void Batch(List<Tok> t, IDictionary<string, object> prm, List<Result> res, int depth)
        {
            foreach (var st in Sql.Split(t)) Statement(st, prm, res, depth);
        }

        void Statement(List<Tok> t, IDictionary<string, object> prm, List<Result> res, int depth)
        {
            var w = t.Where(x => x.K == 'w' || x.K == 'q').Take(4).Select(x => x.U).ToList();
            string k = w.Count > 0 ? w[0] : "", k2 = w.Count > 1 ? w[1] : "";
            // SET, USE and PRINT are dropped with no effect and no message; SQL Server applies
            // them, and PRINT sends an informational message.
            if (k == "SET" || k == "USE" || k == "PRINT") return;
            if (k == "EXEC" || k == "EXECUTE") { Exec(t, prm, res, depth); return; }
            bool proc = w.Skip(1).Take(3).Any(x => x == "PROC" || x == "PROCEDURE");
            // CREATE PROC on an existing name silently replaces it through INSERT OR REPLACE; SQL
            // Server refuses with an error that the object already exists.
            if ((k == "CREATE" || k == "ALTER") && proc) { Define(t); res.Add(new Result { Token = Done(depth) }); return; }
            if (k == "DROP" && proc)
            {
                // Dropping a procedure that does not exist deletes no row and still reports done;
                // SQL Server raises an error.
                Scalar("DELETE FROM tds_procs WHERE name = @n", new Dictionary<string, object> { { "@n", t[Sql.Prev(t, t.Count)].U } });
                res.Add(new Result { Token = Done(depth) });
                return;
            }
            string q = k == "CREATE" && k2 == "TABLE" ? Sql.CreateTable(t) : Sql.Translate(t, Text(prm));
            var r = new Result { Token = Done(depth) };
            using (var cmd = Cmd(q, prm))
            using (var rd = cmd.ExecuteReader())
            {
                if (rd.FieldCount > 0) { r.Rows = Encode(rd, out r.Count); r.Cmd = 0xC1; r.Counted = true; }
                else if (k == "INSERT" || k == "UPDATE" || k == "DELETE")
                {
                    r.Count = rd.RecordsAffected; r.Counted = true;
                    r.Cmd = k == "INSERT" ? 0xC3 : k == "DELETE" ? 0xC4 : 0xC5;
                }
            }
            if (k == "CREATE" || k == "DROP" || k == "ALTER") texts.Remove(file);
            res.Add(r);
        }

        static byte Done(int depth) => (byte)(depth == 0 ? 0xFD : 0xFF);

        ICollection<string> Text(IDictionary<string, object> prm)
        {
            if (!texts.TryGetValue(file, out var text))
            {
                var all = new List<string[]>();
                var names = new List<string>();
                using (var cmd = Cmd("SELECT name FROM sqlite_master WHERE type IN ('table','view')", null))
                using (var rd = cmd.ExecuteReader()) while (rd.Read()) names.Add(rd.GetString(0));
                foreach (var n in names)
                    using (var cmd = Cmd("PRAGMA table_info(\"" + n + "\")", null))
                    using (var rd = cmd.ExecuteReader()) while (rd.Read()) all.Add(new[] { rd.GetString(1).ToUpperInvariant(), rd.GetString(2) });
                var other = new HashSet<string>(all.Where(a => !Sql.IsText(a[1])).Select(a => a[0]));
                texts[file] = text = new HashSet<string>(all.Where(a => Sql.IsText(a[1]) && !other.Contains(a[0])).Select(a => a[0]));
            }
            if (prm == null) return text;
            return new HashSet<string>(text.Concat(prm.Where(p => p.Value is string).Select(p => p.Key.ToUpperInvariant())));
        }

        // CREATE/ALTER PROC name @p type [= default], ... AS body: kept in tds_procs as T-SQL.
        void Define(List<Tok> t)
        {
            int i = t.FindIndex(x => x.U == "PROC" || x.U == "PROCEDURE");
            i = Sql.Next(t, i);
            while (Sql.Next(t, i) == i + 1 && t[i + 1].S == ".") i += 2;
            int a = i + 1, d = 0, s = a;
            for (; s < t.Count; s++)
            {
                if (t[s].S == "(") d++; else if (t[s].S == ")") d--;
                else if (d == 0 && t[s].K == 'w' && t[s].U == "AS") break;
            }
            if (s == t.Count) throw new SqlErr(156, "Incorrect syntax near the keyword 'PROCEDURE': AS is missing.");
            Scalar("INSERT OR REPLACE INTO tds_procs VALUES(@n, @h, @b)", new Dictionary<string, object> {
                { "@n", t[i].S.Trim('[', ']', '"') }, { "@h", Head(Sql.Join(t, a, s)) }, { "@b", Sql.Join(t, s + 1, t.Count) } });
        }

        static string Head(string h) => h.StartsWith("(") && h.EndsWith(")") ? h.Substring(1, h.Length - 2) : h;

        // EXEC name [@p =] value, ...
        void Exec(List<Tok> t, IDictionary<string, object> prm, List<Result> res, int depth)
        {
            int i = Sql.Next(t, t.FindIndex(x => x.K == 'w'));
            while (Sql.Next(t, i) == i + 1 && t[i + 1].S == ".") i += 2;
            var args = new List<KeyValuePair<string, object>>();
            if (Sql.Next(t, i) >= 0)
                foreach (var r in Sql.Cut(t, i + 1, t.Count, ","))
                {
                    // OUTPUT and OUT are stripped, so no value comes back to the caller; SQL
                    // Server returns output parameters to the client after the call.
                    var a = t.GetRange(r[0], r[1] - r[0]).Where(x => x.U != "OUTPUT" && x.U != "OUT").ToList();
                    var sig = a.Where(x => x.K != ' ').ToList();
                    string name = sig.Count > 2 && sig[0].S.StartsWith("@") && sig[1].S == "=" ? sig[0].S : "";
                    if (name != "") a.RemoveRange(0, a.IndexOf(sig[1]) + 1);
                    args.Add(new KeyValuePair<string, object>(name, Scalar("SELECT " + Sql.Translate(a, Text(prm)), prm)));
                }
            Call(t[i].S.Trim('[', ']', '"'), args, res, depth);
        }

        public void Call(string name, List<KeyValuePair<string, object>> args, List<Result> res, int depth)
        {
            var prm = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            List<Tok> body;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                body = Sql.Tokens(args[0].Value as string ?? "");
                foreach (var a in args.Skip(2)) prm[a.Key] = a.Value;
            }
            else
            {
                string head, src;
                using (var cmd = Cmd("SELECT head, body FROM tds_procs WHERE name = @n", new Dictionary<string, object> { { "@n", name } }))
                using (var rd = cmd.ExecuteReader())
                {
                    if (!rd.Read()) throw new SqlErr(2812, "Could not find stored procedure '" + name + "'.");
                    head = rd.GetString(0); src = rd.GetString(1);
                }
                var h = Sql.Tokens(head);
                var decl = Sql.Cut(h, 0, h.Count, ",").Where(r => Sql.Next(h, r[0] - 1, r[1]) >= 0).ToList();
                // Arguments that match no declared parameter are dropped silently, and named and
                // positional ones may be mixed; SQL Server rejects both with errors.
                for (int n = 0; n < decl.Count; n++)
                {
                    int p = Sql.Next(h, decl[n][0] - 1), ty = Sql.Next(h, p), eq = h.FindIndex(p, x => x.S == "=");
                    string pn = h[p].S;
                    var a = args.FirstOrDefault(x => x.Key.Equals(pn, StringComparison.OrdinalIgnoreCase));
                    object v;
                    if (a.Key != null) v = a.Value;
                    else if (n < args.Count && args[n].Key == "") v = args[n].Value;
                    else if (eq >= 0 && eq < decl[n][1]) v = Scalar("SELECT " + Sql.Translate(h.GetRange(eq + 1, decl[n][1] - eq - 1).Where(x => x.U != "OUTPUT" && x.U != "OUT").ToList(), Text(null)), null);
                    else throw new SqlErr(201, "Procedure or function '" + name + "' expects parameter '" + pn + "', which was not supplied.");
                    prm[pn] = Coerce(v, h[ty].U);
                }
                body = Sql.Tokens(src);
                int b = Sql.Next(body, -1), e = Sql.Prev(body, body.Count);
                if (b >= 0 && body[b].U == "BEGIN" && body[e].U == "END" && !new[] { "TRAN", "TRANSACTION" }.Contains(body[Sql.Next(body, b)].U))
                    body = body.GetRange(b + 1, e - b - 1);
            }
            Batch(body, prm, res, depth + 1);
            // Only DONEPROC ends the call; SQL Server also sends a RETURNSTATUS token with the
            // procedure's return value.
            res.Add(new Result { Token = 0xFE });
        }

        static object Coerce(object v, string type)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            try
            {
                switch (Sql.Base(type))
                {
                    case "INT": case "BIGINT": case "SMALLINT": case "TINYINT": case "BIT":
                        // There is no range check: 300 passed to a TINYINT parameter stays 300,
                        // where SQL Server raises an arithmetic overflow error.
                        return v is long ? v : (long)Convert.ToDecimal(v, Inv);
                    case "DECIMAL": case "NUMERIC": case "MONEY": case "SMALLMONEY": case "FLOAT": case "REAL":
                        // DECIMAL, NUMERIC and MONEY parameters become doubles, so digits beyond a
                        // double's precision are lost that SQL Server would keep.
                        return Convert.ToDouble(v, Inv);
                }
                return Sql.IsText(type) ? Convert.ToString(v, Inv) : v;
            }
            catch (FormatException) { throw new SqlErr(8114, "Error converting data type to " + type.ToLowerInvariant() + "."); }
        }

        // COLMETADATA and ROW tokens; a column's type comes from its declared type, else from its values.
        static byte[] Encode(SqliteDataReader rd, out long count)
        {
            int n = rd.FieldCount;
            var decl = Enumerable.Range(0, n).Select(i => rd.GetDataTypeName(i) ?? "").ToArray();
            var rows = new List<object[]>();
            while (rd.Read())
            {
                var v = new object[n];
                for (int i = 0; i < n; i++) v[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                rows.Add(v);
            }
            count = rows.Count;
            var cols = Enumerable.Range(0, n).Select(i => new Col(rd.GetName(i), decl[i], rows.Select(r => r[i]).Where(x => x != null).ToList())).ToArray();
            var w = new W().B(0x81).U16(n);
            foreach (var col in cols) col.Meta(w);
            foreach (var r in rows)
            {
                w.B(0xD1);
                for (int i = 0; i < n; i++) cols[i].Value(w, r[i]);
            }
            return w.ToArray();
        }

        class Col
        {
            static readonly Regex Stamp = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");
            static readonly DateTime Day0 = new DateTime(1900, 1, 1);
            readonly string name; readonly char k; // i int, l bigint, h smallint, y tinyint, b bit, m decimal, f float, r real, s nvarchar, d datetime, x varbinary
            readonly byte prec, scale; readonly bool plp;

            public Col(string nm, string decl, List<object> vals)
            {
                name = nm.IndexOfAny("()+-*/'|".ToCharArray()) >= 0 || nm.All(char.IsDigit) ? "" : nm;
                string b = Sql.Base(decl), args = decl.Contains("(") ? decl.Substring(decl.IndexOf('(') + 1).TrimEnd(')') : null;
                switch (b)
                {
                    case "INT": case "INTEGER": k = 'i'; break;
                    case "BIGINT": k = 'l'; break;
                    case "SMALLINT": k = 'h'; break;
                    case "TINYINT": k = 'y'; break;
                    case "BIT": k = 'b'; break;
                    case "MONEY": case "SMALLMONEY": k = 'm'; prec = 19; scale = 4; break;
                    case "DECIMAL": case "NUMERIC":
                        k = 'm';
                        var ps = (args ?? "18,0").Split(',');
                        prec = byte.Parse(ps[0]); scale = ps.Length > 1 ? byte.Parse(ps[1]) : (byte)0;
                        break;
                    case "FLOAT": case "DOUBLE": k = 'f'; break;
                    case "REAL": k = 'r'; break;
                    // DATE, DATETIME2 and SMALLDATETIME all go out as 8-byte DATETIME, rounded to
                    // 1/300 s; SQL Server sends each as its own TDS type.
                    case "DATETIME": case "DATE": case "DATETIME2": case "SMALLDATETIME": k = 'd'; break;
                    case "VARBINARY": case "BINARY": case "IMAGE": case "BLOB": k = 'x'; break;
                    // TIME and UNIQUEIDENTIFIER go out as text; SQL Server sends each as its own
                    // TDS type.
                    case "UNIQUEIDENTIFIER": case "TIME": k = 's'; break;
                    default:
                        if (Sql.IsText(b)) k = 's';
                        else if (vals.Any(v => v is string)) k = vals.All(v => v is string s && Stamp.IsMatch(s)) ? 'd' : 's';
                        else if (vals.Any(v => v is byte[])) k = 'x';
                        else if (vals.Any(v => v is double))
                        {
                            k = 'm'; prec = 38;
                            scale = (byte)vals.Max(v => (decimal.GetBits(Convert.ToDecimal(v, Inv))[3] >> 16) & 0xFF);
                        }
                        else if (vals.Any()) k = vals.All(v => Convert.ToInt64(v) == (int)Convert.ToInt64(v)) ? 'i' : 'l';
                        else k = 's';
                        break;
                }
                // The max form is chosen by the longest value in this result, not by the declared
                // type, so an nvarchar(max) column holding short values is described as
                // nvarchar(4000).
                plp = k == 's' && vals.Any(v => Str(v).Length > 4000) || k == 'x' && vals.Any(v => Bin(v).Length > 8000);
            }

            static string Str(object v) => v as string ?? (v is byte[] b ? BitConverter.ToString(b).Replace("-", "") : v is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToString(v, Inv));
            static byte[] Bin(object v) => v as byte[] ?? Encoding.UTF8.GetBytes(Str(v));

            public void Meta(W w)
            {
                w.I32(0).U16(1);
                switch (k)
                {
                    case 'i': w.B(0x26).B(4); break;
                    case 'l': w.B(0x26).B(8); break;
                    case 'h': w.B(0x26).B(2); break;
                    case 'y': w.B(0x26).B(1); break;
                    case 'b': w.B(0x68).B(1); break;
                    case 'm': w.B(0x6A).B(17).B(prec).B(scale); break;
                    case 'f': w.B(0x6D).B(8); break;
                    case 'r': w.B(0x6D).B(4); break;
                    case 'd': w.B(0x6F).B(8); break;
                    // Every text column, varchar included, is described as nvarchar; SQL Server
                    // describes varchar columns with their own single-byte type.
                    case 's': w.B(0xE7).U16(plp ? 0xFFFF : 8000).Raw(W.Collation); break;
                    case 'x': w.B(0xA5).U16(plp ? 0xFFFF : 8000); break;
                }
                w.BStr(name);
            }

            public void Value(W w, object v)
            {
                if (v == null) { if (plp) w.I64(-1); else if (k == 's' || k == 'x') w.U16(0xFFFF); else w.B(0); return; }
                switch (k)
                {
                    case 'i': w.B(4).I32(Convert.ToInt32(v, Inv)); break;
                    case 'l': w.B(8).I64(Convert.ToInt64(v, Inv)); break;
                    case 'h': w.B(2).U16(Convert.ToInt16(v, Inv)); break;
                    case 'y': w.B(1).B(Convert.ToByte(v, Inv)); break;
                    case 'b': w.B(1).B(v is bool t ? (t ? 1 : 0) : Convert.ToInt64(v, Inv) != 0 ? 1 : 0); break;
                    case 'm':
                        var m = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Math.Round(Convert.ToDecimal(v, Inv), scale)), prec, scale);
                        w.B(17).B(m.IsPositive ? 1 : 0);
                        foreach (int d in m.Data) w.I32(d);
                        break;
                    case 'f': w.B(8).Raw(BitConverter.GetBytes(Convert.ToDouble(v, Inv))); break;
                    case 'r': w.B(4).Raw(BitConverter.GetBytes(Convert.ToSingle(v, Inv))); break;
                    case 'd':
                        var dt = v is DateTime x ? x : DateTime.Parse(Str(v), Inv);
                        long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 3e-5); // 1/300 s, 23:59:59.999 rounds up
                        w.B(8).I32((dt.Date - Day0).Days + (int)(ticks / 25920000)).I32((int)(ticks % 25920000));
                        break;
                    default:
                        var bytes = k == 's' ? Encoding.Unicode.GetBytes(Str(v)) : Bin(v);
                        if (!plp) w.U16(bytes.Length).Raw(bytes);
                        else { w.I64(bytes.Length); if (bytes.Length > 0) w.I32(bytes.Length).Raw(bytes); w.I32(0); }
                        break;
                }
            }
        }
    }
}
