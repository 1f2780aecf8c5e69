/*
 * Builds a statistics chart from every row of a list query. Category and value columns are offered
 * in combo boxes, and the first selection change fetches the full data set from the ListQuery.
 * Each distinct category value is then aggregated into a ChartData point and bound to a pie,
 * column, line, area or scatter series. GetOption saves the selections as a delimited string,
 * LoadOption restores them, and the drawn chart can be printed or exported as PNG. Whether _data
 * is null decides if a selection change starts a fetch or only redraws.
 */
namespace EVTARIA.BPMN.Define
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.DataVisualization.Charting;
    using Blacklight.Controls;
    using System.Windows.Printing;
    using EVTARIA.BPMN.Define;
    using EVTARIA.BPMN.Web.EntityDataModel;
    using EVTARIA.BPMN.Util;

    #endregion

    /// <summary>
    /// 列表控件中图形统计查询界面。
    /// </summary>
    public partial class ListChart : UserControl
    {
        /// <summary>
        /// Signature of OnOptionChanged, which is raised only after the full data has arrived.
        /// </summary>
        public delegate void OptionChanged(object sender, EventArgs e);

        /// <summary>
        /// 列信息列表。
        /// </summary>
        private List<RM_Columns> _cols;

        /// <summary>
        /// 当前的列表查询控制器。
        /// </summary>
        private ListQuery _lq;

        /// <summary>
        /// 所有数据列表。
        /// </summary>
        private IEnumerable<ListQueryDataEntity> _data;

        /// <summary>
        /// 打印对象。
        /// </summary>
        private PrintDocument _print;

        /// <summary>
        /// Returns the controller passed to the constructor; there is no setter, so it stays the
        /// same for the control's lifetime.
        /// </summary>
        public ListQuery ListQuery
        {
            get { return _lq; }
        }

        /// <summary>
        /// Fires on selection changes only once _data is loaded, so restoring options before the
        /// first fetch raises nothing.
        /// </summary>
        public event OptionChanged OnOptionChanged;

        /// <summary>
        /// Restores selections from a split option array laid out as GetOption writes it: part 1 is
        /// the category field name, part 2 the value field name, part 3 the chart type index and
        /// part 4 the aggregate index. Part 0 is not read, and an array that is not exactly five
        /// long is ignored.
        /// </summary>
        public void LoadOption(string[] vm)
        {
            if (vm != null && vm.Length == 5)
            {
                foreach (RM_Columns item in cbCols.Items)
                {
                    // Items are matched by FieldName; when none matches, the current selection is
                    // left unchanged.
                    if (item.FieldName == vm[1])
                    {
                        cbCols.SelectedItem = item;
                        break;
                    }
                }
                foreach (RM_Columns item in cbValues.Items)
                {
                    if (item.FieldName == vm[2])
                    {
                        cbValues.SelectedItem = item;
                        break;
                    }
                }
                // int.Parse throws if the saved part is not an integer.
                cbTypes.SelectedIndex = int.Parse(vm[3]);
                cbStyles.SelectedIndex = int.Parse(vm[4]);
            }
        }

        public ListChart(ListQuery lq, string[] vm)
        {
            InitializeComponent();

            // The ID column is dropped and the rest are sorted by FOrder. ShowChart adds one to a
            // column's position in this list to pick the entity's V property, so this filter and
            // ordering must stay aligned with the entity layout.
            _cols = lq.ListColumns.Where(c => c.FieldName != "ID").OrderBy(c => c.FOrder).ToList();
            // A null _data means the rows have not been fetched yet, so the first selection change
            // starts the fetch.
            this._data = null;
            this._lq = lq;
            // The fetch completes through this event. The handler caches the rows, draws the chart
            // and clears the busy indicator that cbCols_SelectionChanged set.
            lq.AllDataQueried += (s, e) =>
            {
                _data = e.AllData;
                ShowChart();
                bi.IsBusy = false;
            };

            // InitUI must run before LoadOption, because LoadOption searches the combo box items
            // that InitUI fills.
            InitUI();

            LoadOption(vm);
        }

        /// <summary>
        /// 初始化界面。
        /// </summary>
        private void InitUI()
        {
            // The print document is created once, and its page handler always prints the chart as
            // currently drawn.
            _print = new PrintDocument();
            _print.PrintPage += new EventHandler<PrintPageEventArgs>(_print_PrintPage);

            foreach (RM_Columns col in _cols)
            {
                // Columns with DataType below 2 become aggregatable values, and 2 through 5 become
                // categories; any other type is offered in neither list.
                if (col.DataType < 2)
                {
                    cbValues.Items.Add(col);
                }
                else if (col.DataType < 6)
                {
                    cbCols.Items.Add(col);
                }
            }

            // The item order matters: ShowChart maps indexes 0 to 4 onto pie, column, line, area
            // and scatter series.
            cbTypes.Items.Add("饼图");
            cbTypes.Items.Add("柱状图");
            cbTypes.Items.Add("线性图");
            cbTypes.Items.Add("区域图");
            cbTypes.Items.Add("点图");
            cbTypes.SelectedIndex = 0;

            // Indexes 0 to 4 mean sum, average, maximum, minimum and count; count (4) needs no
            // value column.
            cbStyles.Items.Add("求和");
            cbStyles.Items.Add("平均值");
            cbStyles.Items.Add("最大值");
            cbStyles.Items.Add("最小值");
            cbStyles.Items.Add("计数");
            cbStyles.SelectedIndex = 0;
                        
            // A column is auto-selected only when it is the single candidate; otherwise the user
            // must choose.
            if (cbValues.Items.Count == 1)
            {
                cbValues.SelectedIndex = 0;
            }

            if (cbCols.Items.Count == 1)
            {
                cbCols.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// 处理打印消息的文档打印事件
        /// </summary>
        void _print_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.PageVisual = this.chart;
        }

        public void Print()
        {
            // The string is passed as the print job's document name.
            _print.Print("图形分析");
        }

        public void Export()
        {
            ElementToPNG.SaveAsPNG(this.chart);
        }

        /// <summary>
        /// Joins five parts with the vertical tab character: the constant 1, the category field
        /// name, the value field name (empty when none is selected), the chart type index and the
        /// aggregate index. For example, category Region, value Amount, column chart and sum give
        /// "1\vRegion\vAmount\v1\v0".
        /// </summary>
        internal string GetOption()
        {
            return string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}",
                1,
                '\u000B',
                cbCols.SelectedItem == null ? string.Empty : (cbCols.SelectedItem as RM_Columns).FieldName,
                cbValues.SelectedItem == null ? string.Empty : (cbValues.SelectedItem as RM_Columns).FieldName,
                cbTypes.SelectedIndex,
                cbStyles.SelectedIndex);
        }

        /// <summary>
        /// Selection handler; the sender may be cbValues, as checked below. It notifies listeners
        /// once data exists, then either redraws or starts the one-time fetch.
        /// </summary>
        private void cbCols_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._data != null && OnOptionChanged != null)
            {
                OnOptionChanged(this, new EventArgs());
            }
            // In count mode the value column is not used, so changing it needs no redraw.
            if (sender == cbValues && cbStyles.SelectedIndex == 4)
            {
                return;
            }

            if (this._data == null)
            {
                // The IsBusy check stops a second QueryAllData while the first is pending; the
                // AllDataQueried handler draws once the rows arrive.
                if (bi.IsBusy == false)
                {
                    bi.IsBusy = true;
                    this._lq.QueryAllData();
                }
                return;
            }

            ShowChart();
        }

        /// <summary>
        /// One chart point. The bindings in ShowChart name these properties by string, so renaming
        /// them breaks the chart without a compile error.
        /// </summary>
        public class ChartData
        {
            public string ColValue { get; set; }

            public decimal ValValue { get; set; }
        }

        /// <summary>
        /// 显示统计图。
        /// </summary>
        private void ShowChart()
        {
            // Draws only when a chart type and a category are selected, plus a value column unless
            // in count mode; otherwise the current chart is left as it is.
            if (cbTypes.SelectedIndex >= 0 && cbCols.SelectedIndex >= 0 && (cbValues.SelectedIndex >= 0 || cbStyles.SelectedIndex == 4))
            {
                RM_Columns rmCol = (RM_Columns)cbCols.SelectedItem;
                // Maps the category column to an entity property: the column at index 2 in _cols
                // reads V3.
                int iCol = _cols.IndexOf(rmCol) + 1;

                // keys records the category values already aggregated, so each distinct value
                // yields one point, in the order it is first seen.
                List<string> keys = new List<string>();
                Type t = typeof(ListQueryDataEntity);
                PropertyInfo pi = t.GetProperty("V" + iCol);
                List<ChartData> lcd = new List<ChartData>();

                PropertyInfo pi2 = null;
                RM_Columns rmVal = null;
                if (cbValues.SelectedItem != null)
                {
                    rmVal = (RM_Columns)cbValues.SelectedItem;
                    int iVal = _cols.IndexOf(rmVal) + 1;
                    pi2 = t.GetProperty("V" + iVal);
                }

                // Each new category value rescans the whole data set, so the cost grows with the
                // number of distinct values times the number of rows.
                foreach (ListQueryDataEntity de in _data)
                {
                    string colValue = (string)pi.GetValue(de, null);
                    if (!keys.Contains(colValue))
                    {
                        ChartData datum = new ChartData();

                        datum.ColValue = colValue;
                        switch (cbStyles.SelectedIndex)
                        {
                            case 0:
                                // Empty values add 0, and decimal.Parse throws on text that is not
                                // numeric. Rows (A,10), (B,5) and (A,"") give A=10 and B=5.
                                datum.ValValue = _data.Sum(de1 =>
                                {
                                    if ((string)pi.GetValue(de1, null) == colValue)
                                    {
                                        string v = (string)pi2.GetValue(de1, null);
                                        if (!string.IsNullOrEmpty(v))
                                        {
                                            return decimal.Parse(v);
                                        }
                                    }
                                    return new decimal(0);
                                });
                                break;
                            case 1:
                                decimal sum = _data.Sum(de1 =>
                                {
                                    if ((string)pi.GetValue(de1, null) == colValue)
                                    {
                                        string v = (string)pi2.GetValue(de1, null);
                                        if (!string.IsNullOrEmpty(v))
                                        {
                                            return decimal.Parse(v);
                                        }
                                    }
                                    return new decimal(0);
                                });
                                // The divisor counts every row in the category, including rows
                                // with empty values: A rows of 10 and "" average 10/2=5. It cannot
                                // be zero, because colValue came from at least one row.
                                datum.ValValue = sum / _data.Count(de1 => (string)pi.GetValue(de1, null) == colValue);
                                break;
                            case 2:
                                // Empty values count as 0, so category rows of -3 and "" give a
                                // maximum of 0.
                                datum.ValValue = _data.Where(de1 => (string)pi.GetValue(de1, null) == colValue).Max(de1 =>
                                {
                                    if ((string)pi.GetValue(de1, null) == colValue)
                                    {
                                        string v = (string)pi2.GetValue(de1, null);
                                        if (!string.IsNullOrEmpty(v))
                                        {
                                            return decimal.Parse(v);
                                        }
                                    }
                                    return new decimal(0);
                                });
                                break;
                            case 3:
                                // Empty values count as 0 here too, so rows of 4 and "" give a
                                // minimum of 0.
                                datum.ValValue = _data.Where(de1 => (string)pi.GetValue(de1, null) == colValue).Min(de1 =>
                                {
                                    if ((string)pi.GetValue(de1, null) == colValue)
                                    {
                                        string v = (string)pi2.GetValue(de1, null);
                                        if (!string.IsNullOrEmpty(v))
                                        {
                                            return decimal.Parse(v);
                                        }
                                    }
                                    return new decimal(0);
                                });
                                break;
                            default:
                                // Count mode counts the rows per category and reads no value
                                // column, so pi2 may be null here.
                                datum.ValValue = _data.Count(de1 => (string)pi.GetValue(de1, null) == colValue);
                                break;
                        }
                        keys.Add(colValue);
                        lcd.Add(datum);
                    }
                }

                // Axes are cleared before each redraw; only the column chart adds axes explicitly,
                // and the other series get none from this code.
                chart.Series.Clear();
                chart.Axes.Clear();
                ISeries series = null;
                switch (cbTypes.SelectedIndex)
                {
                    case 0:
                        series = new PieSeries()
                        {
                            AnimationSequence = AnimationSequence.Simultaneous,
                            DependentValueBinding = new System.Windows.Data.Binding("ValValue"),
                            IndependentValueBinding = new System.Windows.Data.Binding("ColValue"),
                            ItemsSource = lcd
                        };

                        break;

                    case 1:
                        series = new ColumnSeries()
                        {
                            DependentValueBinding = new System.Windows.Data.Binding("ValValue"),
                            IndependentValueBinding = new System.Windows.Data.Binding("ColValue"),
                            ItemsSource = lcd
                        };
                        // The X axis is titled with the category column name. The Y axis uses a
                        // fixed count label in count mode and the value column name otherwise.
                        chart.Axes.Add(new CategoryAxis()
                        {
                            Title = rmCol.ColumnName,
                            Orientation = AxisOrientation.X
                        });
                        chart.Axes.Add(new LinearAxis()
                        {
                            Title = cbStyles.SelectedIndex == 4 ? "数量" : rmVal.ColumnName,
                            Orientation = AxisOrientation.Y
                        });
                        break;

                    case 2:
                        series = new LineSeries()
                        {
                            DependentValueBinding = new System.Windows.Data.Binding("ValValue"),
                            IndependentValueBinding = new System.Windows.Data.Binding("ColValue"),
                            ItemsSource = lcd
                        };
                        break;

                    case 3:
                        series = new AreaSeries()
                        {
                            DependentValueBinding = new System.Windows.Data.Binding("ValValue"),
                            IndependentValueBinding = new System.Windows.Data.Binding("ColValue"),
                            ItemsSource = lcd
                        };
                        break;

                    case 4:
                        series = new ScatterSeries()
                        {
                            DependentValueBinding = new System.Windows.Data.Binding("ValValue"),
                            IndependentValueBinding = new System.Windows.Data.Binding("ColValue"),
                            ItemsSource = lcd
                        };
                        break;
                }

                chart.Series.Add(series);
            }
        }
    }
}
