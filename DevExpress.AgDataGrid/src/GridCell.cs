namespace DevExpress.AgDataGrid {
	/// <summary>
	/// A cell by its row handle and column, as selection and navigation address it.
	/// </summary>
	public class GridCell {
		public GridCell(int rowHandle, AgDataGridColumn column) {
			RowHandle = rowHandle;
			Column = column;
		}
		public int RowHandle { get; private set; }
		public AgDataGridColumn Column { get; private set; }
		public override bool Equals(object obj) {
			GridCell cell = obj as GridCell;
			return cell != null && cell.RowHandle == RowHandle && cell.Column == Column;
		}
		public override int GetHashCode() {
			return RowHandle ^ (Column == null ? 0 : Column.GetHashCode());
		}
	}
}
