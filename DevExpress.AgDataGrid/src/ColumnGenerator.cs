/*
 * Builds one grid column per data column, then gives each column whose visible index is still
 * int.MaxValue the lowest index that no column in the collection uses. The constructor does all of
 * this, so GridColumns is complete when construction returns. A null data column collection leaves
 * GridColumns empty.
 */
using DevExpress.Data;

namespace DevExpress.AgDataGrid {
	public class ColumnGenerator {
		public ColumnGenerator(DataColumnCollection dataColumns, bool applyAttributes) {
			GridColumns = new AgDataGridColumnCollection(null);
			if(dataColumns == null) return;
			foreach(DataColumn dataColumn in dataColumns) {
				AgDataGridColumnBuilder column = CreateColumnBuilder(dataColumn, applyAttributes);
				GridColumns.Add(column.GridColumn);
			}
			AdjustColumnVisibleIndices();
		}
		protected virtual AgDataGridColumnBuilder CreateColumnBuilder(DataColumn dataColumn, bool applyAttributes) {
			return new AgDataGridColumnBuilder(dataColumn, applyAttributes);
		}
		public AgDataGridColumnCollection GridColumns { get; private set; }
		protected internal void AdjustColumnVisibleIndices() {
			foreach(var gridColumn in GridColumns) {
				bool b = gridColumn.Visible;
				// Columns are handled in collection order, and each takes the smallest free slot
				// at that moment: with indices 0 and 2 taken, the first unassigned column gets 1
				// and the next gets 3.
				if(gridColumn.VisibleIndex == int.MaxValue) {
					int index = GetFreeIndex();
					gridColumn.SetVisibilityProperties(b, index);
				}
			}
		}
		protected internal int GetFreeIndex() {
			int index = 0;
			while(IsIndexExists(index)) index++;
			return index;
		}
		protected internal bool IsIndexExists(int index) {
			foreach(var gridColumn in GridColumns) {
				if(gridColumn.VisibleIndex == index)
					return true;
			}
			return false;
		}
	}
}
