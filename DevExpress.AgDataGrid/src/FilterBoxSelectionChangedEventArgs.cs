/*
 * Carries a filter criteria and a flag telling whether that filter should be applied. Both values
 * are fixed when the object is constructed.
 */
namespace DevExpress.AgDataGrid {
    using System;
    using DevExpress.Data.Filtering;

    public class FilterBoxSelectionChangedEventArgs : EventArgs{
        public FilterBoxSelectionChangedEventArgs(CriteriaOperator filterCriteria, bool isApplyFilter) {
            FilterCriteria = filterCriteria;
            IsApplyFilter = isApplyFilter;
        }
        public CriteriaOperator FilterCriteria { get; private set; }

        public bool IsApplyFilter { get; private set; }
    }
}
