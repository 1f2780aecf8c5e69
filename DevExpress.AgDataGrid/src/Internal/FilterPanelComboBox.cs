/*
 * Combo box for the grid's filter panel that hides some of its own item containers. Each time a
 * template is applied, it detaches from the previous template's scroll viewer and attaches to the
 * new one. After every layout pass of that viewer, it collapses the containers for the selected
 * item and for FilterInfo.Empty, so the drop-down shows only the other stored filters.
 */
namespace DevExpress.AgDataGrid.Internal {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using DevExpress.Xpf.Core.Native;


	public class FilterPanelComboBox : ComboBox {
		/// <summary>
		/// Template part whose LayoutUpdated event drives the hiding; kept so the handler can be
		/// detached when the template is replaced.
		/// </summary>
		ScrollViewer scrollViewer;
		public FilterPanelComboBox() {			
			this.DefaultStyleKey = typeof(FilterPanelComboBox);
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			if(scrollViewer != null) {
				scrollViewer.LayoutUpdated -= new EventHandler(ItemsPresenter_LayoutUpdated);
				scrollViewer = null;
			}
			scrollViewer = GetTemplateChild("ScrollViewer") as ScrollViewer;
			if(scrollViewer != null) {
				scrollViewer.LayoutUpdated += new EventHandler(ItemsPresenter_LayoutUpdated);
			}
		}
		void ItemsPresenter_LayoutUpdated(object sender, EventArgs e) {
			if(this.ItemContainerGenerator == null)
				return;
			// ContainerFromItem gives null for items whose container has not been generated yet,
			// so these null checks skip them.
			ComboBoxItem currenItem = (ComboBoxItem)this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem);
			if(currenItem != null)
				currenItem.Visibility = Visibility.Collapsed;
			ComboBoxItem emptyItem = (ComboBoxItem)this.ItemContainerGenerator.ContainerFromItem(FilterInfo.Empty);
			if(emptyItem != null)
				emptyItem.Visibility = Visibility.Collapsed;
		}
	}
}
