/*
 * Keeps a most-recently-used list of grid filters and keeps the filter panel controls (clear and
 * edit buttons, enable check box, combo box, text block) in step with the grid's FilterString.
 * SelectedItem is the hub: setting it moves the filter to the front of the list, pushes it to the
 * combo box, the text block and the grid, and combo selection changes feed back into it.
 * SubscribeFilterPanelEvents must run after the panel template exists, because the controls come
 * from the grid and are cached lazily. A localizer change rebuilds every entry so the display
 * texts are regenerated.
 */
namespace DevExpress.AgDataGrid.Internal {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using DevExpress.AgDataGrid.Localization;
	using DevExpress.Data.Filtering;
	using DevExpress.Utils.Localization;
	using DevExpress.Xpf.Editors;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Media;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;

	public class FilterPanelController : IDisposable {
		/// <summary>
		/// Extra slot on top of Grid.MRUFilterListCount.
		/// </summary>
		private const int PredefinedItemsCount = 1;
		FilterInfoesObservableCollection filterItems = new FilterInfoesObservableCollection();
		AgDataGrid grid;
		Button clearFilterButton;
		Button editFilterButton;
		CheckEdit enableFilterCheckBox;
		ComboBox filterStringComboBox;
		/// <summary>
		/// Nesting counter driven by Begin/EndBlockAddingMRUValue; while positive, Add treats the
		/// front entry as a filter still being edited.
		/// </summary>
		int blockAddingMRUValueLockCount = 0;
		FilterInfo selectedItem;
		bool disposed = false;
		bool isInitialized = false;
		public FilterPanelController(AgDataGrid grid) {
			this.grid = grid;
			this.disposed = false;
		}
		/// <summary>
		/// Moves filterItem to the front of the list. While blocked, an editing entry at the front
		/// is replaced and the new item is marked IsEditing, so repeated edits replace one entry
		/// rather than filling the list. Otherwise a leftover editing entry is dropped. Remove uses
		/// Equals, so an equal existing entry is moved up rather than duplicated, and the list is
		/// then trimmed.
		/// </summary>
		internal void Add(FilterInfo filterItem) {
			if(IsCurrentItemChanging) {
				if(FilterItems[0].IsEditing)
					FilterItems.RemoveAt(0);
				filterItem.IsEditing = true;
			} else if(FilterItems.Count > 0 && FilterItems[0].IsEditing)
				FilterItems.RemoveAt(0);
			FilterItems.Remove(filterItem);
			FilterItems.Insert(0, filterItem);
			RemoveExtraItems();
		}
		internal void SubscribeActiveLocalizerChangedEvent() {
			XtraLocalizer<AgDataGridStringId>.ActiveChanged += OnActiveLocalizerChanged;
			XtraLocalizer<EditorStringId>.ActiveChanged += OnActiveLocalizerChanged;
		}
		internal void UnsubscribeActiveLocalizerChangedEvent() {
			XtraLocalizer<AgDataGridStringId>.ActiveChanged -= OnActiveLocalizerChanged;
			XtraLocalizer<EditorStringId>.ActiveChanged -= OnActiveLocalizerChanged;
		}
		public AgDataGrid Grid {
			get { return grid; }
		}
		protected internal FilterInfoesObservableCollection FilterItems {
			get { return filterItems; }
		}
		internal Button ClearFilterButton {
			get {
				if(clearFilterButton == null)
					clearFilterButton = Grid.GetClearFilterButton();
				return clearFilterButton;
			}
		}
		internal Button EditFilterButton {
			get {
				if(editFilterButton == null)
					editFilterButton = Grid.GetEditFilterButton();
				return editFilterButton;
			}
		}
		internal CheckEdit EnableFilterCheckBox {
			get {
				if(enableFilterCheckBox == null)
					enableFilterCheckBox = Grid.GetEnableFilterCheckBox();
				return enableFilterCheckBox;
			}
		}
		internal TrimmingTextBlock FilterStringTextBlock {
			get {
				return Grid.GetFilterStringTextBlock();
			}
		}
		internal ComboBox FilterStringComboBox {
			get {
				if(filterStringComboBox == null)
					filterStringComboBox = Grid.GetFilterStringComboBox();
				return filterStringComboBox;
			}
		}
		internal Panel FilterPanel {
			get {
				return Grid.GetFilterPanel();
			}
		}
		internal FilterInfo SelectedItem {
			get { return selectedItem; }
			// The Equals check ends the loop started when the combo box's SelectionChanged handler
			// assigns SelectedItem back. The order stores the value, updates the MRU list, then
			// pushes it to the combo box, the text block and the grid.
			set {
				if(object.Equals(selectedItem, value))
					return;
				selectedItem = value;
				Add(value);
				ComboBoxSelectedItem = value;
				TextBlockString = value.DisplayText;
				GridFilterString = value.FilterString;
				OnSelectedItemChanged();
			}
		}
		internal FilterInfo ComboBoxSelectedItem {
			get {
				return FilterStringComboBox.SelectedItem as FilterInfo;
			}
			private set {
				if(FilterStringComboBox == null || FilterStringComboBox.SelectedItem == value)
					return;
				FilterStringComboBox.SelectedItem = value;
			}
		}
		internal string TextBlockString {
			get {
				return FilterStringTextBlock.Text;
			}
			private set {
				if(FilterStringTextBlock == null || FilterStringTextBlock.Text == value)
					return;
				FilterStringTextBlock.Text = value;
			}
		}
		/// <summary>
		/// Counts the entries the combo box will actually show. With the MRU list on, the selected
		/// non-empty entry is hidden by FilterPanelComboBox, so 3 stored items with a real filter
		/// selected give 2. Without the MRU list, it is 0 or 1 depending on whether anything is
		/// selected.
		/// </summary>
		internal int VisibleItemsCount {
			get {
				if(Grid.AllowMRUFilterList) {
					if(SelectedItem != FilterInfo.Empty)
						return FilterItems.Count - 1;
					else
						return FilterItems.Count;
				} else {
					if(SelectedItem == null)
						return 0;
					else
						return 1;
				}
			}
		}
		/// <summary>
		/// For example, MRUFilterListCount 5 allows 6 stored entries.
		/// </summary>
		protected int FilterItemsMaxCount {
			get {
				return PredefinedItemsCount + Grid.MRUFilterListCount;
			}
		}
		bool IsInitialized { get { return isInitialized; } }
		bool IsCurrentItemChanging {
			get { return blockAddingMRUValueLockCount > 0; }
		}
		string GridFilterString {
			get {
				return Grid.FilterString;
			}
			set {
				Grid.FilterString = value;
			}
		}
		/// <summary>
		/// Recreates each entry from a clone of its criteria so display texts pick up the current
		/// localizer. BeginUpdate suppresses per-item notifications until one Reset is raised at
		/// EndUpdate. The selection is restored by index because every instance is replaced.
		/// </summary>
		public void RebuildFilterInfoes() {
			if(!IsInitialized)
				return;
			int selectedIndex = FilterItems.IndexOf(SelectedItem);
			FilterItems.BeginUpdate();
			FilterInfo[] filterInfoes = new FilterInfo[FilterItems.Count];
			int counter = 0;
			while(FilterItems.Count > 0) {
				filterInfoes[counter] = CreateFilterInfo(CriteriaOperator.Clone(FilterItems[0].FilterCriteria));
				FilterItems.RemoveAt(0);
				counter++;
			}
			FilterItems.AddRange(filterInfoes);
			FilterItems.EndUpdate();
			SelectedItem = FilterItems[selectedIndex];
		}
		/// <summary>
		/// Handlers are first detached from the cached controls, then Initialize clears the caches
		/// so the getters fetch the current template's controls before the handlers are attached
		/// again. The SetSelectedFilterString call inside Initialize(ComboBox) returns early
		/// because isInitialized is still false. The call after the flag is set is the one that
		/// selects the grid's filter.
		/// </summary>
		public void SubscribeFilterPanelEvents() {
			if(ClearFilterButton != null)
				ClearFilterButton.Click -= OnClearFilterButtonClick;
			if(EditFilterButton != null)
				EditFilterButton.Click -= OnEditFilterButtonClick;
			if(EnableFilterCheckBox != null)
				EnableFilterCheckBox.EditValueChanged -= OnEnableFilterCheckBoxClick;
			if(FilterStringComboBox != null)
				FilterStringComboBox.SelectionChanged -= OnFilterStringComboBoxSelectionChanged;
			Initialize();
			if(EnableFilterCheckBox != null)
				EnableFilterCheckBox.IsChecked = Grid.ActiveFilterEnabled;
			if(ClearFilterButton != null)
				ClearFilterButton.Click += OnClearFilterButtonClick;
			if(EditFilterButton != null)
				EditFilterButton.Click += OnEditFilterButtonClick;
			if(EnableFilterCheckBox != null)
				EnableFilterCheckBox.EditValueChanged += OnEnableFilterCheckBoxClick;
			if(FilterStringComboBox != null)
				FilterStringComboBox.SelectionChanged += OnFilterStringComboBoxSelectionChanged;
			Initialize(FilterStringComboBox);
			isInitialized = true;
			SetSelectedFilterString(GridFilterString);
		}
		void Initialize() {
			clearFilterButton = null;
			editFilterButton = null;
			enableFilterCheckBox = null;
			filterStringComboBox = null;
			selectedItem = null;
			isInitialized = false;
		}
		public void SetSelectedFilterString(string filterString) {
			if(!IsInitialized)
				return;
			FilterInfo filterInfo = CreateFilterInfo(filterString);
			SelectedItem = filterInfo;
		}
		/// <summary>
		/// Trims the count to FilterItemsMaxCount by repeatedly removing at index max−1. For
		/// example, 8 items with max 6 run two removals. It then refreshes visibility.
		/// </summary>
		public void RemoveExtraItems() {
			int totalCount = FilterItems.Count;
			for(int i = FilterItemsMaxCount; i < totalCount; i++)
				FilterItems.RemoveAt(FilterItemsMaxCount - 1);
			OnFilterItemsCountChanged();
		}
		public void UpdateEnableFilterCheckBox() {
			EnableFilterCheckBox.IsChecked = Grid.ActiveFilterEnabled;
		}
		/// <summary>
		/// Calls must be paired with EndBlockAddingMRUValue, because Add checks only whether the
		/// counter is above zero.
		/// </summary>
		public void BeginBlockAddingMRUValue() {
			blockAddingMRUValueLockCount++;
		}
		public void EndBlockAddingMRUValue() {
			blockAddingMRUValueLockCount--;
		}
		#region IDisposable Members
		public void Dispose() {
			if(disposed)
				return;
			UnsubscribeActiveLocalizerChangedEvent();
		}
		#endregion
		void OnActiveLocalizerChanged(object sender, EventArgs e) {
			ResetFilterInfo();
			RebuildFilterInfoes();
		}
		public void ResetFilterInfo() {
			FilterInfo.ResetEmpty();
		}
		void Initialize(ComboBox filterStringComboBox) {
			BindFilterItems(filterStringComboBox);
			SetSelectedFilterString(Grid.FilterString);
			AssignEnabledState();
		}
		void BindFilterItems(ComboBox filterStringComboBox) {
			Binding itemsSourceBinding = new Binding("");
			itemsSourceBinding.Source = FilterItems;
			itemsSourceBinding.Mode = BindingMode.OneWay;
			if(filterStringComboBox != null)
				filterStringComboBox.SetBinding(ComboBox.ItemsSourceProperty, itemsSourceBinding);
		}
		void OnFilterItemsCountChanged() {
			AssignEnabledState();
		}
		void AssignEnabledState() {
			if(FilterStringComboBox != null)
				FilterStringComboBox.Visibility = GetComboBoxVisibility();
			// Shows the text block exactly when the combo box is hidden, i.e. when at most one
			// entry would be visible.
			if(FilterStringTextBlock != null)
				FilterStringTextBlock.Visibility = FilterStringComboBox.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
		}
		Visibility GetComboBoxVisibility() {
			if(VisibleItemsCount > 1)
				return Visibility.Visible;
			return Visibility.Collapsed;
		}
		/// <summary>
		/// A null or empty string maps to the shared FilterInfo.Empty, so clearing never adds a new
		/// entry. Any other string is parsed, and its display text is taken from the grid.
		/// </summary>
		FilterInfo CreateFilterInfo(string filterString) {
			if(string.IsNullOrEmpty(filterString))
				return FilterInfo.Empty;
			CriteriaOperator filter = CriteriaOperator.TryParse(filterString);
			return new FilterInfo(filter, Grid.GetFilterDisplayText(filter));
		}
		FilterInfo CreateFilterInfo(CriteriaOperator criteriaOperator) {
			if(ReferenceEquals(criteriaOperator, null))
				return FilterInfo.Empty;
			return new FilterInfo(criteriaOperator, Grid.GetFilterDisplayText(criteriaOperator));
		}
		/// <summary>
		/// Mirrors the hiding done by FilterPanelComboBox immediately: the newly selected entry's
		/// container is collapsed and the previous one is shown again before the selection goes
		/// through SelectedItem. The selection box item's background is reset to opaque white.
		/// </summary>
		void OnFilterStringComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e) {
			if(e.AddedItems.Count == 1) {
				SetVisibility(e.AddedItems[0] as FilterInfo, Visibility.Collapsed);
				SelectedItem = e.AddedItems[0] as FilterInfo;
			}
			if(e.RemovedItems.Count == 1)
				SetVisibility(e.RemovedItems[0] as FilterInfo, Visibility.Visible);
			ComboBoxItem filterStringComboBoxFocusedItem = FilterStringComboBox.SelectionBoxItem as ComboBoxItem;
			if(filterStringComboBoxFocusedItem != null)
				filterStringComboBoxFocusedItem.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
			AssignEnabledState();
		}
		void SetVisibility(FilterInfo filterItem, Visibility visibility) {
			ComboBoxItem currenItem = FilterStringComboBox.ItemContainerGenerator.ContainerFromItem(filterItem) as ComboBoxItem;
			if(currenItem != null)
				currenItem.Visibility = visibility;
		}
		void OnEnableFilterCheckBoxClick(object sender, RoutedEventArgs e) {
			if(EnableFilterCheckBox == null)
				return;
			Grid.ActiveFilterEnabled = EnableFilterCheckBox.IsChecked.Value;
		}
		void OnClearFilterButtonClick(object sender, RoutedEventArgs e) {
			SelectedItem = FilterInfo.Empty;
		}
		void OnEditFilterButtonClick(object sender, RoutedEventArgs e) {
			grid.ShowFilterEditor(null);
		}
		void OnSelectedItemChanged() {
		}
	}
	/// <summary>
	/// ObservableCollection whose change notifications can be suppressed by a nesting counter. When
	/// the outermost EndUpdate is reached, a single Reset is raised instead of per-item events.
	/// </summary>
	public class FilterInfoesObservableCollection : ObservableCollection<FilterInfo> {
		int updateLockCounter = 0;
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			if(IsUpdateLocked)
				return;
			base.OnCollectionChanged(e);
		}
		bool IsUpdateLocked {
			get { return updateLockCounter > 0; }
		}
		public void BeginUpdate() {
			updateLockCounter++;
		}
		public void EndUpdate() {
			updateLockCounter--;
			if(!IsUpdateLocked)
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
		/// <summary>
		/// Adds through Items directly and uses its own Begin/EndUpdate. Inside an outer update, as
		/// in RebuildFilterInfoes, the Reset waits for the outer EndUpdate.
		/// </summary>
		public void AddRange(params FilterInfo[] filterInfoes) {
			BeginUpdate();
			for(int i = 0; i < filterInfoes.Length; i++)
				Items.Add(filterInfoes[i]);
			EndUpdate();
		}
	}
}
