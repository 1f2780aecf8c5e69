/*
 * Owner contract for the group panel drop area: it accepts dragged headers and reports the grouped
 * column count and default width.
 */
using System.Windows;
using DevExpress.AgDataGrid.Internal;

namespace DevExpress.AgDataGrid {
    public interface IGroupPanelDropElementOwner {
        void AcceptDragHeader(IDragableObject dragObject);

        int GroupedColumnCount { get; }
        double DefaultGroupPanelWidth { get; }

        FrameworkElement DragArrows { get; }
        
    }
}
