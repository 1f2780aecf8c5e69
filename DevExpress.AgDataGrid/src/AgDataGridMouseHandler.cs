/*
 * Routes mouse input for the grid control through a small state machine. The handler starts in a
 * default state: a left press focuses the grid, then either opens the editor on the already
 * focused cell or runs a selection command and moves focus to the clicked row and column. Mouse
 * moves keep MouseOverRowHandle in step with the row under the pointer, and the wheel scrolls
 * vertically through a command. Rows and columns are found by walking up the visual parents of the
 * event source. Triple click, hit-info caching, the office scroller and auto-scroll hot zones are
 * switched off or left empty.
 */
namespace DevExpress.AgDataGrid {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using System.Drawing;
	using DevExpress.Utils;
	using DevExpress.AgDataGrid.Commands;
	using DevExpress.Xpf.Core;
	using DevExpress.Xpf.Utils;

	/// <summary>
	/// Owns the grid that every state and command acts on; the constructor rejects a null grid
	/// through Guard.
	/// </summary>
	public class AgDataGridMouseHandler : MouseHandler {
		private readonly AgDataGrid control;

		public AgDataGrid Control { get { return control; } }
		public AgDataGridMouseHandler(AgDataGrid control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}

		/// <summary>
		/// Replaces the current state with a fresh default state, passing an empty point as the
		/// start position.
		/// </summary>
		public override void SwitchToDefaultState() {
			MouseHandlerState state = new DefaultMouseHandlerState(this);
			SwitchStateCore(state, System.Drawing.Point.Empty);
		}
		
		protected override bool SupportsTripleClick { get { return false; } }
		protected override void CalculateAndSaveHitInfo(DevExpress.Data.MouseEventArgs e) { }
		protected override AutoScroller CreateAutoScroller() {
			return new AgDataGridAutoScroller(this);
		}
		protected override IOfficeScroller CreateOfficeScroller() { return null; }
		protected override void HandleClickTimerTick() {
		}
		/// <summary>
		/// The wheel delta's sign is flipped before it is used as the offset, so a Delta of 120
		/// becomes a physical offset of -120.
		/// </summary>
		protected override void HandleMouseWheel(DevExpress.Data.MouseEventArgs e) {
			ScrollVerticallyByPhisicalOffsetCommand command = new ScrollVerticallyByPhisicalOffsetCommand(Control);
			command.SetPhysicalOffset(-e.Delta);
			command.Execute();
		}
		protected override void StartOfficeScroller(System.Drawing.Point clientPoint) { }
	}
	

	/// <summary>
	/// Base for this grid's states; it casts the inherited handler back to the grid handler so that
	/// states can reach Control directly.
	/// </summary>
	public class AgDataGridMouseHandlerState : MouseHandlerState {
		protected AgDataGridMouseHandlerState(AgDataGridMouseHandler mouseHandler) : base(mouseHandler) { }
		public AgDataGridMouseHandler MouseHandler { get { return (AgDataGridMouseHandler)base.MouseHandler; } }
		public AgDataGrid Control { get { return MouseHandler.Control; } }
	}

	public class DefaultMouseHandlerState : AgDataGridMouseHandlerState {
		public DefaultMouseHandlerState(AgDataGridMouseHandler mouseHandler)
			: base(mouseHandler) { }
		public override bool AutoScrollEnabled { get { return false; } }
		public override bool CanShowToolTip { get { return true; } }
		public override bool StopClickTimerOnStart { get { return false; } }
		/// <summary>
		/// The bitwise test lets presses pass whenever the left button is among the pressed
		/// buttons. The grid takes focus before the click is processed.
		/// </summary>
		public override void OnMouseDown(DevExpress.Data.MouseEventArgs e) {
			if (((int)e.Button & (int)MouseButtons.Left) == 0) return;
			
			Control.Focus();
			OnMouseClick(FindRowFromSource(e.Source as FrameworkElement), FindColumnFromSource(e.Source as FrameworkElement));
		}
		/// <summary>
		/// The editor opens only when the same focused cell is clicked again with no editor open
		/// and neither Ctrl nor Shift held. Otherwise selection runs first, falling back to
		/// FocusedColumn or InvalidRowHandle; Ctrl inverts and Shift extends it. Focus then moves,
		/// but only for the row or column that was found.
		/// </summary>
		private void OnMouseClick(AgDataGridRowBase row, AgDataGridColumn column) {
			if(			row != null
					&&	column != null
					&&	Control.FocusedColumn == column
					&&	Control.FocusedRowHandle == row.Handle
					&&	Control.ActiveEditor == null
					&&	!KeyboardHelper.IsControlPressed
					&&	!KeyboardHelper.IsShiftPressed)
				Control.ShowEditor();
			else {
				new ProcessSelectionCommand(Control) { 
					Column = column ?? Control.FocusedColumn,
					RowHandle = row != null ? row.Handle : AgDataGrid.InvalidRowHandle,
					InvertSelection = KeyboardHelper.IsControlPressed,
					ExtendSelection = KeyboardHelper.IsShiftPressed
				}.Execute();
				if(column != null) Control.FocusedColumnVisibleIndex = Control.VisibleColumns.IndexOf(column);
				if(row != null) Control.FocusedRowHandle = row.Handle;
			}

		}
		private AgDataGridRowBase FindRowFromSource(FrameworkElement element) {
			return element.FindElementByTypeInParents<AgDataGridRowBase>(Control);
		}
		private AgDataGridCell FindCellFromSource(FrameworkElement element) {
			return element.FindElementByTypeInParents<AgDataGridCell>(Control);
		}
		/// <summary>
		/// A column is resolved only inside an AgDataGridRow, not any row base, and only when a
		/// cell also lies on the parent chain; otherwise the result is null.
		/// </summary>
		private AgDataGridColumn FindColumnFromSource(FrameworkElement element) {
			AgDataGridRow row = element.FindElementByTypeInParents<AgDataGridRow>(Control);
			if(row == null) return null;
			AgDataGridCell cell = FindCellFromSource(element);
			if(cell == null) return null;
			return row.GetColumnByCell(cell);
		}

		/// <summary>
		/// The hover handle is cleared when no row is under the pointer or the row belongs to
		/// another grid, so rows outside this grid are never marked as hovered.
		/// </summary>
		public override void OnMouseMove(DevExpress.Data.MouseEventArgs e) { 
			AgDataGridRowBase row = FindRowFromSource(e.Source as FrameworkElement);
			if(row == null || row.Owner != Control) {
				Control.MouseOverRowHandle = AgDataGrid.InvalidRowHandle;
				return;
			}
			Control.MouseOverRowHandle = row.Handle;
		}
	}
	
	/// <summary>
	/// With PopulateHotZones left empty, this scroller registers no hot zones.
	/// </summary>
	public class AgDataGridAutoScroller : AutoScroller {
		public AgDataGridAutoScroller(AgDataGridMouseHandler mouseHandler) : base(mouseHandler) { }
		public AgDataGridMouseHandler MouseHandler { get { return (AgDataGridMouseHandler)base.MouseHandler; } }
		protected override void PopulateHotZones() {
		}
	}
}
