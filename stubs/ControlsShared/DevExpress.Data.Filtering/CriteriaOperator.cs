// Stand-in for the outside filter-criteria library the grid (DevExpress.AgDataGrid) builds its filters with:
// property/value operands, binary, unary, group and in operators, their text form (ToString) and
// a parser for that text form (TryParse), and Fit, which the data controller stand-in uses to
// keep the rows a criteria matches. Plain: only the operators and members the grid calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// The public BinaryOperatorType also has arithmetic and bitwise members such as Plus, Minus,
    /// Multiply, Divide, Modulo and BitwiseAnd, while this stub keeps only the comparisons and
    /// Like. Its numeric values therefore differ from the library's. The Signs table in
    /// BinaryOperator is indexed by these values, so it holds only for this order.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

    /// <summary>
    /// The public UnaryOperatorType also has BitwiseNot, Plus and Minus. This stub has only Not and
    /// IsNull.
    /// </summary>
    public enum UnaryOperatorType { Not, IsNull }

    public enum GroupOperatorType { And, Or }

    public abstract class CriteriaOperator
    {
        /// <summary>
        /// The public parser also reads functions, parameters, Between and other operators. This
        /// one reads only the forms the stub's ToString methods write, plus bare words taken as
        /// values or property names. It gives null for anything else, because every FormatException
        /// is caught here.
        /// </summary>
        public static CriteriaOperator TryParse(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            try { return new CriteriaParser(text).ParseAll(); }
            catch (FormatException) { return null; }
        }

        public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString(); }

        public static CriteriaOperator Clone(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? null : criteria.CloneCore(); }

        /// <summary>The operands joined with And; null operands are left out, none gives null and one gives itself.</summary>
        public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands)
        {
            List<CriteriaOperator> list = operands.Where(o => !ReferenceEquals(o, null)).ToList();
            if (list.Count == 0) return null;
            return list.Count == 1 ? list[0] : new GroupOperator(GroupOperatorType.And, list);
        }

        /// <summary>Whether a row whose field values <paramref name="getValue"/> gives meets the criteria.</summary>
        public static bool Fit(CriteriaOperator criteria, Func<string, object> getValue)
        {
            return ReferenceEquals(criteria, null) || Equals(criteria.Evaluate(getValue), true);
        }

        protected internal abstract object Evaluate(Func<string, object> getValue);

        protected abstract CriteriaOperator CloneCore();

        public override bool Equals(object obj) { return obj is CriteriaOperator && obj.GetType() == GetType() && obj.ToString() == ToString(); }

        public override int GetHashCode() { return ToString().GetHashCode(); }

        internal static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() != b.GetType())
            {
                try { b = Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture); }
                catch (Exception) { return string.CompareOrdinal(a.ToString(), b.ToString()); }
            }
            IComparable comparable = a as IComparable;
            return comparable != null ? comparable.CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString());
        }
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }

        public string PropertyName { get; set; }

        protected internal override object Evaluate(Func<string, object> getValue) { return getValue(PropertyName); }

        protected override CriteriaOperator CloneCore() { return new OperandProperty(PropertyName); }

        public override string ToString() { return "[" + PropertyName + "]"; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value) { Value = value; }

        public object Value { get; set; }

        protected internal override object Evaluate(Func<string, object> getValue) { return Value; }

        protected override CriteriaOperator CloneCore() { return new OperandValue(Value); }

        public override string ToString()
        {
            if (Value == null) return "null";
            if (Value is string) return "'" + ((string)Value).Replace("'", "''") + "'";
            if (Value is DateTime) return "#" + ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (Value is bool) return (bool)Value ? "True" : "False";
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }

        public CriteriaOperator LeftOperand { get; set; }

        public CriteriaOperator RightOperand { get; set; }

        public BinaryOperatorType OperatorType { get; set; }

        static readonly string[] Signs = { "=", "<>", ">", "<", "<=", ">=", "Like" };

        internal static string Sign(BinaryOperatorType type) { return Signs[(int)type]; }

        protected internal override object Evaluate(Func<string, object> getValue)
        {
            object left = LeftOperand.Evaluate(getValue), right = RightOperand.Evaluate(getValue);
            if (OperatorType == BinaryOperatorType.Like)
            {
                if (left == null || right == null) return false;
                // Only % and _ become wildcards, and brackets are matched as literal characters. A
                // [%] escape of the kind LikeData writes therefore becomes a literal bracket
                // around a .* wildcard. The public Like evaluation instead reads bracket sets as
                // escapes.
                string pattern = "^" + Regex.Escape(right.ToString()).Replace("%", ".*").Replace("_", ".") + "$";
                return Regex.IsMatch(left.ToString(), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            int result = Compare(left, right);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return result == 0;
                case BinaryOperatorType.NotEqual: return result != 0;
                case BinaryOperatorType.Greater: return result > 0;
                case BinaryOperatorType.Less: return result < 0;
                case BinaryOperatorType.LessOrEqual: return result <= 0;
                default: return result >= 0;
            }
        }

        protected override CriteriaOperator CloneCore() { return new BinaryOperator(Clone(LeftOperand), Clone(RightOperand), OperatorType); }

        public override string ToString() { return LeftOperand + " " + Sign(OperatorType) + " " + RightOperand; }
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand)
        {
            OperatorType = type;
            Operand = operand;
        }

        public UnaryOperator(UnaryOperatorType type, string propertyName) : this(type, new OperandProperty(propertyName)) { }

        public UnaryOperatorType OperatorType { get; set; }

        public CriteriaOperator Operand { get; set; }

        protected internal override object Evaluate(Func<string, object> getValue)
        {
            object value = Operand.Evaluate(getValue);
            return OperatorType == UnaryOperatorType.IsNull ? value == null || value is DBNull : !Equals(value, true);
        }

        protected override CriteriaOperator CloneCore() { return new UnaryOperator(OperatorType, Clone(Operand)); }

        public override string ToString() { return OperatorType == UnaryOperatorType.IsNull ? Operand + " Is Null" : "Not (" + Operand + ")"; }
    }

    public class GroupOperator : CriteriaOperator
    {
        readonly List<CriteriaOperator> operands = new List<CriteriaOperator>();

        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            this.operands.AddRange(operands);
        }

        public GroupOperatorType OperatorType { get; set; }

        public IList<CriteriaOperator> Operands { get { return operands; } }

        protected internal override object Evaluate(Func<string, object> getValue)
        {
            return OperatorType == GroupOperatorType.And ? operands.All(o => Fit(o, getValue)) : operands.Any(o => Fit(o, getValue));
        }

        protected override CriteriaOperator CloneCore() { return new GroupOperator(OperatorType, operands.Select(Clone)); }

        public override string ToString() { return string.Join(" " + OperatorType + " ", operands.Select(o => "(" + o + ")")); }
    }

    public class InOperator : CriteriaOperator
    {
        readonly List<CriteriaOperator> operands = new List<CriteriaOperator>();

        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            this.operands.AddRange(operands);
        }

        public InOperator(string propertyName, IEnumerable values) : this(new OperandProperty(propertyName), values.Cast<object>().Select(v => (CriteriaOperator)new OperandValue(v))) { }

        public CriteriaOperator LeftOperand { get; set; }

        public IList<CriteriaOperator> Operands { get { return operands; } }

        protected internal override object Evaluate(Func<string, object> getValue)
        {
            object left = LeftOperand.Evaluate(getValue);
            return operands.Any(o => Compare(left, o.Evaluate(getValue)) == 0);
        }

        protected override CriteriaOperator CloneCore() { return new InOperator(Clone(LeftOperand), operands.Select(Clone)); }

        public override string ToString() { return LeftOperand + " In (" + string.Join(", ", operands.Select(o => o.ToString())) + ")"; }
    }

    /// <summary>Reads the text form that ToString writes back into operators.</summary>
    class CriteriaParser
    {
        readonly string text;
        int pos;

        public CriteriaParser(string text) { this.text = text; }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator result = ParseOr();
            SkipSpaces();
            if (pos < text.Length) throw new FormatException(text);
            return result;
        }

        CriteriaOperator ParseOr()
        {
            List<CriteriaOperator> list = new List<CriteriaOperator> { ParseAnd() };
            while (TakeWord("Or")) list.Add(ParseAnd());
            return list.Count == 1 ? list[0] : new GroupOperator(GroupOperatorType.Or, list);
        }

        CriteriaOperator ParseAnd()
        {
            List<CriteriaOperator> list = new List<CriteriaOperator> { ParseUnary() };
            while (TakeWord("And")) list.Add(ParseUnary());
            return list.Count == 1 ? list[0] : new GroupOperator(GroupOperatorType.And, list);
        }

        CriteriaOperator ParseUnary()
        {
            if (TakeWord("Not")) return new UnaryOperator(UnaryOperatorType.Not, ParseUnary());
            CriteriaOperator left = ParseOperand();
            if (TakeWord("Is"))
            {
                bool not = TakeWord("Not");
                if (!TakeWord("Null")) throw new FormatException(text);
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            if (TakeWord("In"))
            {
                Expect('(');
                List<CriteriaOperator> values = new List<CriteriaOperator> { ParseOperand() };
                while (Take(',')) values.Add(ParseOperand());
                Expect(')');
                return new InOperator(left, values);
            }
            if (TakeWord("Like")) return new BinaryOperator(left, ParseOperand(), BinaryOperatorType.Like);
            foreach (BinaryOperatorType type in new[] { BinaryOperatorType.NotEqual, BinaryOperatorType.LessOrEqual, BinaryOperatorType.GreaterOrEqual, BinaryOperatorType.Equal, BinaryOperatorType.Greater, BinaryOperatorType.Less })
                if (TakeSign(BinaryOperator.Sign(type))) return new BinaryOperator(left, ParseOperand(), type);
            return left;
        }

        CriteriaOperator ParseOperand()
        {
            SkipSpaces();
            if (pos >= text.Length) throw new FormatException(text);
            char c = text[pos];
            if (c == '(') { pos++; CriteriaOperator inner = ParseOr(); Expect(')'); return inner; }
            if (c == '[') { int end = text.IndexOf(']', pos); if (end < 0) throw new FormatException(text); string name = text.Substring(pos + 1, end - pos - 1); pos = end + 1; return new OperandProperty(name); }
            if (c == '\'')
            {
                StringBuilder sb = new StringBuilder();
                for (pos++; ; pos++)
                {
                    if (pos >= text.Length) throw new FormatException(text);
                    if (text[pos] == '\'') { if (pos + 1 < text.Length && text[pos + 1] == '\'') { sb.Append('\''); pos++; } else { pos++; break; } }
                    else sb.Append(text[pos]);
                }
                return new OperandValue(sb.ToString());
            }
            if (c == '#') { int end = text.IndexOf('#', pos + 1); if (end < 0) throw new FormatException(text); DateTime date = DateTime.Parse(text.Substring(pos + 1, end - pos - 1), CultureInfo.InvariantCulture); pos = end + 1; return new OperandValue(date); }
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '.' || text[pos] == '-' || text[pos] == '_')) pos++;
            string word = text.Substring(start, pos - start);
            if (word.Length == 0) throw new FormatException(text);
            if (string.Equals(word, "null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
            if (string.Equals(word, "True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
            if (string.Equals(word, "False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
            int i; decimal d;
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return new OperandValue(i);
            if (decimal.TryParse(word, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return new OperandValue(d);
            return new OperandProperty(word);
        }

        void SkipSpaces() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }

        bool Take(char c) { SkipSpaces(); if (pos < text.Length && text[pos] == c) { pos++; return true; } return false; }

        void Expect(char c) { if (!Take(c)) throw new FormatException(text); }

        bool TakeSign(string sign)
        {
            SkipSpaces();
            if (string.CompareOrdinal(text, pos, sign, 0, sign.Length) != 0) return false;
            pos += sign.Length;
            return true;
        }

        bool TakeWord(string word)
        {
            SkipSpaces();
            int end = pos + word.Length;
            if (end > text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            if (end < text.Length && char.IsLetterOrDigit(text[end])) return false;
            pos = end;
            return true;
        }
    }
}
