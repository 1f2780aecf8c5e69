// Part of the SQL Server stand-in: rewrites one T-SQL statement into PostgreSQL.
// Each rule is one method below, applied in the order of Rules; a new T-SQL form gets a new
// rule (or a case in Functions / MapType). Built-ins that PostgreSQL lacks (GETDATE, LEN,
// CHARINDEX, DATEADD, string '+', bit = int, sysobjects, ...) live in compat.sql instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The result of rewriting one statement.</summary>
    sealed class Rewritten
    {
        public string Sql;
        public List<string> Params = new List<string>();                // variables bound as $1..$n
        public Dictionary<string, string> Names = new Dictionary<string, string>(); // folded name -> spelling used
        public List<string> Assign;                                       // SELECT @a = ... targets
        public List<string> After = new List<string>();                   // statements to run afterwards
        public List<string> Declared = new List<string>();                // table and column names a DDL statement spells
        public ushort Cmd;                                                // DONE CurCmd
    }

    sealed class TSqlRewriter
    {
        List<Tok> t;
        readonly Rewritten res = new Rewritten();
        readonly Func<string, Tok> sysVar;
        readonly List<string> fixedParams;

        static readonly HashSet<string> PgOnlyReserved = new HashSet<string> {
            "limit", "offset", "returning", "analyse", "analyze", "array", "both", "leading", "trailing", "placing", "only",
            "symmetric", "asymmetric", "verbose", "window", "do", "ilike", "freeze", "concurrently", "lateral", "variadic",
            "similar", "overlaps", "notnull", "localtime", "localtimestamp", "initially", "deferrable", "collation" };

        static readonly HashSet<string> Hints = new HashSet<string> {
            "nolock", "readuncommitted", "readcommitted", "rowlock", "updlock", "holdlock", "tablock", "tablockx",
            "nowait", "readpast", "xlock", "paglock", "serializable", "repeatableread" };

        static readonly HashSet<string> SetOps = new HashSet<string> { "union", "except", "intersect" };

        TSqlRewriter(List<Tok> toks, Func<string, Tok> sysVar, List<string> fixedParams)
        {
            t = toks.Select(x => new Tok(x.Kind, x.Text, x.Space)).ToList();
            this.sysVar = sysVar;
            this.fixedParams = fixedParams;
        }

        /// <summary>Rewrites one statement. sysVar answers @@ROWCOUNT and the like; fixedParams,
        /// when given, numbers the variables in that order (a function's parameters).</summary>
        public static Rewritten Rewrite(List<Tok> toks, Func<string, Tok> sysVar = null, List<string> fixedParams = null)
        {
            var rw = new TSqlRewriter(toks, sysVar, fixedParams);
            rw.res.Cmd = CmdOf(toks);
            foreach (var rule in rw.Rules()) rule();
            rw.res.Sql = rw.t.Count == 0 ? null : TSqlLexer.Join(rw.t);
            return rw.res;
        }

        IEnumerable<Action> Rules() => new Action[] {
            Names, SysVars, TableHints, Ddl, Top, SelectLists, DmlForms, Functions, Apply, OrderByNulls, Cte, Operators, Params };

        public static ushort CmdOf(List<Tok> toks)
        {
            int depth = 0;
            for (int i = 0; i < toks.Count; i++)
            {
                var x = toks[i];
                if (x.IsOp("(")) depth++;
                else if (x.IsOp(")")) depth--;
                else if (depth > 0) continue;
                else if (x.Is("select")) return Done.CmdSelect;
                else if (x.Is("insert")) return Done.CmdInsert;
                else if (x.Is("update")) return Done.CmdUpdate;
                else if (x.Is("delete")) return Done.CmdDelete;
                else if (i == 0 && !x.Is("with")) return Done.CmdOther;
            }
            return Done.CmdOther;
        }

        // ---- helpers ----

        static Tok W(string text, bool space = true) => new Tok(TokKind.Word, text, space);
        static Tok Op(string text, bool space = false) => new Tok(TokKind.Op, text, space);
        bool Kw(int i, params string[] words) => i >= 0 && i < t.Count && t[i].Kind == TokKind.Word && words.Any(w => t[i].Is(w));
        bool IsOp(int i, string op) => i >= 0 && i < t.Count && t[i].IsOp(op);

        /// <summary>Index of the ')' matching the '(' at open.</summary>
        int Match(int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")") && --depth == 0) return i;
            }
            throw new TSqlException(102, "Incorrect syntax: missing ')'.");
        }

        /// <summary>The ranges [start, end) between the commas at depth 0 of t[from..to).</summary>
        List<(int s, int e)> Split(int from, int to)
        {
            var list = new List<(int, int)>();
            int depth = 0, s = from;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                else if (depth == 0 && t[i].IsOp(",")) { list.Add((s, i)); s = i + 1; }
            }
            if (to > s) list.Add((s, to));
            return list;
        }

        List<Tok> Slice(int s, int e) => t.GetRange(s, e - s);

        void Replace(int s, int e, IEnumerable<Tok> with)
        {
            var w = with.ToList();
            if (w.Count > 0 && s < t.Count) w[0].Space = t[s].Space || w[0].Space;
            t.RemoveRange(s, e - s);
            t.InsertRange(s, w);
        }

        // ---- rules ----

        /// <summary>Names fold to lower case; the spelling used is kept to name result columns.
        /// Words that PostgreSQL reserves but T-SQL does not are quoted.</summary>
        void Names()
        {
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.Kind != TokKind.Word && x.Kind != TokKind.Ident) continue;
                string low = x.Lower;
                if (i > 0 && t[i - 1].Is("as") || !res.Names.ContainsKey(low)) res.Names[low] = x.Text;
                if (x.Kind == TokKind.Ident) x.Text = low;
                else if (PgOnlyReserved.Contains(low) && !IsOp(i + 1, "(")) { x.Kind = TokKind.Ident; x.Text = low; }
            }
        }

        /// <summary>@@ROWCOUNT, @@TRANCOUNT, @@IDENTITY ... become the values the session holds.</summary>
        void SysVars()
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != TokKind.SysVar) continue;
                string name = t[i].Text.Substring(2).ToLowerInvariant();
                // @@IDENTITY becomes the same tsql.scope_identity() call that SCOPE_IDENTITY()
                // gets in Functions. SQL Server keeps the two apart: @@IDENTITY also sees identity
                // values that triggers generate in other scopes.
                if (name == "identity") { Replace(i, i + 1, new[] { W("tsql.scope_identity"), Op("("), Op(")") }); continue; }
                Tok v = sysVar?.Invoke(name) ?? throw new TSqlException(137, $"Must declare the scalar variable \"{t[i].Text}\".");
                v.Space = t[i].Space;
                t[i] = v;
            }
        }

        /// <summary>Table hints: WITH (NOLOCK) and (NOLOCK) go.</summary>
        void TableHints()
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!IsOp(i, "(") || i + 1 >= t.Count || !Hints.Contains(t[i + 1].Lower) || t[i + 1].Kind != TokKind.Word) continue;
                int close = Match(i);
                int s = Kw(i - 1, "with") ? i - 1 : i;
                // Hints are dropped without effect. Under SQL Server, NOLOCK and READUNCOMMITTED
                // read uncommitted rows, and UPDLOCK, HOLDLOCK, TABLOCKX and the like take or hold
                // locks. None of that carries into the rewritten query.
                t.RemoveRange(s, close + 1 - s);
                i = s - 1;
            }
        }

        /// <summary>The end (exclusive) of the query that starts with the SELECT at s: the closing
        /// parenthesis around it, a UNION/EXCEPT/INTERSECT, or the end of the statement.</summary>
        int QueryEnd(int s, out bool bySetOp)
        {
            int e = ListEnd(s + 1, SetOps);
            bySetOp = e < t.Count && t[e].Kind == TokKind.Word;
            return e;
        }

        /// <summary>The end (exclusive) of the clause that starts at s: the closing parenthesis
        /// around it, a ';', or one of the words ends at depth 0.</summary>
        int ListEnd(int s, HashSet<string> ends)
        {
            int depth = 0;
            for (int e = s; e < t.Count; e++)
            {
                if (t[e].IsOp("(")) depth++;
                else if (t[e].IsOp(")")) { if (depth-- == 0) return e; }
                else if (depth == 0 && (t[e].IsOp(";") || t[e].Kind == TokKind.Word && ends.Contains(t[e].Lower))) return e;
            }
            return t.Count;
        }

        /// <summary>SELECT [DISTINCT] TOP n / TOP (n) ... becomes ... LIMIT n.</summary>
        void Top()
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Kw(i, "select")) continue;
                int k = Kw(i + 1, "distinct", "all") ? i + 2 : i + 1;
                if (!Kw(k, "top")) continue;
                List<Tok> count;
                int after;
                if (IsOp(k + 1, "(")) { int c = Match(k + 1); count = Slice(k + 1, c + 1); after = c + 1; }
                else { count = Slice(k + 1, k + 2); after = k + 2; }
                // PERCENT is dropped, so TOP 10 PERCENT returns 10 rows here, where SQL Server
                // returns ten percent of the rows.
                if (Kw(after, "percent")) after++;
                // WITH TIES is dropped, so rows that tie with the last row on the ORDER BY are cut
                // off, where SQL Server returns them as well.
                if (Kw(after, "with") && Kw(after + 1, "ties")) after += 2;
                t.RemoveRange(k, after - k);
                int end = QueryEnd(i, out bool bySetOp);
                bool wrap = bySetOp || (i > 0 && (SetOps.Contains(t[i - 1].Lower) || Kw(i - 1, "all")));
                var lim = new List<Tok> { W("LIMIT") };
                lim.AddRange(count);
                lim[1].Space = true;
                if (wrap) lim.Add(Op(")"));
                t.InsertRange(end, lim);
                if (wrap) t.Insert(i, Op("(", t[i].Space));
            }
        }

        static readonly HashSet<string> ListEnds = new HashSet<string> { "from", "into", "where", "group", "having", "order", "union", "except", "intersect", "limit", "option", "for" };

        /// <summary>In a select list, "name = expr" becomes "expr AS name"; "@v = expr" assigns a
        /// variable (the session reads the last row into it).</summary>
        void SelectLists()
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Kw(i, "select")) continue;
                int s = Kw(i + 1, "distinct", "all") ? i + 2 : i + 1, e = ListEnd(s, ListEnds);
                var items = Split(s, e);
                for (int n = items.Count - 1; n >= 0; n--)
                {
                    var (a, b) = items[n];
                    if (b - a < 3 || !IsOp(a + 1, "=")) continue;
                    Tok target = t[a];
                    if (target.Kind == TokKind.Var)
                    {
                        if (res.Assign == null) res.Assign = new List<string>();
                        res.Assign.Insert(0, target.Text.Substring(1).ToLowerInvariant());
                        t.RemoveRange(a, 2);
                        t[a].Space = true;
                    }
                    else if (target.IsName)
                    {
                        t.Insert(b, W("AS"));
                        t.Insert(b + 1, new Tok(TokKind.Ident, target.Text.ToLowerInvariant()));
                        t.RemoveRange(a, 2);
                        t[a].Space = true;
                    }
                }
            }
        }

        /// <summary>DELETE t / INSERT t without FROM / INTO; DELETE t FROM t a JOIN ... deletes
        /// the rows the join finds.</summary>
        void DmlForms()
        {
            if (Kw(0, "insert") && !Kw(1, "into")) t.Insert(1, W("INTO"));
            if (!Kw(0, "delete")) return;
            if (!Kw(1, "from")) t.Insert(1, W("FROM"));
            int from = -1, depth = 0;
            for (int i = 3; i < t.Count && from < 0; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                else if (depth == 0 && Kw(i, "from")) from = i;
            }
            if (from < 0) return;
            var target = Slice(2, from);
            string name = target[target.Count - 1].Lower;
            Tok table = null, alias = null;
            for (int k = from + 1; k < t.Count && table == null; k++)
            {
                if (!t[k].IsName || t[k].Lower != name || IsOp(k - 1, ".")) continue;
                int a = Kw(k + 1, "as") ? k + 2 : k + 1;
                if (a < t.Count && t[a].IsName && !Kw(a, JoinWords)) { table = t[k]; alias = t[a]; }
                else if (k - 1 > from && t[k - 1].IsName && !Kw(k - 1, JoinWords)) { table = t[Kw(k - 1, "as") ? k - 2 : k - 1]; alias = t[k]; }
                else table = t[k];
            }
            var list = new List<Tok> { W("DELETE", false), W("FROM") };
            if (table == null || table.Lower == name) list.AddRange(target); else list.Add(new Tok(table.Kind, table.Text));
            list.AddRange(new[] { W("WHERE"), W("ctid"), W("IN"), Op("(", true), W("SELECT", false), new Tok((alias ?? table ?? target[target.Count - 1]).Kind, (alias ?? table ?? target[target.Count - 1]).Text), Op("."), W("ctid", false) });
            list.AddRange(Slice(from, t.Count));
            list.Add(Op(")"));
            t = list;
        }

        static readonly string[] JoinWords = { "inner", "left", "right", "full", "cross", "outer", "join", "on", "where", "as" };

        /// <summary>Function calls: ISNULL, CONVERT, CAST targets, date parts, COUNT, SUM.</summary>
        void Functions()
        {
            var done = new HashSet<Tok>();
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != TokKind.Word || !IsOp(i + 1, "(") || done.Contains(t[i])) continue;
                if (i > 0 && IsOp(i - 1, ".")) continue;
                int open = i + 1, close = Match(open);
                var args = Split(open + 1, close);
                switch (t[i].Lower)
                {
                    // ISNULL becomes coalesce, whose result type comes from both arguments. SQL
                    // Server's ISNULL instead takes the type of its first argument and cuts a
                    // longer second value to fit it.
                    case "isnull": t[i].Text = "coalesce"; break;
                    case "count_big": t[i].Text = "count"; break;
                    case "len": case "charindex": case "getdate": case "getutcdate": case "sysdatetime": case "newid":
                    case "dateadd": case "datediff": case "datepart": case "datename": case "day": case "month": case "year":
                    case "scope_identity": case "object_id": case "replicate": case "space":
                        if (t[i].Lower.StartsWith("date") && args.Count > 0 && t[args[0].s].Kind == TokKind.Word)
                            t[args[0].s] = new Tok(TokKind.String, t[args[0].s].Lower, t[args[0].s].Space);
                        t[i].Text = "tsql." + t[i].Lower;
                        break;
                    case "count":
                    case "sum":
                        {
                            int end = close + 1;
                            if (Kw(end, "over") && IsOp(end + 1, "(")) end = Match(end + 1) + 1;
                            done.Add(t[i]);
                            bool count = t[i].Is("count");
                            t.InsertRange(end, count ? new[] { W("AS"), W("int"), Op(")") } : new[] { Op(")") });
                            t.InsertRange(i, count ? new[] { W("CAST", t[i].Space), Op("(") } : new[] { W("tsql.sumfix", t[i].Space), Op("(") });
                            t[i + 2].Space = false;
                            i++;
                            break;
                        }
                    case "cast":
                        {
                            int asAt = Enumerable.Range(open + 1, close - open - 1).Last(k => Kw(k, "as") && Depth(open + 1, k) == 0);
                            var type = MapType(asAt + 1, close, out _, out bool str);
                            Replace(asAt + 1, close, type);
                            if (str) { t.Insert(asAt, Op(")")); t.Insert(open + 1, W("tsql.tostr", false)); t.Insert(open + 2, Op("(")); }
                            break;
                        }
                    case "convert":
                        {
                            if (args.Count < 2) break;
                            var type = MapType(args[0].s, args[0].e, out _, out bool str);
                            var expr = Slice(args[1].s, args[1].e);
                            var list = new List<Tok> { W("CAST", t[i].Space), Op("(") };
                            if (str)
                            {
                                list.Add(W("tsql.tostr", false)); list.Add(Op("("));
                                list.AddRange(expr);
                                // The style argument only reaches tsql.tostr for character
                                // targets. For any other target it is dropped, so a style that
                                // tells SQL Server how to read date text in a conversion to
                                // datetime has no effect here.
                                if (args.Count > 2) { list.Add(Op(",")); list.AddRange(Slice(args[2].s, args[2].e)); }
                                list.Add(Op(")"));
                            }
                            else list.AddRange(expr);
                            list.Add(W("AS")); list.AddRange(type); list.Add(Op(")"));
                            done.Add(list[0]);
                            Replace(i, close + 1, list);
                            break;
                        }
                }
            }
        }

        int Depth(int from, int to)
        {
            int d = 0;
            for (int i = from; i < to; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--; }
            return d;
        }

        /// <summary>CROSS APPLY / OUTER APPLY become LATERAL joins.</summary>
        void Apply()
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!Kw(i + 1, "apply") || !Kw(i, "cross", "outer")) continue;
                bool outer = Kw(i, "outer");
                Replace(i, i + 2, outer ? new[] { W("LEFT"), W("JOIN"), W("LATERAL") } : new[] { W("CROSS"), W("JOIN"), W("LATERAL") });
                if (!outer || !IsOp(i + 3, "(")) continue;
                int k = Match(i + 3) + 1;
                if (Kw(k, "as")) k++;
                if (k < t.Count && t[k].IsName) k++;
                t.InsertRange(k, new[] { W("ON"), W("TRUE") });
            }
        }

        static readonly HashSet<string> OrderByEnds = new HashSet<string> { "limit", "offset", "union", "except", "intersect", "for", "option", "rows", "range" };

        /// <summary>SQL Server sorts NULL first in ascending order, PostgreSQL last: say so.</summary>
        void OrderByNulls()
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!Kw(i, "order") || !Kw(i + 1, "by")) continue;
                int s = i + 2, e = ListEnd(s, OrderByEnds);
                var items = Split(s, e);
                for (int n = items.Count - 1; n >= 0; n--)
                {
                    var (a, b) = items[n];
                    if (Enumerable.Range(a, b - a).Any(k => Kw(k, "nulls"))) continue;
                    t.InsertRange(b, new[] { W("NULLS"), W(Kw(b - 1, "desc") ? "LAST" : "FIRST") });
                }
            }
        }

        /// <summary>A CTE may refer to itself in T-SQL without saying RECURSIVE.</summary>
        void Cte()
        {
            if (Kw(0, "with") && !Kw(1, "recursive")) t.Insert(1, W("RECURSIVE"));
        }

        void Operators()
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (IsOp(i, "!<")) t[i].Text = ">=";
                else if (IsOp(i, "!>")) t[i].Text = "<=";
            }
        }

        /// <summary>@name becomes $n; the session binds the variable's value.</summary>
        void Params()
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != TokKind.Var) continue;
                string name = t[i].Text.Substring(1).ToLowerInvariant();
                var list = fixedParams ?? res.Params;
                int k = list.IndexOf(name);
                if (k < 0)
                {
                    if (fixedParams != null) throw new TSqlException(137, $"Must declare the scalar variable \"{t[i].Text}\".");
                    list.Add(name); k = list.Count - 1;
                }
                t[i] = W("$" + (k + 1), t[i].Space);
            }
        }

        // ---- types and DDL ----

        /// <summary>Maps the SQL Server type in t[s..e) to PostgreSQL. sqlType gives the type as
        /// written (kept as a column comment); isString tells a character type.</summary>
        List<Tok> MapType(int s, int e, out string sqlType, out bool isString, bool ddl = false)
        {
            string name = t[s].Lower;
            var args = new List<string>();
            if (s + 1 < e && IsOp(s + 1, "("))
                for (int k = s + 2; k < e && !IsOp(k, ")"); k++) if (!IsOp(k, ",")) args.Add(t[k].Lower);
            sqlType = name + (args.Count > 0 ? "(" + string.Join(",", args) + ")" : "");
            string pg = MapTypeName(name, args, out isString, ddl);
            return new List<Tok> { W(pg) };
        }

        public static string MapTypeName(string name, List<string> args, out bool isString, bool ddl = false)
        {
            isString = false;
            string a = args.Count > 0 ? "(" + string.Join(",", args) + ")" : "";
            switch (name)
            {
                case "bit": return "boolean";
                // tinyint becomes smallint, so negative values and values above 255 are stored
                // here, where SQL Server rejects them.
                case "tinyint": case "smallint": return "smallint";
                case "int": case "integer": return "integer";
                case "bigint": return "bigint";
                case "decimal": case "numeric": return "numeric" + (args.Count > 0 ? a : "(18,0)");
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                case "float": return args.Count > 0 && int.TryParse(args[0], out int f) && f <= 24 ? "real" : "double precision";
                case "real": return "real";
                case "datetime": case "smalldatetime": case "datetime2": return "timestamp";
                case "date": return "date";
                case "time": return "time";
                case "datetimeoffset": return "timestamptz";
                case "uniqueidentifier": return "uuid";
                // rowversion and timestamp become a plain bytea column that nothing fills in. SQL
                // Server sets a new value in such a column on every insert and update of the row.
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": return "bytea";
                case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml": case "sql_variant":
                    // columns compare without case, as under SQL Server's default collation
                    isString = true;
                    // In column definitions, ALTER COLUMN and function parameters, every character
                    // type becomes citext with its length dropped. Longer values are therefore
                    // stored here, where SQL Server raises a truncation error.
                    if (ddl) return "citext";
                    // Without a length the type becomes text. In CAST and CONVERT, SQL Server
                    // gives varchar with no length 30 characters and cuts longer values. char(n)
                    // and nchar(n) become varchar(n), so values are not padded with blanks to n as
                    // they are in SQL Server.
                    return args.Count == 1 && int.TryParse(args[0], out int n) ? "varchar(" + n + ")" : "text";
                default: return name + a;
            }
        }

        void Ddl()
        {
            if (Kw(0, "create") && Kw(1, "table")) CreateTable();
            else if (Kw(0, "alter") && Kw(1, "table")) AlterTable();
            else if (Kw(0, "create") && Enumerable.Range(1, 3).Any(k => Kw(k, "index")))
            {
                t.RemoveAll(x => x.Is("clustered") || x.Is("nonclustered"));
                StripStorage(0);
            }
        }

        /// <summary>Removes WITH (...) index options and ON [filegroup] / TEXTIMAGE_ON at depth 0 from index from.</summary>
        void StripStorage(int from)
        {
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                if (depth != 0) continue;
                if (Kw(i, "with") && IsOp(i + 1, "(")) { t.RemoveRange(i, Match(i + 1) + 1 - i); i--; }
                else if (Kw(i, "textimage_on") || Kw(i, "on") && i + 1 < t.Count && t[i + 1].IsName && !Kw(i + 1, "delete", "update") && (i + 2 == t.Count || !IsOp(i + 2, "(") && !IsOp(i + 2, ".")))
                { t.RemoveRange(i, 2); i--; }
            }
        }

        string TableName(int nameEnd) => t[nameEnd].Lower;

        void CreateTable()
        {
            int open = t.FindIndex(x => x.IsOp("("));
            string table = TableName(open - 1);
            int close = Match(open);
            var defs = Split(open + 1, close).Select(r => Slice(r.s, r.e)).ToList();
            var body = new List<Tok>();
            foreach (var d in defs)
            {
                if (body.Count > 0) body.Add(Op(","));
                body.AddRange(Definition(d, table));
            }
            var head = Slice(0, open + 1);
            t = head.Concat(body).Append(Op(")")).ToList();
        }

        /// <summary>One column or constraint definition of CREATE TABLE / ALTER TABLE ADD.</summary>
        List<Tok> Definition(List<Tok> d, string table)
        {
            var sub = new TSqlRewriter(d, null, null) { t = d };
            if (sub.Kw(0, "constraint", "primary", "unique", "foreign", "check")) return sub.Constraint();
            string col = d[0].Lower;
            int e = 2;
            if (sub.IsOp(e, "(")) e = sub.Match(e) + 1;
            var type = sub.MapType(1, e, out string sqlType, out _, true);
            var outp = new List<Tok> { d[0] };
            outp.AddRange(type);
            // COLLATE is skipped together with its collation name, so a declared collation, a
            // case-sensitive one for instance, has no effect here.
            for (int i = e; i < d.Count; i++)
            {
                if (sub.Kw(i, "identity"))
                {
                    string start = "1", inc = "1";
                    if (sub.IsOp(i + 1, "(")) { int c = sub.Match(i + 1); start = d[i + 2].Text; if (c > i + 4) inc = d[i + 4].Text; i = c; }
                    // GENERATED BY DEFAULT lets an INSERT give the identity column its own value
                    // at any time. SQL Server refuses that unless SET IDENTITY_INSERT is ON for
                    // the table.
                    outp.AddRange(new[] { W("GENERATED"), W("BY"), W("DEFAULT"), W("AS"), W("IDENTITY"), Op("(", true), W("START", false), W("WITH"), W(start), W("INCREMENT"), W("BY"), W(inc), Op(")") });
                }
                else if (sub.Kw(i, "clustered", "nonclustered", "rowguidcol", "sparse")) { }
                else if (sub.Kw(i, "collate")) i++;
                else if (sub.Kw(i, "not") && sub.Kw(i + 1, "for") && sub.Kw(i + 2, "replication")) i += 2;
                else outp.Add(d[i]);
            }
            res.After.Add($"COMMENT ON COLUMN {Quote(table)}.{Quote(col)} IS '{sqlType}'");
            Declare(table);
            Declare(col);
            return outp;
        }

        void Declare(string lower)
        {
            if (res.Names.TryGetValue(lower, out var spelled) && !res.Declared.Contains(spelled)) res.Declared.Add(spelled);
        }

        static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        List<Tok> Constraint()
        {
            t.RemoveAll(x => x.Is("clustered") || x.Is("nonclustered"));
            for (int i = 0; i < t.Count; i++)
            {
                if (!Kw(i, "key", "unique") || !IsOp(i + 1, "(")) continue;
                int c = Match(i + 1);
                for (int k = c - 1; k > i; k--) if (Kw(k, "asc", "desc")) t.RemoveAt(k);
            }
            StripStorage(0);
            return t;
        }

        void AlterTable()
        {
            int r = 3;
            while (r < t.Count && IsOp(r, ".")) r += 2;
            string table = TableName(r - 1);
            bool nocheck = false;
            if (Kw(r, "with") && Kw(r + 1, "check", "nocheck")) { nocheck = Kw(r + 1, "nocheck"); t.RemoveRange(r, 2); }
            // CHECK CONSTRAINT and NOCHECK CONSTRAINT leave an empty statement, so constraints are
            // not switched on or off here as they are in SQL Server.
            if (Kw(r, "check", "nocheck") && Kw(r + 1, "constraint")) { t.Clear(); return; }
            var head = Slice(0, r);
            var body = new List<Tok>();
            if (Kw(r, "add"))
            {
                foreach (var (s, e) in Split(r + 1, t.Count))
                {
                    var d = Slice(s, e);
                    if (body.Count > 0) body.Add(Op(","));
                    var sub = new TSqlRewriter(d, null, null) { t = d };
                    int def = d.FindIndex(x => x.Is("default")), forAt = d.FindIndex(x => x.Is("for"));
                    if (sub.Kw(0, "constraint") && def == 2 && forAt > def)
                    {
                        body.AddRange(new[] { W("ALTER"), W("COLUMN"), d[forAt + 1], W("SET"), W("DEFAULT") });
                        body.AddRange(d.GetRange(def + 1, forAt - def - 1));
                        continue;
                    }
                    bool constraint = sub.Kw(0, "constraint", "primary", "unique", "foreign", "check");
                    body.Add(W("ADD"));
                    if (!constraint) body.Add(W("COLUMN"));
                    body.AddRange(Definition(d, table));
                    // NOT VALID is added only for foreign keys. A CHECK constraint added WITH
                    // NOCHECK is still tested against the existing rows here, whereas SQL Server
                    // skips them for both kinds.
                    if (constraint && nocheck && d.Any(x => x.Is("foreign"))) body.Add(W("NOT VALID"));
                }
            }
            else if (Kw(r, "alter") && Kw(r + 1, "column"))
            {
                Tok col = t[r + 2];
                int e = r + 4;
                if (IsOp(e, "(")) e = Match(e) + 1;
                var type = MapType(r + 3, e, out string sqlType, out _, true);
                string pg = type[0].Text;
                body.AddRange(new[] { W("ALTER"), W("COLUMN"), col, W("TYPE"), W(pg), W("USING"), W(Quote(col.Lower) + "::text::" + pg) });
                if (Kw(e, "not") && Kw(e + 1, "null")) body.AddRange(new[] { Op(","), W("ALTER"), W("COLUMN"), col, W("SET"), W("NOT"), W("NULL") });
                else if (Kw(e, "null")) body.AddRange(new[] { Op(","), W("ALTER"), W("COLUMN"), col, W("DROP"), W("NOT"), W("NULL") });
                res.After.Add($"COMMENT ON COLUMN {Quote(table)}.{Quote(col.Lower)} IS '{sqlType}'");
            }
            else if (Kw(r, "drop"))
            {
                string what = Kw(r + 1, "column", "constraint") ? t[r + 1].Text : null;
                foreach (var (s, e) in Split(what == null ? r + 1 : r + 2, t.Count))
                {
                    if (body.Count > 0) body.Add(Op(","));
                    body.Add(W("DROP"));
                    if (what != null && !Kw(s, "column", "constraint")) body.Add(W(what));
                    body.AddRange(Slice(s, e));
                }
            }
            else return;
            t = head.Concat(body).ToList();
        }

        /// <summary>CREATE/ALTER FUNCTION name (@a type, ...) RETURNS type AS BEGIN RETURN expr END
        /// becomes a PostgreSQL SQL function.</summary>
        public static string Function(List<Tok> toks)
        {
            var rw = new TSqlRewriter(toks, null, null);
            var t = rw.t;
            int open = t.FindIndex(x => x.IsOp("("));
            string name = string.Concat(t.GetRange(2, open - 2).Select(x => x.IsOp(".") ? "." : Quote(x.Lower)));
            int close = rw.Match(open);
            var pnames = new List<string>();
            var ptypes = new List<string>();
            foreach (var (s, e) in rw.Split(open + 1, close))
            {
                pnames.Add(t[s].Text.Substring(1).ToLowerInvariant());
                int ts = rw.Kw(s + 1, "as") ? s + 2 : s + 1, te = ts + 1;
                if (rw.IsOp(te, "(")) te = rw.Match(te) + 1;
                ptypes.Add(rw.MapType(ts, te, out _, out _, true)[0].Text);
            }
            int ret = close + 1;
            if (!rw.Kw(ret, "returns")) throw new TSqlException(102, "Incorrect syntax near the function's RETURNS.");
            int rte = ret + 2;
            if (rw.IsOp(rte, "(")) rte = rw.Match(rte) + 1;
            if (rw.Kw(ret + 1, "table")) throw new TSqlException(50000, "Only scalar functions are supported by this server.");
            string rtype = rw.MapType(ret + 1, rte, out _, out _)[0].Text;
            int body = t.FindIndex(rte, x => x.Is("return"));
            int end = t.Count;
            while (end > body && (t[end - 1].Is("end") || t[end - 1].IsOp(";"))) end--;
            if (body < 0 || t.Skip(rte).Take(body - rte).Any(x => !x.Is("as") && !x.Is("begin") && !x.Is("with") && !x.IsName && !x.IsOp(",")))
                throw new TSqlException(50000, "Only functions whose body is a single RETURN are supported by this server.");
            var expr = new List<Tok> { W("SELECT", false) };
            expr.AddRange(t.GetRange(body + 1, end - body - 1));
            string sql = Rewrite(expr, null, pnames).Sql;
            return $"CREATE OR REPLACE FUNCTION {name}({string.Join(", ", ptypes)}) RETURNS {rtype} LANGUAGE sql STABLE AS $fn$ {sql} $fn$";
        }
    }
}
