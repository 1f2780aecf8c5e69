// Stand-in for the Silverlight Toolkit's charts: a Chart holds its series and axes; a series holds
// its items and the bindings that give each item's independent (category) and dependent (value)
// value. Nothing is drawn.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit", "System.Windows.Controls.DataVisualization.Charting")]

namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum AnimationSequence
    {
        Simultaneous,
        FirstToLast,
        LastToFirst
    }
}

namespace System.Windows.Controls.DataVisualization.Charting
{
    public interface ISeries
    {
    }

    public interface IAxis
    {
    }

    public enum AxisOrientation
    {
        None,
        X,
        Y
    }

    public class Chart : ItemsControl
    {
        readonly ObservableCollection<ISeries> series = new ObservableCollection<ISeries>();
        readonly ObservableCollection<IAxis> axes = new ObservableCollection<IAxis>();

        public Chart()
        {
            series.CollectionChanged += (s, e) => Items.Refresh();
        }

        public Collection<ISeries> Series { get { return series; } }

        public Collection<IAxis> Axes { get { return axes; } }

        public object Title { get; set; }

        public object LegendTitle { get; set; }
    }

    public abstract class Series : Control, ISeries
    {
        public object Title { get; set; }
    }

    public abstract class DataPointSeries : Series
    {
        /// <summary>
        /// In the toolkit ItemsSource is a dependency property; here it is a plain property, so a
        /// value set in code works but a XAML Binding on it fails to load.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        public Binding DependentValueBinding { get; set; }

        public Binding IndependentValueBinding { get; set; }

        public string DependentValuePath
        {
            get { return DependentValueBinding == null ? null : DependentValueBinding.Path.Path; }
            set { DependentValueBinding = new Binding(value); }
        }

        public string IndependentValuePath
        {
            get { return IndependentValueBinding == null ? null : IndependentValueBinding.Path.Path; }
            set { IndependentValueBinding = new Binding(value); }
        }

        public AnimationSequence AnimationSequence { get; set; }
    }

    public class PieSeries : DataPointSeries
    {
    }

    public class ColumnSeries : DataPointSeries
    {
    }

    public class BarSeries : DataPointSeries
    {
    }

    public class LineSeries : DataPointSeries
    {
    }

    public class AreaSeries : DataPointSeries
    {
    }

    public class ScatterSeries : DataPointSeries
    {
    }

    public abstract class Axis : Control, IAxis
    {
        public AxisOrientation Orientation { get; set; }

        public object Title { get; set; }

        public bool ShowGridLines { get; set; }
    }

    public class CategoryAxis : Axis
    {
    }

    public class LinearAxis : Axis
    {
        public double? Minimum { get; set; }

        public double? Maximum { get; set; }

        public double? Interval { get; set; }
    }
}
