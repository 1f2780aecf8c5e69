/*
 * Divides an integer total width among columns in proportion to their requested widths.
 * Fixed-width columns keep their width, and no column drops below its minimum. Perform runs the
 * full layout, but skips it while a lock is held or while a snapshot of the column count, total
 * width, and each column's fixed flag, minimum and width still matches. That snapshot lives in the
 * columns object's CalculatorData and is reset by Prepare. ResizeColumn and Unprepare work the
 * other way: they derive new requested widths from actual widths and push the changed ones through
 * SetColumnsWidthOnResize.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.AgDataGrid.Internal {
    /// <summary>
    /// Snapshot of the inputs from the last layout. PerformLockCount is a nesting counter and is
    /// not part of the comparison.
    /// </summary>
    public class ColumnsAutoWidthCalculatorState {
        public int ColumnCount;
        public List<ColumnsAutoWidthCalculatorColumnState> ColumnStates;
        public int PerformLockCount;
        public int Width;
    }

    public class ColumnsAutoWidthCalculatorColumnState {
        public bool FixedWidth;
        public int MinWidth;
        public double Width;
    }

    public class ColumnsAutoWidthCalculator {
        IColumnsAutoWidth columns;
        /// <summary>
        /// Working requested widths keyed by column, which may be fractional. InitColumnWidths
        /// rebuilds them from Width, and Unprepare rebuilds them from ActualWidth.
        /// </summary>
        Dictionary<IColumnAutoWidth, double> columnWidths;
        /// <summary>
        /// Perform and ResizeColumn both read this state, so Prepare or other code must have stored
        /// one in CalculatorData first.
        /// </summary>
        private ColumnsAutoWidthCalculatorState CalculatorState { get { return (ColumnsAutoWidthCalculatorState)Columns.CalculatorData; } set { Columns.CalculatorData = value; } }
        protected IColumnsAutoWidth Columns { get { return columns; } }
        protected IColumnAutoWidth this[int index] { get { return Columns.GetColumn(index); } }
        public ColumnsAutoWidthCalculator(IColumnsAutoWidth columns) {
            this.columns = columns;
        }

        public void Perform() {
            if (IsPerformLocked() || IsCalculatorStateActual())
                return;

            // The snapshot is recorded before the empty check, so an empty column set is also
            // remembered and not reconsidered next time.
            UpdateCalculatorState();

            if (Columns.ColumnCount == 0)
                return;

            List<IColumnAutoWidth> columns = GetColumnList();

            // -1 means no column is tracked. Since i is never negative, ExcludeFixedWidthColumns
            // leaves it at -1.
            int columnIndex = -1;
            int width = Columns.Width;

            InitColumnWidths();
            // Fixed columns take their widths out of the total, and the rest share what remains.
            // Minimums can push the sum over the total, so FitIntoWidth then scales all columns
            // back to exactly the full width.
            ExcludeFixedWidthColumns(columns, ref width, ref columnIndex);
            PerformLayout(columns, width);
            FitIntoWidth(GetColumnList(), Columns.Width);
        }
        public void Prepare() {
            for (int i = 0; i < Columns.ColumnCount; i++) {
                // -1 marks a column as not laid out yet. Unprepare leaves such columns out when it
                // collects actual widths.
                this[i].ActualWidth = -1;
            }
            CalculatorState = new ColumnsAutoWidthCalculatorState();
        }
        public void ResizeColumn(int columnIndex, int newColumnActualWidth) {
            if (columnIndex < 0 || columnIndex >= Columns.ColumnCount)
                throw new Exception();

            if (newColumnActualWidth < 0)
                throw new Exception();
            // Resizing the last column is ignored, because its width is whatever space remains.
            if (columnIndex == Columns.ColumnCount - 1)
                return;
            InitColumnWidths();

            List<IColumnAutoWidth> columns = GetColumnList();

            int width = Columns.Width;

            // The cap is the total width, minus the actual widths to the left, minus, for each
            // column to the right, its fixed width or else its minimum. With a width of 300, 100
            // on the left, and a fixed 50 and a minimum of 20 on the right, a request of 200
            // becomes 130.
            int maxWidth = GetColumnMaxActualWidth(columns, columnIndex, width);
            newColumnActualWidth = Math.Min(newColumnActualWidth, maxWidth);

            IColumnAutoWidth column = columns[columnIndex];
            if (column.ActualWidth == newColumnActualWidth)
                return;

            column.ActualWidth = newColumnActualWidth;
            // A fixed column keeps the new width as its requested width, so
            // ExcludeFixedWidthColumns subtracts that value.
            if (column.FixedWidth)
                columnWidths[column] = newColumnActualWidth;

            // The index moves down once for each fixed column removed at or before it. If the
            // resized column is itself fixed, the index ends on the nearest non-fixed column
            // before it, or -1.
            ExcludeFixedWidthColumns(columns, ref width, ref columnIndex);

            // Columns up to the index keep their actual widths, and the columns after it share the
            // rest.
            if (columnIndex != -1 && !CalcLeftColumnWidths(columns, columnIndex + 1, width))
                return;

            UpdateCalculatorState();

            // The lock makes any Perform reached while the widths are pushed return at once.
            LockPerform(true);
            try {
                CheckColumnWidths();
            }
            finally {
                LockPerform(false);
            }
        }
        public void Unprepare() {
            // Each laid-out column's actual width becomes its requested width, so the widths on
            // screen become the stored ones.
            columnWidths = new Dictionary<IColumnAutoWidth, double>();
            for (int i = 0; i < Columns.ColumnCount; i++) {
                if (this[i].ActualWidth >= 0)
                    columnWidths.Add(this[i], this[i].ActualWidth);
            }
            CheckColumnWidths();
        }
        /// <summary>
        /// Scales the left columns' actual widths into requested widths. With 800 requested in
        /// total against 400 actual, an actual width of 100 becomes 200.
        /// </summary>
        private bool AdjustLeftColumnWidths(List<IColumnAutoWidth> columns, int leftColumnCount, double leftColumnsTotalWidth, int width) {
            double rightColumnsTotalWidth = GetColumnsTotalWidth(columns, leftColumnCount, columns.Count - 1);
            double totalWidth = leftColumnsTotalWidth + rightColumnsTotalWidth;

            for (int i = 0; i < leftColumnCount; i++) {
                columnWidths[columns[i]] = totalWidth * columns[i].ActualWidth / width;
            }
            return true;
        }
        private int CalcColumnWidth(IColumnAutoWidth column, ref int columnsTotalWidth, ref int width) {
            int newWidth = (int)(((long)columnsTotalWidth * column.ActualWidth + width - 1) / width);
            int sign = Math.Sign((long)width * newWidth / columnsTotalWidth - column.ActualWidth);
            if (sign == 0) {
                columnWidths[column] = newWidth;
                width -= column.ActualWidth;
                columnsTotalWidth -= newWidth;
            }
            return sign;
        }
        private bool CalcLeftColumnWidths(List<IColumnAutoWidth> columns, int leftColumnCount, int width) {
            int originalLeftColumnsWidth = GetColumnsTotalActualWidth(columns, 0, leftColumnCount - 1);

            var rightColumns = new List<IColumnAutoWidth>();
            // i is not advanced, because RemoveAt moves the next column into position i.
            for (int i = leftColumnCount; i < columns.Count; ) {
                rightColumns.Add(columns[i]);
                columns.RemoveAt(i);
            }
            PerformLayout(rightColumns, width - originalLeftColumnsWidth);
            int actualWidth = GetColumnsTotalActualWidth(rightColumns, 0, rightColumns.Count - 1);
            double totalWidth = GetColumnsTotalWidth(rightColumns, 0, rightColumns.Count - 1);
            columns.AddRange(rightColumns);

            // The left requested total keeps the right side's requested-to-actual ratio. For
            // example, a left actual of 200 and a right side of 300 actual against 600 requested
            // gives 400. With no right columns, the current requested totals are used.
            double leftColumnsTotalWidth = rightColumns.Count == 0
                ? GetColumnsTotalWidth(columns, 0, leftColumnCount - 1)
                : originalLeftColumnsWidth * totalWidth / actualWidth;
            return AdjustLeftColumnWidths(columns, leftColumnCount,
                leftColumnsTotalWidth, originalLeftColumnsWidth + actualWidth);
        }
        /// <summary>
        /// Clamps columns below their minimum, takes their width out of the total, and removes them
        /// from the list. Walking from the end keeps the unvisited indices valid. It returns false
        /// if any column was clamped, so the caller lays out the remainder again.
        /// </summary>
        private bool CheckColumnActualWidths(List<IColumnAutoWidth> columns, ref int width) {
            bool result = true;
            for (int i = columns.Count - 1; i >= 0; i--) {
                IColumnAutoWidth column = columns[i];
                if (column.ActualWidth < column.MinWidth) {
                    column.ActualWidth = column.MinWidth;
                    width -= column.ActualWidth;
                    columns.RemoveAt(i);
                    result = false;
                }
            }
            return result;
        }
        private void CheckColumnWidths() {
            Dictionary<IColumnAutoWidth, double> list = new Dictionary<IColumnAutoWidth, double>();
            for (int i = 0; i < Columns.ColumnCount; i++) {
                IColumnAutoWidth column = this[i];
                // Only columns whose derived width differs from their current Width are passed on.
                if (columnWidths[column] != column.Width)
                    list.Add(column, columnWidths[column]);
            }
            Columns.SetColumnsWidthOnResize(list);
        }
        private void ExcludeFixedWidthColumns(List<IColumnAutoWidth> columns, ref int width, ref int columnIndex) {
            for (int i = columns.Count - 1; i >= 0; i--) {
                IColumnAutoWidth column = columns[i];
                if (column.FixedWidth) {
                    // A fixed column's requested width is truncated to an integer.
                    column.ActualWidth = (int)columnWidths[column];
                    width -= column.ActualWidth;
                    if (columnIndex >= i)
                        columnIndex--;
                    columns.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// All but the last column get a share of the difference in proportion to their actual
        /// width, and the last takes the remainder, so the sum equals width exactly. For example,
        /// widths 100, 100, 100 fitted to 310 gain 3 (10*100/300), then 3 (7*100/200), then 4.
        /// Perform only calls this with at least one column.
        /// </summary>
        private void FitIntoWidth(List<IColumnAutoWidth> columns, int width) {
            int totalWidth = GetColumnsTotalActualWidth(columns, 0, columns.Count - 1);
            int diffWidth = width - totalWidth;
            if (diffWidth == 0)
                return;
            for (int i = 0; i <= columns.Count - 2; i++) {
                IColumnAutoWidth column = columns[i];
                int columnDiff = (int)((long)diffWidth * column.ActualWidth / totalWidth);
                diffWidth -= columnDiff;
                totalWidth -= column.ActualWidth;
                column.ActualWidth += columnDiff;
            }
            IColumnAutoWidth lastColumn = columns[columns.Count - 1];
            lastColumn.ActualWidth += diffWidth;
        }
        private List<IColumnAutoWidth> GetColumnList() {
            List<IColumnAutoWidth> result = new List<IColumnAutoWidth>();
            for (int i = 0; i < Columns.ColumnCount; i++) {
                result.Add(this[i]);
            }
            return result;
        }
        private int GetColumnMaxActualWidth(List<IColumnAutoWidth> columns, int columnIndex, int width) {
            int result = GetColumnsTotalActualWidth(columns, 0, columnIndex - 1);
            result = width - result;
            for (int i = columnIndex + 1; i <= columns.Count - 1; i++) {
                IColumnAutoWidth column = columns[i];
                if (column.FixedWidth) {
                    result -= (int)columnWidths[column];
                    continue;
                }
                result -= column.MinWidth;
            }
            return result;
        }
        private int GetColumnsTotalActualWidth(List<IColumnAutoWidth> columns, int firstIndex, int lastIndex) {
            int result = 0;
            for (int i = firstIndex; i <= lastIndex; i++) {
                result += columns[i].ActualWidth;
            }
            return result;
        }
        private double GetColumnsTotalWidth(List<IColumnAutoWidth> columns, int firstIndex, int lastIndex) {
            double result = 0;
            for (int i = firstIndex; i <= lastIndex; i++) {
                result += columnWidths[columns[i]];
            }
            return result;
        }
        private void InitColumnWidths() {
            columnWidths = new Dictionary<IColumnAutoWidth, double>();
            for (int i = 0; i < Columns.ColumnCount; i++) {
                columnWidths.Add(this[i], this[i].Width);
            }
        }
        private bool IsCalculatorStateActual() {
            // Widths are compared exactly as doubles, so any change to a requested width counts as
            // stale.
            if (CalculatorState.ColumnCount != Columns.ColumnCount ||
                CalculatorState.Width != Columns.Width) {
                return false;
            }
            for (int i = 0; i < Columns.ColumnCount; i++) {
                ColumnsAutoWidthCalculatorColumnState columnState = CalculatorState.ColumnStates[i];
                IColumnAutoWidth column = this[i];
                if (columnState.FixedWidth != column.FixedWidth ||
                    columnState.MinWidth != column.MinWidth ||
                    columnState.Width != column.Width) {
                    return false;
                }
            }
            return true;
        }
        private bool IsPerformLocked() {
            return CalculatorState.PerformLockCount > 0;
        }
        private void LockPerform(bool lockPerform) {
            if (lockPerform)
                CalculatorState.PerformLockCount++;
            else
                CalculatorState.PerformLockCount--;
        }
        /// <summary>
        /// Uses largest-remainder rounding. Each column gets the floor of its proportional share,
        /// and the leftover units go to the largest fractions. Width 10 split over three equal
        /// requests gives 3.33 each, floors that sum to 9, and one extra unit. OrderByDescending is
        /// stable, so ties favour the earlier column, giving 4, 3, 3. A zero requested total
        /// throws.
        /// </summary>
        private void PerformLayout(List<IColumnAutoWidth> columns, int width) {
            if (columns.Count == 0)
                return;
            double totalWidth = GetColumnsTotalWidth(columns, 0, columns.Count - 1);
            if (totalWidth <= 0)
                throw new Exception();

            double[] widths = new double[columns.Count];
            Dictionary<int, double> diffs = new Dictionary<int, double>();
            for (int i = 0; i < columns.Count; i++) {
                IColumnAutoWidth column = columns[i];
                widths[i] = width * columnWidths[column] / totalWidth;
                diffs.Add(i, widths[i] - Math.Floor(widths[i]));
            }
            var sortedDiffs = diffs.OrderByDescending(element => element.Value);
            int roundedWidth = 0;
            foreach (double actualWidth in widths)
                roundedWidth += (int)actualWidth;
            var enumerator = sortedDiffs.GetEnumerator();
            // Each fraction is below 1, so the leftover is smaller than the column count and the
            // enumerator never runs out.
            for (int i = 0; i < (width - roundedWidth); i++) {
                enumerator.MoveNext();
                widths[enumerator.Current.Key]++;
            }
            for (int i = 0; i < columns.Count; i++) {
                columns[i].ActualWidth = (int)widths[i];
            }
            // Clamped columns drop out of the list and their width out of the total, so the
            // recursion ends once no column is below its minimum.
            if (!CheckColumnActualWidths(columns, ref width))
                PerformLayout(columns, width);
        }

        private void UpdateCalculatorState() {
            CalculatorState.ColumnCount = Columns.ColumnCount;
            CalculatorState.Width = Columns.Width;
            CalculatorState.ColumnStates = new List<ColumnsAutoWidthCalculatorColumnState>();
            for (int i = 0; i < Columns.ColumnCount; i++) {
                ColumnsAutoWidthCalculatorColumnState columnState = new ColumnsAutoWidthCalculatorColumnState();
                IColumnAutoWidth column = this[i];
                columnState.FixedWidth = column.FixedWidth;
                columnState.MinWidth = column.MinWidth;
                columnState.Width = column.Width;
                CalculatorState.ColumnStates.Add(columnState);
            }
        }
    }
}
