/*
 * A Silverlight canvas that serves as the flow-design work area: it holds activities, pools,
 * comments, group boxes and connecting lines as children, and turns mouse and keyboard input into
 * operations on them. In cursor mode a left press starts a rubber-band rectangle, a drag resizes
 * it, and the release either selects what the rectangle touches or hit-tests a line; in the other
 * modes a release places a new element at the pointer. Selection state lives in SelectedControls
 * and PrimaryActivity, is mirrored in each control's IsSelected and IsPrimaryControl flags, and
 * drives toolbar enabling through MainPage. Operations that create, delete, paste, align or resize
 * record a RedoUndo entry with the affected elements and, where positions change, the offsets
 * applied. Moves are expressed as an offset subtracted from each element's position, after which
 * every line child is asked to follow.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Define.Helper;
using EVTARIA.BPMN.Define.Util;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Define.Interface;
using System;
using System.Windows.Browser;

namespace EVTARIA.BPMN.Define.Controls
{
    /// <summary>
    /// 工作区域
    /// </summary>
    public class Container : Canvas
    {
        #region 属性

        /// <summary>
        /// Backing field for DrawingLine; once created, the line stays in Children and the same
        /// instance is returned on every later access.
        /// </summary>
        private Line _drawingLine;

        /// <summary>
        /// Holds the Element objects themselves, not copies; Copy and cut fill it, and Paste clones
        /// each entry through IElement.Clone(this).
        /// </summary>
        private List<UIElement> _clipbordControls = new List<UIElement>();

        /// <summary>
        /// True only between a cursor-mode left press and its release; it stops a second press from
        /// resetting the anchor and gates rectangle resizing in MouseMove.
        /// </summary>
        private bool _isMouseDown;

        /// <summary>
        /// Anchor of the rubber-band rectangle in this container's coordinates, taken at the left
        /// press.
        /// </summary>
        private Point _oldPosition;

        private Rectangle _rect;

        /// <summary>
        /// Position, counted over Element children only, of the last search hit; -1 makes the next
        /// Search start from the first element.
        /// </summary>
        private int _searchIndex = -1;

        /// <summary>
        /// Index into SCALES for the current zoom; 6 selects the entry 1, so the canvas starts
        /// unscaled.
        /// </summary>
        private int _scaleIndex = 6;

        /// <summary>
        /// Zoom steps in ascending order; Zoom moves one entry at a time and stops at either end
        /// instead of wrapping.
        /// </summary>
        private List<double> SCALES = new List<double>
        {
            0.1,
            0.2,
            0.4,
            0.5,
            0.6,
            0.8,
            1,
            1.2,
            1.4,
            1.6,
            1.8,
            2,
            3,
            4,
            5
        };

        public Container()
        {
            // The handlers are attached to the container itself, so clicks on empty canvas reach
            // them, along with any bubbled from child controls that do not mark the event handled.
            MouseLeftButtonDown += Container_MouseLeftButtonDown;
            MouseLeftButtonUp += Container_MouseLeftButtonUp;
            MouseMove += Container_MouseMove;
            KeyDown += Container_KeyDown;
            // Starting with an empty list lets every selection method iterate SelectedControls
            // without a null check.
            SelectedControls = new List<UIElement>();
        }

        /// <summary>
        /// 所在的设计页面
        /// </summary>
        public FlowDesign MainPage { get; set; }

        /// <summary>
        /// 数据上下文
        /// </summary>
        public EntityContext ObjContext { get; set; }

        /// <summary>
        /// 主控件
        /// </summary>
        public Element PrimaryActivity { get; set; }

        /// <summary>
        /// 框选区
        /// </summary>
        public Rectangle Rect
        {
            get
            {
                // The selection rectangle is created on first use, given a dashed black stroke (5
                // on, 3 off) and added to Children, where Clear leaves it because it is neither an
                // IControl nor a TextBlock.
                if (_rect == null)
                {
                    _rect = new Rectangle();
                    _rect.Stroke = new SolidColorBrush(Colors.Black);
                    _rect.StrokeDashArray = new DoubleCollection();
                    _rect.StrokeDashArray.Add(5);
                    _rect.StrokeDashArray.Add(3);
                    _rect.StrokeThickness = 1;
                    SetValue(ZIndexProperty, 2000);
                    Children.Add(_rect);
                }
                return _rect;
            }
        }

        /// <summary>
        /// 正在绘制的连接线
        /// </summary>
        public Line DrawingLine
        {
            get
            {
                // Created lazily like Rect: a purple, 2-pixel dashed line with ZIndex 1000, added
                // to Children once and reused afterwards.
                if (_drawingLine == null)
                {
                    _drawingLine = new Line();
                    _drawingLine.SetValue(ZIndexProperty, 1000);
                    _drawingLine.Stroke = new SolidColorBrush(Colors.Purple);
                    _drawingLine.StrokeThickness = 2;
                    _drawingLine.StrokeDashArray = new DoubleCollection();
                    _drawingLine.StrokeDashArray.Add(5);
                    _drawingLine.StrokeDashArray.Add(3);
                    _drawingLine.StrokeDashCap = PenLineCap.Flat;
                    Children.Add(_drawingLine);
                }
                return _drawingLine;
            }
        }

        /// <summary>
        /// 当前正在操作什么控件
        /// </summary>
        public OperationElement OperationElement { get; set; }

        /// <summary>
        /// 选中的控件
        /// </summary>
        public List<UIElement> SelectedControls { get; set; }

        #endregion

        /// <summary>
        /// 清空工作区
        /// </summary>
        public void Clear()
        {
            // Selection is cleared first so that no removed control remains in SelectedControls or
            // keeps the primary flag.
            UnselectAllElement();
            // The loop runs backwards because RemoveAt shifts every later index down by one; a
            // forward loop would skip the child that follows each removal.
            for (int i = Children.Count - 1; i >= 0; i--)
            {
                // Only diagram controls and text blocks are removed; helper shapes such as the
                // rubber-band rectangle and the drawing line stay on the canvas.
                if (Children[i] is IControl || Children[i] is TextBlock)
                {
                    Children.RemoveAt(i);
                }
            }
        }

        #region 鼠标，键盘事件

        /// <summary>
        /// 单击键盘上面的Delete键时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Container_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl shortcuts compare the modifiers with ==, so they fire only for exactly Ctrl (or
            // exactly Ctrl+Shift); Ctrl+Shift+A, for example, does not select all. Delete needs no
            // modifier, and Z uses a bitwise test so extra modifiers are tolerated.
            switch (e.Key)
            {
                case Key.Delete:
                    // Passing false marks this as a plain delete, so the clipboard keeps its
                    // current contents.
                    DeleteSelectedControls(false);
                    break;
                case Key.A:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        SelectAllControls();
                    }
                    break;
                case Key.X:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        Cut();
                    }
                    break;
                case Key.C:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        Copy();
                    }
                    break;
                case Key.V:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        Paste();
                    }
                    break;
                case Key.L:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        LeftAlign();
                    }
                    break;
                case Key.R:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        RightAlign();
                    }
                    break;
                case Key.Y:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        TopAlign();
                    }
                    break;
                case Key.B:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        BottomAlign();
                    }
                    break;
                case Key.M:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        SpaceEqual(true);
                    }
                    break;
                case Key.N:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        SpaceEqual(false);
                    }
                    break;
                case Key.E:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        // Zoom is routed through the design page rather than calling this
                        // container's Zoom directly.
                        MainPage.Zoom(true);
                    }
                    break;
                case Key.O:
                    if (Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        MainPage.Zoom(false);
                    }
                    break;
                case Key.Z:
                    // Ctrl+Shift+Z redoes and Ctrl+Z undoes; the Shift test is nested inside the
                    // Ctrl test, so Shift alone does nothing.
                    if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                        {
                            RedoUndoHelper.Instance.Redo();
                        }
                        else
                        {
                            RedoUndoHelper.Instance.Undo();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 点击鼠标左键时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Container_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Rubber-band selection starts only in cursor mode; in the other modes the press is
            // ignored and the release does the work.
            if (OperationElement == OperationElement.Curosr)
            {
                if (!_isMouseDown)
                {
                    _isMouseDown = true;

                    _oldPosition = e.GetPosition(this);
                    // The rectangle starts with zero size at the press point and is shown;
                    // MouseMove grows it from this anchor.
                    Rect.SetValue(LeftProperty, _oldPosition.X);
                    Rect.SetValue(TopProperty, _oldPosition.Y);
                    Rect.SetValue(WidthProperty, (double) 0);
                    Rect.SetValue(HeightProperty, (double) 0);
                    Rect.Visibility = Visibility.Visible;

                    // Capturing the mouse keeps MouseMove and MouseLeftButtonUp arriving here even
                    // if the pointer leaves the canvas during the drag.
                    CaptureMouse();
                }
            }
        }

        /// <summary>
        /// 鼠标移动的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Container_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                if (OperationElement == OperationElement.Curosr)
                {
                    // Left/Top take the smaller coordinate and Width/Height the absolute
                    // difference, so dragging in any direction yields a valid rectangle; anchor
                    // (100,80) with pointer (60,120) gives Left 60, Top 80, Width 40, Height 40.
                    Point p = e.GetPosition(this);
                    Rect.SetValue(LeftProperty, Math.Min(p.X, _oldPosition.X));
                    Rect.SetValue(TopProperty, Math.Min(p.Y, _oldPosition.Y));
                    Rect.SetValue(WidthProperty, Math.Abs(p.X - _oldPosition.X));
                    Rect.SetValue(HeightProperty, Math.Abs(p.Y - _oldPosition.Y));
                }
            }
        }

        /// <summary>
        /// 释放鼠标左键时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Container_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(this);

            switch (OperationElement)
            {
                case OperationElement.Curosr:
                    // In cursor mode the current selection is dropped on every release, before
                    // deciding between rubber-band selection and line hit-testing.
                    UnselectAllElement();
                    if (_isMouseDown)
                    {
                        _isMouseDown = false;
                        ReleaseMouseCapture();
                        // A width above one pixel counts as a drag; anything narrower, including a
                        // purely vertical drag, is handled as a click that hit-tests lines.
                        if ((double) Rect.GetValue(WidthProperty) > 1)
                        {
                            Rect.Visibility = Visibility.Collapsed;
                            // The selection area is rebuilt from the anchor and the release point
                            // rather than read back from the rectangle's properties.
                            SelectControl(new Rect(Math.Min(_oldPosition.X, p.X), Math.Min(_oldPosition.Y, p.Y),
                                Math.Abs(_oldPosition.X - p.X), Math.Abs(_oldPosition.Y - p.Y)));
                        }
                        else
                        {
                            SelectLine(e);
                        }
                    }
                    break;
                case OperationElement.Pool:
                    CreatePool(p);
                    break;
                case OperationElement.Comment:
                    CreateComment(p);
                    break;
                case OperationElement.GroupBox:
                    CreateGrouBox(p);
                    break;
                // Releasing in line mode creates nothing here; lines come from CreateSolidLine and
                // CreateDashLine, which take their end activities from the caller.
                case OperationElement.Line:
                    break;
                case OperationElement.SubFlow:
                case OperationElement.Mail:
                // SubFlow, Mail and any mode without its own case fall through to CreateActivity,
                // which maps the mode to an ActivityType and title.
                default:
                    CreateActivity(p);
                    break;
            }


        }

        #endregion

        #region 创建控件和连接线

        /// <summary>
        /// 创建分组框
        /// </summary>
        /// <param name="p"></param>
        private void CreateGrouBox(Point p)
        {
            // Same pattern as the other creators: clear the selection, add the new control at p,
            // select it, then record a Create undo entry. Unlike a pool or comment, the group box
            // is not made the primary control.
            UnselectAllElement();

            GroupBox groupBox = new GroupBox(p);
            Children.Add(groupBox);
            groupBox.IsSelected = true;
            AddSelectedControls(groupBox);

            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                OpertationType = OperationType.Create,
                Container = this,
                Elements = RedoUndo.MakeToList(groupBox)
            });
        }

        /// <summary>
        /// 创建注释
        /// </summary>
        /// <param name="p">注释左上角的坐标</param>
        private void CreateComment(Point p)
        {
            UnselectAllElement();

            Comment comment = new Comment(p, MainResource.Container_1);
            Children.Add(comment);
            comment.IsSelected = true;
            AddSelectedControls(comment);
            // The new comment becomes the primary control, so align and same-size operations that
            // follow use it as the reference.
            PrimaryActivity = comment;
            comment.IsPrimaryControl = true;

            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                OpertationType = OperationType.Create,
                Container = this,
                Elements = RedoUndo.MakeToList(comment)
            });
        }

        /// <summary>
        /// 创建泳道
        /// </summary>
        /// <param name="p"></param>
        private void CreatePool(Point p)
        {
            UnselectAllElement();

            Pool pool = new Pool(MainResource.Container_2, p);
            Children.Add(pool);
            pool.IsSelected = true;
            AddSelectedControls(pool);
            PrimaryActivity = pool;
            pool.IsPrimaryControl = true;

            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                OpertationType = OperationType.Create,
                Container = this,
                Elements = RedoUndo.MakeToList(pool)
            });

        }

        /// <summary>
        /// 在工作区画框选区，选中所有相关控件
        /// </summary>
        /// <param name="rect"></param>
        private void SelectControl(Rect rect)
        {
            // The first intersecting Element in Children order becomes the primary control; any
            // later hits have their primary flag cleared, so only one element carries it.
            bool isSetPrimaryControl = false;
            for (int i = 0; i < Children.Count; i++)
            {
                UIElement element = Children[i];
                if (element is Element)
                {
                    Element activity = (Element) element;
                    // An element's bounds come from its X1..X2 and Y1..Y2 extents and are tested
                    // against the drag area with CrossUtil.IsRectCrossRect.
                    Rect a = new Rect(activity.X1, activity.Y1, activity.X2 - activity.X1, activity.Y2 - activity.Y1);
                    if (CrossUtil.IsRectCrossRect(rect, a))
                    {
                        activity.IsSelected = true;
                        if (!isSetPrimaryControl)
                        {
                            activity.IsPrimaryControl = true;
                            PrimaryActivity = activity;
                            isSetPrimaryControl = true;
                        }
                        else
                        {
                            activity.IsPrimaryControl = false;
                        }
                        AddSelectedControls(activity);
                    }
                }
                else if (element is LineBase)
                {
                    LineBase line = (LineBase) element;
                    // Lines test themselves, given the drag area's top-left and bottom-right
                    // corners.
                    if (line.IsCrossWithRect(new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Bottom)))
                    {
                        line.IsSelected = true;
                        AddSelectedControls(line);
                    }
                }

            }
        }

        /// <summary>
        /// 获取选中的控件边界上的控件
        /// </summary>
        /// <returns></returns>
        private List<Element> GetBoundaryElements()
        {
            // Only Element entries are considered; lines in the selection are ignored.
            List<Element> list = new List<Element>();
            foreach (UIElement uie in SelectedControls)
            {
                if (uie is Element)
                {
                    list.Add((Element) uie);
                }
            }
            List<Element> result = new List<Element>();
            if (list.Count > 0)
            {
                // After each of two sorts the first and last items are taken, giving four entries
                // that IsInCanvasScope reads as leftmost, rightmost, topmost and bottommost. With
                // an empty selection the list stays empty, and with a single element that element
                // fills all four slots.
                list.Sort(new ElementComparer(true));
                result.Add(list[0]);
                result.Add(list[list.Count - 1]);
                list.Sort(new ElementComparer(false));
                result.Add(list[0]);
                result.Add(list[list.Count - 1]);
            }
            return result;
        }

        /// <summary>
        /// 移动和当前控件两端相连的线
        /// </summary>
        public void MoveLines(ActivityBase movedActivity, Point p)
        {
            // Every line child is given the moved activity and the same offset; MoveLine receives
            // the activity, so lines that do not connect to it are left for that method to handle.
            foreach (UIElement element in Children)
            {
                if (element is LineBase)
                {
                    ((LineBase) element).MoveLine(movedActivity, true, p);
                }
            }
        }

        /// <summary>
        /// 移动选中控件
        /// </summary>
        public void MoveElements(List<UIElement> controls, Point p)
        {
            // The bounds check reads SelectedControls, not the controls argument, and a failing
            // check cancels the whole move; nothing is clamped or partly moved.
            if (IsInCanvasScope(p))
            {
                foreach (UIElement control in controls)
                {
                    if (control is Element)
                    {
                        Element element = (Element)control;
                        // The offset is subtracted, so p is old position minus new position: p =
                        // (10,-5) moves the element 10 left and 5 down. Lines in controls are not
                        // moved directly; they follow through MoveLines.
                        element.SetValue(Canvas.LeftProperty, element.X1 - p.X);
                        element.SetValue(Canvas.TopProperty, element.Y1 - p.Y);
                        element.MoveNotations();
                        if (element is ActivityBase)
                        {
                            MoveLines((ActivityBase)element, p);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断移动后的位置是否超出白布的范围
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool IsInCanvasScope(Point p)
        {
            List<Element> elements = GetBoundaryElements();
            if (elements.Count == 4)
            {
                // The bounds are exclusive: every edge must stay strictly inside 0..3000
                // horizontally and 0..1200 vertically. Example: leftmost X1 20 and p.X 25 give -5,
                // which is not greater than 0, so the move is refused.
                return elements[0].X1 - p.X > 0 && elements[1].X2 - p.X < 3000 && elements[2].Y1 - p.Y > 0 &&
                       elements[3].Y2 - p.Y < 1200;
            }
            // When nothing in the selection is an Element, no bound applies and moves are allowed.
            return true;
        }

        /// <summary>
        /// 重新设置主控件
        /// </summary>
        public void SetPrimaryControl()
        {
            // The first Element in selection order becomes primary. The flag on any previous
            // primary is not touched here, and PrimaryActivity becomes null when no Element is
            // selected.
            foreach (UIElement uie in SelectedControls)
            {
                if (uie is Element)
                {
                    PrimaryActivity = (Element) uie;
                    PrimaryActivity.IsPrimaryControl = true;
                    return;
                }
            }
            PrimaryActivity = null;
        }

        /// <summary>
        /// 从全局的控件列表里移除元素
        /// </summary>
        /// <param name="element"></param>
        public void RemoveFromSelectedControl(UIElement element)
        {
            // Elements not in the list are ignored. Removal does not change the element's
            // IsSelected flag; callers must clear that themselves if needed.
            if (SelectedControls.IndexOf(element) > -1)
            {
                SelectedControls.Remove(element);
                if (PrimaryActivity == element)
                {
                    // If the removed element was the primary control, the primary slot is emptied
                    // instead of being handed to another selected element.
                    PrimaryActivity.IsPrimaryControl = false;
                    PrimaryActivity = null;
                }
                EnableToolbar();
            }
        }

        /// <summary>
        /// 根据选择元素的数量和类型来设置工具栏等按钮是否可用
        /// </summary>
        internal void EnableToolbar()
        {
            // Multi-select tools need at least two selected Elements and single-select tools need
            // at least one; lines do not count toward either threshold.
            MainPage.EnableMultSelectToolbars(HasActivitiesSelected(2));
            MainPage.EnableSingleSelectToolbars(HasActivitiesSelected(1));
            EnableLinePropertyButton();
        }

        /// <summary>
        /// 把工作区的控件加到控件列表里
        /// </summary>
        /// <param name="element"></param>
        public void AddSelectedControls(UIElement element)
        {
            // Duplicates are ignored, and the toolbars are refreshed only when something is
            // actually added. This method does not set IsSelected; each caller does that itself.
            if (SelectedControls.IndexOf(element) == -1)
            {
                SelectedControls.Add(element);
                MainPage.EnableMultSelectToolbars(HasActivitiesSelected(2));
                MainPage.EnableSingleSelectToolbars(HasActivitiesSelected(1));
                EnableLinePropertyButton();
            }
        }

        /// <summary>
        /// 设置执行路线菜单是否可用
        /// </summary>
        private void EnableLinePropertyButton()
        {
            // Counting stops at two because the only question is whether exactly one solid line is
            // selected, so a byte cannot overflow here.
            byte lineCount = 0;
            foreach (UIElement uie in SelectedControls)
            {
                if (uie is SolidLine)
                {
                    lineCount++;
                    if (lineCount > 1)
                    {
                        break;
                    }
                }
            }
            MainPage.EnableToolbar("LineProperty", lineCount == 1); //菜单
            // Any selected solid line enables Delete, but nothing here disables it when no line is
            // selected.
            if (lineCount >= 1)
            {
                MainPage.EnableToolbar("Delete", true);
            }
        }

        /// <summary>
        /// 活动面板上是否有指定类型的控件被选中
        /// </summary>
        /// <param name="count">控件的数量</param>
        /// <returns>指定类型的控件被选择超过指定的数量</returns>
        private bool HasActivitiesSelected(int count)
        {
            return HasControlsSelected(count, typeof (Element));
        }

        /// <summary>
        /// 活动面板上是否有指定类型的控件被选中
        /// </summary>
        /// <param name="count">控件的数量</param>
        /// <param name="type">控件的类型</param>
        /// <returns>指定类型的控件被选择超过指定的数量</returns>
        private bool HasControlsSelected(int count, Type type)
        {
            // Returns as soon as the threshold is reached. IsInstanceOfType also matches
            // subclasses, so every control derived from Element counts toward
            // HasActivitiesSelected.
            int controlCount = 0;
            foreach (UIElement uie in SelectedControls)
            {
                if (type.IsInstanceOfType(uie))
                {
                    controlCount++;
                    if (controlCount >= count)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 选中所有控件
        /// </summary>
        private void SelectAllControls()
        {
            // The list is emptied without resetting the old controls' flags, which is harmless
            // here because every IControl child is marked selected again below.
            SelectedControls.Clear();
            bool isSetMainControl = false;
            for (int i = 0; i < Children.Count; i++)
            {
                UIElement uie = Children[i];
                if (uie is IControl)
                {
                    // Only an Activity can become primary here, whereas rubber-band selection
                    // accepts any Element; with no Activity on the canvas, PrimaryActivity keeps
                    // its previous value.
                    if (uie is Activity)
                    {
                        if (!isSetMainControl)
                        {
                            isSetMainControl = true;
                            ((Activity) uie).IsPrimaryControl = true;
                            PrimaryActivity = (Activity) uie;
                        }
                        else
                        {
                            ((Activity) uie).IsPrimaryControl = false;
                        }
                    }
                    ((IControl) uie).IsSelected = true;
                    // Controls are added to the list directly, so the toolbars are refreshed once
                    // by EnableToolbar after the loop instead of once per control.
                    SelectedControls.Add(uie);
                }
            }
            EnableToolbar();
        }

        /// <summary>
        /// 删除所选择的控件
        /// </summary>
        public void DeleteSelectedControls(bool isCut)
        {
            List<UIElement> deletedControls = new List<UIElement>();
            // On a cut the clipboard is replaced rather than added to.
            if (isCut)
                _clipbordControls.Clear();
            foreach (UIElement element in SelectedControls)
            {
                if (element is Element)
                {
                    // An activity's incoming and outgoing lines are collected before Delete runs,
                    // so the undo record can restore the connections along with the activity.
                    if (element is ActivityBase)
                    {
                        foreach (UIElement uie in ((ActivityBase)element).InLines)
                        {
                            deletedControls.Add(uie);
                        }
                        foreach (UIElement uie in ((ActivityBase)element).OutLines)
                        {
                            deletedControls.Add(uie);
                        }
                    }
                    ((Element)element).Delete();
                }
                else if (element is LineBase && Children.IndexOf(element) != -1)
                {
                    ((LineBase)element).Delete();
                }
                // The IndexOf check keeps a selected element out of the undo record if it is
                // already there, for instance a selected line that was also collected as an
                // activity's connection. Only Elements go to the clipboard; lines are left out of
                // a cut.
                if (deletedControls.IndexOf(element) == -1)
                {
                    deletedControls.Add(element);
                    if (isCut && element is Element)
                    {
                        _clipbordControls.Add(element);
                    }
                }
            }

            //添加Redo和Undo
            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                Container = this,
                Elements = deletedControls,
                OpertationType = OperationType.Delete
            });

            // Only the multi-select toolbars are switched off here.
            SelectedControls.Clear();
            MainPage.EnableMultSelectToolbars(false);
        }

        /// <summary>
        /// 取消所有控件的选择
        /// </summary>
        public void UnselectAllElement()
        {
            UnselectAllElement(null);
        }

        public void SelectElements(List<UIElement> elements)
        {
            // The previous selection is cleared first, then entries follow the same rules as
            // SelectAllControls: non-IControl items are skipped and the first Activity becomes
            // primary.
            UnselectAllElement(null);
            bool isSetMainControl = false;
            foreach (UIElement uie in elements)
            {
                if (uie is IControl)
                {
                    if (uie is Activity)
                    {
                        if (!isSetMainControl)
                        {
                            isSetMainControl = true;
                            ((Activity) uie).IsPrimaryControl = true;
                            PrimaryActivity = (Activity) uie;
                        }
                        else
                        {
                            ((Activity) uie).IsPrimaryControl = false;
                        }
                    }
                    ((IControl) uie).IsSelected = true;
                    SelectedControls.Add(uie);
                }
            }
            EnableToolbar();
        }

        /// <summary>
        /// 取消除了指定控件外所有控件的选择
        /// </summary>
        /// <param name="except"></param>
        public void UnselectAllElement(UIElement except)
        {
            // The primary slot is emptied before the loop, so even when except was primary it is
            // no longer referenced as such afterwards.
            PrimaryActivity = null;
            foreach (UIElement uie in SelectedControls)
            {
                if (uie != except && uie is IControl)
                {
                    IControl ctrl = (IControl)uie;
                    if (ctrl.IsSelected)
                    {
                        ctrl.IsSelected = false;
                    }
                }
            }
            SelectedControls.Clear();
            // The kept control is marked selected and re-added whether or not it was selected
            // before.
            if (except != null && except is IControl)
            {
                ((IControl)except).IsSelected = true;
                AddSelectedControls(except);
            }
            // These calls run after AddSelectedControls, so both toolbar groups end up disabled
            // even when except stays selected.
            MainPage.EnableMultSelectToolbars(false);
            MainPage.EnableSingleSelectToolbars(false);
        }

        /// <summary>
        /// 显示执行路线属性对话框
        /// </summary>
        internal void ShowLineProperty()
        {
            // Only the first selected solid line in selection order opens its dialog;
            // EnableLinePropertyButton enables this command only when exactly one is selected.
            foreach (UIElement uie in SelectedControls)
            {
                if (uie is SolidLine)
                {
                    ((SolidLine)uie).ShowPropertyDlg();
                    return;
                }
            }
        }

        /// <summary>
        /// 显示活动属性对话框
        /// </summary>
        internal void ShowActivityProperty()
        {
            // Primary controls that are not an Activity, such as comments or pools, have no dialog
            // here.
            if (PrimaryActivity != null && PrimaryActivity is Activity)
            {
                ((Activity)PrimaryActivity).ShowPropertyDlg();
            }
        }

        /// <summary>
        /// 查看表单
        /// </summary>
        internal void ViewForm()
        {
            if (PrimaryActivity != null && PrimaryActivity is Activity)
            {
                Activity activity = (Activity)PrimaryActivity;
                // Forms can be viewed only for a plain activity that has a runtime
                // ActivityInstance; start, end, gateway and other types are skipped.
                if ((activity.ActivityInstance != null) && (activity.ActivityType == ActivityType.Activity))
                {
                    // The load is asynchronous: the query is keyed by activity instance, flow
                    // instance and current user ID, the lambda runs when the results arrive, and
                    // the final null is the user-state argument.
                    MainPage.Context.Load(MainPage.Context.GetSys_MessageByActivityInstanceAndFlowInstanceIdQuery(activity.ActivityInstance.ID, activity.ActivityInstance.FlowInstanceID, ((App)Application.Current).CurrentUser.ID), lo =>
                    {
                        // If messages were found, the hosting page's StartFlow script function is
                        // called with the flow ID, the form ID of the activity's first property
                        // record and the instance's BizID; otherwise a message is shown.
                        if (lo.Entities.Count() > 0)
                        {
                            HtmlPage.Window.Invoke("StartFlow", MainPage.Flow.ID, activity.FM_Element.FM_ActivityProperty.First().FormID, activity.ActivityInstance.BizID);
                        }
                        else
                        {
                            CommonHelper.ShowMsg(MainResource.Container_6);
                        }
                    }, null);
                }
            }
        }
        #endregion

        #region 创建活动
        private void CreateActivity(Point point)
        {
            //取消上次选择
            UnselectAllElement();

            // Each tool mode maps to an activity type and a default title; start and end
            // activities keep the empty title, and unlisted modes become a plain Activity.
            ActivityType mType;
            string mTitle = string.Empty;
            switch (OperationElement)
            {
                case OperationElement.StartActivity:
                    mType = ActivityType.Start;
                    break;
                case OperationElement.EndActivity:
                    mType = ActivityType.End;
                    break;
                case OperationElement.AndActivity:
                    mType = ActivityType.AndActivity;
                    mTitle = "+";
                    break;
                case OperationElement.OrActivity:
                    mType = ActivityType.OrActivity;
                    mTitle = "X";
                    break;
                case OperationElement.Mail:
                    mType = ActivityType.Mail;
                    mTitle = MainResource.Container_3;
                    break;
                case OperationElement.WaitActivity:
                    mType = ActivityType.Wait;
                    mTitle = "等待";
                    break;
                case OperationElement.SubFlow:
                    mType = ActivityType.SubFlow;
                    mTitle = MainResource.Container_4;
                    break;
                case OperationElement.Adapter:
                    mType = ActivityType.Adapter;
                    mTitle = MainResource.Container_7;
                    break;
                default:
                    mType = ActivityType.Activity;
                    mTitle = MainResource.Container_5;
                    break;
            }

            // The activity receives ObjContext, placing it in the same data context as the rest of
            // the design.
            Activity act = new Activity(point.X, point.Y, mTitle, mType, ObjContext);
            Children.Add(act);
            act.IsSelected = true;
            AddSelectedControls(act);
            PrimaryActivity = act;
            act.IsPrimaryControl = true;

            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                OpertationType = OperationType.Create,
                Container = this,
                Elements = RedoUndo.MakeToList(act)
            });
        }

        /// <summary>
        /// 创建实线
        /// </summary>
        /// <param name="startActivity"></param>
        /// <param name="endActivity"></param>
        public void CreateSolidLine(Activity startActivity, Activity endActivity)
        {
            // If a line with the same start and end already exists, it is selected instead of
            // duplicated and no undo entry is recorded. Direction matters: an existing B-to-A line
            // does not stop an A-to-B line from being created.
            UnselectAllElement();
            LineBase line = GetLineBetweenActivities(startActivity, endActivity);
            if (line != null)
            {
                line.IsSelected = true;
                AddSelectedControls(line);
                return;
            }
            line = new SolidLine(startActivity, endActivity, false);
            Children.Add(line);
            line.IsSelected = true;
            AddSelectedControls(line);

            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                OpertationType = OperationType.Create,
                Container = this,
                Elements = RedoUndo.MakeToList(line)
            });
        }

        /// <summary>
        /// 创建虚线
        /// </summary>
        public void CreateDashLine(ActivityBase activity, Comment comment)
        {
            UnselectAllElement();

            // The dash-line path reuses an existing connection in the same way as solid lines,
            // matching activity as start and comment as end.
            LineBase line = GetLineBetweenActivities(activity, comment);
            if (line != null)
            {
                line.IsSelected = true;
                AddSelectedControls(line);
                return;
            }
            line = new DashLine(activity, comment);
            Children.Add(line);
            line.IsSelected = true;

            // The new line goes straight into SelectedControls instead of through
            // AddSelectedControls, so the toolbars are not refreshed for it.
            SelectedControls.Add(line);

            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                OpertationType = OperationType.Create,
                Container = this,
                Elements = RedoUndo.MakeToList(line)
            });
        }

        /// <summary>
        /// 获取start到end之间的连接线
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private LineBase GetLineBetweenActivities(ActivityBase start, ActivityBase end)
        {
            // Lines match by reference on both ends, and the first match in Children order is
            // returned; null means no such connection.
            foreach (UIElement uie in Children)
            {
                if (uie is LineBase)
                {
                    LineBase line = (LineBase)uie;
                    if (line.StartActivity == start && line.EndActivity == end)
                    {
                        return line;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 选择路由线
        /// </summary>
        /// <param name="e"></param>
        private void SelectLine(MouseButtonEventArgs e)
        {
            // The first line in Children order whose IsHit accepts the point is selected; if none
            // does, the selection stays empty because the release handler has already cleared it.
            Point p = e.GetPosition(this);
            foreach (UIElement uie in Children)
            {
                if (uie is LineBase)
                {
                    LineBase line = (LineBase)uie;
                    if (line.IsHit(p))
                    {
                        UnselectAllElement();
                        line.IsSelected = true;
                        AddSelectedControls(line);
                        return;
                    }
                }
            }
        }
        #endregion

        #region 对齐
        // 左对齐
        public void LeftAlign()
        {
            Align(0);
        }

        // 右对齐
        public void RightAlign()
        {
            Align(1);
        }

        // 上对齐
        public void TopAlign()
        {
            Align(2);
        }

        // 下对齐
        public void BottomAlign()
        {
            Align(3);
        }

        /// <summary>
        /// 对齐 (0:左对齐，1：右对齐，2：上对齐，3：下对齐
        /// </summary>
        /// <param name="type"></param>
        public void Align(int type)
        {
            // Alignment needs a primary control as its reference; with none, nothing moves and no
            // undo is recorded.
            if (PrimaryActivity == null)
            {
                return;
            }
            List<UIElement> controls = new List<UIElement>();
            List<Point> ps = new List<Point>();
            foreach (UIElement uie in SelectedControls)
            {
                // The primary control itself and non-Element entries are skipped; connected lines
                // are adjusted through SameAligh's MoveLines call.
                if (uie is Element && uie != PrimaryActivity)
                {
                    Element element = (Element)uie;
                    Point p;
                    switch (type)
                    {
                        case 0: //左对齐
                            // The offset is the element's edge minus the primary's edge, and
                            // SameAligh subtracts it: primary X1 100 and element X1 160 give p.X
                            // 60, putting the element's left at 100.
                            p = new Point(element.X1 - PrimaryActivity.X1, 0);
                            break;
                        case 1://右对齐
                            p = new Point(element.X2 - PrimaryActivity.X2, 0);
                            break;
                        case 2://上对齐
                            p = new Point(0, element.Y1 - PrimaryActivity.Y1);
                            break;
                        case 3://下对齐
                            p = new Point(0, element.Y2 - PrimaryActivity.Y2);
                            break;
                        default:
                            // Type values outside 0..3 give a zero offset, yet the element is
                            // still processed and included in the undo record.
                            p = new Point(0, 0);
                            break;
                    }
                    SameAligh(element, p);
                    controls.Add(uie);
                    ps.Add(p);
                }
            }

            // The undo entry stores each moved element with its offset, in matching order in the
            // two lists.
            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                Container = this,
                OpertationType = OperationType.Align,
                ChangedPoints = ps,
                Elements = controls
            });
        }

        /// <summary>
        /// 和主控件对齐
        /// </summary>
        /// <param name="element"></param>
        /// <param name="p"></param>
        public void SameAligh(Element element, Point p)
        {
            // The new position is computed from the element's current X1/Y1 minus the offset, then
            // its notations and attached lines are moved by the same offset.
            element.SetValue(LeftProperty, element.X1 - p.X);
            element.SetValue(TopProperty, element.Y1 - p.Y);
            element.MoveNotations();
            if (element is ActivityBase)
            {
                MoveLines((ActivityBase)element, p);
            }
        }

        /// <summary>
        /// 和主控件一样大小，sizeType==0 宽，sizeType==1 高,sizeType = 2，两者
        /// </summary>
        /// <param name="sizeType"></param>
        public void SameSize(int sizeType)
        {
            if (PrimaryActivity == null)
            {
                return;
            }
            List<UIElement> controls = new List<UIElement>();
            List<Point> ps = new List<Point>();
            foreach (UIElement uie in SelectedControls)
            {
                if (uie is Element && uie != PrimaryActivity)
                {
                    Element element = (Element)uie;
                    // Both width and height differences are computed whatever sizeType is;
                    // SameWidthOrHeight applies only the requested axes. Width 120 against a
                    // primary width of 80 gives p.X 40, bringing the width to 80.
                    Point p = new Point(element.Width - PrimaryActivity.Width, element.Height - PrimaryActivity.Height);
                    SameWidthOrHeight(sizeType, element, p);
                    controls.Add(uie);
                    ps.Add(p);
                }
            }
            // sizeType is stored with the offsets so that undo and redo act on the same axes.
            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                Container = this,
                OpertationType = OperationType.SameWidthOrHeight,
                ChangedPoints = ps,
                Elements = controls,
                SizeType = sizeType
            });
        }

        /// <summary>
        /// 和主控件同样的高度或宽度,sizeType==0 宽，sizeType==1 高,sizeType = 2，两者
        /// </summary>
        /// <param name="sizeType"></param>
        /// <param name="element"></param>
        /// <param name="cp"></param>
        public void SameWidthOrHeight(int sizeType, Element element, Point cp)
        {
            // 0 sets width, 1 sets height and 2 sets both; other values change no size but still
            // move notations and lines.
            if (sizeType == 0 || sizeType == 2)
            {
                element.SetValue(WidthProperty, element.Width - cp.X);
            }
            if (sizeType == 1 || sizeType == 2)
            {
                element.SetValue(HeightProperty, element.Height - cp.Y);
            }
            element.MoveNotations();
            if (element is ActivityBase)
            {
                // The size difference is passed to MoveLines as if it were a position offset.
                MoveLines((ActivityBase)element, cp);
            }
        }

        /// <summary>
        /// 等距离，isWidth为true表示水平等距，否则为垂直
        /// </summary>
        /// <param name="isWidth"></param>
        public void SpaceEqual(bool isWidth)
        {
            double sum = 0;
            List<Element> elementList = new List<Element>();
            foreach (UIElement uie in SelectedControls)
            {
                if (uie is Element)
                {
                    Element element = (Element)uie;
                    elementList.Add(element);
                    // The sum covers every selected Element along the chosen axis; the first and
                    // last are subtracted further down, leaving the total size of the inner
                    // elements.
                    sum += isWidth ? element.Width : element.Height;
                }
            }
            // At least two elements are needed, because the gap is divided by Count - 1.
            if (elementList.Count < 2)
            {
                return;
            }
            elementList.Sort(new ElementComparer(isWidth));
            // a is the start of the last element and b is the end of the first, so c is the free
            // span between them. Example: widths 50, 40, 50 with first at 0..50 and last at
            // 200..250 give sum 140, c 150, d 100, an inner sum of 40, and distance (150 - 40) / 2
            // = 55.
            double a = isWidth ? elementList[elementList.Count - 1].X1 : elementList[elementList.Count - 1].Y1;
            double b = isWidth ? elementList[0].X2 : elementList[0].Y2;
            double c = a - b;
            double d = (isWidth ? elementList[0].Width : elementList[0].Height) +
                       (isWidth ? elementList[elementList.Count - 1].Width : elementList[elementList.Count - 1].Height);
            sum -= d;
            double distance = 0;
            // If the inner elements do not fit into the span, the distance stays 0 and they are
            // placed edge to edge.
            if (c > sum)
            {
                distance = (c - sum) / (elementList.Count - 1);
            }
            List<UIElement> controls = new List<UIElement>();
            List<Point> ps = new List<Point>();
            // Each element is placed relative to the end of the one before it, read after that one
            // was moved in the previous pass, so positions chain from the first element. In the
            // example the middle element lands at 105..145 and the last stays at 200.
            for (int i = 1; i < elementList.Count; i++)
            {
                Point p;
                if (isWidth)
                {
                    p = new Point((elementList[i].X1 - (elementList[i - 1].X2 + distance)), 0);
                }
                else
                {
                    p = new Point(0, (elementList[i].Y1 - (elementList[i - 1].Y2 + distance)));
                }
                SameAligh(elementList[i], p);
                controls.Add(elementList[i]);
                ps.Add(p);
            }
            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                Container = this,
                OpertationType = OperationType.Align,
                ChangedPoints = ps,
                Elements = controls
            });
        }

        /// <summary>
        /// 与主控件中点对齐
        /// </summary>
        internal void AlignCenter(bool isHorizontal)
        {
            if (PrimaryActivity == null)
            {
                return;
            }
            // isHorizontal lines up vertical centres, placing the controls on one horizontal line;
            // otherwise horizontal centres are matched.
            double pm = isHorizontal
                ? (PrimaryActivity.Y1 + PrimaryActivity.Y2)/2
                : (PrimaryActivity.X1 + PrimaryActivity.X2)/2;
            List<UIElement> controls = new List<UIElement>();
            List<Point> ps = new List<Point>();
            foreach (UIElement uie in SelectedControls)
            {
                if (uie is Element && uie != PrimaryActivity)
                {
                    Element element = (Element)uie;
                    Point p;
                    if (isHorizontal)
                    {
                        // The offset is the element's centre minus the primary's: primary Y
                        // 100..140 gives pm 120, and an element at 10..30 gives p.Y -100, which
                        // moves it down by 100.
                        p = new Point(0, ((element.Y1 + element.Y2) / 2 - pm));
                    }
                    else
                    {
                        p = new Point(((element.X1 + element.X2) / 2 - pm), 0);
                    }
                    SameAligh(element, p);
                    controls.Add(uie);
                    ps.Add(p);
                }
            }
            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                Container = this,
                OpertationType = OperationType.Align,
                ChangedPoints = ps,
                Elements = controls
            });
        }
        #endregion

        /// <summary>
        /// 查找文本
        /// </summary>
        /// <param name="toFind"></param>
        public void Search(string toFind)
        {
            // index counts only Element children, so _searchIndex refers to the same numbering
            // across calls while the children do not change.
            int index = -1;
            foreach (UIElement uie in Children)
            {
                if (uie is Element)
                {
                    index++;
                    // Elements up to the previous hit are skipped, so repeated searches step
                    // through the matches in Children order.
                    if (index > _searchIndex)
                    {
                        // The match is a case-sensitive String.IndexOf on the element's content
                        // text; an empty search string matches every element.
                        if (((Element)uie).Content.ToString().IndexOf(toFind) > -1)
                        {
                            UnselectAllElement();
                            ((Element)uie).IsSelected = true;
                            AddSelectedControls(uie);
                            _searchIndex = index;
                            return;
                        }
                    }
                }
            }
            // When nothing after the previous hit matches, the position resets so the next call
            // starts from the beginning; the current selection is left as it is.
            _searchIndex = -1;
        }

        #region 剪贴功能
        /// <summary>
        /// 剪切
        /// </summary>
        public void Cut()
        {
            // The cut is a delete with the clipboard flag set, so it shares the Delete undo entry
            // and fills the clipboard with the removed Elements.
            DeleteSelectedControls(true);
            MainPage.EnableToolbar("Paste", true);
        }

        /// <summary>
        /// 复制
        /// </summary>
        public void Copy()
        {
            // The clipboard is replaced, and it keeps references to the selected Elements rather
            // than copies; lines are left out.
            _clipbordControls.Clear();
            foreach (UIElement element in SelectedControls)
            {
                if (element is Element)
                {
                    _clipbordControls.Add(element);
                }
            }
            MainPage.EnableToolbar("Paste", true);
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        public void Paste()
        {
            // Each clipboard entry produces a clone through Clone(this), and all clones are
            // recorded together in one Create undo entry, which is added even when the clipboard
            // is empty.
            UnselectAllElement();
            List<UIElement> controls = new List<UIElement>();
            foreach (IElement element in _clipbordControls)
            {
                controls.Add(element.Clone(this));
            }

            RedoUndoHelper.Instance.AddUndo(new RedoUndo
            {
                OpertationType = OperationType.Create,
                Container = this,
                Elements = controls
            });
        }

        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="zoomIn">是否是放大</param>
        /// <returns></returns>
        public double Zoom(bool zoomIn)
        {
            // At either end of SCALES the current scale is returned unchanged and the transform is
            // left alone.
            if ((_scaleIndex == 0 && !zoomIn) || (zoomIn && _scaleIndex == SCALES.Count - 1))
            {
                return SCALES[_scaleIndex];
            }

            if (zoomIn)
            {
                _scaleIndex++;
            }
            else
            {
                _scaleIndex--;
            }

            // Starting at index 6 (scale 1), one zoom-in selects 1.2. The ScaleTransform keeps its
            // default centre, so scaling is about the canvas's top-left corner.
            ScaleTransform st = new ScaleTransform();
            st.ScaleX = SCALES[_scaleIndex];
            st.ScaleY = SCALES[_scaleIndex];

            TransformGroup t = new TransformGroup();
            t.Children.Add(st);
            // A new group holding only this ScaleTransform replaces RenderTransform, so any other
            // render transform set on the canvas is discarded.
            RenderTransform = t;
            return SCALES[_scaleIndex];
        }
        #endregion

        /// <summary>
        /// 获取进程中所有的表单
        /// </summary>
        /// <returns></returns>
        internal List<int> GetFlowAllFormIDs()
        {
            // The flow's own form comes first, followed by the first property record's form of
            // each Activity in Children order, skipping IDs already in the list.
            List<int> forms = new List<int>();
            if (MainPage.Flow != null)
            {
                forms.Add(MainPage.Flow.FormID);
            }
            foreach (UIElement uie in Children)
            {
                if (uie is Activity)
                {
                    Activity activity = (Activity) uie;
                    // Activities without an element record or without property records add
                    // nothing.
                    if ((activity.FM_Element != null) && (activity.FM_Element.FM_ActivityProperty.Count > 0))
                    {
                        int formID = activity.FM_Element.FM_ActivityProperty.First().FormID;
                        if (forms.IndexOf(formID) == -1)
                        {
                            forms.Add(formID);
                        }
                    }
                }
            }

            return forms;
        }
    }
}
