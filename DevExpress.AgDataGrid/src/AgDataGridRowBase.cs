/*
 * Abstract grid row control whose look comes from an owner: focus, selection, hover, nesting level
 * and data are all asked of IAgDataGridRowOwner using the row's integer handle. Setting the handle
 * loads a fresh data context from the owner and moves the control to the visual state named after
 * the computed AgDataGridRowState. Layout hosts drive the row through IElementPerformLayout and
 * IFrameworkElement, which lead to the same steps: the left margin is set from the nesting level
 * before each measure, and visual layout also recalculates child and row state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Media.Animation;
using System.ComponentModel;
using DevExpress.AgDataGrid.UIAutomation;
using DevExpress.Xpf.Core;
using DevExpress.AgDataGrid;

namespace DevExpress.AgDataGrid {
	[
	TemplateVisualState(Name = "MouseOver", GroupName = "RowStates"),
	TemplateVisualState(Name = "SelectedFocused", GroupName = "RowStates"),
	TemplateVisualState(Name = "Normal", GroupName = "RowStates"),
	TemplateVisualState(Name = "NormalAlternative", GroupName = "RowStates"),
	TemplateVisualState(Name = "Focused", GroupName = "RowStates"),
	TemplateVisualState(Name = "Selected", GroupName = "RowStates")
	]
	public abstract class AgDataGridRowBase : Control, IElementPerformLayout, IFrameworkElement {
		IAgDataGridRowOwner owner;
		AgDataGridRowState state;
		[DescriptionAttribute("Gets the row's type.")]
		public abstract AgDataGridRowType RowType { get; }
		int handle = -2147483647;
		public AgDataGridRowBase(int index, IAgDataGridRowOwner owner) {
			DefaultStyleKey = typeof(AgDataGridRowBase);
			// The owner must be assigned before Handle, because the Handle setter and the data
			// context refresh it triggers both query Owner.
			this.owner = owner;
			state = AgDataGridRowState.Normal;
			Handle = index;
			DataContext = null;
		}
		[DescriptionAttribute("Gets the row's state.")]
		public AgDataGridRowState State { get { return CalcNewRowState(); } }
		[DescriptionAttribute("Gets whether the row is focused.")]
		public bool IsFocused { get { return Owner.IsFocused(Handle); } }
		[DescriptionAttribute("Gets whether the row is selected.")]
		public bool IsSelected { get { return Owner.IsSelected(Handle); } }
		[DescriptionAttribute("Gets whether the row is highlighted.")]
		public bool IsMouseOver { get { return Owner.IsMouseOver(Handle); } }
		[DescriptionAttribute("Gets the row's nesting level.")]
		public int Level { get { return Owner.GetLevel(Handle); } }
		[DescriptionAttribute("Gets the width of the row's level indent.")]
		public double LevelIndent {
			get {
				// Each level indents by 19 units, so a row at level 2 gets a left indent of 38.
				return Level * 19d;
			}
		}
		[DescriptionAttribute("Gets the focused column.")]
		public AgDataGridColumn FocusedColumn { get { return Owner.FocusedColumn; } }
		[DescriptionAttribute("Gets or sets the row's handle.")]
		public int Handle {
			get { return handle; }
			set {
				// The refresh is skipped only when the handle is unchanged and the owner still
				// reports its data context valid, so an equal handle with a stale context is
				// reloaded.
				if (handle == value && Owner.IsDataContextValid(handle))
					return;
				handle = value;
				OnHandleUpdate();
			}
		}
		protected internal IAgDataGridRowOwner Owner {
			get { return owner; }
			set {
				if(Owner == value)
					return;
				owner = value;
				OnOwnerChanged();
			}
		}
		protected internal virtual void AnimateCells() { }
		protected virtual void CalcChildState() { }
		protected virtual AgDataGridRowState CalcNewRowState() {
			// Later matches below override earlier ones. Handle 3 with odd-row appearance on
			// starts as NormalAlternative, while a negative odd handle gives -1 here and stays
			// Normal.
			AgDataGridRowState newRowState = Handle % 2 == 1 && Owner.ChangeOddRowsAppearance ? AgDataGridRowState.NormalAlternative : AgDataGridRowState.Normal;
			if (IsMouseOver && owner.HotTrackRow)
				newRowState = AgDataGridRowState.MouseOver;
			if (IsSelected && !IsFocused && Owner.SelectedRowsVisible)
				newRowState = AgDataGridRowState.Selected;
			if (IsFocused && !IsSelected && Owner.FocusedRowVisible)
				newRowState = AgDataGridRowState.UnselectedFocused;
			if (IsSelected && IsFocused && Owner.FocusedRowVisible)
				newRowState = AgDataGridRowState.Focused;
			// Reading State recalculates the state and also stores it in the state field.
			return state = newRowState;
		}
		protected virtual void AnimateRow() {
			// No visual state change is attempted while the row has no parent.
			if (Parent == null)
				return;
			// The enum member's name is used as the visual state name, so the template's states
			// must carry those names.
			VisualStateManager.GoToState(this, System.Enum.GetName(typeof(AgDataGridRowState), State), true);
			AnimateCells();
		}
		protected virtual double GetCellIndent(AgDataGridColumn column) {
			// Only the first visible column carries the level indent.
			if (column.VisibleIndex != 0)
				return 0;
			return LevelIndent;
		} 
		protected internal void CalcRowState() {
			CalcChildState();
			AnimateRow();
		}
		protected override Size MeasureOverride(Size availableSize) {
			// The margin is set from the level before the base measure so the indent is in place,
			// and the height is rounded up, so 20.3 becomes 21.
			PerformLayout();
			Size result = base.MeasureOverride(availableSize);
			return new Size(result.Width, Math.Ceiling(result.Height));
		}
		protected virtual void PerformVisualLayout() {
			SetIndentWidth();
			CalcRowState();
		}
		protected virtual void PerformLayout() {
			SetIndentWidth();
		}
		protected virtual void InvalidateMeasureEx() {
		}
		protected virtual void SetIndentWidth() {
			Margin = new Thickness(LevelIndent, 0d, 0d, 0d);
		}
		protected internal virtual void UpdateDataContext() {
			DataContext = Owner.GetRowDataContext(Handle);
		}
		protected internal virtual void UpdateCellState(AgDataGridCell cell) {
		}
		protected virtual void OnOwnerChanged() {
		}
		protected internal virtual void OnHandleUpdate() {
			UpdateDataContext();
			AnimateRow();
		}
		protected virtual void OnAfterAdd() {
		}
		protected virtual void OnBeforeRemove() {
		}
		#region IElementPerformLayout Members
		void IElementPerformLayout.PerformVisualLayout() {
			PerformVisualLayout();
		}
		/// <summary>
		/// Both interface Measure calls go straight to MeasureOverride, so they also reapply the
		/// indent and round up the height.
		/// </summary>
		Size IElementPerformLayout.Measure(Size availableSize) {
			return MeasureOverride(availableSize);
		}
		void IElementPerformLayout.BeforeRemove() {
			OnBeforeRemove();
		}
		void IElementPerformLayout.AfterAdd() {
			OnAfterAdd();
		}
		#endregion
		#region IFrameworkElement Members
		Size IFrameworkElement.Measure(Size availableSize) {
			return MeasureOverride(availableSize);
		}
		void IFrameworkElement.InvalidateMeasureEx() {
			InvalidateMeasureEx();
		}
		#endregion
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new AgDataGridRowAutomationPeer(this);
		}
	}
}
