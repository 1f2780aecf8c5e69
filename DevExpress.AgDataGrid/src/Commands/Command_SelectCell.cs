/*
 * Selection commands for the grid, each supplying caption and description string ids for menus.
 * Most check the grid's multi-select state and mode, then work through its Selection object. Row
 * commands issued while the grid selects cells become cell-range commands spanning the row's first
 * to last visible column. Single-cell and row commands test the current state before calling
 * InvertSelect, turning that toggle into a one-way select or unselect. BeginSelectionCommand and
 * EndSelectionCommand only forward to BeginUpdate and EndUpdate on the selection's notificator,
 * with no mode checks.
 */
using DevExpress.AgDataGrid.Localization;
using DevExpress.Utils.Commands;
using DevExpress.Xpf.Core;
using System.Windows.Input;
using System.Drawing;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace DevExpress.AgDataGrid.Commands {
	public class UnselectRowCommand : SelectionCommandBase {
		public int RowHandle { get; set; }
		public UnselectRowCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_UnselectRow; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_UnselectRowDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			if(!Control.IsMultiSelect) return;
			if(Control.MultiSelectMode == SelectMode.CellSelect) {
				// In cell mode the row is unselected as the block from visible column 0 to the
				// last visible column, through UnselectCellsCommand.
				new UnselectCellsCommand(Control) { Start = new GridCell(RowHandle, Control.GetVisibleColumn(0)), End = new GridCell(RowHandle, Control.GetVisibleColumn(Control.VisibleColumns.Count-1)) }.Execute();
				return;
			}
			// InvertSelect toggles, so this check keeps the command from selecting a row that was
			// not selected.
			if(!Selection.IsSelected(RowHandle)) return;
			Selection.InvertSelect(RowHandle);
		}
	}
	public class SelectRangeRowCommand : SelectionCommandBase {
		public int StartRowHandle { get; set; }
		public int EndRowHandle { get; set; }
		public SelectRangeRowCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_SelectRangeRow; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_SelectRangeRowDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			if(!Control.IsMultiSelect) return;
			if(Control.MultiSelectMode == SelectMode.CellSelect) {
				// The block runs from StartRowHandle at the first visible column to EndRowHandle
				// at the last, e.g. rows 2 to 5 across every visible column.
				new SelectCellsCommand(Control) { Start = new GridCell(StartRowHandle, Control.GetVisibleColumn(0)), End = new GridCell(EndRowHandle, Control.GetVisibleColumn(Control.VisibleColumns.Count - 1)) }.Execute();
				return;
			}
			Selection.SelectRange(StartRowHandle, EndRowHandle);
		}
	}
	public class ClearSelectionCommand : SelectionCommandBase {
		public ClearSelectionCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_ClearSelection; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_ClearSelectionDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			if(!Control.IsMultiSelect) return;
			Selection.ClearSelected();
		}
	}
	public class SelectCellCommand : SelectionCommandBase {
		int rowHandle;
		AgDataGridColumn column;
		public int RowHandle { get { return rowHandle; } set { rowHandle = value; } }
		public AgDataGridColumn Column { get { return column; } set { column = value; } }
		/// <summary>
		/// Write-only shortcut that copies both the row handle and the column from a GridCell; null
		/// is ignored and keeps the previous values.
		/// </summary>
		public GridCell Cell {
			set {
				if(value == null) return;
				RowHandle = value.RowHandle;
				Column = value.Column;
			}
		}
		public SelectCellCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_SelectCell; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_SelectCellDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			if(!Control.IsMultiSelect || Control.MultiSelectMode != SelectMode.CellSelect) return;
			if(Column == null) return;
			// Already selected cells are left alone, since InvertSelect would unselect them.
			if(Selection.IsSelected(Column, RowHandle)) return;
			Selection.InvertSelect(Column, RowHandle);
		}
	}
	public class UnselectCellCommand : SelectionCommandBase {
		int rowHandle;
		AgDataGridColumn column;
		public int RowHandle { get { return rowHandle; } set { rowHandle = value; } }
		public AgDataGridColumn Column { get { return column; } set { column = value; } }
		public GridCell Cell {
			set {
				if(value == null) return;
				RowHandle = value.RowHandle;
				Column = value.Column;
			}
		}
		public UnselectCellCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_UnselectCell; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_UnselectCellDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			if(!Control.IsMultiSelect || Control.MultiSelectMode != SelectMode.CellSelect) return;
			if(Column == null) return;
			// Cells that are not selected are left alone, since InvertSelect would select them.
			if(!Selection.IsSelected(Column, RowHandle)) return;
			Selection.InvertSelect(Column, RowHandle);
		}
	}
	public class SelectCellsCommand : SelectionCommandBase {
		public GridCell Start { get; set; }
		public GridCell End { get; set; }
		public SelectCellsCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_SelectCells; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_SelectCellsDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			if(!Control.IsMultiSelect || Control.MultiSelectMode != SelectMode.CellSelect) return;
			// Both corners need a valid row handle and a column before the block is computed;
			// otherwise nothing changes.
			if(Start == null || End == null) return;
			if(!Control.IsValidRowHandle(Start.RowHandle) || !Control.IsValidRowHandle(End.RowHandle)) return;
			if(Start.Column == null || End.Column == null) return;
			// GetVisualArea turns the two corner cells into a rectangle, which SetVisualSelected
			// then marks as selected.
			Rectangle area = Selection.GetVisualArea(Start, End);
			Selection.SetVisualSelected(area, true);
		}
	}
	public class UnselectCellsCommand : SelectionCommandBase {
		public GridCell Start { get; set; }
		public GridCell End { get; set; }
		public UnselectCellsCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_UnselectCells; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_UnselectCellsDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			// Unlike SelectCellsCommand, this guard requires multi-selection but not cell mode.
			if(!Control.IsMultiSelect) return;
			if(Start == null || End == null) return;
			if(!Control.IsValidRowHandle(Start.RowHandle) || !Control.IsValidRowHandle(End.RowHandle)) return;
			if(Start.Column == null || End.Column == null) return;
			Rectangle area = Selection.GetVisualArea(Start, End);
			Selection.SetVisualSelected(area, false);
		}
	}
	public class BeginSelectionCommand : SelectionCommandBase {
		public BeginSelectionCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginSelection; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginSelectionDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			Selection.Notificator.BeginUpdate();
		}
	}
	public class EndSelectionCommand : SelectionCommandBase {
		public EndSelectionCommand(AgDataGrid control)
			: base(control) {
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_EndSelection; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_EndSelectionDescription; }
		}
		public override void ForceExecute(ICommandUIState state) {
			Selection.Notificator.EndUpdate();
		}
	}
	/// <summary>
	/// Routes a selection at one cell to row or cell selection logic depending on MultiSelectMode,
	/// passing InvertSelection as the ctrl flag and ExtendSelection as the shift flag.
	/// </summary>
	class ProcessSelectionCommand : SelectionCommandBase {
		AgDataGridColumn column;
		bool extendSelection;
		bool invertSelection;
		public int RowHandle { get { return rowHandle; } set { rowHandle = value; } }
		public AgDataGridColumn Column { get { return column; } set { column = value; } }
		public bool InvertSelection { get { return invertSelection; } set { invertSelection = value; } }
		public bool ExtendSelection { get { return extendSelection; } set { extendSelection = value; } }
		/// <summary>
		/// This initial value is treated as no row set when the grid selects rows.
		/// </summary>
		int rowHandle = -2147483647;
		public ProcessSelectionCommand(AgDataGrid control)
			: base(control) {
		}
		public override void ForceExecute(ICommandUIState state) {
			ProcessSelectionByKey(Column, RowHandle, InvertSelection, ExtendSelection);
		}
		protected void ProcessSelectionByKey(AgDataGridColumn column, int rowHandle, bool ctrl, bool shift) {
			// The two mode checks are separate ifs, but only the branch matching the current
			// MultiSelectMode runs.
			if(Control.MultiSelectMode == SelectMode.RowSelect) {
				// Row mode does nothing while RowHandle still holds its initial value.
				if(RowHandle == -2147483647) return;
				Control.BeginPerformLayout();
				Selection.SelectRange(rowHandle, ctrl, shift);
				Control.EndPerformLayout();
			}
			if(Control.MultiSelectMode == SelectMode.CellSelect) {
				if(column == null) return;
				// Shift wins over ctrl: with both set the key is Shift, and with neither it is
				// None.
				Key key = shift ? Key.Shift : ctrl ? Key.Ctrl : Key.None;
				Control.BeginPerformLayout();
				Selection.ProcessSelection(column, rowHandle, key);
				Control.EndPerformLayout();
			}
		}
		protected internal override AgDataGridStringId MenuCaptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEdit; }
		}
		protected internal override AgDataGridStringId DescriptionStringId {
			get { return AgDataGridStringId.MenuCmd_BeginEditDescription; }
		}
	}
	/// <summary>
	/// Sets the selection's start row and anchor cell from the constructor's values, without
	/// calling ProcessSelectionByKey.
	/// </summary>
	class SetAnchorSelectionCommand : ProcessSelectionCommand {
		public SetAnchorSelectionCommand(AgDataGrid control, AgDataGridColumn column, int rowHandle)
			: base(control) {
			Column = column;
			RowHandle = rowHandle;
		}
		public override void ForceExecute(ICommandUIState state) {
			Selection.StartRow = RowHandle;
			Selection.Anchor.Set(new GridCell(RowHandle, Column), true);
		}
	}
}
