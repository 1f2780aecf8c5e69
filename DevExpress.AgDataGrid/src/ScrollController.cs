/*
 * Connects the grid's scroll bars to its layout. The base class fetches a scroll bar on Activate,
 * sets the grid's dragging flag from scroll and lost-capture events, clamps values set through
 * Value, and passes each value change to subclasses as a difference. The horizontal controller
 * sets its range to the width by which the rows exceed the headers panel, and closes the editor on
 * any move. The vertical controller scrolls by whole rows, sets its range from the data
 * controller's row count and the fully visible rows, and turns values into TopRowVisibleIndex,
 * optionally delayed during thumb drags.
 */
using System;
using DevExpress.AgDataGrid.Internal;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using System.Windows.Data;
using System.Windows.Media.Animation;
using DevExpress.Data;
using DevExpress.Xpf.Core;
namespace DevExpress.AgDataGrid {
    public abstract class ScrollController {
        protected readonly AgDataGrid Control;
        public abstract void PerformLayout();
        protected abstract ScrollBar GetScrollBar();
        protected abstract void OnValueChanged(double diff);
        public ScrollController(AgDataGrid control) {
            this.Control = control;
        }
        public virtual double Value {
            get {
                return Scroll != null ? Scroll.Value : 0;
            }
            set {
                SetValue(value);
            }
        }        
        /// <summary>
        /// Zero when there is no bar or the bar is not really visible.
        /// </summary>
        public double Width { get { return Scroll != null && Scroll.IsReallyVisible() ? Scroll.ActualWidth : 0; } }
        public virtual void Activate() {
            this.Scroll = GetScrollBar();
        }
        protected internal ScrollBar Scroll { get; private set; }
        protected IDragObserver DragObserver { get { return Control; } }
        protected virtual void SubscribeEvents() {
            if(Scroll == null) return;
            this.Scroll.ValueChanged += OnScrollValueChanged;
            this.Scroll.Scroll += OnScroll;
            this.Scroll.LostMouseCapture += OnScrollLostMouseCapture;
        }
        protected virtual void UnsubscribeEvents() {
            if(Scroll == null) return;
            this.Scroll.ValueChanged -= OnScrollValueChanged;
            this.Scroll.Scroll -= OnScroll;
            this.Scroll.LostMouseCapture -= OnScrollLostMouseCapture;
        }
        /// <summary>
        /// Dragging starts with the Scroll event and ends when the bar loses mouse capture.
        /// </summary>
        protected virtual void OnScrollLostMouseCapture(object sender, MouseEventArgs e) {
            DragObserver.IsDragging = false;
        }
        protected virtual void OnScroll(object sender, ScrollEventArgs e) {
            DragObserver.IsDragging = true;
        }
        protected virtual void OnScrollValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            OnValueChanged(e.NewValue - e.OldValue);
        }
        protected virtual void SetScrollBarVisibility(bool value) {
            if(Scroll.IsReallyVisible() == value) return;
            Scroll.SetVisible(value);
        }
        /// <summary>
        /// Leaves a range with nothing to scroll and hides the bar.
        /// </summary>
        protected virtual void ResetScrollParameters() {
            Scroll.Value = 0;
            Scroll.Maximum = 0;
            Scroll.ViewportSize = 1;
            Scroll.LargeChange = 0;
            SetScrollBarVisibility(false);
        }
        /// <summary>
        /// Clamps the value into the bar's range, so with a maximum of 40, setting 55 gives 40. An
        /// unchanged value is not reassigned, so ValueChanged is not raised.
        /// </summary>
        protected virtual void SetValue(double value) {
            if(Scroll == null) return;
            value = (value < Scroll.Minimum) ? Scroll.Minimum : value;
            value = (value > Scroll.Maximum) ? Scroll.Maximum : value;
            if(object.Equals(Value, value)) return;
            Scroll.Value = value;
        }
    }
    public class HorizontalScrollController : ScrollController {
        public HorizontalScrollController(AgDataGrid control) : base(control) { }
        protected override ScrollBar GetScrollBar() {
            return Control.GetHorizontalScrollBar();
        }
        /// <summary>
        /// Handlers are detached first so that repeated activation, possibly onto a different bar,
        /// does not attach them twice.
        /// </summary>
        public override void Activate() {
            UnsubscribeEvents();
            base.Activate();
            if(Scroll == null) return;
            this.Scroll.IsTabStop = false;
            this.Scroll.Orientation = System.Windows.Controls.Orientation.Horizontal;
            this.Scroll.SmallChange = 10;
            SubscribeEvents();
        }
        /// <summary>
        /// With auto-width columns there is nothing to scroll. Otherwise the maximum is the rows'
        /// width minus the headers panel width: 900 and 600 give a maximum of 300 and a viewport of
        /// 600. The bar is collapsed when the rows fit, and a value beyond a shrunken maximum is
        /// pulled back.
        /// </summary>
        public override void PerformLayout() {
            if(Scroll == null) return;
            if(Control.ColumnsAutoWidth) {
                ResetScrollParameters();
                return;
            }
            double max = Control.HeadersPanel.DesiredSize.Width;
            var rowsListWidth = Control.GetRowsWidth();
            this.Scroll.Visibility = rowsListWidth <= max ? Visibility.Collapsed : Visibility.Visible;
            this.Scroll.Maximum = rowsListWidth - max;
            if(Scroll.Value > Scroll.Maximum)
                Scroll.Value = Scroll.Maximum;
            this.Scroll.LargeChange = max > 0 ? max : 0;
            this.Scroll.ViewportSize = max > 0 ? max : 0;
        }
        protected override void OnValueChanged(double diff) {
            Control.CloseEditor();
        }
    }
    public class VerticalScrollController : ScrollController {
        public VerticalScrollController(AgDataGrid control) : base(control) { }
        /// <summary>
        /// Sets a whole-row value with the handlers detached, so no scrolling or layout is
        /// triggered. The value passes through 0 and a measure invalidation before the final value
        /// is set.
        /// </summary>
        public virtual void SetValueSilent(double value) {
            if(Scroll == null || Scroll.Value == Math.Round(value)) return;
            UnsubscribeEvents();
            Scroll.Value = 0;
            Scroll.InvalidateMeasure();
            Scroll.Value = Math.Round(value);
            SubscribeEvents();
        }
        public override void Activate() {
            UnsubscribeEvents();
            base.Activate();
            if(Scroll == null) return;
            this.Scroll.IsTabStop = false;
            this.Scroll.Orientation = Orientation.Vertical;
            this.Scroll.SmallChange = 1;
            SubscribeEvents();
        }
        public override void PerformLayout() {
            if(Scroll == null) return;
            int fullyVisibleRows = FullyVisibleRowCount;
            // The range is the number of rows not fully shown: 100 rows with 20 fully visible
            // gives 80. When no row is fully shown and the last row is clipped, the range is
            // RowCount - 1.
            int realRowCount = RowCount > 0 && fullyVisibleRows == 0 && !Control.RowsController.IsLastRowVisible? RowCount - 1 : RowCount - fullyVisibleRows;
            // The viewport is scaled by integer division: 80 * 20 / 100 gives 16, with a minimum
            // of 1.
            int realViewportSize = RowCount == 0 ? 1 : Math.Max(1, realRowCount * FullyVisibleRowCount / RowCount);
            if(realRowCount == 0) {
                ResetScrollParameters();
                return;
            }
            // When every row fits, the grid goes back to the top and the bar is hidden.
            if(fullyVisibleRows >= RowCount) {
                Control.TopRowVisibleIndex = 0;
                ResetScrollParameters();
                return;
            }            
            SetScrollBarVisibility(true);
            // Applied only when the range or viewport differs. A nonzero value is then set again
            // silently, without scrolling the grid.
            if(Scroll.ViewportSize != realViewportSize || Scroll.Maximum != realRowCount) {
                Scroll.Maximum = realRowCount;
                Scroll.ViewportSize = realViewportSize;   
                Scroll.LargeChange = realViewportSize;
                if(Scroll.Value != 0)
                    SetValueSilent(Scroll.Value);
            }
        }
        protected override ScrollBar GetScrollBar() {
            return Control.GetVerticalScrollBar();
        }
        protected int FullyVisibleRowCount { get { return Control.RowsController.GetVisibleRowCount(); } }
        protected int VisibleRowCount { get { return Control.RowsController.VisibleRows.Count; } }
        protected int RowCount { get { return Control.DataController.VisibleRowCount; } }        
        /// <summary>
        /// A jump larger than one row that is not exactly a small or large change counts as a thumb
        /// drag. With LargeChange 16, a difference of 7 counts and 16 does not.
        /// </summary>
        protected virtual bool IsThumbTrack(double diff) {
            diff = Math.Abs(diff);
            return diff > 1 && diff != Scroll.LargeChange && diff != Scroll.SmallChange;
        }
        /// <summary>
        /// A thumb drag is deferred by ScrollDelay when delayed scrolling is allowed. The bar's
        /// layout is re-run right away in either case.
        /// </summary>
        protected override void OnValueChanged(double diff) {
            if(diff == 0) return;
            if(Control.AllowDelayedScrolling && IsThumbTrack(diff) && Control.ScrollDelay > TimeSpan.Zero) 
                Scroll.DelayedExecute((int)Control.ScrollDelay.TotalMilliseconds, () => DoVerticalScrolBarValueChanged());
            else 
                DoVerticalScrolBarValueChanged();
            PerformLayout();
        }
        /// <summary>
        /// A fractional value is snapped to the nearest row by setting the bar. That raises
        /// ValueChanged again, which comes back here with the whole number. Only then is the editor
        /// closed and the top row moved, and only if it differs.
        /// </summary>
        protected virtual void DoVerticalScrolBarValueChanged() {
            double value = Math.Round(Value);
            if(value != Value) {
                Scroll.Value = value;
                return;
            }
            int realValue = (int)value;
            if(Control.TopRowVisibleIndex == realValue) return;
            Control.CloseEditor();
            Control.TopRowVisibleIndex = realValue;
        }
    }
    /// <summary>
    /// The right part is shown for the ClippedRight or Clipped modes.
    /// </summary>
    public class RightScrollBarLayoutToVisibilityConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return (((HorizontalScrollBarSizeMode)value) == HorizontalScrollBarSizeMode.ClippedRight || ((HorizontalScrollBarSizeMode)value) == HorizontalScrollBarSizeMode.Clipped) ? Visibility.Visible : Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
    /// <summary>
    /// The left part is shown for the ClippedLeft or Clipped modes.
    /// </summary>
    public class LeftScrollBarLayoutToVisibilityConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            HorizontalScrollBarSizeMode size = (HorizontalScrollBarSizeMode)value;
            return size == HorizontalScrollBarSizeMode.ClippedLeft || size == HorizontalScrollBarSizeMode.Clipped ? Visibility.Visible : Visibility.Collapsed;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
