/*
 * Moves the grid's focused cell. ForceExecute reads NewRowHandle and NewColumnIndex, then assigns
 * the row and the column. Each subclass overrides only the target it changes, and the defaults
 * keep the current row or column. One-column moves wrap past the first or last visible column to
 * the other end and shift the row by one, but only when the data controller returns a different
 * row in that direction.
 */
using System;
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid.Commands {
	public abstract class FocusBasedCommand : AgDataGridCommand {
		public FocusBasedCommand(AgDataGrid grid) : base(grid) { }
		public override void ForceExecute(DevExpress.Utils.Commands.ICommandUIState state) {
			// Both targets are read before either is set, because the column-move subclasses
			// derive the new row from the current column index.
			int rowHandle = NewRowHandle, columnIndex = NewColumnIndex;
			FocusedRowHandle = rowHandle;
			FocusedColumnIndex = columnIndex;
		}
		protected virtual int GetNextFocusedRowHandle(int oldFocusedColumnIndex, int nextFocusedColumnIndex, int columnDiff) {
			int rowHandle = FocusedRowHandle;
			int rowHandleDiff = Math.Sign(columnDiff);
			// The row moves only when the column did not simply advance by columnDiff. For
			// example, with 5 columns, at index 4 and diff 1, the next index is 0, and 4+1 is not
			// 0, so MoveNextRow is called with +1.
			if(oldFocusedColumnIndex + columnDiff != nextFocusedColumnIndex)
				rowHandle = Control.DataController.MoveNextRow(FocusedRowHandle, rowHandleDiff);
			return rowHandle;
		}
		protected virtual int GetNextFocusedColumnIndex(int diff) {
			int columnIndex = FocusedColumnIndex;
			int newColumnIndex = FocusedColumnIndex + diff;
			int columnsCount = Control.VisibleColumns.Count;
			// Out of range on either side wraps by modulo only if the row can move the same way;
			// otherwise the column stays. With 5 columns, index 0 and diff -1 give (5-1)%5 = 4,
			// and index 4 with diff 1 gives (5+5)%5 = 0.
			if(newColumnIndex < 0 || columnsCount <= newColumnIndex) {
				if(CanMoveFocusedRowHandle(diff))
					columnIndex = (columnsCount + newColumnIndex) % columnsCount;
			}
			else columnIndex = newColumnIndex;
			return columnIndex;
		}
		private bool CanMoveFocusedRowHandle(int diff) {
			// An unchanged handle from MoveNextRow means there is no row further in that
			// direction.
			return FocusedRowHandle != Control.DataController.MoveNextRow(FocusedRowHandle, diff);
		}
		protected virtual int FocusedRowHandle {
			get { return Control.FocusedRowHandle; }
			set { Control.FocusedRowHandle = value; }
		}
		protected bool IsGroupFocusedRow {
			get { return Control.DataController.IsGroupRow(FocusedRowHandle); }
		}
		protected virtual int FocusedColumnIndex {
			get { return Control.FocusedColumnVisibleIndex; }
			set { Control.FocusedColumnVisibleIndex = value; }
		}
		protected virtual int NewRowHandle { get { return FocusedRowHandle; } }
		protected virtual int NewColumnIndex { get { return FocusedColumnIndex; } }
		#region Resource strings
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_FocusMove; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_FocusMoveDescription; }
		}
		#endregion
	}
	public class FocusUpOneRowCommand : FocusBasedCommand {
		public FocusUpOneRowCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewRowHandle { get { return Control.DataController.MoveNextRow(FocusedRowHandle, -1); } }
	}
	public class FocusUpFirstRowCommand : FocusBasedCommand {
		public FocusUpFirstRowCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewRowHandle { get { return Control.GetRowHandleByVisibleIndex(0); } }
	}
	public class FocusUpOnePageCommand : FocusBasedCommand {
		public FocusUpOnePageCommand(AgDataGrid grid) : base(grid) { }
		/// <summary>
		/// A page is VisibleRowCount rows.
		/// </summary>
		protected override int NewRowHandle { get { return Control.DataController.MoveNextRow(FocusedRowHandle, -Control.VisibleRowCount); } }
	}
	public class FocusDownOneRowCommand : FocusBasedCommand {
		public FocusDownOneRowCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewRowHandle { get { return Control.DataController.MoveNextRow(FocusedRowHandle, 1); } }
	}
	public class FocusDownOnePageCommand : FocusBasedCommand {
		public FocusDownOnePageCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewRowHandle { get { return Control.DataController.MoveNextRow(FocusedRowHandle, Control.VisibleRowCount); } }
	}
	public class FocusDownLastRowCommand : FocusBasedCommand {
		public FocusDownLastRowCommand(AgDataGrid grid) : base(grid) { }
		/// <summary>
		/// The last row is the one at visible index RowCount - 1.
		/// </summary>
		protected override int NewRowHandle { get { return Control.GetRowHandleByVisibleIndex(Control.RowCount - 1); } }
	}
	public class FocusLeftOneColumnCommand : FocusBasedCommand {
		public FocusLeftOneColumnCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewColumnIndex { get { return GetNextFocusedColumnIndex(ColumnDiff); } }
		protected override int NewRowHandle { get { return GetNextFocusedRowHandle(FocusedColumnIndex, NewColumnIndex, ColumnDiff); } }
		/// <summary>
		/// On a group row, one step reaches past column 0. At column 2 the diff is -3, the new
		/// index -1 wraps to the last column, and the row moves up by Math.Sign(-3) = -1.
		/// </summary>
		int ColumnDiff { get { return -(1 + (IsGroupFocusedRow ? FocusedColumnIndex : 0)); } }
	}
	public class FocusLeftFirstColumnCommand : FocusBasedCommand {
		public FocusLeftFirstColumnCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewColumnIndex { get { return 0; } }
	}
	public class FocusRightLastColumnCommand : FocusBasedCommand {
		public FocusRightLastColumnCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewColumnIndex { get { return Control.VisibleColumns.Count - 1; } }
	}
	public class FocusRightOneColumnCommand : FocusBasedCommand {
		public FocusRightOneColumnCommand(AgDataGrid grid) : base(grid) { }
		protected override int NewColumnIndex { get { return GetNextFocusedColumnIndex(ColumnDiff); } }
		protected override int NewRowHandle { get { return GetNextFocusedRowHandle(FocusedColumnIndex, NewColumnIndex, ColumnDiff); } }
		/// <summary>
		/// On a group row the diff lands exactly on the column count. With 5 columns at index 1,
		/// the diff is 1+3 = 4, the new index is 5, which wraps to 0, and the row moves down.
		/// </summary>
		int ColumnDiff { get { return 1 + (IsGroupFocusedRow ? Control.VisibleColumns.Count - 1 - FocusedColumnIndex : 0); } }
	}
}
