// Stand-in for the outside services that pass key and mouse events on to a keyboard or mouse
// handler. The keyboard service sets the handler's context (CreateContext) before each key.
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.KeyboardHandler;

namespace DevExpress.Services.Implementation
{
    public class KeyboardHandlerService : IKeyboardHandlerService
    {
        readonly KeyboardHandler handler;

        public KeyboardHandlerService(KeyboardHandler handler) { this.handler = handler; }

        public KeyboardHandler Handler { get { return handler; } }

        public virtual object CreateContext() { return null; }

        public virtual void OnKeyDown(KeyEventArgs e)
        {
            handler.Context = CreateContext();
            handler.HandleKeyDown(e);
        }

        public virtual void OnKeyUp(KeyEventArgs e)
        {
            handler.Context = CreateContext();
            handler.HandleKeyUp(e);
        }
    }

    public class MouseHandlerService : IMouseHandlerService
    {
        readonly MouseHandler handler;

        public MouseHandlerService(MouseHandler handler) { this.handler = handler; }

        public virtual void OnMouseDown(MouseEventArgs e) { handler.OnMouseDown(e); }

        public virtual void OnMouseMove(MouseEventArgs e) { handler.OnMouseMove(e); }

        public virtual void OnMouseUp(MouseEventArgs e) { handler.OnMouseUp(e); }

        public virtual void OnMouseWheel(MouseEventArgs e) { handler.OnMouseWheel(e); }
    }
}
