/*
 * Fills a panel's children with one element per column, in the order of the given column list.
 * Each subclass picks which per-column element to use: a header, total cell, grouped header, row
 * cell or column-chooser header. A build clears the panel and re-adds the elements, detaching each
 * one from any earlier parent first. This lets an element already placed elsewhere be moved into
 * this panel.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Xpf.Core;
using System.Collections.Generic;

namespace DevExpress.AgDataGrid.Internal {
	public abstract class PanelColumnElementsBuilderBase {
		IList panelChildren;
		ReadOnlyCollection<AgDataGridColumn> visibleColumns;
		protected abstract FrameworkElement GetElement(AgDataGridColumn column);
		public PanelColumnElementsBuilderBase(ReadOnlyCollection<AgDataGridColumn> visibleColumns, IList panelChildren) {
			this.visibleColumns = visibleColumns;
			this.panelChildren = panelChildren;
		}
		public IList PanelChildren { get { return panelChildren; } }
		public ReadOnlyCollection<AgDataGridColumn> VisibleColumns { get { return visibleColumns; } }
		/// <summary>
		/// A null children list makes both overloads do nothing. An empty column list leaves the
		/// panel empty.
		/// </summary>
		public void BuildElements() {
			if(PanelChildren == null) return;
			PanelChildren.Clear();
			foreach(AgDataGridColumn column in VisibleColumns)
				InsertElement(column);
		}
		public void BuildElements(object emptyElement) {
			if(PanelChildren == null) return;
			BuildElements();
			// The placeholder is added only when no column produced an element, for example when
			// there are zero visible columns.
			if(PanelChildren.Count == 0 && emptyElement != null)
				PanelChildren.Add(emptyElement);
		}
		protected virtual void InsertElement(AgDataGridColumn column) {
			FrameworkElement element = GetElement(column);
			// Detaching is needed because a FrameworkElement can have only one parent. Adding it
			// while it is still in another panel would throw.
			element.RemoveFromVisualTree();
			PanelChildren.Add(element);
		}
	}
	public class PanelColumnHeadersBuilder : PanelColumnElementsBuilderBase {
		public PanelColumnHeadersBuilder(ReadOnlyCollection<AgDataGridColumn> visibleColumns, IList panelChildren) : base(visibleColumns, panelChildren) {
		}
		protected override FrameworkElement GetElement(AgDataGridColumn column) {
			return column.HeaderControl;
		}
	}
	public class PanelTotalBuilder : PanelColumnElementsBuilderBase {
		public PanelTotalBuilder(ReadOnlyCollection<AgDataGridColumn> visibleColumns, IList panelChildren) : base(visibleColumns, panelChildren) {
		}
		protected override FrameworkElement GetElement(AgDataGridColumn column) {
			return column.TotalCellControl;
		}
	}
	public class PanelGroupColumnHeadersBuilder : PanelColumnElementsBuilderBase {
		public PanelGroupColumnHeadersBuilder(ReadOnlyCollection<AgDataGridColumn> visibleColumns, IList panelChildren) : base(visibleColumns, panelChildren) {
		}
		protected override FrameworkElement GetElement(AgDataGridColumn column) {
			return column.GroupedHeaderControl;
		}
	}
	/// <summary>
	/// Cells come from the row given at construction, so each row needs its own builder.
	/// </summary>
	public class PanelColumnCellsBuilder : PanelColumnElementsBuilderBase {
		AgDataGridRow row;
		public PanelColumnCellsBuilder(AgDataGridRow row, ReadOnlyCollection<AgDataGridColumn> visibleColumns, IList panelChildren)
			: base(visibleColumns, panelChildren) {
			this.row = row;
		}
		protected AgDataGridRow Row { get { return row; } }
		protected override FrameworkElement GetElement(AgDataGridColumn column) {
			return Row.GetCellControl(column);
		}
	}
	public class CustomizationFormHeadersBuilder : PanelColumnElementsBuilderBase {
		public CustomizationFormHeadersBuilder(ReadOnlyCollection<AgDataGridColumn> customizingColumns, IList panelChildren) : base(customizingColumns, panelChildren) { }
		protected override FrameworkElement GetElement(AgDataGridColumn column) {
			return column.ColumnChooserHeaderControl;
		}
	}
}
