/*
 * Lets a drag check whether a point lies in a scroll area, and trigger scrolling.
 */
using System.Windows;

namespace DevExpress.AgDataGrid.Internal
{
    public interface IScrollOnDragging
    {
        bool IsInScrollArea(Point position);
        void DoScroll();
    }
}
