// Part of the SQL Server stand-in: cuts a T-SQL batch into statements and the control flow
// around them (BEGIN...END, IF/ELSE, DECLARE, SET @v, transactions), which the session runs
// itself; every other statement goes to the rewriter whole.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServerStandIn
{
    abstract class Node { }
    sealed class StmtNode : Node { public List<Tok> Toks; }
    sealed class BlockNode : Node { public List<Node> Body = new List<Node>(); }
    sealed class IfNode : Node { public List<Tok> Cond; public Node Then, Else; }
    sealed class DeclareNode : Node { public List<(string Name, string Type, List<Tok> Init)> Vars = new List<(string, string, List<Tok>)>(); }
    sealed class SetVarNode : Node { public string Name; public List<Tok> Expr; }
    sealed class TranNode : Node { public string Op; public string Name; }
    sealed class ReturnNode : Node { }
    sealed class FunctionNode : Node { public List<Tok> Toks; }

    sealed class TSqlBatch
    {
        readonly List<Tok> t;
        int pos;

        static readonly HashSet<string> Starters = new HashSet<string> {
            "select", "insert", "update", "delete", "declare", "set", "if", "else", "begin", "end", "commit", "rollback",
            "save", "use", "print", "exec", "execute", "return", "create", "alter", "drop", "truncate", "while", "raiserror",
            "with", "merge", "grant" };

        TSqlBatch(List<Tok> toks) { t = toks; }

        public static List<Node> Parse(List<Tok> toks)
        {
            var b = new TSqlBatch(toks);
            var list = new List<Node>();
            while (b.pos < toks.Count)
            {
                var n = b.Statement();
                if (n != null) list.Add(n);
            }
            return list;
        }

        bool Kw(int i, params string[] words) => i < t.Count && t[i].Kind == TokKind.Word && words.Any(w => t[i].Is(w));
        /// <summary>
        /// GO ends a batch here when it begins a line. In SQL Server itself, GO is not T-SQL: the
        /// client tools split batches on it, and the server would reject the word as a syntax
        /// error.
        /// </summary>
        bool IsGo(int i) => t[i].LineStart && t[i].Is("go") && (i + 1 == t.Count || t[i + 1].LineStart || t[i + 1].Kind == TokKind.Number);

        Node Statement()
        {
            while (pos < t.Count && t[pos].IsOp(";")) pos++;
            if (pos >= t.Count) return null;
            // The number after GO is passed over, so the batch runs once. The SQL Server client
            // tools run the batch before GO n a total of n times.
            if (IsGo(pos)) { pos++; if (pos < t.Count && t[pos].Kind == TokKind.Number && !t[pos].LineStart) pos++; return null; }
            if (Kw(pos, "begin") && Kw(pos + 1, "tran", "transaction")) { pos += 2; return new TranNode { Op = "begin", Name = TranName() }; }
            if (Kw(pos, "commit", "rollback"))
            {
                string op = t[pos++].Lower;
                if (Kw(pos, "tran", "transaction", "work")) pos++;
                return new TranNode { Op = op, Name = TranName() };
            }
            if (Kw(pos, "save") && Kw(pos + 1, "tran", "transaction")) { pos += 2; return new TranNode { Op = "save", Name = TranName() }; }
            if (Kw(pos, "begin"))
            {
                pos++;
                var block = new BlockNode();
                while (pos < t.Count && !Kw(pos, "end"))
                {
                    var n = Statement();
                    if (n != null) block.Body.Add(n);
                }
                pos++;
                return block;
            }
            if (Kw(pos, "if"))
            {
                int s = pos + 1, e = End(pos, "if");
                pos = e;
                var node = new IfNode { Cond = t.GetRange(s, e - s), Then = Statement() };
                while (pos < t.Count && t[pos].IsOp(";")) pos++;
                if (Kw(pos, "else")) { pos++; node.Else = Statement(); }
                return node;
            }
            if (Kw(pos, "declare"))
            {
                int s = pos + 1, e = End(pos, "declare");
                pos = e;
                var node = new DeclareNode();
                foreach (var item in SplitCommas(t, s, e))
                {
                    int k = item[1].Is("as") ? 2 : 1;
                    int eq = item.FindIndex(x => x.IsOp("="));
                    var type = item.GetRange(k, (eq < 0 ? item.Count : eq) - k);
                    node.Vars.Add((item[0].Text.Substring(1).ToLowerInvariant(), TypeText(type), eq < 0 ? null : item.GetRange(eq + 1, item.Count - eq - 1)));
                }
                return node;
            }
            // Only the plain '=' form counts as an assignment here. SQL Server's compound forms
            // such as SET @v += 1 lex as '+' then '=', so they reach the final branch and go to
            // the rewriter as an ordinary statement.
            if (Kw(pos, "set") && pos + 2 < t.Count && t[pos + 1].Kind == TokKind.Var && t[pos + 2].IsOp("="))
            {
                int e = End(pos, "set");
                var node = new SetVarNode { Name = t[pos + 1].Text.Substring(1).ToLowerInvariant(), Expr = t.GetRange(pos + 3, e - pos - 3) };
                pos = e;
                return node;
            }
            if (Kw(pos, "return")) { pos = End(pos, "return"); return new ReturnNode(); }
            // CREATE or ALTER FUNCTION, VIEW, PROCEDURE or TRIGGER is accepted at any point in a
            // batch here. SQL Server requires it to be the first statement of its batch and raises
            // an error otherwise.
            if (Kw(pos, "create", "alter") && Kw(pos + 1, "function", "view", "procedure", "proc", "trigger"))
            {
                // these take the rest of the batch
                int s = pos;
                while (pos < t.Count && !IsGo(pos)) pos++;
                var toks = t.GetRange(s, pos - s);
                return Kw(s + 1, "function") ? new FunctionNode { Toks = toks } : new StmtNode { Toks = toks };
            }
            int start = pos, end = End(pos, t[pos].Lower);
            pos = end;
            return new StmtNode { Toks = t.GetRange(start, end - start) };
        }

        string TranName()
        {
            if (pos < t.Count && (t[pos].Kind == TokKind.Ident || t[pos].Kind == TokKind.Var || t[pos].Kind == TokKind.Word && !Starters.Contains(t[pos].Lower) && !t[pos].LineStart))
                return t[pos++].Lower;
            return null;
        }

        static string TypeText(List<Tok> type) => string.Concat(type.Select(x => x.Kind == TokKind.Op ? x.Text : x.Lower));

        /// <summary>The lists of tokens between the commas at depth 0 of t[s..e).</summary>
        public static List<List<Tok>> SplitCommas(List<Tok> t, int s, int e)
        {
            var list = new List<List<Tok>>();
            int depth = 0, from = s;
            for (int i = s; i < e; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                else if (depth == 0 && t[i].IsOp(",")) { list.Add(t.GetRange(from, i - from)); from = i + 1; }
            }
            list.Add(t.GetRange(from, e - from));
            return list;
        }

        /// <summary>Where the statement of the given kind that starts at s ends: at a ';', a GO, or a
        /// word that starts another statement at depth 0 (outside CASE...END).</summary>
        int End(int s, string kind)
        {
            int depth = 0, cases = 0;
            bool insertBody = false, updateSet = false, cteMain = false;
            for (int i = s + 1; i < t.Count; i++)
            {
                var x = t[i];
                if (x.IsOp("(")) { depth++; continue; }
                if (x.IsOp(")")) { depth--; continue; }
                if (depth > 0) continue;
                if (x.IsOp(";")) return i;
                if (x.Kind != TokKind.Word) continue;
                if (IsGo(i)) return i;
                string w = x.Lower;
                if (w == "case") { cases++; continue; }
                if (w == "end" && cases > 0) { cases--; continue; }
                if (kind == "insert" && (w == "values" || w == "default")) insertBody = true;
                if (cases > 0 || !Starters.Contains(w)) continue;
                string prev = t[i - 1].Kind == TokKind.Word ? t[i - 1].Lower : "";
                switch (w)
                {
                    case "select":
                        if (prev == "union" || prev == "all" || prev == "except" || prev == "intersect") continue;
                        if (kind == "insert" && !insertBody) { insertBody = true; continue; }
                        if (kind == "with" && !cteMain) { cteMain = true; continue; }
                        break;
                    case "insert": case "update": case "delete":
                        if (prev == "on" && w != "insert") continue;
                        if (kind == "with" && !cteMain) { cteMain = true; continue; }
                        break;
                    case "set":
                        if (prev == "delete" || prev == "update") continue;
                        if (kind == "update" && !updateSet) { updateSet = true; continue; }
                        break;
                    case "alter": case "drop":
                        if (kind == "alter") continue;
                        break;
                    case "with":
                        if (!(i + 2 < t.Count && t[i + 1].IsName && (t[i + 2].Is("as") || t[i + 2].IsOp("(") && kind != "create"))) continue;
                        break;
                }
                return i;
            }
            return t.Count;
        }
    }
}
