// Stand-in for the outside input-service interfaces the grid (DevExpress.AgDataGrid) asks its service container for:
// the grid hands each key and mouse event to them.
using DevExpress.Data;

namespace DevExpress.Services
{
    public interface IKeyboardHandlerService
    {
        void OnKeyDown(KeyEventArgs e);
        void OnKeyUp(KeyEventArgs e);
    }

    public interface IMouseHandlerService
    {
        void OnMouseDown(MouseEventArgs e);
        void OnMouseMove(MouseEventArgs e);
        void OnMouseUp(MouseEventArgs e);
        void OnMouseWheel(MouseEventArgs e);
    }
}
