/*
 * Base control for a column filter dropdown. Subclasses supply the item list interface and the
 * selected values, and this class turns those values into a criteria expression on the column
 * named by FilterCriteriaOperand. Applying the template fetches the named parts, lets the subclass
 * build its interface and then refreshes the items. By default, changing FilterCriteria refreshes
 * the items the same way. Selections are reported through SelectedItemsChanged with the current
 * criteria and whether the filter should be applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgDataGrid.Localization;
using DevExpress.AgDataGrid.Internal;
using DevExpress.Data.Filtering;
using System.Collections.Generic;
using System.Windows.Shapes;
using DevExpress.Xpf.Core;
using System.Resources;

namespace DevExpress.AgDataGrid {
    public abstract class FilterBox : Control, IFilterBox {
        /// <summary>
        /// Read from the localizer once, when the instance is created, so later changes of the
        /// localized text do not reach an existing box.
        /// </summary>
        protected readonly string FilterBox_FilterItemBlanksName = AgDataGridLocalizer.GetString(AgDataGridStringId.PopupFilterBlanks);
        List<object> filterItems;
        protected CriteriaOperator filterCriteria;
        /// <summary>
        /// Used by BuildItemsList to order items before display; replaceable through
        /// FilterItemsComparer.
        /// </summary>
        Comparer<object> filterItemsComparer = new FilterItemsComparer();
        public FilterBox() {
            DefaultStyleKey = typeof(FilterBox);
        }
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // Parts must be fetched before the subclass builds its interface and before items are
            // listed into FilterItemsBox.
            InitializeTemplateChildren();
            InitializeInterface();
            OnFilterItemsChanged();
        }
        public CriteriaOperator FilterCriteria {
            get { return filterCriteria; }
            // No equality check here: every assignment, even of the same value, triggers
            // OnFilterCriteriaChanged.
            set {
                filterCriteria = value;
                OnFilterCriteriaChanged();
            }
        }
        public string FilterCriteriaOperand { get; set; }
        public List<object> FilterItems {
            get { return filterItems; }
            set {
                // Reference comparison only; changing the current list in place triggers no
                // refresh.
                if(value == this.FilterItems) return;
                filterItems = value;
                OnFilterItemsChanged();
            }
        }
        public object Owner { get; set; }
        internal ListBox FilterItemsBoxWithUsedItems { get; set; }
        internal Rectangle Splitter { get; set; }
        internal ListBox FilterItemsBox { get; set; }
        internal Border ButtonsContainer { get; set; }
        internal Button BtnOK { get; set; }
        internal Button BtnCancel { get; set; }
        protected virtual void InitializeTemplateChildren() {
            // A missing part yields null, but a part of another type throws InvalidCastException
            // from these direct casts.
            FilterItemsBoxWithUsedItems = (ListBox)GetTemplateChild("FilterItemsBoxWithUsedItems");
            Splitter = (Rectangle)GetTemplateChild("Splitter");
            FilterItemsBox = (ListBox)GetTemplateChild("FilterItemsBox");
            ButtonsContainer = (Border)GetTemplateChild("ButtonsContainer");
            BtnOK = (Button)GetTemplateChild("btnOK");
            BtnCancel = (Button)GetTemplateChild("btnCancel");
        }
        protected internal abstract bool GetIsApplyFilter();
        protected CriteriaOperator IsNullOperator {
            get { return CreateIsNullOperator(); }
        }
        protected internal virtual FilterInfo IsNullFilterInfo {
            // Built anew on each access: an IsNull test on the operand, paired with the localized
            // blanks caption.
            get { return new FilterInfo(IsNullOperator, FilterBox_FilterItemBlanksName); }
        }
        protected abstract void OnFilterItemsChanged();
        protected abstract void InitializeInterface();
        protected virtual void OnSelectedItemsChanged() {
        }
        public virtual Comparer<object> FilterItemsComparer {
            get { return filterItemsComparer; }
            set {
                if( value == filterItemsComparer )
                    return;
                filterItemsComparer = value;
            }
        }
        #region events
        public event FilterBoxSelectionChangedEventHandler SelectedItemsChanged;
        protected internal void RaiseSelectedItemsChangedEvent() {
            if(SelectedItemsChanged == null)
                return;
            // The event args carry the current FilterCriteria and the subclass's answer to
            // GetIsApplyFilter.
            SelectedItemsChanged(this, GetFilterBoxChangedEventArgs());
        }
        protected FilterBoxSelectionChangedEventArgs GetFilterBoxChangedEventArgs() {
            return new FilterBoxSelectionChangedEventArgs(FilterCriteria, GetIsApplyFilter());
        }
        public event EventHandler CancelClick;
        protected virtual void RaiseCancelClickEvent() {
            if(CancelClick == null)
                return;
            CancelClick(this, EventArgs.Empty);
        }
        #endregion
        #region inner
        protected virtual CriteriaOperator GetSelectedValuesBasedFilterCriteria() {
            return GetFilterCriteria(GetSelectedValues());
        }
        /// <summary>
        /// Example: values [blanks FilterInfo, "A", "B"] give IsNull(op) plus In(op, "A", "B"),
        /// joined by Or. ["A"] alone gives op = "A". An empty list gives null.
        /// </summary>
        protected virtual CriteriaOperator GetFilterCriteria(List<object> values) {
            List<CriteriaOperator> criteriaOperators = new List<CriteriaOperator>();
            List<object> dataValues;
            SeparateFilterItems(values, out criteriaOperators, out dataValues);
            CriteriaOperator resultOperands = GetCriteriaOperator(dataValues);
            if (!object.ReferenceEquals(resultOperands, null))
                criteriaOperators.Add(resultOperands);
            if(criteriaOperators.Count == 0)
                return null;
            if(criteriaOperators.Count > 1)
                return new GroupOperator(GroupOperatorType.Or, criteriaOperators);
            return criteriaOperators[0];
        }
        void SeparateFilterItems(List<object> values, out List<CriteriaOperator> criteriaOperators, out List<object> dataValues) {
            criteriaOperators = new List<CriteriaOperator>();
            dataValues = new List<object>();
            FilterInfo filterValue;
            foreach(object value in values) {
                filterValue = value as FilterInfo;
                // FilterInfo entries already carry a complete criteria; every other value is a raw
                // value compared against the operand.
                if(filterValue != null)
                    criteriaOperators.Add(filterValue.FilterCriteria);
                else
                    dataValues.Add(value);
            }
        }
        CriteriaOperator GetCriteriaOperator(List<object> values) {
            // One value becomes an equality test and several become an In list; with no values
            // there is no operator.
            if(values.Count == 0)
                return null;
            if(values.Count == 1)
                return new BinaryOperator(FilterCriteriaOperand, values[0], BinaryOperatorType.Equal);
            return new InOperator(FilterCriteriaOperand, values);
        }
        #endregion
        protected abstract void FilterItemsBoxSetStandard();
        protected abstract object GetListItem(object filterItem);        
        protected virtual void BuildItemsList()
        {
            // Does nothing until the template supplies FilterItemsBox and items have been
            // assigned.
            if (FilterItemsBox == null || FilterItems == null)
                return;
            ClearFilterItemsList();
            FilterItemsBoxSetStandard();
            // Sorts the assigned list in place, so the caller's list changes order too.
            FilterItems.Sort(FilterItemsComparer);
            foreach(object item in FilterItems) {
                // Null items are skipped.
                if(item == null) continue;
                FilterItemsBox.Items.Add(GetListItem(item));
            }
        }
        CriteriaOperator CreateIsNullOperator() {
            return new UnaryOperator(UnaryOperatorType.IsNull, FilterCriteriaOperand);
        }
        /// <summary>
        /// By default a criteria change rebuilds through the same path as a new item list.
        /// </summary>
        protected virtual void OnFilterCriteriaChanged() {
            OnFilterItemsChanged();
        }
        void ClearFilterItemsList() {
            FilterItemsBox.Items.Clear();
        }
        #region IFilterBox Members
        void IFilterBox.UpdateItems() {
            UpdateItems();
        }
        protected internal abstract void UpdateItems();
        /// <summary>
        /// Forwards to the control's own MaxHeight property.
        /// </summary>
        double IFilterBox.MaxHeight {
            get {
                return MaxHeight;
            }
            set {
                MaxHeight = value;
            }
        }
        #endregion

        protected internal abstract List<object> GetSelectedValues();
    }
}
