/*
 * Tracks row and cell selection on top of the owner's SelectionController. Each selected row
 * stores a RowSelectionInfo listing its selected columns; whole-row selection stores an empty one.
 * Entry points such as ProcessSelection, SelectRange and rectangle operations turn visible indices
 * into controller row handles and columns through the owner. Changes are batched in the
 * RowNotificator between BeginUpdate and EndUpdate.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Input;
using DevExpress.Data;
using DevExpress.AgDataGrid.Internal;

namespace DevExpress.AgDataGrid {
	public class Selection {
		/// <summary>
		/// Sentinel for a missing row, compared against row handles and against the visible indices
		/// the owner returns.
		/// </summary>
		const int InvalidRow = -2147483647;
		ISelectionOwner owner;
		RowNotificator notificator;
		readonly SelectionAnchor anchor = new SelectionAnchor();
		/// <summary>
		/// Anchor row for shift-range row selection. It stays InvalidRow until a plain or Ctrl row
		/// click sets it.
		/// </summary>
		int shiftStartRow = InvalidRow;
		public Selection(ISelectionOwner owner) {
			this.owner = owner;
			this.notificator = new RowNotificator(this);
		}
		public int SelectedRowsCount { get { return SelectionController.Count; } }
		public int StartRow {
			get {
				return shiftStartRow;
			}
			set {
				if(shiftStartRow == value)
					return;
				shiftStartRow = value;
			}
		}
		public void ClearSelected() {
			Notificator.BeginUpdate();
			int[] selRows = GetSelectedRows();
			// Remove notifications are queued for every selected row before the controller is
			// cleared, since afterwards GetSelectedRows would return nothing.
			foreach(int v in selRows)
				Notificator.NotifyChanged(v, NotifyCollectionChangedAction.Remove);
			SelectionController.Clear();
			Notificator.EndUpdate();
		}
		public void DoNotifySelectionChanged(SelectionProgress progress, NotifyCollectionChangedAction action, int rowHandle ) {
			owner.SelectionChanged(progress, action, rowHandle);
		}
		public int[] GetSelectedRows() {
			return SelectionController.GetSelectedRows();
		}
		public Rectangle GetVisualArea(GridCell c1, GridCell c2) {
			// A single null cell is treated as a one-cell area. When one row has no visible index,
			// the other row is used for both.
			if(c1 == null && c2 != null) c1 = c2;
			if(c2 == null && c1 != null) c2 = c1;
			if(c1 == null && c2 == null) return Rectangle.Empty;
			int y1 = owner.GetRowVisibleIndex(c1.RowHandle);
			int y2 = owner.GetRowVisibleIndex(c2.RowHandle);
			if(y1 == y2 && y1 == InvalidRow) return Rectangle.Empty;
			if(y1 == InvalidRow) y1 = y2;
			if(y2 == InvalidRow) y2 = y1;
			Point point1 = new Point(owner.GetColumnVisibleIndex(c1.Column), y1);
			Point point2 = new Point(owner.GetColumnVisibleIndex(c2.Column), y2);
			return GetVisualArea(point1,point2);
		}
		public AgDataGridColumn[] GetSelectedColumns(int visibleRowIndex) {
			int controllerRowHandle = owner.GetControllerRowHandle(visibleRowIndex);
			RowSelectionInfo state = GetRowSelectionInfo(controllerRowHandle);
			// A row without selection info yields an empty array rather than null.
			if (state == null) {
				state = new RowSelectionInfo();
			}
			return state.ToArray();
		} 
		public void InvertSelect(AgDataGridColumn column, int rowHandle) {
			CellSelect(column, rowHandle, !IsSelectedInternal(column, rowHandle));
		}
		public bool IsSelected(int rowHandle) {
			return IsSelectedInternal(rowHandle);
		}
		public bool IsSelected(AgDataGridColumn column, int rowHandle) {
			return IsSelectedInternal(column, rowHandle);
		}
		public void DataControllerVisualClientSelectionChanged(SelectionChangedEventArgs e) {
			if(e.Action == NotifyCollectionChangedAction.Reset)
				return;
			Notificator.NotifyChanged(e.ControllerRow, e.Action);
		}
		public void ProcessSelection(AgDataGridColumn column, int rowHandle, Key key) {
			Notificator.BeginUpdate();
			// A plain click clears everything and moves the anchor. Ctrl keeps the selection and
			// moves the anchor. Shift keeps both and extends from the anchor to this cell through
			// ContinueSelect.
			bool ctrl = key == Key.Ctrl;
			bool shift = key == Key.Shift;
			if(!ctrl && !shift)
				ClearSelected();
			GridCell cell = new GridCell(rowHandle, column);
			if(!shift)
				Anchor.Set(cell);
			Anchor.ContinueSelect(cell, this, shift);
			Notificator.EndUpdate();
		}
		public void SelectAllRows() {
			Notificator.BeginUpdate();
			SelectionController.SelectAll();
			Notificator.EndUpdate();
		}
		public void SelectRange(int rowHandle, bool ctrl, bool shift) {
			Notificator.BeginUpdate();
			ProcessRowSelection(rowHandle, ctrl, shift);
			Notificator.EndUpdate();
		}
		internal SelectionAnchor Anchor { get { return anchor; } }
		internal RowNotificator Notificator { get { return notificator; } }
		DevExpress.Data.SelectionController SelectionController { get { return owner.SelectionController; } }
		void CellSelect(int visibleColumnIndex, int visibleRowIndex, bool select) {
			AgDataGridColumn column = owner.GetVisibleColumn(visibleColumnIndex);
			int controllerRowHandle = owner.GetControllerRowHandle(visibleRowIndex);
			CellSelect(column, controllerRowHandle, select);
		}
		void CellSelect(AgDataGridColumn column, int rowHandle, bool select) {
			if(column == null || rowHandle == InvalidRow) return;
			Notificator.BeginUpdate();
			RowSelectionInfo state = GetRowSelectionInfo(rowHandle);
			// A missing info is seeded with the column, so selecting adds nothing more.
			// Deselecting removes that column, leaving the list empty.
			if (state == null) {
				state = new RowSelectionInfo(Notificator, rowHandle, new AgDataGridColumn[] { column });
			}
			if(select) {
				if(!state.Contains(column))
					state.Add(column, Notificator, rowHandle);
			} else {
				state.Remove(column, Notificator, rowHandle);
			}
			// When the last column is removed the row is unselected in the controller, so
			// IsSelected(row) turns false along with its cells.
			if (state.Count == 0) {
				SelectionController.SetSelected(rowHandle, false, null);
			} else {
				SelectionController.SetSelected(rowHandle, true, state);
			}
			Notificator.EndUpdate();
		}
		internal System.Collections.Generic.List<int> GetSelectedColumnsInternal(int visibleRowIndex) {
			AgDataGridColumn[] selectedColumns = GetSelectedColumns(visibleRowIndex);
			System.Collections.Generic.List<int> visibleIndexes = new System.Collections.Generic.List<int>(selectedColumns.Length);
			foreach (AgDataGridColumn column in selectedColumns) {
				visibleIndexes.Add(owner.GetColumnVisibleIndex(column));
			}
			return visibleIndexes;
		}
		/// <summary>
		/// Adding 1 makes the far edges exclusive, so both corner cells fall inside. Example: (1,5)
		/// and (3,2) give Left 1, Top 2, Right 4, Bottom 6, which is 3 columns by 4 rows.
		/// </summary>
		Rectangle GetVisualArea(Point visualPoint1, Point visualPoint2) {
			return System.Drawing.Rectangle.FromLTRB(Math.Min(visualPoint1.X, visualPoint2.X),
				   Math.Min(visualPoint1.Y, visualPoint2.Y),
				   Math.Max(visualPoint1.X, visualPoint2.X) + 1,
				   Math.Max(visualPoint1.Y, visualPoint2.Y) + 1);
		}
		RowSelectionInfo GetRowSelectionInfo(int rowHandle) {
			if(!IsSelectedInternal(rowHandle)) return null;
			return SelectionController.GetSelectedObject(rowHandle) as RowSelectionInfo;
		}
		/// <summary>
		/// Whole-row toggle: a newly selected row gets an empty info, so IsSelected(row) is true
		/// but no column reports as selected.
		/// </summary>
		internal void InvertSelect(int rowHandle) {
			bool select = !IsSelected(rowHandle);
			RowSelectionInfo state = select ? new RowSelectionInfo() : null;
			SelectionController.SetSelected(rowHandle, select, state);
		}
		internal void InvertSelect(int x, int y) {
			InvertSelect(owner.GetVisibleColumn(x), owner.GetControllerRowHandle(y));
		}
		bool IsSelectedInternal(int rowHandle) {
			return SelectionController.GetSelected(rowHandle);
		}
		/// <summary>
		/// Ctrl+Shift adds the range from the anchor without clearing. Ctrl toggles the row and
		/// moves the anchor. Shift replaces the selection with the range from the anchor and keeps
		/// the anchor. A plain click moves the anchor and leaves only this row selected.
		/// </summary>
		internal void ProcessRowSelection(int rowHandle, bool ctrl, bool shift) {
			if(ctrl && shift) SelectRange(shiftStartRow, rowHandle);
			else
				if(ctrl) {
					InvertSelect(rowHandle);
					shiftStartRow = rowHandle;
				}
				else
					if(shift) {
						ClearSelected();
						SelectRange(shiftStartRow, rowHandle);
					}
					else {
						shiftStartRow = rowHandle;
						ClearSelected();
						InvertSelect(rowHandle);
					}
		}
		internal void SelectRange(int startRowHandle, int endRowHandle) {
			SelectionController.SelectRange(startRowHandle, endRowHandle);
		}
		internal void ProcessSelection(int x, int y, Key key) {
			ProcessSelection(owner.GetVisibleColumn(x), owner.GetControllerRowHandle(y), key);
		}
		/// <summary>
		/// Keys are visible row indexes, as produced by GetState, and are mapped to the current
		/// controller handles. A null value unselects the row.
		/// </summary>
		internal void RestoreState(System.Collections.Generic.Dictionary<int, RowSelectionInfo> rowsState) {
			if(rowsState == null)
				return;
			Notificator.BeginUpdate();
			foreach(var state in rowsState) {
				int rowHandle = owner.GetControllerRowHandle(state.Key);
				if(state.Value != null) {
					SelectionController.SetSelected(rowHandle, true, state.Value);
					Notificator.NotifyChanged(rowHandle, NotifyCollectionChangedAction.Replace);
				}
				else SelectionController.SetSelected(rowHandle, false);
			}
			Notificator.CancelUpdate();
		}
		internal System.Collections.Generic.Dictionary<int, RowSelectionInfo> GetState(Rectangle rectangle) {
			System.Collections.Generic.Dictionary<int, RowSelectionInfo> state = new System.Collections.Generic.Dictionary<int, RowSelectionInfo>(rectangle.Height);
			// Covers rows Top up to, but not including, Bottom. Rows with no info are stored as
			// null so RestoreState can unselect them.
			for(int vrow = rectangle.Top; vrow < rectangle.Bottom; vrow++) {
				int row = owner.GetControllerRowHandle(vrow);
				var rowSelectionInfo = GetRowSelectionInfo(row);
				if (rowSelectionInfo != null) {
					state[vrow] = new RowSelectionInfo(rowSelectionInfo);
				} else {
					state[vrow] = null;
				}
			}
			return state;
		}
		internal bool IsSelectedInternal(AgDataGridColumn column, int rowHandle) {
			if(!IsSelectedInternal(rowHandle)) return false;
			RowSelectionInfo info = GetRowSelectionInfo(rowHandle);
			return info != null && info.Contains(column);
		}
		internal void SetVisualSelected(Rectangle rectangle, bool select) {
			Notificator.BeginUpdate();
			// Right and Bottom are exclusive, matching GetVisualArea. All CellSelect calls run
			// inside one outer batch.
			for(int y = rectangle.Top; y < rectangle.Bottom; y++) {
				int row = owner.GetControllerRowHandle(y);
				for(int x = rectangle.Left; x < rectangle.Right; x++) {
					CellSelect(owner.GetVisibleColumn(x), row, select);
				}
			}
			Notificator.EndUpdate();
		}
	}
}
