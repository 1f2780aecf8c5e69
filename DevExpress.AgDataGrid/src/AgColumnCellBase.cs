/*
 * Sizes a grid cell to its column's actual width. When that width is positive, the content is
 * measured against it and the cell reports exactly that width; otherwise the content is measured
 * normally. The width used at the last measure is remembered, so the IFrameworkElement
 * invalidation asks for a new measure only after the column width has changed.
 */
using DevExpress.AgDataGrid.UIAutomation;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System.Windows.Automation.Peers;
namespace DevExpress.AgDataGrid {
    public class AgColumnCellBase : ContentControl, IFrameworkElement {
        double prevColumnWidth = double.NaN;
        public AgColumnCellBase(AgDataGridColumn column) {
            if(column == null) throw new ArgumentNullException("column");
            Column = column;
        }
        public AgDataGridColumn Column { get; private set; }
        protected virtual double ColumnWidth { get { return Column.ActualWidth; } }
        protected override Size MeasureOverride(Size availableSize) {
            Size measureSize;
            if(ColumnWidth > 0) {
                measureSize = base.MeasureOverride(new Size(ColumnWidth, availableSize.Height));
                measureSize.Width = ColumnWidth;
            } else
                measureSize = base.MeasureOverride(availableSize);
            prevColumnWidth = ColumnWidth;
            // The height is rounded up to a whole number, so a content height of 20.3 is reported
            // as 21.
            measureSize.Height = Math.Ceiling(measureSize.Height);
            return measureSize;
        }
        Size IFrameworkElement.Measure(Size availableSize) {
            return MeasureOverride(availableSize);
        }
        void IFrameworkElement.InvalidateMeasureEx() {
            // When the column width matches the one used at the last measure, the invalidation is
            // skipped.
            if(ColumnWidth != prevColumnWidth)
                base.InvalidateMeasure();
        }
        protected override AutomationPeer OnCreateAutomationPeer() {
            return new AgFrameworkElementAutomationPeer(this);
        }
    }
}
