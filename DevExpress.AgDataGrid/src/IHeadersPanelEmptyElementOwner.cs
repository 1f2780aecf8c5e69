/*
 * Owner of the empty header-panel area, supplying the drag arrows and a menu button handler.
 */
using System.Windows;

namespace DevExpress.AgDataGrid {
    public interface IHeadersPanelEmptyElementOwner {
        FrameworkElement DragArrows { get; }
        void MenuButtonClick();
    }
}
