/*
 * A horizontal indent stack panel that acts as the drop target for column headers dragged into a
 * grid's group panel. It finds its owner by walking up the element tree the first time Owner is
 * read, and every drop query and the measure pass go through that owner. A header is accepted only
 * if it belongs to the same owner, its column allows user grouping, and no column is grouped yet.
 * Accepting a drop hands the header to the owner.
 */
using DevExpress.AgDataGrid.Internal;
using DevExpress.Xpf.Core;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace DevExpress.AgDataGrid
{
	public class AgGroupStackPanel : AgIndentStackPanel, IDropableObject
	{
		private IGroupPanelDropElementOwner owner;
		protected IGroupPanelDropElementOwner Owner
		{
			get
			{
				// Once an owner is found it is cached. While none is found, every read walks the
				// tree again, so a panel not yet in the tree keeps retrying.
				if (this.owner == null)
				{
					this.owner = this.FindOwner();
				}
				return this.owner;
			}
		}
		public AgGroupStackPanel() : base(System.Windows.Controls.Orientation.Horizontal)
		{
		}
		protected virtual IGroupPanelDropElementOwner FindOwner()
		{
			return FrameworkElementExtension.FindOwner<IGroupPanelDropElementOwner>(this);
		}
		protected override Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren)
		{
			Size result = base.MeasureSortedChildrenOverride(availableSize, sortedChildren);
			// A NaN width from the base measure is replaced by the owner's default group panel
			// width. Without an owner, the NaN passes through unchanged.
			if (this.Owner != null && double.IsNaN(result.Width))
			{
				result.Width = this.Owner.DefaultGroupPanelWidth;
			}
			return result;
		}
		bool IDropableObject.CanAccept()
		{
			// This overload only asks whether grouping is still empty. It does not look at what is
			// being dragged.
			return this.Owner != null && this.Owner.GroupedColumnCount == 0;
		}
		bool IDropableObject.CanAccept(IDragableObject dragObject, Point position)
		{
			if (this.Owner == null)
			{
				return false;
			}
			// Anything other than a column header is refused.
			AgDataGridColumnHeader agDataGridColumnHeader = dragObject as AgDataGridColumnHeader;
			return agDataGridColumnHeader != null && agDataGridColumnHeader.Owner == this.Owner && agDataGridColumnHeader.Column.CanUserGroup && this.Owner.GroupedColumnCount == 0;
		}
		Rect IDropableObject.GetThumbRect(Point position)
		{
			// The thumb area is a strip 10 units wide at the panel's left edge, spanning its full
			// height.
			return new Rect(0.0, 0.0, 10.0, base.ActualHeight);
		}
		void IDropableObject.AcceptDrag(IDragableObject dragObject, Point position)
		{
			if (this.Owner == null)
			{
				return;
			}
			this.Owner.AcceptDragHeader(dragObject);
		}
		FrameworkElement IDropableObject.GetThumbObject()
		{
			return this.Owner.DragArrows;
		}
	}
}
