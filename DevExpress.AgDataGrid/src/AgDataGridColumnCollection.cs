using System.Linq;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// The grid's columns. Each insert, removal and clear is reported to the owner, which takes the
	/// column over or lets it go. Columns can be looked up by field name.
	/// </summary>
	public class AgDataGridColumnCollection : AgDataGridObservableCollection<AgDataGridColumn> {
		readonly IAgDataGridColumnCollectionOwner owner;
		public AgDataGridColumnCollection(IAgDataGridColumnCollectionOwner owner) {
			this.owner = owner;
		}
		/// <summary>
		/// The first column bound to the field, or null.
		/// </summary>
		public AgDataGridColumn this[string fieldName] {
			get { return this.FirstOrDefault(column => column.FieldName == fieldName); }
		}
		protected override void InsertItem(int index, AgDataGridColumn item) {
			base.InsertItem(index, item);
			if(owner != null) owner.OnInsertColumn(item);
		}
		protected override void RemoveItem(int index) {
			AgDataGridColumn column = this[index];
			base.RemoveItem(index);
			if(owner != null) owner.OnRemoveColumn(column);
		}
		protected override void ClearItems() {
			base.ClearItems();
			if(owner != null) owner.OnClearColumns();
		}
	}
}
