// Part of the SQL Server stand-in: splits T-SQL text into tokens for the rewriter.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    enum TokKind { Word, Ident, String, Number, Binary, Var, SysVar, Op }

    /// <summary>One token. Word: unquoted name or keyword; Ident: [bracketed] or "quoted" name
    /// (Text holds the bare name); String: literal contents without quotes; Var: @name.</summary>
    sealed class Tok
    {
        public TokKind Kind;
        public string Text;
        public bool Space;      // whitespace (or a comment) stood before it
        public bool LineStart;  // first token on its line (GO is only a separator there)

        public Tok(TokKind kind, string text, bool space = true) { Kind = kind; Text = text; Space = space; }

        public bool Is(string word) => Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        public bool IsOp(string op) => Kind == TokKind.Op && Text == op;
        public bool IsName => Kind == TokKind.Word || Kind == TokKind.Ident;
        public string Lower => Text.ToLowerInvariant();
        public override string ToString() => Kind + ":" + Text;
    }

    static class TSqlLexer
    {
        public static List<Tok> Lex(string sql)
        {
            var list = new List<Tok>();
            int i = 0, n = sql.Length;
            bool space = false, lineStart = true;
            while (i < n)
            {
                char c = sql[i];
                if (c == '\n') { space = true; lineStart = true; i++; continue; }
                if (char.IsWhiteSpace(c)) { space = true; i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    space = true; continue;
                }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
                        else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (i < n && depth > 0);
                    space = true; continue;
                }
                Tok t;
                // N'...' and '...' give the same String token here, whereas SQL Server types them
                // as nvarchar and varchar. Likewise, a "quoted" name is always an identifier here,
                // while SQL Server reads it as a string literal when QUOTED_IDENTIFIER is OFF.
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; t = new Tok(TokKind.String, ReadQuoted(sql, ref i, '\'')); }
                else if (c == '\'') t = new Tok(TokKind.String, ReadQuoted(sql, ref i, '\''));
                else if (c == '[') t = new Tok(TokKind.Ident, ReadQuoted(sql, ref i, ']'));
                else if (c == '"') t = new Tok(TokKind.Ident, ReadQuoted(sql, ref i, '"'));
                else if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int s = i += 2;
                    while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    t = new Tok(TokKind.Binary, sql.Substring(s, i - s));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    t = new Tok(TokKind.Number, sql.Substring(s, i - s));
                }
                else if (c == '@')
                {
                    int s = i;
                    bool sys = i + 1 < n && sql[i + 1] == '@';
                    i += sys ? 2 : 1;
                    while (i < n && IsNameChar(sql[i])) i++;
                    t = new Tok(sys ? TokKind.SysVar : TokKind.Var, sql.Substring(s, i - s));
                }
                else if (IsNameStart(c))
                {
                    int s = i;
                    while (i < n && IsNameChar(sql[i])) i++;
                    t = new Tok(TokKind.Word, sql.Substring(s, i - s));
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "::")
                    { t = new Tok(TokKind.Op, two); i += 2; }
                    else { t = new Tok(TokKind.Op, c.ToString()); i++; }
                }
                t.Space = space; t.LineStart = lineStart;
                space = false; lineStart = false;
                list.Add(t);
            }
            return list;
        }

        static bool IsNameStart(char c) => char.IsLetter(c) || c == '_' || c == '#';
        static bool IsNameChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

        static string ReadQuoted(string sql, ref int i, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                if (sql[i] == close)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                    i++;
                    return sb.ToString();
                }
                sb.Append(sql[i++]);
            }
            throw new TSqlException(105, "Unclosed quotation mark after the character string '" + sb + "'.");
        }

        /// <summary>Writes tokens back as text, keeping the spacing that stood between them.</summary>
        public static string Join(IEnumerable<Tok> toks)
        {
            var sb = new StringBuilder();
            foreach (var t in toks)
            {
                if (t.Space && sb.Length > 0) sb.Append(' ');
                switch (t.Kind)
                {
                    case TokKind.String: sb.Append('\'').Append(t.Text.Replace("'", "''")).Append('\''); break;
                    case TokKind.Ident: sb.Append('"').Append(t.Text.Replace("\"", "\"\"")).Append('"'); break;
                    case TokKind.Binary: sb.Append("'\\x").Append(t.Text).Append("'::bytea"); break;
                    default: sb.Append(t.Text); break;
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>An error to hand back to the client as a TDS ERROR token.</summary>
    sealed class TSqlException : Exception
    {
        public int Number;
        public byte Class;
        public TSqlException(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }
}
