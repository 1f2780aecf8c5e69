namespace DevExpress.AgMenu.Internal {
	using System.Collections.Generic;
	using System.Windows;

	/// <summary>
	/// What AgMenuPanel hands its layout calculator: the visible children in order, the size to lay
	/// them out in, the panel's own explicit size (NaN when unset), spacing and padding.
	/// </summary>
	public class AgMenuPanelLayoutCalculatorInputData {
		public Size AvailableSize { get; set; }
		public List<IAgMenuPanelChild> Children { get; set; }
		public double ChildrenOffsetX { get; set; }
		public double ChildrenOffsetY { get; set; }
		public bool IsMultiLine { get; set; }
		public Thickness Padding { get; set; }
		public Size PanelSize { get; set; }
	}
}
