/*
 * Computes the pixel width of the frozen column blocks at the left and right ends of the grid's
 * visible columns. Each block width counts the vertical grid lines between its own columns, but
 * not the lines on its outer edges.
 */
using System;
using System.Linq;

namespace DevExpress.AgDataGrid {
    public static class FrozenColumnLayoutCalculator {
        public static double CalculateLeftWidth(this AgDataGrid grid) {
            return CalcSum(grid, 0, grid.FrozenLeftColumnCount - 1);
        }
        public static double CalculateRightWidth(this AgDataGrid grid) {
            // With no right frozen columns, from equals the visible count, which the range check
            // turns into 0.
            return CalcSum(grid, grid.VisibleColumns.Count - grid.FrozenRightColumnCount, grid.VisibleColumns.Count - 1);
        }
        internal static double CalcSum(AgDataGrid grid, int from, int to) {
            // Out-of-range bounds give 0. For example, zero left frozen columns yield to = -1.
            if (from < 0 || to < 0 || from >= grid.VisibleColumns.Count || to >= grid.VisibleColumns.Count) return 0;
            double result = 0;
            for (int i = from; i <= to; i++) {
                result += grid.VisibleColumns[i].ActualWidth + grid.VerticalLineThickness;
            }
            // Each column adds one line thickness, and the last one is taken back. Columns of 100
            // and 50 with 1-unit lines give 101 + 51 - 1 = 151.
            return result - grid.VerticalLineThickness;
        }
    }
}
