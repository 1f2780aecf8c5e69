using System.Collections.Generic;
using System.Linq;
using DevExpress.AgDataGrid.Internal;
using Xunit;

namespace AgDataGrid.Tests
{
    /// <summary>
    /// Auto width (AgDataGrid.ColumnsAutoWidth): the columns share the grid's width in proportion
    /// to their Width, a fixed-width column keeps its width, and resizing one column hands new
    /// Width values back to the grid. The grid is a WPF control, so a list of columns stands in for
    /// it here.
    /// </summary>
    public class ColumnsAutoWidthCalculatorTests
    {
        class Column : IColumnAutoWidth
        {
            public Column(double width, bool fixedWidth = false) { Width = width; FixedWidth = fixedWidth; }
            public int ActualWidth { get; set; }
            public bool FixedWidth { get; private set; }
            public int MinWidth { get { return 20; } }
            public double Width { get; set; }
        }

        class Grid : IColumnsAutoWidth
        {
            public readonly List<Column> Columns = new List<Column>();
            public int Width { get; set; }
            public object CalculatorData { get; set; }
            public int ColumnCount { get { return Columns.Count; } }
            public IColumnAutoWidth GetColumn(int index) { return Columns[index]; }
            public void SetColumnsWidthOnResize(Dictionary<IColumnAutoWidth, double> newColumnsWidth)
            {
                foreach (KeyValuePair<IColumnAutoWidth, double> pair in newColumnsWidth) ((Column)pair.Key).Width = pair.Value;
            }
        }

        [Fact]
        public void ColumnsShareTheWidthAndAResizeIsHandedBack()
        {
            Grid grid = new Grid { Width = 700 };
            grid.Columns.AddRange(new[] { new Column(100), new Column(100, fixedWidth: true), new Column(300) });
            ColumnsAutoWidthCalculator calculator = new ColumnsAutoWidthCalculator(grid);
            calculator.Prepare();

            calculator.Perform();
            // The fixed column keeps 100; the other two share 600 as 100 : 300.
            Assert.Equal(new[] { 150, 100, 450 }, grid.Columns.Select(c => c.ActualWidth).ToArray());

            grid.Width = 300;
            calculator.Perform();
            Assert.Equal(300, grid.Columns.Sum(c => c.ActualWidth));
            Assert.Equal(100, grid.Columns[1].ActualWidth);

            grid.Width = 700;
            calculator.Perform();
            calculator.ResizeColumn(0, 250);
            // The first column takes 250, the fixed one stays, the last one gets the rest; the new
            // pixel widths go back to the grid as the columns' Width.
            Assert.Equal(new[] { 250, 100, 350 }, grid.Columns.Select(c => c.ActualWidth).ToArray());
            Assert.Equal(250.0 / 350, grid.Columns[0].Width / grid.Columns[2].Width, 2);
        }
    }
}
