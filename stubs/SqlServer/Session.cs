// Part of the SQL Server stand-in: one client session on PostgreSQL. Runs a batch statement by
// statement (control flow and variables here, each statement rewritten and run by Npgsql),
// keeps the T-SQL transaction count, and writes results, row counts and errors as TDS tokens.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    sealed class Session : IDisposable
    {
        static readonly object setupLock = new object();
        static readonly HashSet<string> ready = new HashSet<string>();
        static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, string>> spellings = new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
        static readonly bool trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";

        readonly NpgsqlConnection pg;
        readonly TdsWriter w;
        readonly ConcurrentDictionary<string, string> names;
        int tranCount;
        long tranId;
        bool nocount, rpc;
        long rowCount;
        Dictionary<string, Var> vars;

        sealed class ReturnSignal : Exception { }

        public Session(string pgBase, string db, TdsWriter writer)
        {
            w = writer;
            string database = db.ToLowerInvariant();
            Setup(pgBase, database);
            pg = new NpgsqlConnection($"{pgBase};Database={database};Search Path=dbo,tsql,public;Options=-c check_function_bodies=off");
            pg.Open();
            names = spellings.GetOrAdd(database, _ =>
            {
                var map = new ConcurrentDictionary<string, string>();
                using var cmd = new NpgsqlCommand("SELECT lname, name FROM tsql.names", pg);
                using var r = cmd.ExecuteReader();
                while (r.Read()) map[r.GetString(0)] = r.GetString(1);
                return map;
            });
        }

        /// <summary>Creates the database on first use and installs compat.sql into it.</summary>
        static void Setup(string pgBase, string database)
        {
            lock (setupLock)
            {
                if (ready.Contains(database)) return;
                using (var c = new NpgsqlConnection(pgBase + ";Database=postgres;Pooling=false"))
                {
                    c.Open();
                    using var check = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = $1", c);
                    check.Parameters.Add(new NpgsqlParameter { Value = database });
                    if (check.ExecuteScalar() == null)
                        new NpgsqlCommand($"CREATE DATABASE \"{database.Replace("\"", "")}\"", c).ExecuteNonQuery();
                }
                using (var c = new NpgsqlConnection($"{pgBase};Database={database};Pooling=false"))
                {
                    c.Open();
                    using var s = typeof(Session).Assembly.GetManifestResourceStream("compat.sql");
                    new NpgsqlCommand(new StreamReader(s).ReadToEnd(), c).ExecuteNonQuery();
                }
                ready.Add(database);
            }
        }

        public void Dispose()
        {
            try { if (tranCount > 0) Exec("ROLLBACK"); } catch (Exception) { }
            pg.Dispose();
        }

        /// <summary>sp_reset_connection: a pooled connection is handed to a new user.</summary>
        public void Reset(bool rollback)
        {
            // Only NOCOUNT and, when asked, the open transaction are reset; savepoint names,
            // variables and other SET options stay as they were. sp_reset_connection in SQL Server
            // also resets session settings and drops temporary objects.
            if (rollback && tranCount > 0) { Exec("ROLLBACK"); tranCount = 0; }
            nocount = false;
        }

        void Exec(string sql, object arg = null)
        {
            using var cmd = new NpgsqlCommand(sql, pg);
            if (arg != null) cmd.Parameters.Add(new NpgsqlParameter { Value = arg });
            cmd.ExecuteNonQuery();
        }

        /// <summary>Runs a statement of the session's own; inside a transaction a savepoint undoes it if it fails.</summary>
        void Guarded(string sql, object arg = null)
        {
            if (tranCount == 0) { Exec(sql, arg); return; }
            Exec("SAVEPOINT tds_statement");
            try { Exec(sql, arg); }
            catch (PostgresException) { Exec("ROLLBACK TO SAVEPOINT tds_statement"); throw; }
            finally { Exec("RELEASE SAVEPOINT tds_statement"); }
        }

        // ---- batches ----

        public void RunBatch(string sql, Dictionary<string, Var> parameters, bool isRpc)
        {
            rpc = isRpc;
            vars = parameters;
            if (trace) Console.Error.WriteLine("T-SQL> " + sql + (parameters.Count > 0 ? "  [" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value.Value)) + "]" : ""));
            // Any error that escapes a statement ends the whole batch here, and later statements
            // are skipped. In SQL Server, many errors end only the failing statement, and the
            // batch goes on with the next one.
            try
            {
                foreach (var node in TSqlBatch.Parse(TSqlLexer.Lex(sql ?? ""))) Run(node);
            }
            catch (ReturnSignal) { }
            catch (Exception e)
            {
                var (number, msg) = Describe(e);
                if (!(e is TSqlException)) Console.Error.WriteLine($"error {number}: {msg}\n  in: {sql}");
                // The state byte is always 1. Errors raised by PostgreSQL always get severity 16,
                // whatever SQL Server would give for the matching error.
                w.Message(true, number, 1, e is TSqlException te ? te.Class : (byte)16, msg);
                w.DoneToken(rpc ? Done.TokDoneInProc : Done.TokDone, (ushort)(Done.Error | Done.More), 0, 0);
            }
            if (rpc)
            {
                // The return status of an RPC is always 0. In SQL Server it carries the value
                // given to RETURN, or the procedure's own status.
                w.ReturnStatus(0);
                w.DoneToken(Done.TokDoneProc, InXact(Done.Final), 0, 0);
            }
            else w.DoneToken(Done.TokDone, InXact(Done.Final), 0, 0);
        }

        ushort InXact(ushort status) => (ushort)(status | (tranCount > 0 ? Done.InXact : 0));

        static (int, string) Describe(Exception e)
        {
            if (e is TSqlException t) return (t.Number, t.Message);
            if (e is PostgresException p)
            {
                int n = p.SqlState switch
                {
                    "23505" => 2627, "23503" => 547, "23502" => 515, "42P01" => 208, "42703" => 207, "42601" => 102,
                    "22P02" => 245, "22003" => 8115, "22001" => 8152, "40001" => 1205, "40P01" => 1205, "42883" => 195,
                    _ => 50000
                };
                return (n, p.MessageText + (p.Detail != null ? " " + p.Detail : ""));
            }
            return (50000, e.Message);
        }

        void Run(Node node)
        {
            switch (node)
            {
                case BlockNode b: foreach (var n in b.Body) Run(n); break;
                case IfNode i:
                    var cond = new List<Tok> { new Tok(TokKind.Word, "SELECT"), new Tok(TokKind.Word, "CASE"), new Tok(TokKind.Word, "WHEN") };
                    cond.AddRange(i.Cond);
                    cond.AddRange(new[] { new Tok(TokKind.Word, "THEN"), new Tok(TokKind.Number, "1"), new Tok(TokKind.Word, "ELSE"), new Tok(TokKind.Number, "0"), new Tok(TokKind.Word, "END") });
                    if (Convert.ToInt32(Scalar(cond)) == 1) Run(i.Then);
                    else if (i.Else != null) Run(i.Else);
                    break;
                case DeclareNode d:
                    foreach (var (name, type, init) in d.Vars)
                    {
                        var v = new Var(null, DbType(type));
                        vars[name] = v;
                        if (init != null) v.Value = Coerce(ScalarOf(init), v.Type);
                    }
                    break;
                case SetVarNode s:
                    if (!vars.TryGetValue(s.Name, out var target)) throw new TSqlException(137, $"Must declare the scalar variable \"@{s.Name}\".");
                    target.Value = Coerce(ScalarOf(s.Expr), target.Type);
                    break;
                case TranNode t:
                    switch (t.Op)
                    {
                        case "begin": BeginTran(); break;
                        case "commit": CommitTran(false); break;
                        case "rollback": RollbackTran(t.Name); break;
                        case "save": SaveTran(t.Name); break;
                    }
                    w.DoneToken(rpc ? Done.TokDoneInProc : Done.TokDone, InXact(Done.More), 0, 0);
                    break;
                // RETURN only ends the batch; any value written after it is never evaluated and
                // never reaches the client.
                case ReturnNode: throw new ReturnSignal();
                case FunctionNode f:
                    Guarded(TSqlRewriter.Function(f.Toks));
                    w.DoneToken(rpc ? Done.TokDoneInProc : Done.TokDone, InXact(Done.More), 0, 0);
                    break;
                case StmtNode s: Statement(s.Toks); break;
            }
        }

        object ScalarOf(List<Tok> expr)
        {
            var toks = new List<Tok> { new Tok(TokKind.Word, "SELECT") };
            toks.AddRange(expr);
            return Scalar(toks);
        }

        object Scalar(List<Tok> toks)
        {
            var rw = TSqlRewriter.Rewrite(toks, SysVar);
            var (_, rows, _) = Query(rw);
            return rows.Count == 0 ? DBNull.Value : rows[0][0];
        }

        /// <summary>Statements that only set session options, and the ones run here.</summary>
        bool Special(List<Tok> t)
        {
            if (t[0].Is("set"))
            {
                if (t.Count >= 3 && t[1].Is("nocount")) nocount = t[2].Is("on");
                else if (t.Count >= 4 && t[1].Is("identity_insert") && t[t.Count - 1].Is("off"))
                {
                    string table = string.Concat(t.Skip(2).Take(t.Count - 3).Select(x => x.IsOp(".") ? "." : "\"" + x.Lower + "\""));
                    Guarded("SELECT tsql.sync_identity($1)", table);
                }
                return true;
            }
            // USE and PRINT are accepted and do nothing. SQL Server switches the session's
            // database on USE and sends the PRINT text to the client as an informational message;
            // here neither happens.
            if (t[0].Is("use") || t[0].Is("print")) return true;
            if (t[0].Is("exec") || t[0].Is("execute")) { Execute(t); return true; }
            // RAISERROR and WHILE are refused with error 2812. SQL Server runs them, raising the
            // user's message or looping.
            if (t[0].Is("raiserror") || t[0].Is("while"))
                throw new TSqlException(2812, $"This server does not run {t[0].Text.ToUpperInvariant()} statements.");
            return false;
        }

        /// <summary>EXEC ('sql') and EXEC sp_executesql N'sql'[, N'@p type', @p = value ...] run
        /// the text as a batch of its own.</summary>
        void Execute(List<Tok> t)
        {
            var nested = new Dictionary<string, Var>();
            List<Tok> text;
            if (t[1].IsOp("(")) text = t.GetRange(2, t.Count - 3);
            else
            {
                int at = t.FindIndex(1, x => !x.IsName && !x.IsOp("."));
                if (at < 0 || !t[at - 1].Lower.Equals("sp_executesql")) throw new TSqlException(2812, $"Could not find stored procedure '{t[at < 0 ? t.Count - 1 : at - 1].Text}'.");
                var args = TSqlBatch.SplitCommas(t, at, t.Count);
                foreach (var a in args)
                    if (a.Count > 2 && a[0].Kind == TokKind.Var && a[1].IsOp("=")) { var name = a[0]; a.RemoveRange(0, 2); a.Insert(0, name); }
                text = args[0][0].Kind == TokKind.Var && args[0].Count > 1 ? args[0].GetRange(1, args[0].Count - 1) : args[0];
                foreach (var a in args.Skip(2))
                {
                    object v = ScalarOf(a.GetRange(1, a.Count - 1));
                    nested[a[0].Text.Substring(1).ToLowerInvariant()] = new Var(v, TypeOf(v));
                }
            }
            string sql = Convert.ToString(ScalarOf(text));
            var outer = vars;
            vars = nested;
            try { foreach (var node in TSqlBatch.Parse(TSqlLexer.Lex(sql))) Run(node); }
            finally { vars = outer; }
        }

        static NpgsqlDbType TypeOf(object v) => v switch
        {
            bool => NpgsqlDbType.Boolean, short => NpgsqlDbType.Smallint, int => NpgsqlDbType.Integer, long => NpgsqlDbType.Bigint,
            decimal => NpgsqlDbType.Numeric, double => NpgsqlDbType.Double, float => NpgsqlDbType.Real, DateTime => NpgsqlDbType.Timestamp,
            Guid => NpgsqlDbType.Uuid, byte[] => NpgsqlDbType.Bytea, _ => NpgsqlDbType.Unknown
        };

        Tok SysVar(string name)
        {
            switch (name)
            {
                case "rowcount": return new Tok(TokKind.Number, rowCount.ToString());
                case "trancount": return new Tok(TokKind.Number, tranCount.ToString());
                // @@ERROR is always 0, even right after a failed statement. SQL Server returns the
                // number of the last statement's error.
                case "error": return new Tok(TokKind.Number, "0");
                // @@SPID, @@VERSION and @@SERVERNAME are fixed values, the same for every session
                // and database, unlike SQL Server, which reports the real session id and server.
                case "spid": return new Tok(TokKind.Number, "51");
                case "version": return new Tok(TokKind.String, "Microsoft SQL Server 2008 R2 (10.50.1600) stand-in on PostgreSQL");
                case "servername": return new Tok(TokKind.String, "EVTARIA");
                default: return null;
            }
        }

        void Statement(List<Tok> toks)
        {
            byte done = rpc ? Done.TokDoneInProc : Done.TokDone;
            if (Special(toks)) { w.DoneToken(done, InXact(Done.More), 0, 0); return; }
            var rw = TSqlRewriter.Rewrite(toks, SysVar);
            if (rw.Sql == null) { w.DoneToken(done, InXact(Done.More), 0, 0); return; }
            var (cols, rows, affected) = Query(rw);
            foreach (var extra in rw.After) Guarded(extra);
            foreach (var name in rw.Declared)
            {
                if (names.ContainsKey(name.ToLowerInvariant())) continue;
                using var cmd = new NpgsqlCommand("INSERT INTO tsql.names VALUES ($1, $2) ON CONFLICT DO NOTHING", pg);
                cmd.Parameters.Add(new NpgsqlParameter { Value = name.ToLowerInvariant() });
                cmd.Parameters.Add(new NpgsqlParameter { Value = name });
                cmd.ExecuteNonQuery();
                names.TryAdd(name.ToLowerInvariant(), name);
            }
            if (rw.Assign != null)
            {
                if (rows.Count > 0)
                    for (int i = 0; i < rw.Assign.Count && i < cols.Count; i++)
                    {
                        if (!vars.TryGetValue(rw.Assign[i], out var v)) throw new TSqlException(137, $"Must declare the scalar variable \"@{rw.Assign[i]}\".");
                        v.Value = Coerce(rows[rows.Count - 1][i], v.Type);
                    }
                rowCount = rows.Count;
                w.DoneToken(done, InXact((ushort)(Done.More | (nocount ? 0 : Done.Count))), Done.CmdSelect, rows.Count);
                return;
            }
            if (cols != null)
            {
                w.ColMetadata(cols);
                foreach (var r in rows) w.Row(cols, r);
                rowCount = rows.Count;
                w.DoneToken(done, InXact((ushort)(Done.More | (nocount ? 0 : Done.Count))), Done.CmdSelect, rows.Count);
                return;
            }
            rowCount = Math.Max(affected, 0);
            bool counted = !nocount && rw.Cmd != Done.CmdOther && rw.Cmd != Done.CmdSelect;
            w.DoneToken(done, InXact((ushort)(Done.More | (counted ? Done.Count : 0))), rw.Cmd, rowCount);
        }

        /// <summary>Runs one rewritten statement. Inside a transaction a savepoint undoes just
        /// the failing statement, as SQL Server leaves the transaction open after most errors.</summary>
        (List<ColumnInfo>, List<object[]>, long) Query(Rewritten rw)
        {
            if (trace) Console.Error.WriteLine("  PG> " + rw.Sql);
            using var batch = new NpgsqlBatch(pg);
            bool guard = tranCount > 0;
            if (guard) batch.BatchCommands.Add(new NpgsqlBatchCommand("SAVEPOINT tds_statement"));
            var cmd = new NpgsqlBatchCommand(rw.Sql);
            foreach (var p in rw.Params)
            {
                if (!vars.TryGetValue(p, out var v)) throw new TSqlException(137, $"Must declare the scalar variable \"@{p}\".");
                cmd.Parameters.Add(new NpgsqlParameter { Value = v.Value, NpgsqlDbType = v.Type });
            }
            batch.BatchCommands.Add(cmd);
            if (guard) batch.BatchCommands.Add(new NpgsqlBatchCommand("RELEASE SAVEPOINT tds_statement"));
            List<ColumnInfo> cols = null;
            var rows = new List<object[]>();
            try
            {
                using (var r = batch.ExecuteReader())
                {
                    do
                    {
                        if (r.FieldCount == 0) continue;
                        int n = r.FieldCount;
                        var types = Enumerable.Range(0, n).Select(i => TdsTypes.NormalizeType(r.GetFieldType(i))).ToArray();
                        while (r.Read())
                        {
                            var row = new object[n];
                            for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? DBNull.Value : TdsTypes.Normalize(r.GetValue(i));
                            rows.Add(row);
                        }
                        cols = Enumerable.Range(0, n).Select(i => TdsTypes.Column(Spelling(rw, r.GetName(i)), types[i], r.GetDataTypeName(i), rows, i)).ToList();
                    } while (r.NextResult());
                }
                return (cols, rows, cmd.RecordsAffected);
            }
            catch (PostgresException)
            {
                if (guard) Exec("ROLLBACK TO SAVEPOINT tds_statement; RELEASE SAVEPOINT tds_statement");
                throw;
            }
        }

        string Spelling(Rewritten rw, string name) =>
            rw.Names.TryGetValue(name, out var s) ? s : names.TryGetValue(name, out s) ? s : name;

        static NpgsqlDbType DbType(string sqlType)
        {
            string name = sqlType.Split('(')[0];
            string pg = TSqlRewriter.MapTypeName(name, new List<string>(), out bool str);
            if (str) return NpgsqlDbType.Unknown;
            switch (pg)
            {
                case "boolean": return NpgsqlDbType.Boolean;
                case "smallint": return NpgsqlDbType.Smallint;
                case "integer": return NpgsqlDbType.Integer;
                case "bigint": return NpgsqlDbType.Bigint;
                case "real": return NpgsqlDbType.Real;
                case "double precision": return NpgsqlDbType.Double;
                case "timestamp": return NpgsqlDbType.Timestamp;
                case "date": return NpgsqlDbType.Date;
                case "uuid": return NpgsqlDbType.Uuid;
                case "bytea": return NpgsqlDbType.Bytea;
                default: return pg.StartsWith("numeric") ? NpgsqlDbType.Numeric : NpgsqlDbType.Unknown;
            }
        }

        static object Coerce(object v, NpgsqlDbType type)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            switch (type)
            {
                case NpgsqlDbType.Boolean: return v is bool ? v : Convert.ToInt64(v) != 0;
                case NpgsqlDbType.Smallint: return Convert.ToInt16(v);
                case NpgsqlDbType.Integer: return Convert.ToInt32(v);
                case NpgsqlDbType.Bigint: return Convert.ToInt64(v);
                case NpgsqlDbType.Numeric: return Convert.ToDecimal(v);
                case NpgsqlDbType.Real: return Convert.ToSingle(v);
                case NpgsqlDbType.Double: return Convert.ToDouble(v);
                case NpgsqlDbType.Timestamp: case NpgsqlDbType.Date: return Convert.ToDateTime(v);
                case NpgsqlDbType.Unknown: return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                default: return v;
            }
        }

        // ---- transactions ----

        byte[] Descriptor() => BitConverter.GetBytes(tranId);

        public void BeginTran()
        {
            if (tranCount == 0)
            {
                Exec("BEGIN");
                tranId++;
                w.EnvChangeBytes(8, Descriptor(), new byte[0]);
            }
            tranCount++;
        }

        /// <summary>COMMIT ends one level of nesting; the transaction manager's commit ends all.</summary>
        public void CommitTran(bool all)
        {
            if (tranCount == 0) throw new TSqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = all ? 0 : tranCount - 1;
            if (tranCount > 0) return;
            Exec("COMMIT");
            w.EnvChangeBytes(9, new byte[0], Descriptor());
        }

        public void RollbackTran(string savepoint)
        {
            if (tranCount == 0) throw new TSqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            savepoint = savepoint?.ToLowerInvariant();   // SaveTran keeps names in lower case
            if (!string.IsNullOrEmpty(savepoint) && savepoints.Contains(savepoint))
            {
                Exec($"ROLLBACK TO SAVEPOINT \"{savepoint.Replace("\"", "")}\"");
                return;
            }
            tranCount = 0;
            savepoints.Clear();
            Exec("ROLLBACK");
            w.EnvChangeBytes(10, new byte[0], Descriptor());
        }

        readonly HashSet<string> savepoints = new HashSet<string>();

        public void SaveTran(string name)
        {
            if (tranCount == 0) throw new TSqlException(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
            name = name?.ToLowerInvariant() ?? "";
            savepoints.Add(name);
            Exec($"SAVEPOINT \"{name.Replace("\"", "")}\"");
        }
    }
}
