/*
 * Saves the height offered in the latest measure pass as MaxAvailableHeight for later reading,
 * then measures and arranges exactly as ContentControl does.
 */
namespace DevExpress.AgDataGrid.Internal {
	public class AgDataGridHeightMeasurerControl : System.Windows.Controls.ContentControl {
		public double MaxAvailableHeight { get; private set; }
		protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize) {
			MaxAvailableHeight = availableSize.Height;
			return base.MeasureOverride(availableSize);
		}
		protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize) {
			return base.ArrangeOverride(finalSize);
		}
	}
}
