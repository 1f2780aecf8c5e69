/*
 * Offers filter values as a single-selection list. It starts with fixed entries "All", blanks and
 * non-blanks, followed by the values. Each selection immediately becomes FilterCriteria and raises
 * the selection event. Values picked from the main list are also recorded in a static list shared
 * by all instances and tagged with the owner. A second list then shows that owner's most recent
 * picks, newest first, up to PreviouslyUsedItemsCount entries.
 */
namespace DevExpress.AgDataGrid {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.AgDataGrid.Localization;
    using DevExpress.Data.Filtering;
    using System.Collections.ObjectModel;
    using System.Windows.Controls.Primitives;

    public class FilterRegularListBox : FilterBox{
        private readonly string FilterBox_FilterItemAllName = AgDataGridLocalizer.GetString(AgDataGridStringId.PopupFilterAll);
        private readonly string FilterBox_FilterItemNonBlanksName = AgDataGridLocalizer.GetString(AgDataGridStringId.PopupFilterNonBlanks);
        /// <summary>
        /// Static, so it is shared by every instance. Entries are told apart by Owner, which falls
        /// back to the list box itself.
        /// </summary>
        protected internal static readonly Collection<PreviouslyUsedItem> PreviouslyUsedItems = new Collection<PreviouslyUsedItem>();
        private readonly int PreviouslyUsedItemsCount;
        public FilterRegularListBox() {
            DefaultStyleKey = typeof(FilterRegularListBox);
            // The default limit is 4 entries in the most-recently-used list.
            PreviouslyUsedItemsCount = 4;
        }

        public FilterRegularListBox(int mruColumnFilterListCount) {
            DefaultStyleKey = typeof (FilterBox);
            this.PreviouslyUsedItemsCount = mruColumnFilterListCount;
        }

        internal protected override bool GetIsApplyFilter() {
            // Index 0 is the "All" entry added first by FilterItemsBoxSetStandard, so selecting it
            // means no filter.
            return FilterItemsBox.SelectedIndex != 0;
        }

        protected override void InitializeInterface() {
            this.ButtonsContainer.Visibility = Visibility.Collapsed;
            FilterItemsBox.SelectionChanged += this.FilterItemsBox_SelectionChanged;
            FilterItemsBoxWithUsedItems.SelectionChanged +=
                new SelectionChangedEventHandler(this.FilterItemsBoxWithUsedItems_SelectionChanged);
        }

        protected virtual void FilterItemsBoxWithUsedItems_SelectionChanged(object sender,
            SelectionChangedEventArgs e) {
            // The criteria is built from just the one chosen previously used value.
            var filterItems = new List<object>();
            filterItems.Add(FilterItemsBoxWithUsedItems.SelectedItem);
            FilterCriteria = GetFilterCriteria(filterItems);
            RaiseSelectedItemsChangedEvent();
        }

        private void FilterItemsBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            UpdatePreviouslyUsedItems(FilterItemsBox.SelectedItem);
            filterCriteria = GetSelectedValuesBasedFilterCriteria();
            RaiseSelectedItemsChangedEvent();
        }

        internal protected override List<object> GetSelectedValues() {
            var result = new List<object>();
            result.Add(FilterItemsBox.SelectedItem);
            return result;
        }

        protected override object GetListItem(object filterItem) {
            return filterItem;
        }

        internal protected void UpdatePreviouslyUsedItems(object selectedItem) {
            // Only real filter values are recorded, so the fixed "All", blank and non-blank
            // entries never enter the shared list. Duplicates are skipped through
            // PreviouslyUsedItem's equality.
            if (!TestIsSingleItem(selectedItem))
                return;

            PreviouslyUsedItem item = new PreviouslyUsedItem(Owner??this, selectedItem);

            if (!PreviouslyUsedItems.Contains(item))
                PreviouslyUsedItems.Add(item);
        }

        internal protected override void UpdateItems() {
            BuildItemsList();
            BuildPreviouslyUsedItemsList();
        }

        internal List<object> GetAllValues() {
            if(this.FilterItems == null)
                return new List<object>();
            return FilterItems.ToList();
        }

        bool TestIsSingleItem(object selectedItem) {
            if(this.FilterItems == null)
                return false;
            return FilterItems.Contains(selectedItem);
        }

        protected override void OnFilterItemsChanged() {
            UpdateItems();
        }

        protected virtual void BuildPreviouslyUsedItemsList() {
            if (this.FilterItemsBoxWithUsedItems == null) 
                return;

            // If any recorded value is already shown, the list is left as it is.
            for (int i = 0; i < PreviouslyUsedItems.Count; i++)
                if (FilterItemsBoxWithUsedItems.Items.Contains(PreviouslyUsedItems[i].Value)) {
                    return;
                }

            FilterItemsBoxWithUsedItems.Items.Clear();
            for (int i = 0; i < PreviouslyUsedItems.Count; i++) {
                if (PreviouslyUsedItems[i].Owner == (this.Owner ?? this)) {
                    // Inserting at index 0 reverses the order of the shared list, so the newest
                    // pick is shown first.
                    FilterItemsBoxWithUsedItems.Items.Insert(0, PreviouslyUsedItems[i].Value);
                    Splitter.Visibility = Visibility.Visible;
                    // Above the limit, the oldest shown entry is removed from the shared list too.
                    // For example, with a limit of 4 and picks a to e, the shown list becomes e,
                    // d, c, b, a, and then a is dropped.
                    if(FilterItemsBoxWithUsedItems.Items.Count > PreviouslyUsedItemsCount) {
                        PreviouslyUsedItem item = new PreviouslyUsedItem(Owner ?? this, FilterItemsBoxWithUsedItems.Items[PreviouslyUsedItemsCount]);
                        PreviouslyUsedItems.Remove(item);
                        FilterItemsBoxWithUsedItems.Items.RemoveAt(PreviouslyUsedItemsCount);
                    }
                }
            }
        }

        protected override void FilterItemsBoxSetStandard() {
            // "All" is a criteria over every current value, and it must stay at index 0.
            // Non-blanks is the negation of the null test.
            FilterItemsBox.Items.Add(new FilterInfo(GetFilterCriteria(GetAllValues()), FilterBox_FilterItemAllName));
            FilterItemsBox.Items.Add(IsNullFilterInfo);
            
            FilterItemsBox.Items.Add(new FilterInfo(new UnaryOperator(UnaryOperatorType.Not,IsNullOperator), FilterBox_FilterItemNonBlanksName));
        }
    }
}
