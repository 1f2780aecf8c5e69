using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Core;
using DevExpress.Data;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// A data row: one cell per visible column, built by the owner's elements builder into the
	/// template's cells panel, and a preview area under the cells.
	/// </summary>
	[TemplatePart(Name = CellsPresenterName, Type = typeof(CellsPresenterPanel))]
	[TemplatePart(Name = PreviewPresenterName, Type = typeof(ContentPresenter))]
	public class AgDataGridRow : AgDataGridRowBase {
		const string CellsPresenterName = "CellsPresenterElement";
		const string PreviewPresenterName = "PreviewPresenterElement";
		readonly Dictionary<AgDataGridColumn, AgDataGridCell> cells = new Dictionary<AgDataGridColumn, AgDataGridCell>();
		CellsPresenterPanel cellsPanel;
		ContentPresenter previewPresenter;
		bool previewShown;
		public AgDataGridRow(int handle, IAgDataGridRowOwner owner)
			: base(handle, owner) {
		}
		public override AgDataGridRowType RowType { get { return AgDataGridRowType.Data; } }
		/// <summary>
		/// The cells created so far, by column.
		/// </summary>
		public Dictionary<AgDataGridColumn, AgDataGridCell> Cells { get { return cells; } }
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			cellsPanel = GetTemplateChild(CellsPresenterName) as CellsPresenterPanel;
			previewPresenter = GetTemplateChild(PreviewPresenterName) as ContentPresenter;
			if(cellsPanel != null) cellsPanel.Row = this;
			BuildCells();
			ShowPreview(previewShown);
		}
		/// <summary>
		/// Puts the cells of the current visible columns into the cells panel.
		/// </summary>
		protected internal virtual void BuildCells() {
			if(cellsPanel == null || Owner == null) return;
			Owner.CreateElementsBuilder(this, cellsPanel.Children).BuildElements();
			cellsPanel.InvalidateMeasure();
		}
		/// <summary>
		/// The column's cell, created for this row on first use.
		/// </summary>
		public AgDataGridCell GetCellControl(AgDataGridColumn column) {
			AgDataGridCell cell;
			if(!cells.TryGetValue(column, out cell)) {
				cell = new AgDataGridCell(column, Owner, Handle);
				cells.Add(column, cell);
			}
			return cell;
		}
		/// <summary>
		/// The column's cell if it was created, else null.
		/// </summary>
		public AgDataGridCell GetCell(AgDataGridColumn column) {
			AgDataGridCell cell;
			return column != null && cells.TryGetValue(column, out cell) ? cell : null;
		}
		public AgDataGridColumn GetColumnByCell(AgDataGridCell cell) {
			return cell == null ? null : cell.Column;
		}
		protected internal override void OnHandleUpdate() {
			base.OnHandleUpdate();
			foreach(AgDataGridCell cell in cells.Values)
				cell.RowHandle = Handle;
		}
		protected internal override void UpdateCellState(AgDataGridCell cell) {
			AgDataGridCell own = GetCell(cell.Column);
			if(own != null) own.CalculateVerticalLineVisibility();
		}
		/// <summary>
		/// Unbound cells take their value from the grid, so they are read again.
		/// </summary>
		public void UpdateUnboundCells() {
			foreach(AgDataGridCell cell in cells.Values)
				if(cell.Column.UnboundType != UnboundColumnType.Bound)
					cell.OnChangeRowHandle();
		}
		/// <summary>
		/// Shows the preview (the owner's preview template over the row's data) when the owner
		/// previews this row, else hides it.
		/// </summary>
		public void ShowPreview(bool show) {
			previewShown = show;
			if(previewPresenter == null) return;
			bool visible = show && Owner.IsPreviewRow(Handle) && Owner.PreviewTemplate != null;
			previewPresenter.ContentTemplate = Owner.PreviewTemplate;
			previewPresenter.Content = visible ? DataContext : null;
			previewPresenter.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
		}
		/// <summary>
		/// A reused row is measured from scratch for its new data.
		/// </summary>
		public void ResetCachedHeight() {
			InvalidateMeasure();
			if(cellsPanel != null) cellsPanel.InvalidateMeasure();
		}
	}
	/// <summary>
	/// A group row: the group's caption and value, its summaries, and an expand button that opens
	/// or closes the group.
	/// </summary>
	[TemplatePart(Name = ExpandButtonName, Type = typeof(ToggleButton))]
	[TemplateVisualState(Name = "Expanded", GroupName = "ExpandStates")]
	[TemplateVisualState(Name = "Collapsed", GroupName = "ExpandStates")]
	public class AgDataGridGroupRow : AgDataGridRowBase {
		const string ExpandButtonName = "ExpandButtonElement";
		public static readonly DependencyProperty DisplayTextProperty = DependencyProperty.Register("DisplayText", typeof(object), typeof(AgDataGridGroupRow), null);
		public static readonly DependencyProperty SummaryItemsProperty = DependencyProperty.Register("SummaryItems", typeof(AgDataGridGroupSummaryItemList), typeof(AgDataGridGroupRow), null);
		public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(AgDataGridGroupRow), new PropertyMetadata(false));
		ToggleButton expandButton;
		public AgDataGridGroupRow(int handle, IAgDataGridRowOwner owner, object displayText, AgDataGridGroupSummaryItemList summaryItems)
			: base(handle, owner) {
			DisplayText = displayText;
			SummaryItems = summaryItems;
			SetExpandProperties(owner.IsRowExpanded(handle), false);
		}
		public override AgDataGridRowType RowType { get { return AgDataGridRowType.Group; } }
		public object DisplayText { get { return GetValue(DisplayTextProperty); } set { SetValue(DisplayTextProperty, value); } }
		public AgDataGridGroupSummaryItemList SummaryItems { get { return (AgDataGridGroupSummaryItemList)GetValue(SummaryItemsProperty); } set { SetValue(SummaryItemsProperty, value); } }
		public bool IsExpanded { get { return (bool)GetValue(IsExpandedProperty); } private set { SetValue(IsExpandedProperty, value); } }
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			if(expandButton != null) expandButton.Click -= OnExpandButtonClick;
			expandButton = GetTemplateChild(ExpandButtonName) as ToggleButton;
			if(expandButton != null) expandButton.Click += OnExpandButtonClick;
			SetExpandProperties(IsExpanded, false);
		}
		void OnExpandButtonClick(object sender, RoutedEventArgs e) {
			ChangeExpandCollapse();
		}
		/// <summary>
		/// Opens a closed group and closes an open one, through the owner.
		/// </summary>
		public void ChangeExpandCollapse() {
			Owner.ChangeExpandState(Handle);
		}
		/// <summary>
		/// Shows the row as expanded or collapsed.
		/// </summary>
		public void SetExpandProperties(bool expanded, bool useTransitions) {
			IsExpanded = expanded;
			if(expandButton != null) expandButton.IsChecked = expanded;
			VisualStateManager.GoToState(this, expanded ? "Expanded" : "Collapsed", useTransitions);
		}
		protected internal override void OnHandleUpdate() {
			base.OnHandleUpdate();
			IAgDataGridRowOwner owner = Owner;
			if(owner == null) return;
			DisplayText = owner.GetGroupRowDisplayText(Handle);
			SummaryItems = owner.GetGroupSummaryItems(Handle);
			SetExpandProperties(owner.IsRowExpanded(Handle), false);
		}
	}
	/// <summary>
	/// The row under the headers where each visible column shows its auto-filter editor.
	/// </summary>
	[TemplatePart(Name = CellsPanelName, Type = typeof(Panel))]
	public class AgDataGridAutoFilterRow : Control {
		const string CellsPanelName = "CellsPanelElement";
		Panel cellsPanel;
		public AgDataGridAutoFilterRow() {
			DefaultStyleKey = typeof(AgDataGridAutoFilterRow);
		}
		public AgDataGrid Owner { get; set; }
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			cellsPanel = GetTemplateChild(CellsPanelName) as Panel;
			PerformLayout();
		}
		/// <summary>
		/// Lays the visible columns' filter cells out at their column widths.
		/// </summary>
		public void PerformLayout() {
			if(cellsPanel == null || Owner == null) return;
			cellsPanel.Children.Clear();
			foreach(AgDataGridColumn column in Owner.VisibleColumns) {
				FrameworkElement cell = column.GetAutoFilterRowCell(true);
				if(cell == null) continue;
				cell.RemoveFromVisualTree();
				cell.Width = column.ActualWidth;
				cellsPanel.Children.Add(cell);
			}
		}
	}
}
