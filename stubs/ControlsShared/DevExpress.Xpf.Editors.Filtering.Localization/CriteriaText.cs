// Stand-in for the outside filter editor's text form of a criteria for the filter panel.
using DevExpress.Data.Filtering;

namespace DevExpress.Xpf.Editors.Filtering.Localization
{
    public static class LocalaizableCriteriaToStringProcessor
    {
        public static string Process(CriteriaOperator criteria) { return CriteriaOperator.ToString(criteria); }
    }
}
