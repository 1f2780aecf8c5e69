using System.Collections.Generic;
using System.Windows;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Enum;

namespace EVTARIA.BPMN.Define.Helper
{
    /// <summary>
    /// One step of the flow designer's undo history: what was done, on which canvas and to which
    /// controls. Offsets are kept in the designer's old-minus-new sign: ChangedPoint for a move
    /// or a resize of the whole step, ChangedPoints one per control for align, spacing and
    /// same-size steps (SizeType as SameSize takes it).
    /// </summary>
    public class RedoUndo
    {
        public OperationType OpertationType { get; set; }

        public Container Container { get; set; }

        public List<UIElement> Elements { get; set; }

        public Point ChangedPoint { get; set; }

        public List<Point> ChangedPoints { get; set; }

        public int SizeType { get; set; }

        /// <summary>
        /// The handle a Resize step was dragged by, which tells the element's edges that moved.
        /// </summary>
        public NotationHelper Notation { get; set; }

        public static List<UIElement> MakeToList(UIElement element)
        {
            return new List<UIElement> { element };
        }
    }
}
