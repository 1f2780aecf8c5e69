// Stand-in for the outside mouse-handler base the grid's AgDataGridMouseHandler derives from: it
// hands each mouse event to its current state (a MouseHandlerState), starting in the default one.
using System.Drawing;
using DevExpress.Data;

namespace DevExpress.Utils
{
    public interface IOfficeScroller
    {
    }

    public abstract class MouseHandler
    {
        MouseHandlerState state;
        AutoScroller autoScroller;

        public MouseHandlerState State { get { return state; } }

        public AutoScroller AutoScroller { get { return autoScroller; } }

        public virtual void Initialize()
        {
            autoScroller = CreateAutoScroller();
            CreateOfficeScroller();
            SwitchToDefaultState();
        }

        public abstract void SwitchToDefaultState();

        /// <summary>
        /// This stub only stores the new state: mousePosition is ignored and neither state is told
        /// of the switch, whereas the library's switch also finishes the old state and starts the
        /// new one.
        /// </summary>
        public void SwitchStateCore(MouseHandlerState newState, Point mousePosition) { state = newState; }

        protected virtual bool SupportsTripleClick { get { return true; } }

        protected abstract void CalculateAndSaveHitInfo(MouseEventArgs e);

        protected abstract AutoScroller CreateAutoScroller();

        protected abstract IOfficeScroller CreateOfficeScroller();

        protected abstract void HandleClickTimerTick();

        protected abstract void StartOfficeScroller(Point clientPoint);

        protected virtual void HandleMouseWheel(MouseEventArgs e) { if (state != null) state.OnMouseWheel(e); }

        public virtual void OnMouseDown(MouseEventArgs e)
        {
            CalculateAndSaveHitInfo(e);
            if (state != null) state.OnMouseDown(e);
        }

        public virtual void OnMouseMove(MouseEventArgs e)
        {
            CalculateAndSaveHitInfo(e);
            if (state != null) state.OnMouseMove(e);
        }

        public virtual void OnMouseUp(MouseEventArgs e)
        {
            CalculateAndSaveHitInfo(e);
            if (state != null) state.OnMouseUp(e);
        }

        public virtual void OnMouseWheel(MouseEventArgs e) { HandleMouseWheel(e); }
    }

    public abstract class MouseHandlerState
    {
        readonly MouseHandler mouseHandler;

        protected MouseHandlerState(MouseHandler mouseHandler) { this.mouseHandler = mouseHandler; }

        public MouseHandler MouseHandler { get { return mouseHandler; } }

        public virtual bool AutoScrollEnabled { get { return true; } }

        public virtual bool CanShowToolTip { get { return false; } }

        public virtual bool StopClickTimerOnStart { get { return true; } }

        public virtual void OnMouseDown(MouseEventArgs e) { }

        public virtual void OnMouseMove(MouseEventArgs e) { }

        public virtual void OnMouseUp(MouseEventArgs e) { }

        public virtual void OnMouseWheel(MouseEventArgs e) { }
    }

    /// <summary>Scrolls while a drag holds the mouse in one of its hot zones; the grid's has none.</summary>
    public abstract class AutoScroller
    {
        readonly MouseHandler mouseHandler;

        protected AutoScroller(MouseHandler mouseHandler)
        {
            this.mouseHandler = mouseHandler;
            PopulateHotZones();
        }

        public MouseHandler MouseHandler { get { return mouseHandler; } }

        protected abstract void PopulateHotZones();
    }
}
