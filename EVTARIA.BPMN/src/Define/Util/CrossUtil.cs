/*
 * Geometric hit tests for a diagram surface: whether a point lies in a rectangle, optionally
 * widened to a minimum thickness, whether two rectangles overlap, and whether two line segments
 * cross. The segment test relies on the private cross-product helper. ActivityComparer sorts
 * Activity objects by X1 or Y1. Its static GetNearestValue scans a list of activities for the edge
 * closest to one side.
 */
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Enum;
using System;

namespace EVTARIA.BPMN.Define.Util
{
    public static class CrossUtil
    {
        public static bool IsPointInRectangle(Point testedPoint, Point LTP, Point RBP)
        {
            // A zero inflation never widens the rectangle, because an absolute difference can
            // never be below 0.
            return IsPointInRectangle(testedPoint, LTP, RBP, 0);
        }

        /// <summary>
        /// When a side is thinner than inflatWidth, it is re-centred to that width and the corner
        /// order is kept. For example, X 10 and 12 with width 6 gives centre 11 and X from 8 to 14.
        /// The halving is integer division, so width 5 uses 2 on each side. Edges count as inside.
        /// </summary>
        public static bool IsPointInRectangle(Point testedPoint, Point LTP, Point RBP, int inflatWidth)
        {
            // 使用 inlatWidth 变量。扩展顺心矩形大小
            if (Math.Abs(LTP.X - RBP.X) < inflatWidth)
            {
                double centerX = (LTP.X + RBP.X) / 2;
                if (LTP.X <= RBP.X)
                {
                    LTP.X = centerX - inflatWidth / 2;
                    RBP.X = centerX + inflatWidth / 2;
                }
                else
                {
                    LTP.X = centerX + inflatWidth / 2;
                    RBP.X = centerX - inflatWidth / 2;
                }
            }
            if (Math.Abs(LTP.Y - RBP.Y) < inflatWidth)
            {
                double centerY = (LTP.Y + RBP.Y) / 2;
                if (LTP.Y <= RBP.Y)
                {
                    LTP.Y = centerY - inflatWidth / 2;
                    RBP.Y = centerY + inflatWidth / 2;
                }
                else
                {
                    LTP.Y = centerY + inflatWidth / 2;
                    RBP.Y = centerY - inflatWidth / 2;
                }
            }

            // 判断是否在范围内
            if (testedPoint.X >= Math.Min(LTP.X, RBP.X) && testedPoint.X <= Math.Max(LTP.X, RBP.X)
                && testedPoint.Y >= Math.Min(LTP.Y, RBP.Y) && testedPoint.Y <= Math.Max(LTP.Y, RBP.Y))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断两个矩形是否相交
        /// </summary>
        /// <param name="rect1"></param>
        /// <param name="rect2"></param>
        /// <returns></returns>
        public static bool IsRectCrossRect(Rect rect1, Rect rect2)
        {
            // Rect is a value type, so only the local copy is shrunk. Intersect makes it Empty
            // when there is no overlap. Rectangles that only touch give a zero-size rectangle,
            // which is not Empty, so they count as crossing.
            rect1.Intersect(rect2);
            return !rect1.IsEmpty;
        }

        /// <summary>
        /// 叉积
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p0"></param>
        /// <returns></returns>
        private static double Multiply(Point p1, Point p2, Point p0)
        {
            // The sign gives which side of the line p0→p1 the point p2 lies on. For p0 (0,0), p1
            // (1,0) and p2 (0,1), the result is 1.
            return ((p1.X - p0.X) * (p2.Y - p0.Y) - (p2.X - p0.X) * (p1.Y - p0.Y));
        }

        /// <summary>
        /// 判断两线段是否相交
        /// </summary>
        /// <param name="lt1"></param>
        /// <param name="rb1"></param>
        /// <param name="lt2"></param>
        /// <param name="rb2"></param>
        /// <returns></returns>
        public static bool IsTwoLinesCross(Point lt1, Point rb1, Point lt2, Point rb2)
        {
            // First the bounding boxes must overlap. Then each segment's endpoints must not lie
            // strictly on the same side of the other segment's line. Because the test uses >= 0,
            // collinear or endpoint contact counts as a cross.
            return ((Math.Max(lt1.X, rb1.X) >= Math.Min(lt2.X, rb2.X)) &&
                (Math.Max(lt2.X, rb2.X) >= Math.Min(lt1.X, rb1.X)) &&
                (Math.Max(lt1.Y, rb1.Y) >= Math.Min(lt2.Y, rb2.Y)) &&
                (Math.Max(lt2.Y, rb2.Y) >= Math.Min(lt1.Y, rb1.Y)) &&
                (Multiply(lt2, rb1, lt1) * Multiply(rb1, rb2, lt1) >= 0) &&
                (Multiply(lt1, rb2, lt2) * Multiply(rb2, rb1, lt2) >= 0));
        }
    }

    /// <summary>
    /// Orders activities by X1 when constructed with true, otherwise by Y1.
    /// </summary>
    public class ActivityComparer : IComparer<Activity>
    {
        bool _isCompareWidth;
        public ActivityComparer(bool isCompareWidth)
        {
            _isCompareWidth = isCompareWidth;
        }

        #region IComparer<Activity> 成员

        public int Compare(Activity x, Activity y)
        {
            // The sign of the difference is turned into -1, 0 or 1.
            var result = _isCompareWidth ? x.X1 - y.X1 : x.Y1 - y.Y1;
            if (result > 0)
                return 1;
            if (result < 0)
                return -1;
            return 0;
        }

        #endregion

        /// <summary>
        /// 获取该方向上最近的值。
        /// 如Left对应范围的X2
        /// Right对应范围的X1
        /// Top对应范围的Y2
        /// Bottom对应范围的Y1
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="activities"></param>
        /// <returns></returns>
        public static double GetNearestValue(EVTARIA.BPMN.Define.Enum.Direction direction, List<Activity> activities)
        {
            // Left and Top keep the largest X2 or Y2, starting from 0, so all-negative values or
            // an empty list return 0. Right and Bottom keep the smallest X1 or Y1.
            double value = 0;
            foreach (var item in activities)
            {
                switch (direction)
                {
                    case EVTARIA.BPMN.Define.Enum.Direction.Left:
                        if (value < item.X2)
                        {
                            value = item.X2;
                        }
                        break;
                    case EVTARIA.BPMN.Define.Enum.Direction.Top:
                        if (value < item.Y2)
                        {
                            value = item.Y2;
                        }
                        break;
                    case EVTARIA.BPMN.Define.Enum.Direction.Right:
                        // The first item seeds the minimum, so a start value of 0 doesn't win. For
                        // X1 values 30 and 20, the result is 20.
                        if (object.ReferenceEquals(item, activities[0]) || value > item.X1)
                        {
                            value = item.X1;
                        }
                        break;
                    case EVTARIA.BPMN.Define.Enum.Direction.Bottom:
                        if (object.ReferenceEquals(item, activities[0]) || value > item.Y1)
                        {
                            value = item.Y1;
                        }
                        break;
                    default:
                        break;
                }
            }
            return value;
        }
    }
}
