/*
 * An object that can be dragged supplies the visual shape shown while it is dragged.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.AgDataGrid.Internal {
    public interface IDragableObject
    {
        FrameworkElement CreateDragShape();
    }    
}
