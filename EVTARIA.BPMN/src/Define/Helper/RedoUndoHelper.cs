using System.Collections.Generic;
using System.Windows;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Define.Interface;

namespace EVTARIA.BPMN.Define.Helper
{
    /// <summary>
    /// The flow designer's undo and redo history. The canvas records every step through AddUndo;
    /// Undo takes the last step back and keeps it for Redo, and a new step clears what could be
    /// redone. HasChange tells whether the flow was changed since it was opened or last saved.
    /// </summary>
    public class RedoUndoHelper
    {
        private static readonly RedoUndoHelper _instance = new RedoUndoHelper();

        private readonly Stack<RedoUndo> _undoList = new Stack<RedoUndo>();
        private readonly Stack<RedoUndo> _redoList = new Stack<RedoUndo>();
        private Container _container;
        private bool _hasChange;

        public static RedoUndoHelper Instance
        {
            get { return _instance; }
        }

        public bool HasChange
        {
            get { return _hasChange; }
        }

        /// <summary>
        /// Set once the flow is saved: the flow then counts as unchanged until the next step.
        /// </summary>
        public bool HasSave
        {
            get { return !_hasChange; }
            set { _hasChange = !value; }
        }

        public bool CanUndo
        {
            get { return _undoList.Count > 0; }
        }

        public bool CanRedo
        {
            get { return _redoList.Count > 0; }
        }

        /// <summary>
        /// Starts an empty history for the canvas of a newly opened or new flow.
        /// </summary>
        public void Reset(Container container)
        {
            _container = container;
            _undoList.Clear();
            _redoList.Clear();
            _hasChange = false;
        }

        public void AddUndo(RedoUndo redoUndo)
        {
            _undoList.Push(redoUndo);
            _redoList.Clear();
            _hasChange = true;
        }

        public void Undo()
        {
            if (_undoList.Count == 0) return;
            RedoUndo step = _undoList.Pop();
            Apply(step, true);
            _redoList.Push(step);
            _hasChange = true;
        }

        public void Redo()
        {
            if (_redoList.Count == 0) return;
            RedoUndo step = _redoList.Pop();
            Apply(step, false);
            _undoList.Push(step);
            _hasChange = true;
        }

        /// <summary>
        /// Takes a step back (undo) or does it again (redo). The canvas's own operations are
        /// reused with the recorded offsets, negated to go back.
        /// </summary>
        private void Apply(RedoUndo step, bool undo)
        {
            Container container = step.Container ?? _container;
            container.UnselectAllElement();
            switch (step.OpertationType)
            {
                case OperationType.Create:
                    if (undo) Remove(step.Elements);
                    else Restore(container, step.Elements);
                    break;
                case OperationType.Delete:
                    if (undo) Restore(container, step.Elements);
                    else Remove(step.Elements);
                    break;
                case OperationType.Move:
                    foreach (UIElement uie in step.Elements)
                    {
                        container.SameAligh((Element)uie, Sign(step.ChangedPoint, undo));
                    }
                    break;
                case OperationType.Align:
                    for (int i = 0; i < step.Elements.Count; i++)
                    {
                        container.SameAligh((Element)step.Elements[i], Sign(step.ChangedPoints[i], undo));
                    }
                    break;
                case OperationType.SameWidthOrHeight:
                    for (int i = 0; i < step.Elements.Count; i++)
                    {
                        container.SameWidthOrHeight(step.SizeType, (Element)step.Elements[i], Sign(step.ChangedPoints[i], undo));
                    }
                    break;
                case OperationType.Resize:
                    ((Element)step.Elements[0]).ResponseSizeChanged(Sign(step.ChangedPoint, undo), step.Notation);
                    break;
            }
            container.SelectElements(Existing(container, step.Elements));
        }

        private static Point Sign(Point p, bool negate)
        {
            return negate ? new Point(-p.X, -p.Y) : p;
        }

        /// <summary>
        /// Deletes the controls still on the canvas; a line goes with its activity, so it may be
        /// gone already.
        /// </summary>
        private static void Remove(List<UIElement> elements)
        {
            foreach (UIElement uie in elements)
            {
                var control = uie as IControl;
                if (control != null && control.ControlParent != null)
                {
                    control.Delete();
                }
            }
        }

        /// <summary>
        /// Puts deleted controls back: elements first, then the lines between them, each line
        /// joining its two ends again.
        /// </summary>
        private static void Restore(Container container, List<UIElement> elements)
        {
            foreach (UIElement uie in elements)
            {
                if (uie is Element && container.Children.IndexOf(uie) == -1)
                {
                    container.Children.Add(uie);
                    ((Element)uie).Show();
                }
            }
            foreach (UIElement uie in elements)
            {
                if (uie is LineBase && container.Children.IndexOf(uie) == -1)
                {
                    ((LineBase)uie).Restore(container);
                }
            }
        }

        private static List<UIElement> Existing(Container container, List<UIElement> elements)
        {
            var list = new List<UIElement>();
            foreach (UIElement uie in elements)
            {
                if (container.Children.IndexOf(uie) > -1) list.Add(uie);
            }
            return list;
        }
    }
}
