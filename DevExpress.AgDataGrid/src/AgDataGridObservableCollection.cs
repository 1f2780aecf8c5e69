using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
#if !SL
#endif
namespace DevExpress.AgDataGrid {
	public class AgDataGridObservableCollectionBeforeCollectionChangedEventArgs : EventArgs {
		public AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction action)
				: this(action, -1, null, null) {
		}
		public AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction action, object item, int insertIndex)
			: this(action, insertIndex, item, null) {
		}
		public AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction action, object item, object newItem)
			: this(action, -1, item, newItem) {
		}
		AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction action, int insertIndex, object item, object newItem) {
			this.Action = action;
			this.InsertIndex = insertIndex;
			this.Item = item;
			this.NewItem = newItem;
		}
		public NotifyCollectionChangedAction Action { get; private set; }
		public int InsertIndex { get; private set; }
		public object Item { get; private set; }
		public object NewItem { get; private set; }
	}
	public class AgDataGridObservableCollection<T> : ObservableCollection<T> {
		public AgDataGridObservableCollection() { }
		protected bool IsBusy { get; set; }
		public event AgDataGridObservableCollectionBeforeCollectionChangedEventHandler BeforeCollectionChanged;
		protected virtual void CheckReentrancy() {
			if(IsBusy) throw new InvalidOperationException();
		}
		protected override void ClearItems() {
			CheckReentrancy();
			this.RaiseBefoceCollectionChanged(new AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			if(this.Count > 0) base.ClearItems();
		}
		protected override void InsertItem(int index, T item) {
			CheckReentrancy();
			this.RaiseBefoceCollectionChanged(new AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
			base.InsertItem(index, item);
		}
		protected virtual void RaiseBefoceCollectionChanged(AgDataGridObservableCollectionBeforeCollectionChangedEventArgs e) {
			AgDataGridObservableCollectionBeforeCollectionChangedEventHandler eventHandler = this.BeforeCollectionChanged;
			if(eventHandler != null) {
				IsBusy = true;
				try {
					eventHandler(this, e);
				}
				finally {
					IsBusy = false;
				}
			}
		}
		protected override void RemoveItem(int index) {
			CheckReentrancy();
			this.RaiseBefoceCollectionChanged(new AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, this[index], -1));
			base.RemoveItem(index);
		}
		protected override void SetItem(int index, T item) {
			CheckReentrancy();
			this.RaiseBefoceCollectionChanged(new AgDataGridObservableCollectionBeforeCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, this[index], item));
			base.SetItem(index, item);
		}
	}
}
