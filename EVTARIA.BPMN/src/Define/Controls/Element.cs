/*
 * Base class for diagram elements on a Container canvas; it ties an FM_Elements entity to a
 * Button's position and size. The press, move and release handlers form one gesture. The press
 * records the start point, updates the selection and captures the mouse. Moves either drag the
 * whole selection or feed a line preview, depending on the container's OperationElement. The
 * release finishes the line, settles the selection, records a drag as an undo step, or detects a
 * double click that opens an inline text editor. Eight NotationHelper markers frame the element
 * while it is selected, carry the primary flag and are the reference for ResponseSizeChanged; Save
 * writes the current geometry and text back into an entity owned by an FM_Flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Define.Helper;
using EVTARIA.BPMN.Define.Interface;
using EVTARIA.BPMN.Define.Util;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace EVTARIA.BPMN.Define.Controls
{
    public abstract class Element : Button, IElement, IControl
    {
        /// <summary>
        /// Builds the element from a stored entity: type, canvas position and size come from the
        /// entity, with height raised to at least 20 and width to at least 30, so an entity of 12
        /// by 25 gives 20 by 30. The flow status is stored before CreateMarkRect because it decides
        /// whether the markers get a move direction.
        /// </summary>
        protected Element(FM_Elements fm_element, FlowStatus flowStatus)
: this()
        {
            FM_Element = fm_element;
            ActivityType = (ActivityType)fm_element.ElementType;
            SetValue(Canvas.LeftProperty, (double)fm_element.Left);
            SetValue(Canvas.TopProperty, (double)fm_element.Top);
            SetValue(HeightProperty, fm_element.Height > 20 ? (double)fm_element.Height : 20);
            SetValue(WidthProperty, fm_element.Width > 30 ? (double)fm_element.Width : 30);
            _flowStatus = flowStatus;
            CreateMarkRect();
        }

        public ActivityType ActivityType { get; set; }

        /// <summary>
        /// Left edge on the parent canvas; Y1 is the top edge, and X2/Y2 add width and height, so
        /// Left 100 with Width 120 gives X2 = 220.
        /// </summary>
        public double X1
        {
            get { return (double)GetValue(Canvas.LeftProperty); }
        }

        public double Y1
        {
            get { return (double)GetValue(Canvas.TopProperty); }
        }

        public double X2
        {
            get { return (double)GetValue(WidthProperty) + X1; }
        }

        public double Y2
        {
            get { return (double)GetValue(HeightProperty) + Y1; }
        }

        /// <summary>
        /// Hooks the three handlers of the press-drag-release gesture and seeds the click clock
        /// used for double-click detection with the construction time.
        /// </summary>
        public Element()
        {
            MouseLeftButtonDown += Activity_MouseLeftButtonDown;
            MouseLeftButtonUp += Activity_MouseLeftButtonUp;
            MouseMove += Activity_MouseMove;
            _firstClickTime = DateTime.Now;
            Effect = new DropShadowEffect();
        }

        /// <summary>
        /// Button's base handling marks the press as handled; resetting the flag afterwards keeps
        /// the press from being treated as consumed here.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            e.Handled = false;
        }

        /// <summary>
        /// As with the press, the release is left unhandled after the base call.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            e.Handled = false;
        }

        /// <summary>
        /// Template parts are looked up only for editable elements, so Border stays null otherwise;
        /// ResetBorderStroke then paints the initial blue outline when a border was found.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (CanEditContent)
            {
                _border = GetTemplateChild("ActivityRect") as Rectangle;
                _content = GetTemplateChild("ActivityContent") as TextBlock;
                ResetBorderStroke();
            }
        }

        /// <summary>
        /// 按住不放，并移动鼠标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Activity_MouseMove(object sender, MouseEventArgs e)
        {
            //新图
            if (ControlParent.MainPage.FlowStatus == FlowStatus.NewFlow &&
                _isMouseDown)
            {
                // Reached only for a new flow between press and release; under any other flow
                // status, moves are ignored.
                Point position = e.GetPosition(ControlParent);
                //在涂线状态
                if (ControlParent.OperationElement == OperationElement.Line)
                {
                    MovingDrawLine(position);
                    return;
                }
                //在普通状态
                if (ControlParent.OperationElement == OperationElement.None)
                {
                    _isMoving = true;
                    // The offset passed is previous minus current position, so moving from
                    // (100,50) to (110,55) passes (-10,-5). The whole selection moves, not just
                    // this element, and _oldPosition advances so each call sends only the step
                    // since the last one; _isMoving tells the release handler that this was a
                    // drag.
                    ControlParent.MoveElements(ControlParent.SelectedControls, new Point(_oldPosition.X - position.X, _oldPosition.Y - position.Y));
                    _oldPosition = position;
                }
            }
        }

        #region member

        /// <summary>
        /// _isMouseDown spans press to release, _isMoving is set by the first drag step,
        /// _isNotSelectedBeforeMouseDown marks a press that newly selected this element,
        /// _oldPosition is the last drag point and _beforeMovePoint the press point used for the
        /// undo offset.
        /// </summary>
        private bool _isMouseDown;
        private bool _isMoving;
        private bool _isNotSelectedBeforeMouseDown;
        private Point _oldPosition;
        private Point _beforeMovePoint;

        #endregion

        #region save

        /// <summary>
        /// 实体控件持久化
        /// </summary>
        /// 实体是每一个控件的自定义属性
        /// <returns></returns>
        public virtual Entity Save(FM_Flow flow)
        {
            // An attached entity is reused. The lookup matches the attached entity's ID inside the
            // flow and yields null when none is attached; in that case a new entity of this
            // element's type is created and added to the flow's collection.
            if (FM_Element == null)
            {
                FM_Element = GetElementByID(flow);
            }

            if (FM_Element == null)
            {
                FM_Element = NewElement(flow);
                flow.FM_Elements.Add(FM_Element);
            }

            // Geometry is converted from double to decimal; Content must be non-null, since its
            // text becomes the Name.
            FM_Element.Left = (decimal)X1;
            FM_Element.Top = (decimal)Y1;
            FM_Element.Width = (decimal)Width;
            FM_Element.Height = (decimal)Height;
            FM_Element.Name = Content.ToString();
            return FM_Element;
        }

        /// <summary>
        /// Only the type and owning flow are set here; Save fills in position, size and name right
        /// after.
        /// </summary>
        internal FM_Elements NewElement(FM_Flow flow)
        {
            return new FM_Elements
            {
                ElementType = (int)ActivityType,
                FM_Flow = flow
            };
        }
        #endregion
        /// <summary>
        /// 获取实体控件
        /// </summary>
        /// <returns></returns>
        private FM_Elements GetElementByID(FM_Flow flow)
        {
            // Linear search by ID; returns null when no entity is attached or no item in the flow
            // matches.
            if (FM_Element != null) foreach (FM_Elements item in flow.FM_Elements)
                {
                    if (item.ID == FM_Element.ID)
                    {
                        return item;
                    }
                }
            return null;
        }

        /// <summary>
        /// Hook called for each drag step in line mode; the base does nothing.
        /// </summary>
        protected virtual void MovingDrawLine(Point p) { }

        void Activity_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release is processed only in line or normal mode and only after this element saw
            // the matching press; a release without a press is marked handled but changes nothing.
            if (ControlParent.OperationElement == OperationElement.Line || ControlParent.OperationElement == OperationElement.None)
            {
                if (_isMouseDown)
                {
                    _isMouseDown = false;
                    var p = e.GetPosition(ControlParent);
                    //画线
                    if (ControlParent.OperationElement == OperationElement.Line)
                    {
                        CreateLine(p);
                    }
                    //普通状态
                    else if (ControlParent.OperationElement == OperationElement.None)
                    {
                        //如果是按ctrl，把开始按下时已选中的去掉
                        if (!_isMoving)
                        {
                            // A click without a drag. With Ctrl held, the element is deselected
                            // only if it was already selected before this press, so a Ctrl-press
                            // that just added it does not remove it again on release.
                            if (Keyboard.Modifiers == ModifierKeys.Control)
                            {
                                if (IsSelected && !_isNotSelectedBeforeMouseDown)
                                {
                                    //若主控件element被拆除选定，则选择集合中前一个控件成为主控件
                                    IsSelected = false;
                                    // The primary flag is read before removal, so a new primary is
                                    // picked only when the removed element held that role.
                                    var isPrimaryContorl = IsPrimaryControl;
                                    ControlParent.RemoveFromSelectedControl(this);
                                    if (isPrimaryContorl)
                                    {
                                        ControlParent.SetPrimaryControl();
                                    }
                                }
                            }
                            else
                            {
                                // A plain click makes this the only selected element and the
                                // primary one, even though the press kept an existing
                                // multi-selection so it could be dragged.
                                ControlParent.UnselectAllElement();
                                IsSelected = true;
                                ControlParent.AddSelectedControls(this);
                                ControlParent.PrimaryActivity = this;
                                IsPrimaryControl = true;
                            }
                        }
                        //记录多选控件一起移动
                        else
                        {
                            // A finished drag of the selection is recorded as one undo step.
                            RecordMoveOperation(p);
                        }
                        // Resets the Ctrl-toggle marker for the next press and releases the
                        // capture taken on press.
                        _isNotSelectedBeforeMouseDown = false;
                        ReleaseMouseCapture();
                        var newFirstClickTime = DateTime.Now;
                        // The release counts as a double click when it comes less than 0.6 s after
                        // the stored click time; otherwise its own time is stored. With a stored
                        // time of 0.0 s, a release at 0.4 s opens the editor, while a release at
                        // 0.8 s stores 0.8 s. This check also runs after drags.
                        if (newFirstClickTime.Subtract(_firstClickTime).TotalSeconds < 0.6)
                        {
                            ResponseDblClick();
                        }
                        else
                        {
                            _firstClickTime = newFirstClickTime;
                        }
                    }
                    // Cleared on every processed release, including in line mode.
                    _isMoving = false;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// The offset is press point minus release point, the same sign as the drag steps: pressing
        /// at (100,50) and releasing at (140,80) records (-40,-30). Only Element instances from the
        /// selection are stored, so other selected controls are not part of the undo entry.
        /// </summary>
        private void RecordMoveOperation(Point p)
        {
            var activitys = new List<UIElement>();
            var changedPoint = new Point(_beforeMovePoint.X - p.X, _beforeMovePoint.Y - p.Y);
            foreach (UIElement element in ControlParent.SelectedControls)
            {
                if (element is Element)
                {
                    activitys.Add(element);
                }
            }
            RedoUndoHelper.Instance.AddUndo(new RedoUndo()
            {
                Container = ControlParent,
                OpertationType = OperationType.Move,
                ChangedPoint = changedPoint,
                Elements = activitys
            });
        }

        /// <summary>
        /// 连线操作
        /// </summary>
        /// <param name="p">顶点</param>
        protected virtual void CreateLine(Point p)
        {
            // The base only hides the container's preview line; subclasses create the actual
            // connection.
            ControlParent.DrawingLine.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 响应双击
        /// </summary>
        protected virtual void ResponseDblClick()
        {
            // The default double-click action opens the inline editor, which does nothing unless
            // CanEditContent is set.
            EditContent();
        }

        /// <summary>
        /// 编辑活动实体控件内容
        /// <remarks>
        /// 只有当CanEditContent为true时才可使用
        /// </remarks>
        /// </summary>
        private void EditContent()
        {
            if (!CanEditContent) return;
            // The editor is a TextBox overlaid on the same parent panel and prefilled with the
            // current content.
            var tb = new TextBox
            {
                TextWrapping = TextWrapping.Wrap,
                Text = Content.ToString()
            };
            var parent = (Panel)Parent;
            // Losing focus and Enter both commit the text and remove the box; Escape removes it
            // and keeps the old content.
            tb.LostFocus += (sender, e) =>
            {
                Content = tb.Text;
                parent.Children.Remove((UIElement)sender);
            };
            tb.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    Content = tb.Text;
                    parent.Children.Remove((UIElement)sender);
                }
                else if (e.Key == Key.Escape)
                {
                    parent.Children.Remove((UIElement)sender);
                }
            };
            // The box is sized before it is inserted, and focus is set last, once the box is in
            // the tree.
            SizeAndPosEditBox(tb);
            parent.Children.Add(tb);
            tb.Focus();
        }

        /// <summary>
        /// 进入编辑态时编辑框的大小位置
        /// </summary>
        /// <param name="tb">编辑框</param>
        protected virtual void SizeAndPosEditBox(TextBox tb)
        {
            // Insets the box by 5 on every side: an element at (100,50) sized 120 by 60 gets a box
            // at (105,55) sized 110 by 50.
            tb.SetValue(Canvas.LeftProperty, X1 + 5D);
            tb.SetValue(Canvas.TopProperty, Y1 + 5D);
            tb.SetValue(WidthProperty, Width - 10D);
            tb.SetValue(HeightProperty, Height - 10D);
        }

        /// <summary>
        /// 获得某个坐标点上的控件
        /// </summary>
        /// <param name="position">坐标点</param>
        /// <returns>控件实例</returns>
        protected Element GetActivityControlByPosition(Point position, Type type)
        {
            // Children are scanned in collection order, and the first one whose type equals or
            // derives from the given type and whose bounds contain the point wins; null when none
            // does.
            foreach (UIElement ele in ControlParent.Children)
            {
                Type eleType = ele.GetType();
                if (eleType == type || eleType.IsSubclassOf(type))
                {
                    var activity = (Element)ele;
                    if (CrossUtil.IsPointInRectangle(position,
                        new Point(activity.X1, activity.Y1),
                        new Point(activity.X2, activity.Y2)))
                    {
                        return activity;
                    }
                }
            }
            return null;
        }

        #region member

        /// <summary>
        /// _firstClickTime holds the last release that did not complete a double click;
        /// _isPrimaryControl backs IsPrimaryControl.
        /// </summary>
        private DateTime _firstClickTime;
        private bool _isPrimaryControl;

        #endregion

        /// <summary>
        /// 按住落下时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Activity_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press counts only in line or normal mode, and a second press before release is
            // ignored. The drag origin and the undo origin both start at the press point.
            if (ControlParent.OperationElement == OperationElement.Line || ControlParent.OperationElement == OperationElement.None)
            {
                if (!_isMouseDown)
                {
                    _isMouseDown = true;
                    _isMoving = false;
                    _oldPosition = e.GetPosition(ControlParent);
                    _beforeMovePoint = _oldPosition;
					//在涂线状态
                    if (ControlParent.OperationElement == OperationElement.Line)
                    {
                        // In line mode the press starts a line preview through the overridable
                        // hook; the selection is not changed and no capture is taken.
                        DrawingLine(_oldPosition);
                    }
                    //在普通状态
                    else if (ControlParent.OperationElement == OperationElement.None)
                    {
                        //如果当前被选的控件集合中不包含el则当前被选集合中add这个控件
                        if (!IsSelected)
                        {
                            // Without Ctrl the previous selection is cleared; with Ctrl this
                            // element is added to it. Pressing an element that is already selected
                            // leaves the selection intact, so a multi-selection can be dragged
                            // together.
                            if (Keyboard.Modifiers != ModifierKeys.Control)
                            {
                                ControlParent.UnselectAllElement(null);
                            }
                            IsSelected = true;
                            ControlParent.AddSelectedControls(this);

                            // Only one primary at a time: the previous primary is demoted before
                            // this element takes the role.
                            if (ControlParent.PrimaryActivity != null)
                            {
                                ControlParent.PrimaryActivity.IsPrimaryControl = false;
                            }
                            IsPrimaryControl = true;
                            ControlParent.PrimaryActivity = this;
                            _isNotSelectedBeforeMouseDown = true;
                        }
                        // Capture keeps moves and the release coming to this element when the
                        // pointer leaves its bounds during a drag.
                        CaptureMouse();
                    }
                }
                e.Handled = true;
            }
        }

        protected virtual void DrawingLine(Point p) { }

        /// <summary>
        /// Visuals are refreshed only when the value actually changes, so assigning the same value
        /// again does not redraw the markers or the outline.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    SelectActivity();
                }
            }
        }

        protected Rectangle Border
        {
            get { return _border; }
        }

        #region member

        private bool _isSelected;

        #endregion

        #region member
        /// <summary>
        /// Corner and edge-midpoint markers: _leftMidRect is the top midpoint, _midLeftRect the
        /// left midpoint, _midBottomRect the bottom midpoint and _midRightRect the right midpoint.
        /// </summary>
        private NotationHelper _leftTopRect;
        private NotationHelper _leftMidRect;
        private NotationHelper _rightTopRect;
        private NotationHelper _midLeftRect;

        private NotationHelper _leftBottomRect;
        private NotationHelper _midBottomRect;
        private NotationHelper _rightBottomRect;
        private NotationHelper _midRightRect;
        private Rectangle _border;
        private TextBlock _content;
        #endregion

        /// <summary>
        /// Selection shows the markers and paints the outline purple; deselection hides them and
        /// restores the outline through the overridable ResetBorderStroke.
        /// </summary>
        private void SelectActivity()
        {
            if (IsSelected)
            {
                ShowRect();
            }
            else
            {
                HideRect();
            }
        }

        private void HideRect()
        {
            ShowHideRects(false);
            ResetBorderStroke();
        }

        protected virtual void ResetBorderStroke()
        {
            if (_border != null)
                _border.Stroke = new SolidColorBrush(Colors.Blue);
        }

        /// <summary>
        /// Returns the first Element child whose attached entity has the given ID, skipping
        /// children without an entity; null if none matches.
        /// </summary>
        internal static Element GetElementByID(Container container, int id)
        {
            for (int i = 0; i < container.Children.Count; i++)
            {
                if (container.Children[i] is Element)
                {
                    FM_Elements element = ((Element)container.Children[i]).FM_Element;
                    if (element != null && element.ID == id)
                    {
                        return (Element)container.Children[i];
                    }
                }
            }
            return null;
        }

        #region member

        private FlowStatus _flowStatus;
        #endregion

        /// <summary>
        /// Every marker must already exist. Positions are refreshed only when showing, so hidden
        /// markers do not follow the element until shown again.
        /// </summary>
        private void ShowHideRects(bool isShow)
        {
            _leftTopRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
            _leftMidRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
            _rightTopRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
            _midLeftRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;

            _leftBottomRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
            _midBottomRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
            _rightBottomRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
            _midRightRect.Notation.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
            if (isShow)
            {
                MoveNotations();
            }
        }

        /// <summary>
        /// Each marker is placed 2.5 units up and left of its anchor: for an element at (100,50)
        /// sized 120 by 60, the top-left marker goes to (97.5,47.5) and the bottom-right one to
        /// (217.5,107.5).
        /// </summary>
        public void MoveNotations()
        {
            var x = (double)GetValue(Canvas.LeftProperty);
            var y = (double)GetValue(Canvas.TopProperty);
            var height = (double)GetValue(HeightProperty);
            var width = (double)GetValue(WidthProperty);
            _leftTopRect.SetPosition(new Point(x - 2.5f, y - 2.5f));
            _leftMidRect.SetPosition(new Point(x + width / 2 - 2.5f, y - 2.5f));
            _rightTopRect.SetPosition(new Point(x + width - 2.5f, y - 2.5f));
            _midLeftRect.SetPosition(new Point(x - 2.5f, y + height / 2 - 2.5f));
            _leftBottomRect.SetPosition(new Point(x - 2.5f, y + height - 2.5f));
            _midBottomRect.SetPosition(new Point(x + width / 2 - 2.5f, y + height - 2.5f));
            _rightBottomRect.SetPosition(new Point(x + width - 2.5f, y + height - 2.5f));
            _midRightRect.SetPosition(new Point(x + width - 2.5f, y + height / 2 - 2.5f));
        }

        private void ShowRect()
        {
            // Markers are created on demand, so an element built with the parameterless
            // constructor still has markers when first selected.
            CreateMarkRect();
            ShowHideRects(true);
            if (_border != null)
                _border.Stroke = new SolidColorBrush(Colors.Purple);
        }

        /// <summary>
        /// Creates only the markers that do not exist yet, so repeated calls keep the existing ones
        /// and do not move them. In runtime status, and for And and Or activities, every marker
        /// gets MoveDirection.None; otherwise each gets the direction passed below.
        /// </summary>
        private void CreateMarkRect()
        {
            var x = (double)GetValue(Canvas.LeftProperty);
            var y = (double)GetValue(Canvas.TopProperty);
            var height = (double)GetValue(HeightProperty);
            var width = (double)GetValue(WidthProperty);
            var controlType = _flowStatus == FlowStatus.Runtime ||
                              ActivityType == ActivityType.AndActivity ||
                              ActivityType == ActivityType.OrActivity;
            if (_leftTopRect == null)
            {
                _leftTopRect = new NotationHelper(this,
                    new Point(x - 2.5f, y - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.TopLeft);
            }
            if (_leftMidRect == null)
            {
                _leftMidRect = new NotationHelper(this,
    new Point(x + width / 2 - 2.5f, y - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.Top);
            }
            if (_rightTopRect == null)
            {
                _rightTopRect = new NotationHelper(this,
    new Point(x + width - 2.5f, y - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.TopRight);
            }
            if (_midLeftRect == null)
            {
                _midLeftRect = new NotationHelper(this,
    new Point(x - 2.5f, y + height / 2 - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.Left);
            }
            if (_leftBottomRect == null)
            {
                _leftBottomRect = new NotationHelper(this,
    new Point(x - 2.5f, y + height - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.TopRight);
            }
            if (_midBottomRect == null)
            {
                _midBottomRect = new NotationHelper(this,
    new Point(x + width / 2 - 2.5f, y + height - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.Top);
            }
            if (_rightBottomRect == null)
            {
                _rightBottomRect = new NotationHelper(this,
    new Point(x + width - 2.5f, y + height - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.TopLeft);
            }
            if (_midRightRect == null)
            {
                _midRightRect = new NotationHelper(this,
    new Point(x + width - 2.5f, y + height / 2 - 2.5f),
                    controlType ? MoveDirection.None : MoveDirection.Left);
            }
        }

        public Container ControlParent
        {
            get
            {
                // The parent is cast directly, so this is null when the element has no parent and
                // throws when the parent is not a Container.
                return (Container)Parent;
            }
        }

        /// <summary>
        /// newPoint is a displacement tied to the given marker. Left and top markers move the
        /// origin by minus the displacement and grow the size by it; right and bottom markers
        /// shrink the size by it. For the top-left marker with (5,3), an element at (100,50) sized
        /// 120 by 60 becomes (95,47) sized 125 by 63. Any marker not matched earlier is treated as
        /// bottom-right.
        /// </summary>
        public virtual void ResponseSizeChanged(Point newPoint, NotationHelper helper)
        {
            var x = (double)GetValue(Canvas.LeftProperty);
            var y = (double)GetValue(Canvas.TopProperty);
            var height = (double)GetValue(HeightProperty);
            var width = (double)GetValue(WidthProperty);
            if (helper == _leftTopRect) {
                x -= newPoint.X;
                y -= newPoint.Y;
                width += newPoint.X;
                height += newPoint.Y;
            } else if (helper == _midLeftRect) {
                x -= newPoint.X;
                width += newPoint.X;
            } else if (helper == _leftMidRect) {
                y -= newPoint.Y;
                height += newPoint.Y;
            } else if (helper == _rightTopRect) {
                y -= newPoint.Y;
                width -= newPoint.X;
                height += newPoint.Y;
            } else if (helper == _midRightRect) {
                width -= newPoint.X;
            } else if (helper == _leftBottomRect) {
                x -= newPoint.X;
                width += newPoint.X;
                height -= newPoint.Y;
            } else if (helper == _midBottomRect) {
                height -= newPoint.Y;
            } else {
                width -= newPoint.X;
                height -= newPoint.Y;
            }
            // A width or height of zero or below is set to 1 before the new bounds are applied and
            // the markers are repositioned.
            if (width <= 0) width = 1;
            if (height <= 0) height = 1;
            SetValue(Canvas.LeftProperty, x);
            SetValue(Canvas.TopProperty, y);
            SetValue(WidthProperty, width);
            SetValue(HeightProperty, height); 
            MoveNotations();
        }

        /// <summary>
        /// The base returns null; element types that support copying override this and can use
        /// CloneProperty.
        /// </summary>
        public virtual UIElement Clone(Container parent)
        {
            return null;
        }

        protected void CloneProperty(Container parent, Element element)
        {
            // The copy is offset 10 units right and down, keeps this element's size, is added to
            // the parent and joins the selection.
            element.SetValue(Canvas.LeftProperty, X1 + 10);
            element.SetValue(Canvas.TopProperty, Y1 + 10);
            element.SetValue(WidthProperty, Width);
            element.SetValue(HeightProperty, Height);
            parent.Children.Add(element);
            element.IsSelected = true;
            parent.AddSelectedControls(element);
        }

        /// <summary>
        /// 显示notation
        /// </summary>
        public void Show()
        {
            // The marker visuals go onto the same canvas as the element, so the element must
            // already be a child of a Container; selecting afterwards makes them visible.
            ControlParent.Children.Add(_leftTopRect.Notation);
            ControlParent.Children.Add(_leftMidRect.Notation);
            ControlParent.Children.Add(_leftBottomRect.Notation);
            ControlParent.Children.Add(_midLeftRect.Notation);
            ControlParent.Children.Add(_midBottomRect.Notation);
            ControlParent.Children.Add(_midRightRect.Notation);
            ControlParent.Children.Add(_rightTopRect.Notation);
            ControlParent.Children.Add(_rightBottomRect.Notation);
            IsSelected = true;

            ControlParent.AddSelectedControls(this);
        }

        /// <summary>
        /// 删除Activity
        /// </summary>
        public virtual void Delete()
        {
            // Deselecting first hides the markers; then the markers and the element itself are
            // removed from the canvas.
            IsSelected = false;
            ControlParent.Children.Remove(_leftTopRect.Notation);
            ControlParent.Children.Remove(_leftMidRect.Notation);
            ControlParent.Children.Remove(_leftBottomRect.Notation);
            ControlParent.Children.Remove(_midLeftRect.Notation);
            ControlParent.Children.Remove(_midBottomRect.Notation);
            ControlParent.Children.Remove(_midRightRect.Notation);
            ControlParent.Children.Remove(_rightTopRect.Notation);
            ControlParent.Children.Remove(_rightBottomRect.Notation);
            ControlParent.Children.Remove(this);
        }
        
        public bool IsPrimaryControl
        {
            get { return _isPrimaryControl; }
            set
            {
                // The flag is copied to every marker, so all eight must exist before this is set.
                _isPrimaryControl = value;
                _leftTopRect.IsPrimaryControl = value;
                _leftMidRect.IsPrimaryControl = value;
                _rightTopRect.IsPrimaryControl = value;
                _midLeftRect.IsPrimaryControl = value;
                _leftBottomRect.IsPrimaryControl = value;
                _midBottomRect.IsPrimaryControl = value;
                _rightBottomRect.IsPrimaryControl = value;
                _midRightRect.IsPrimaryControl = value;
            }
        }
        /// <summary>
        /// Entity backing this element; null until it is passed to the entity constructor,
        /// assigned, or created by Save.
        /// </summary>
        public FM_Elements FM_Element { get; set; }

        /// <summary>
        /// Set by subclasses that allow inline text editing; it also decides whether template parts
        /// are looked up.
        /// </summary>
        protected bool CanEditContent;
    }
}
