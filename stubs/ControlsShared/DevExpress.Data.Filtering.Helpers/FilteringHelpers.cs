// Stand-in for the outside filter library's helpers that the grid (DevExpress.AgDataGrid) calls: splitting an
// And-criteria into one part per column, Like patterns, and the criteria shown with column
// captions instead of field names.
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data.Filtering.Helpers
{
    public interface IDisplayCriteriaGeneratorNamesSource
    {
        string GetDisplayPropertyName(OperandProperty property);
        string GetValueScreenText(OperandProperty property, object value);
    }

    public static class CriteriaColumnAffinityResolver
    {
        /// <summary>The And-parts of the criteria by the one column each names; parts naming no or
        /// several columns are kept under an empty property name, joined with And.</summary>
        public static IDictionary<OperandProperty, CriteriaOperator> SplitByColumns(CriteriaOperator criteria)
        {
            Dictionary<OperandProperty, CriteriaOperator> result = new Dictionary<OperandProperty, CriteriaOperator>();
            if (ReferenceEquals(criteria, null)) return result;
            GroupOperator group = criteria as GroupOperator;
            IEnumerable<CriteriaOperator> parts = !ReferenceEquals(group, null) && group.OperatorType == GroupOperatorType.And ? group.Operands : new[] { criteria };
            foreach (CriteriaOperator part in parts)
            {
                List<string> names = Properties(part).Distinct().ToList();
                OperandProperty key = new OperandProperty(names.Count == 1 ? names[0] : string.Empty);
                CriteriaOperator existing;
                result[key] = result.TryGetValue(key, out existing) ? CriteriaOperator.And(new[] { existing, part }) : part;
            }
            return result;
        }

        internal static IEnumerable<string> Properties(CriteriaOperator criteria)
        {
            if (criteria is OperandProperty) return new[] { ((OperandProperty)criteria).PropertyName };
            if (criteria is BinaryOperator) return Properties(((BinaryOperator)criteria).LeftOperand).Concat(Properties(((BinaryOperator)criteria).RightOperand));
            if (criteria is UnaryOperator) return Properties(((UnaryOperator)criteria).Operand);
            if (criteria is InOperator) return Properties(((InOperator)criteria).LeftOperand).Concat(((InOperator)criteria).Operands.SelectMany(Properties));
            if (criteria is GroupOperator) return ((GroupOperator)criteria).Operands.SelectMany(Properties);
            return Enumerable.Empty<string>();
        }
    }

    public static class LikeData
    {
        /// <summary>A Like pattern matching values that start with the text; the pattern's own wildcards in it are escaped.</summary>
        public static string CreateStartsWithPattern(string value) { return value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]") + "%"; }
    }

    public static class DisplayCriteriaGenerator
    {
        /// <summary>A copy of the criteria whose field names are the names source's captions and whose values are its screen texts.</summary>
        public static CriteriaOperator Process(IDisplayCriteriaGeneratorNamesSource names, CriteriaOperator criteria)
        {
            return Process(names, criteria, null);
        }

        static CriteriaOperator Process(IDisplayCriteriaGeneratorNamesSource names, CriteriaOperator criteria, OperandProperty property)
        {
            if (ReferenceEquals(criteria, null)) return null;
            if (criteria is OperandProperty) return new OperandProperty(names.GetDisplayPropertyName((OperandProperty)criteria));
            if (criteria is OperandValue) return property == null ? criteria : new OperandValue(names.GetValueScreenText(property, ((OperandValue)criteria).Value));
            BinaryOperator binary = criteria as BinaryOperator;
            if (!ReferenceEquals(binary, null))
                return new BinaryOperator(Process(names, binary.LeftOperand, null), Process(names, binary.RightOperand, binary.LeftOperand as OperandProperty), binary.OperatorType);
            UnaryOperator unary = criteria as UnaryOperator;
            if (!ReferenceEquals(unary, null)) return new UnaryOperator(unary.OperatorType, Process(names, unary.Operand, null));
            InOperator inOperator = criteria as InOperator;
            if (!ReferenceEquals(inOperator, null))
                return new InOperator(Process(names, inOperator.LeftOperand, null), inOperator.Operands.Select(o => Process(names, o, inOperator.LeftOperand as OperandProperty)));
            GroupOperator group = (GroupOperator)criteria;
            return new GroupOperator(group.OperatorType, group.Operands.Select(o => Process(names, o, null)));
        }
    }
}
