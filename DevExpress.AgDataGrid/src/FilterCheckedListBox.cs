/*
 * Presents filter values as check boxes and turns the checked ones into a filter criteria when OK
 * is clicked. Item 0 is an "All" box that checks or unchecks every other box, and it shows an
 * indeterminate state when the others are mixed. A null entry may follow it. When the list is
 * rebuilt, checked FilterInfo entries are carried over. Plain values are pre-checked by decoding
 * the current FilterCriteria back into values through SelectedItems.
 */
namespace DevExpress.AgDataGrid {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.AgDataGrid.Localization;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpf.Core;

    public class FilterCheckedListBox : FilterBox{
        /// <summary>
        /// Set while SetCheckState changes all boxes at once, so ItemClick does not recompute the
        /// "All" state for each box.
        /// </summary>
        bool IsLocked;
        private readonly string FilterBox_FilterItemAllName = AgDataGridLocalizer.GetString(AgDataGridStringId.PopupFilterAll);

        internal protected override bool GetIsApplyFilter() {
            // Item 0 is the "All" box. Only an explicitly unchecked "All" means no filter; a
            // checked or indeterminate one applies it.
            var isChecked = IsCheckedItem(0);
            return ((isChecked.HasValue && isChecked.Value) || !isChecked.HasValue);
        }

        protected bool? IsCheckedItem(int i) {
            return (FilterItemsBox.Items[i] as CheckBox).IsChecked;
        }

        /// <summary>
        /// FilterInfo entries that were checked before the last rebuild. GetListItem uses them to
        /// restore the state, because rebuilding replaces every check box.
        /// </summary>
        List<FilterInfo> checkedFilterInfoes = new System.Collections.Generic.List<FilterInfo>();

        protected override void InitializeInterface() {
            ButtonsContainer.Visibility = Visibility.Visible;
            FilterItemsBoxWithUsedItems.Visibility = Visibility.Collapsed;
            WireFilterItemsBoxEvents();
        }

        void WireFilterItemsBoxEvents() {
            BtnCancel.Click+=ButtonCancel_Click;
            BtnOK.Click += ButonOK_Click;
        }

        void ButtonCancel_Click(object sender, EventArgs e) {
            RaiseCancelClickEvent();
        }

        internal void ButonOK_Click(object sender, EventArgs e) {
            FilterCriteria = GetSelectedValuesBasedFilterCriteria();
            RaiseSelectedItemsChangedEvent();
        }

        protected override void OnFilterItemsChanged() {
            UpdateItems();
        }

        protected override void OnSelectedItemsChanged() {
            UpdateItems();
        }

        internal protected override void UpdateItems() {
            if(this.FilterItems == null || FilterItemsBox == null)
                return;
            // The state must be saved before BuildItemsList discards the current check boxes.
            SaveCustomItemsCheckedState();
            BuildItemsList();
            UpdateAllItem();
        }

        private void SaveCustomItemsCheckedState() {
            checkedFilterInfoes.Clear();
            foreach (CheckBox checkBox in FilterItemsBox.Items) {
                if(checkBox == null)
                    continue;

                FilterInfo filterInfo = checkBox.Content as FilterInfo;
                if(filterInfo == null)
                    continue;

                if(checkBox.IsChecked==true)
                    checkedFilterInfoes.Add(filterInfo);
            }
        }

        /// <summary>
        /// Turns FilterCriteria back into the list of values it selects. A group contributes the
        /// values of each of its operands. A criteria of any other shape gives an empty list.
        /// </summary>
        internal List<object> SelectedItems {
            get {
                return TryGroupOperator(FilterCriteria) ??
                TrySimpleOperator(FilterCriteria);
                }
        }

        List<object> TrySimpleOperator(CriteriaOperator criteriaOperator) {
            return
                TryEqualOperator(criteriaOperator) ??
                TryInOperator(criteriaOperator) ??
                TryNullOperator(criteriaOperator) ??
                new List<object>();
        }

        List<object> TryGroupOperator(CriteriaOperator criteriaOperator) {
            GroupOperator groupOperator = FilterCriteria as GroupOperator;
            if(ReferenceEquals(groupOperator, null))
                return null;
            var list = new List<object>();
            foreach (var operand in groupOperator.Operands)
                list.AddRange(TrySimpleOperator(operand));
            return list;
        }

        List<object> TryNullOperator(CriteriaOperator criteriaOperator) {
            UnaryOperator unaryOperator = criteriaOperator as UnaryOperator;
            if(ReferenceEquals(unaryOperator, null))
                return null;
            if(unaryOperator.OperatorType == UnaryOperatorType.IsNull) {
                var list = new List<object>();
                list.Add(null);
                return list;
            }
            return null;
        }

        List<object> TryInOperator(CriteriaOperator criteriaOperator) {
            InOperator inOperator = criteriaOperator as InOperator;
            if(ReferenceEquals(inOperator, null))
                return null;
            var list = new List<object>();
            // Operands that are not constants are skipped, so In(1, 2, Col2) gives [1, 2].
            foreach (var operand in inOperator.Operands) {
                OperandValue operandValue = operand as OperandValue;
                if (!ReferenceEquals(operandValue, null))
                    list.Add(operandValue.Value);
            }
            return list;
        }

        /// <summary>
        /// Only an Equal comparison with a constant on the right counts. For example, Col = 5 gives
        /// [5].
        /// </summary>
        List<object> TryEqualOperator(CriteriaOperator criteriaOperator) {
            BinaryOperator binaryOperator = criteriaOperator as BinaryOperator;
            if(ReferenceEquals(binaryOperator, null))
                return null;
            var operand = binaryOperator.RightOperand as OperandValue;
            if(ReferenceEquals(operand, null))
                return null;
            if(binaryOperator.OperatorType == BinaryOperatorType.Equal) {
                var list = new List<object>();
                list.Add(operand.Value);
                return list;
            }
            return null;
        }

        /// <summary>
        /// FilterInfo entries take their state from the saved checked set. Plain values are checked
        /// when the current criteria selects them.
        /// </summary>
        protected override object GetListItem(object filterItem) {
            FilterInfo filterInfo = filterItem as FilterInfo;
            if(filterInfo != null)
                return CreateCheckBox(filterItem, checkedFilterInfoes.Contains(filterInfo), true);
            var items = SelectedItems;
            return CreateCheckBox(filterItem, items.Contains(filterItem), true);
        }

        protected virtual CheckBox CreateCheckBox(object item, bool check, bool wireEvents) {
            var checkBox = new CheckBox {
                Content = item,
                IsChecked = check
            };
            StyleManager.SetApplyApplicationTheme(checkBox, true);
            // The "All" box is created with wireEvents false. Its own Checked and Unchecked
            // handlers drive the other boxes instead.
            if (wireEvents) {
                checkBox.Checked += ItemClick;
                checkBox.Unchecked += ItemClick;
            }
            return checkBox;
        }

        void ItemClick(object sender, RoutedEventArgs e) {
            if(IsLocked)
                return;
            UpdateAllItem();
        }

        /// <summary>
        /// Compares every item from index 1 onward with item 1. If all match, "All" takes that
        /// state; if any differs, "All" becomes null (indeterminate). For example, states true,
        /// true, false set "All" to null. Setting null raises no Checked or Unchecked event, so it
        /// does not cascade to the other boxes.
        /// </summary>
        internal protected void UpdateAllItem() {
            if(FilterItemsBox.Items.Count < 2)
                return;
            bool? first = IsCheckedItem(1);
            for (int i = 2; i < FilterItemsBox.Items.Count; i++) {
                bool? current = IsCheckedItem(i);
                if(current.Value != first.GetValueOrDefault() || !first.HasValue) {
                    AllItemsIsChecked = null;
                    return;
                }
            }
            AllItemsIsChecked = first;
        }

        public bool? AllItemsIsChecked {
            get { return (FilterItemsBox.Items[0] as CheckBox).IsChecked; }
            set { (FilterItemsBox.Items[0] as CheckBox).IsChecked = value; }
        }

        internal protected override List<object> GetSelectedValues() {
            var result = new List<object>();
            // Starts at 1 to skip the "All" box and returns the Content of each checked box.
            for (int i = 1; i < FilterItemsBox.Items.Count; i++) {
                object current = GetItemFromList(i);
                if (IsCheckedItem(i).Value)
                    result.Add(current);
            }
            return result;
        }

        protected override void FilterItemsBoxSetStandard() {
            if(this.FilterItems == null)
                return;
            // "All" must be the first item added, because IsCheckedItem(0), AllItemsIsChecked and
            // the loops that start at 1 all depend on that position.
            CheckBox checkBox = CreateCheckBox(FilterBox_FilterItemAllName, false, false);
            checkBox.Checked += (d, e) => SetCheckState(true);
            checkBox.Unchecked += (d, e) => SetCheckState(false);
            
            FilterItemsBox.Items.Add(checkBox);
            
            // A null entry is offered only when null is among the filter values, and it starts
            // checked when the current criteria selects null.
            if(FilterItems.Contains(null))
                FilterItemsBox.Items.Add(CreateCheckBox(IsNullFilterInfo, SelectedItems.Contains(null), true));
        }

        object GetItemFromList(int i) {
            return (FilterItemsBox.Items[i] as CheckBox).Content;
        }

        void SetCheckState(bool check) {
            IsLocked = true;
            for (int i = 1; i < FilterItemsBox.Items.Count; i++)
                (FilterItemsBox.Items[i] as CheckBox).IsChecked = check;
            IsLocked = false;
        }   
    }
}
