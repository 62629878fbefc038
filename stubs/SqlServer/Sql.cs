// T-SQL to SQLite, by tokens: only what the project's SQL uses (see Program.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    class Tok
    {
        public string S; public char K; // K: ' ' space, s string, q [name], n number, w word, p sign
        public Tok(string s, char k) { S = s; K = k; }
        public string U => K == 'q' ? S.Trim('[', ']', '"').ToUpperInvariant() : S.ToUpperInvariant();
    }

    static class Sql
    {
        public const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        static readonly string[] Text = { "CHAR", "VARCHAR", "NCHAR", "NVARCHAR", "TEXT", "NTEXT" };
        static readonly string[] Cmp = { "=", "<", ">", "<=", ">=", "<>", "!=", "BETWEEN" };
        static readonly string[] Union = { "UNION", "ALL", "EXCEPT", "INTERSECT" };
        static readonly string[] Starts = { "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "EXEC", "EXECUTE", "TRUNCATE", "DECLARE", "PRINT", "USE", "SET" };

        public static bool IsText(string type) => Text.Contains(Base(type));
        public static string Base(string type) => type.Split('(', ' ')[0].Trim('[', ']').ToUpperInvariant();

        public static List<Tok> Tokens(string sql)
        {
            var t = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i], k; int j = i + 1;
                if (char.IsWhiteSpace(c)) { while (j < n && char.IsWhiteSpace(sql[j])) j++; k = ' '; }
                else if (c == '-' && j < n && sql[j] == '-') { while (j < n && sql[j] != '\n') j++; t.Add(new Tok(" ", ' ')); i = j; continue; }
                else if (c == '/' && j < n && sql[j] == '*') { int e = sql.IndexOf("*/", j + 1); i = e < 0 ? n : e + 2; t.Add(new Tok(" ", ' ')); continue; }
                else if ((c == 'N' || c == 'n') && j < n && sql[j] == '\'') { i++; continue; }
                else if (c == '\'') { for (; j < n; j++) if (sql[j] == '\'') { if (j + 1 < n && sql[j + 1] == '\'') j++; else { j++; break; } } k = 's'; }
                else if (c == '[' || c == '"') { j = sql.IndexOf(c == '[' ? ']' : '"', j) + 1; if (j == 0) j = n; k = 'q'; }
                else if (char.IsDigit(c) || c == '.' && j < n && char.IsDigit(sql[j])) { while (j < n && (char.IsLetterOrDigit(sql[j]) || sql[j] == '.')) j++; k = 'n'; }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#') { while (j < n && (char.IsLetterOrDigit(sql[j]) || "_@#$".IndexOf(sql[j]) >= 0)) j++; k = 'w'; }
                else { if (j < n && new[] { "<=", ">=", "<>", "!=", "||" }.Contains(sql.Substring(i, 2))) j++; k = 'p'; }
                t.Add(new Tok(sql.Substring(i, j - i), k));
                i = j;
            }
            return t;
        }

        public static int Next(List<Tok> t, int i, int end = int.MaxValue) { for (i++; i < t.Count && i < end; i++) if (t[i].K != ' ') return i; return -1; }
        public static int Prev(List<Tok> t, int i) { for (i--; i >= 0; i--) if (t[i].K != ' ') return i; return -1; }
        static bool Word(List<Tok> t, int i, params string[] w) => i >= 0 && i < t.Count && (t[i].K == 'w' || t[i].K == 'q') && w.Contains(t[i].U);
        static bool Sign(List<Tok> t, int i, string s) => i >= 0 && i < t.Count && t[i].K == 'p' && t[i].S == s;

        public static int Match(List<Tok> t, int i)
        {
            for (int d = 0; i < t.Count; i++)
                if (Sign(t, i, "(")) d++;
                else if (Sign(t, i, ")") && --d == 0) return i;
            return t.Count - 1;
        }

        static int MatchBack(List<Tok> t, int i)
        {
            for (int d = 0; i >= 0; i--)
                if (Sign(t, i, ")")) d++;
                else if (Sign(t, i, "(") && --d == 0) return i;
            return 0;
        }

        // Ranges [a,b) of t between a and b, cut at top-level signs s.
        public static List<int[]> Cut(List<Tok> t, int a, int b, string s)
        {
            var r = new List<int[]>();
            for (int i = a, from = a; i <= b; i++)
                if (i == b || Sign(t, i, s)) { r.Add(new[] { from, i }); from = i + 1; }
                else if (Sign(t, i, "(")) i = Math.Min(Match(t, i), b - 1);
            return r;
        }

        public static string Join(List<Tok> t, int a, int b) => string.Concat(t.Skip(a).Take(b - a).Select(x => x.S)).Trim();

        // A batch cut into statements at ';' and where a new statement starts without one.
        public static List<List<Tok>> Split(List<Tok> t)
        {
            var all = new List<List<Tok>>();
            var cur = new List<Tok>();
            var words = new List<string>();
            int depth = 0; bool sel = false, values = false, whole = false; string prev = null;
            foreach (var x in t)
            {
                if (depth == 0 && !whole && words.Count > 0)
                {
                    string u = x.U, k = words[0];
                    bool cut = x.K == 'p' && x.S == ";";
                    if (x.K == 'w' && Starts.Contains(u) && !(prev == "ON" && (u == "DELETE" || u == "UPDATE")) && !(u == "SET" && (k == "UPDATE" || prev == "DELETE" || prev == "UPDATE")))
                        cut = true;
                    if (x.K == 'w' && u == "SELECT" && !Union.Contains(prev) && k != "CREATE" && k != "ALTER")
                        cut = k == "SELECT" || sel || values || k != "INSERT" && k != "WITH";
                    if (cut)
                    {
                        all.Add(cur); cur = new List<Tok>(); words.Clear(); sel = values = false;
                        if (x.S == ";") continue;
                    }
                }
                if (x.S == "(") depth++;
                if (x.S == ")") depth--;
                if (x.K == ' ' && cur.Count == 0) continue;
                cur.Add(x);
                if (x.K == 'w' || x.K == 'q')
                {
                    prev = x.U;
                    if (depth == 0) { if (prev == "SELECT" && words.Count > 0) sel = true; if (prev == "VALUES") values = true; }
                    if (words.Count < 4) words.Add(prev);
                    whole = words[0] == "CREATE" || words[0] == "ALTER" ? words.Skip(1).Any(w => w == "PROC" || w == "PROCEDURE" || w == "FUNCTION" || w == "TRIGGER") : false;
                }
                else if (x.K != ' ') prev = x.S;
            }
            all.Add(cur);
            return all.Where(s => s.Any(x => x.K != ' ' && x.S != ";")).ToList();
        }

        // '+' between strings becomes '||': next to a literal, a text column, a text parameter,
        // a CONVERT/CAST to a char type, or after another '+' that was one.
        public static void Concat(List<Tok> t, ICollection<string> text)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Sign(t, i, "+")) continue;
                int l = Prev(t, i), r = Next(t, i);
                if (l < 0 || r < 0) continue;
                while (Sign(t, r + 1, ".") && r + 2 < t.Count) r += 2;
                int p = Prev(t, Start(t, l));
                // A '+' becomes '||' only when one side is shown to be text; between two columns
                // not listed in text it stays '+', which SQLite treats as numeric addition, where
                // SQL Server concatenates two character columns.
                if (IsTextOp(t, l, text) || IsTextOp(t, r, text) || Sign(t, p, "||") || Word(t, r, "CONVERT", "CAST") && CharCast(t, Next(t, r)))
                    t[i].S = "||";
            }
        }

        static int Start(List<Tok> t, int l)
        {
            if (Sign(t, l, ")")) { l = MatchBack(t, l); if (l > 0 && (t[l - 1].K == 'w')) l--; return l; }
            while (Sign(t, l - 1, ".") && l >= 2) l -= 2;
            return l;
        }

        static bool IsTextOp(List<Tok> t, int i, ICollection<string> text)
        {
            if (t[i].K == 's') return true;
            if ((t[i].K == 'w' || t[i].K == 'q') && !Sign(t, Next(t, i), "(") && !Sign(t, i + 1, ".")) return text.Contains(t[i].U);
            if (Sign(t, i, ")")) { int o = MatchBack(t, i), f = Prev(t, o); return Word(t, f, "CONVERT", "CAST") && CharCast(t, o); }
            return false;
        }

        static bool CharCast(List<Tok> t, int o)
        {
            if (o < 0) return false;
            int e = Match(t, o), f = Prev(t, o);
            if (Word(t, f, "CONVERT")) return Word(t, Next(t, o), Text);
            for (int i = e; i > o; i--) if (Word(t, i, "AS")) return Word(t, Next(t, i), Text);
            return false;
        }

        public static string Translate(List<Tok> t, ICollection<string> text)
        {
            Concat(t, text);
            return Tr(t, 0, t.Count);
        }

        public static string Tr(List<Tok> t, int a, int b)
        {
            var sb = new StringBuilder();
            string limit = null;
            for (int i = a; i < b; i++)
            {
                var x = t[i]; string u = x.U;
                int nx = Next(t, i, b);
                bool call = Sign(t, nx, "(");
                if ((x.K == 'w' || x.K == 'q') && u == "DBO" && Sign(t, i + 1, ".")) { i++; continue; }
                if (x.K == 'w')
                {
                    if (call && (u == "CONVERT" || u == "CAST"))
                    {
                        int e = Match(t, nx);
                        sb.Append(Conv(t, i, nx, e));
                        i = e; continue;
                    }
                    // GETDATE() becomes local time as text with milliseconds, not a datetime value
                    // as in SQL Server; SCOPE_IDENTITY() and @@IDENTITY both become the
                    // connection's last_insert_rowid(), so the scope difference SQL Server keeps
                    // between them is lost.
                    if (call && (u == "GETDATE" || u == "SCOPE_IDENTITY")) { sb.Append(u == "GETDATE" ? Now : "CAST(last_insert_rowid() AS REAL)"); i = Match(t, nx); continue; }
                    if (u == "@@IDENTITY") { sb.Append("CAST(last_insert_rowid() AS REAL)"); continue; }
                    if (call && u == "ISNULL") { sb.Append("ifnull"); continue; }
                    // CLUSTERED, NONCLUSTERED, ON PRIMARY and options in WITH (...), such as table
                    // hints, are dropped with their parentheses; SQL Server applies them.
                    if (u == "CLUSTERED" || u == "NONCLUSTERED") continue;
                    if (u == "WITH" && call) { i = Match(t, nx); continue; }
                    if ((u == "ON" || u == "TEXTIMAGE_ON") && Word(t, nx, "PRIMARY") && !Word(t, Next(t, nx, b), "KEY")) { i = nx; continue; }
                    if (u == "SELECT")
                    {
                        sb.Append(x.S);
                        if (Word(t, nx, "DISTINCT", "ALL")) { sb.Append(" " + t[nx].S); i = nx; nx = Next(t, i, b); }
                        if (Word(t, nx, "TOP"))
                        {
                            int v = Next(t, nx, b);
                            if (Sign(t, v, "(")) { int e = Match(t, v); limit = Tr(t, v, e + 1); i = e; }
                            else { limit = t[v].S; i = v; }
                            // TOP n PERCENT throws here, where SQL Server returns that share of
                            // the rows.
                            if (Word(t, Next(t, i, b), "PERCENT")) throw new SqlErr(102, "TOP ... PERCENT is not supported.");
                        }
                        continue;
                    }
                }
                if (Sign(t, i, "(")) { int e = Math.Min(Match(t, i), b - 1); sb.Append("(" + Tr(t, i + 1, e) + ")"); i = e; continue; }
                sb.Append(x.S);
            }
            if (limit != null) sb.Append(" LIMIT " + limit);
            return sb.ToString();
        }

        // CONVERT(type, x[, style]) and CAST(x AS type) at t[f], with the parentheses at o and e.
        static string Conv(List<Tok> t, int f, int o, int e)
        {
            string type, x, style = null;
            if (t[f].U == "CONVERT")
            {
                var args = Cut(t, o + 1, e, ",");
                type = Join(t, args[0][0], args[0][1]);
                x = Tr(t, args[1][0], args[1][1]).Trim();
                if (args.Count > 2) style = Join(t, args[2][0], args[2][1]);
            }
            else
            {
                int s = e; while (!Word(t, --s, "AS") && s > o) { }
                type = Join(t, s + 1, e);
                x = Tr(t, o + 1, s).Trim();
            }
            switch (Base(type))
            {
                case "INT": case "BIGINT": case "SMALLINT": case "TINYINT": case "BIT": return "CAST(" + x + " AS INTEGER)";
                case "DECIMAL": case "NUMERIC": case "MONEY": case "SMALLMONEY": case "FLOAT": case "REAL": return "CAST(" + x + " AS REAL)";
                // A conversion to DATE keeps a midnight time part in the text, unlike SQL Server's
                // DATE, which has none.
                case "DATE": return "strftime('%Y-%m-%d 00:00:00.000'," + x + ")";
                case "DATETIME": case "DATETIME2": case "SMALLDATETIME": return "strftime('%Y-%m-%d %H:%M:%f'," + x + ")";
            }
            if (!IsText(type)) return "CAST(" + x + " AS " + type + ")";
            // Only styles 23, 24, 108, 112, 120 and 121 are applied; any other style is dropped
            // and the value is cast to text as it is, where SQL Server formats by the style.
            switch (style)
            {
                case "23": return "substr(" + x + ",1,10)";
                case "24": case "108": return "substr(" + x + ",12,8)";
                case "120": return "substr(" + x + ",1,19)";
                case "121": return "substr(" + x + ",1,23)";
                case "112":
                    // Compared with a number, the yyyymmdd text is converted to int as SQL Server does.
                    string r = "replace(substr(" + x + ",1,10),'-','')";
                    return Cmp.Contains(Next(t, e) < 0 ? "" : t[Next(t, e)].U) || Cmp.Contains(Prev(t, f) < 0 ? "" : t[Prev(t, f)].U) ? "CAST(" + r + " AS INTEGER)" : r;
            }
            return "CAST(" + x + " AS TEXT)";
        }

        // CREATE TABLE: IDENTITY becomes INTEGER PRIMARY KEY AUTOINCREMENT, decimals are kept as
        // REAL (so that sums stay decimal), text columns compare case-insensitively as SQL Server's.
        public static string CreateTable(List<Tok> t)
        {
            int o = t.FindIndex(x => x.S == "("), e = Match(t, o);
            var items = Cut(t, o + 1, e, ",");
            string ident = null;
            foreach (var it in items)
                if (Enumerable.Range(it[0], it[1] - it[0]).Any(i => Word(t, i, "IDENTITY"))) ident = t[Next(t, it[0] - 1)].U;
            var cols = new List<string>();
            foreach (var it in items)
            {
                int f = Next(t, it[0] - 1, it[1]);
                if (f < 0) continue;
                if (Word(t, f, "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK", "INDEX"))
                {
                    // An inline INDEX item is left out, so no index is made, where SQL Server
                    // creates one.
                    if (Word(t, f, "INDEX")) continue;
                    var part = t.GetRange(f, it[1] - f);
                    int pk = part.FindIndex(x => x.U == "PRIMARY");
                    // With an identity column, a primary key over other columns turns into UNIQUE,
                    // where SQL Server keeps it as the table's primary key.
                    if (pk >= 0 && ident != null)
                    {
                        int po = part.FindIndex(x => x.S == "(");
                        var keys = part.Skip(po + 1).TakeWhile(x => x.S != ")").Where(x => x.K == 'w' || x.K == 'q').Select(x => x.U).Where(w => w != "ASC" && w != "DESC").ToList();
                        if (keys.Count == 1 && keys[0] == ident) continue;
                        part[pk] = new Tok("UNIQUE", 'w'); part[Next(part, pk)] = new Tok("", ' ');
                    }
                    cols.Add(Tr(part, 0, part.Count));
                    continue;
                }
                int ty = Next(t, f, it[1]), ar = Next(t, ty, it[1]), rest = ty + 1;
                string type = t[ty].U, args = null;
                if (Sign(t, ar, "(")) { rest = Match(t, ar) + 1; args = string.Concat(t.Skip(ar + 1).Take(rest - ar - 2).Where(x => x.K != ' ').Select(x => x.S)); }
                bool id = t[f].U == ident;
                // Decimal and money columns get SQLite's REAL affinity, binary floating point,
                // where SQL Server stores them exactly; NOCASE folds only ASCII letters.
                string col;
                if (id) col = "INTEGER PRIMARY KEY AUTOINCREMENT";
                else if (type == "DECIMAL" || type == "NUMERIC") col = "decimal real(" + (args ?? "18,0") + ")";
                else if (type == "MONEY" || type == "SMALLMONEY") col = "money real";
                else col = type.ToLowerInvariant() + (args == null || args.ToUpperInvariant() == "MAX" ? "" : "(" + args + ")") + (IsText(type) ? " COLLATE NOCASE" : "");
                var kept = new List<Tok>();
                for (int i = rest; i < it[1]; i++)
                {
                    if (Word(t, i, "IDENTITY")) { int p = Next(t, i, it[1]); if (Sign(t, p, "(")) i = Match(t, p); continue; }
                    if (id && Word(t, i, "PRIMARY", "KEY", "NOT", "NULL")) continue;
                    if (id && Word(t, i, "CONSTRAINT") && Word(t, Next(t, Next(t, i)), "PRIMARY")) { i = Next(t, i); continue; }
                    int fn = Next(t, i, it[1]);
                    if (Word(t, i, "DEFAULT") && t[fn].K == 'w' && Sign(t, Next(t, fn), "("))
                    { // DEFAULT f() needs parentheses in SQLite
                        int fe = Match(t, Next(t, fn));
                        kept.Add(t[i]); kept.Add(new Tok("(", 'p')); kept.AddRange(t.GetRange(fn, fe - fn + 1)); kept.Add(new Tok(")", 'p'));
                        i = fe; continue;
                    }
                    kept.Add(t[i]);
                }
                cols.Add(t[f].S + " " + col + " " + Tr(kept, 0, kept.Count).Trim());
            }
            return Tr(t, 0, o) + " (" + string.Join(", ", cols) + ")";
        }
    }
}
