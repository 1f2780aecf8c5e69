/*
 * The contracts an auto-width calculator works against. The container gives a total width, indexed
 * columns and a slot for calculator data. Each column offers a minimum, a fixed-width flag and a
 * settable ActualWidth. ActualWidth and MinWidth are integers, while a column's Width is a double.
 */
using System.Collections.Generic;
namespace DevExpress.AgDataGrid.Internal {
    public interface IColumnAutoWidth {
        int ActualWidth { get; set; }
        bool FixedWidth { get; }
        int MinWidth { get; }
        double Width { get; }
    }
    public interface IColumnsAutoWidth {
        object CalculatorData { get; set; }
        int ColumnCount { get; }
        int Width { get; }
        IColumnAutoWidth GetColumn(int index);
        void SetColumnsWidthOnResize(Dictionary<IColumnAutoWidth, double> newColumnsWidth);
    }
}
