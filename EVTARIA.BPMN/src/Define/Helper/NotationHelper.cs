using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Enum;

namespace EVTARIA.BPMN.Define.Helper
{
    /// <summary>
    /// One of the eight 5x5 resize handles around a selected diagram element. Dragging a handle
    /// hands the drag delta (old minus new, as the element's moves use it) to
    /// Element.ResponseSizeChanged, which knows from the handle which edges follow; the whole
    /// drag is one Resize step for undo. A handle with MoveDirection.None only shows the
    /// selection.
    /// </summary>
    public class NotationHelper
    {
        private const double SIZE = 5;

        private readonly Element _element;
        private readonly MoveDirection _direction;
        private bool _isMouseDown;
        private Point _oldPosition;
        private Point _beforeResizePoint;
        private bool _isPrimaryControl;

        public NotationHelper(Element element, Point position, MoveDirection direction)
        {
            _element = element;
            _direction = direction;
            var rect = new Rectangle
            {
                Width = SIZE,
                Height = SIZE,
                Stroke = new SolidColorBrush(Colors.Black),
                StrokeThickness = 1,
                Fill = new SolidColorBrush(Colors.White),
                Visibility = Visibility.Collapsed,
                Cursor = GetCursor(direction)
            };
            rect.SetValue(Canvas.ZIndexProperty, 1500);
            rect.MouseLeftButtonDown += Notation_MouseLeftButtonDown;
            rect.MouseMove += Notation_MouseMove;
            rect.MouseLeftButtonUp += Notation_MouseLeftButtonUp;
            Notation = rect;
            SetPosition(position);
        }

        /// <summary>
        /// The handle drawn on the element's canvas.
        /// </summary>
        public Rectangle Notation { get; private set; }

        /// <summary>
        /// The handles of the primary control (the one others are aligned and sized to) are
        /// filled black, those of the other selected controls white.
        /// </summary>
        public bool IsPrimaryControl
        {
            get { return _isPrimaryControl; }
            set
            {
                _isPrimaryControl = value;
                Notation.Fill = new SolidColorBrush(value ? Colors.Black : Colors.White);
            }
        }

        /// <summary>
        /// Places the handle's top-left corner; the handle joins the element's canvas the first
        /// time it is placed while the element is on one.
        /// </summary>
        public void SetPosition(Point p)
        {
            Notation.SetValue(Canvas.LeftProperty, p.X);
            Notation.SetValue(Canvas.TopProperty, p.Y);
            if (Notation.Parent == null && _element.Parent is Panel)
            {
                ((Panel)_element.Parent).Children.Add(Notation);
            }
        }

        private static Cursor GetCursor(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.MoveNS:
                    return Cursors.SizeNS;
                case MoveDirection.MoveWE:
                    return Cursors.SizeWE;
                case MoveDirection.MoveNESW:
                    return Cursors.SizeNESW;
                case MoveDirection.MoveNWSE:
                    return Cursors.SizeNWSE;
                case MoveDirection.MoveAny:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Arrow;
            }
        }

        private void Notation_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The press never reaches the canvas, so it does not start a select box.
            e.Handled = true;
            if (_direction == MoveDirection.None || _element.ControlParent == null)
            {
                return;
            }
            _isMouseDown = true;
            _oldPosition = e.GetPosition(_element.ControlParent);
            _beforeResizePoint = _oldPosition;
            Notation.CaptureMouse();
        }

        private void Notation_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                Point p = e.GetPosition(_element.ControlParent);
                _element.ResponseSizeChanged(new Point(_oldPosition.X - p.X, _oldPosition.Y - p.Y), this);
                _oldPosition = p;
            }
        }

        private void Notation_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            if (!_isMouseDown)
            {
                return;
            }
            _isMouseDown = false;
            Notation.ReleaseMouseCapture();
            Point p = e.GetPosition(_element.ControlParent);
            var changed = new Point(_beforeResizePoint.X - p.X, _beforeResizePoint.Y - p.Y);
            if (changed.X != 0 || changed.Y != 0)
            {
                RedoUndoHelper.Instance.AddUndo(new RedoUndo
                {
                    Container = _element.ControlParent,
                    OpertationType = OperationType.Resize,
                    ChangedPoint = changed,
                    Elements = RedoUndo.MakeToList(_element),
                    Notation = this
                });
            }
        }
    }
}
