/*
 * Contract for a filter popup list. It holds candidate items and a comparer for them, exposes the
 * chosen filter as a CriteriaOperator, and raises events on selection change and on cancel.
 * UpdateItems refreshes the list, and Owner is left untyped.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;

namespace DevExpress.AgDataGrid {
    public interface IFilterBox {
        double MaxHeight { get; set; }
        string FilterCriteriaOperand { get; set; }
        List<object> FilterItems { get; set; }
        Comparer<object> FilterItemsComparer { get; set; }
        CriteriaOperator FilterCriteria { get; set; }
        object Owner { get; set; }
        event FilterBoxSelectionChangedEventHandler SelectedItemsChanged;
        event EventHandler CancelClick;
        void UpdateItems();
    } 
}
