/*
 * Drop target contract: it checks acceptance in general and for a drag at a point, gives a thumb
 * rectangle and object, and accepts the drop.
 */
using System.Windows;

namespace DevExpress.AgDataGrid.Internal
{
    public interface IDropableObject
    {
        bool CanAccept();
        bool CanAccept(IDragableObject dragObject, Point position);
        Rect GetThumbRect(Point position);
        void AcceptDrag(IDragableObject dragObject, Point position);
        FrameworkElement GetThumbObject();
    }
}
