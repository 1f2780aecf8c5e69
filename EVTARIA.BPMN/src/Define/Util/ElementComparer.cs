/*
 * Orders elements by X1 when comparing widths, otherwise by Y1.
 */
using System.Collections.Generic;
using EVTARIA.BPMN.Define.Controls;

namespace EVTARIA.BPMN.Define.Util
{
    public class ElementComparer : IComparer<Element>
    {
        private bool _isCompareWidth;

        public ElementComparer(bool isCompareWidth)
        {
            _isCompareWidth = isCompareWidth;
        }

        public int Compare(Element x, Element y)
        {
            // The sign is mapped to -1, 0 or 1 instead of casting, so a 0.4 difference still sorts
            // as greater, not equal.
            double diff = _isCompareWidth ? x.X1 - y.X1 : x.Y1 - y.Y1;
            if (diff > 0) return 1;
            else if (diff < 0) return -1;
            else return 0;
        }
    }
}
