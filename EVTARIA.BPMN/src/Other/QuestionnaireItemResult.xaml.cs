/*
 * Shows the results for one questionnaire item in one of two modes chosen by the constructor. In
 * chart mode it loads per-option statistics, labels each option with its share of the total, and
 * draws a pie chart. ShowChart, which is internal, can redraw it as a bar chart, and the hyperlink
 * toggles a grid of individual answers. In detail mode the chart and hyperlink are hidden and the
 * grid loads straight away. The _loadedDetail flag keeps later toggles from querying the answers
 * again once a load has completed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Data;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Other
{
    public partial class QuestionnaireItemResult : UserControl
    {
        private IEnumerable<StatisticsEntity> _itemSource;
        private bool _showChart;
        private OT_QuestionnaireItem _item;
        private EntityContext _context;
        public QuestionnaireItemResult(EntityContext context, OT_QuestionnaireItem item,bool showChart)
        {
            InitializeComponent();
            Define.Util.CommonUtil.LoadAgGridHeadText(dataGrid);
            _showChart = showChart;
            // The heading reads "SerialNo. Question", for example "3. " followed by the question
            // text.
            lblQues.Text = string.Format("{0}. {1}", item.SerialNo, item.Question);
            _item = item;
            _context = context;
            if (showChart)
            {
                context.Load<StatisticsEntity>(context.GetStatisticQuestionResultQuery(item.ID, item.SerialNo), LoadBehavior.RefreshCurrent, lo =>
                    {
                        // The first pass totals HeadCount over all options, and the second builds
                        // each label from that total. Because sum is a double, the division is
                        // floating-point. For example, counts 3 and 1 give sum 4 and labels like
                        // "A(75.00 %)" and "B(25.00 %)", with the exact format set by the current
                        // culture.
                        double sum=0;
                        foreach (StatisticsEntity entity in lo.Entities)
                        {
                            sum += entity.HeadCount;
                        }
                        foreach (StatisticsEntity entity in lo.Entities)
                        {
                            entity.PName = string.Format("{0}({1:P})", entity.Name, entity.HeadCount / sum);
                        }
                        _itemSource = lo.Entities;
                        // A pie chart is the default view once the statistics arrive.
                        ShowChart(false);
                    }, null);
            }
            else
            {
                // In detail mode there is no chart and nothing to toggle, so only the answer grid
                // is shown.
                chart.Visibility = System.Windows.Visibility.Collapsed;
                hlbDetail.Visibility = System.Windows.Visibility.Collapsed;
                ShowDetail(context, item);
            }
        }
        /// <summary>
        /// This flag is set inside the load callback, so it becomes true only once results have
        /// arrived. After that, ShowDetail just makes the grid visible again.
        /// </summary>
        bool _loadedDetail = false;
        private void ShowDetail(EntityContext context, OT_QuestionnaireItem item)
        {
            dataGrid.Visibility =System.Windows.Visibility.Visible;
            if (!_loadedDetail)
            {
                // When the questionnaire's IsAnnoy flag is set, the first column is hidden and the
                // second column is widened by 70.
                if (item.OT_Questionnaire.IsAnnoy)
                {
                    dataGrid.Columns[0].Visible = false;
                    dataGrid.Columns[1].Width += 70;
                }
                context.Load<OT_QuestionnaireResult>(context.GetOT_QuestionnaireResultsQuery(item.ID), lo =>
                                {
                                    _loadedDetail = true;
                                    if (item.OT_Questionnaire.IsAnnoy)
                                    {
                                        // With IsAnnoy set, only rows whose Result is non-empty
                                        // are listed. Otherwise every loaded row is shown.
                                        dataGrid.DataSource = from rr in lo.Entities where !string.IsNullOrEmpty(rr.Result) select rr;
                                    }
                                    else
                                    {
                                        dataGrid.DataSource = lo.Entities;
                                    }
                                }, null);
            }
        }

        /// <summary>
        /// Does nothing unless the control was built in chart mode. Clearing the series first means
        /// each call replaces the chart rather than adding to it. Both series types bind HeadCount
        /// as the value and PName as the label.
        /// </summary>
        internal void ShowChart(bool showBar)
        {
            if (_showChart)
            {
                chart.Series.Clear();
                if (showBar)
                {
                    var serie = new BarSeries
                    {
                        DependentValueBinding = new Binding("HeadCount"),
                        IndependentValueBinding = new Binding("PName")
                    };
                    serie.ItemsSource = _itemSource;
                    chart.Series.Add(serie);
                }
                else
                {
                    var serie = new PieSeries
                    {
                        DependentValueBinding = new Binding("HeadCount"),
                        IndependentValueBinding = new Binding("PName")
                    };
                    serie.ItemsSource = _itemSource;
                    chart.Series.Add(serie);

                }
            }
        }

        /// <summary>
        /// Toggles the answer grid and swaps the link text to match. Showing the grid goes through
        /// ShowDetail, so the answers are only queried while they have not yet been loaded.
        /// </summary>
        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid.Visibility == System.Windows.Visibility.Visible)
            {
                dataGrid.Visibility = System.Windows.Visibility.Collapsed;
                ((HyperlinkButton)sender).Content = MainResource.QuestionnaireItemResult_xaml_1;// "显示详细信息";
            }
            else
            {
                ShowDetail(_context, _item);
                ((HyperlinkButton)sender).Content = MainResource.QuestionnaireItemResult_xaml_2; //"隐藏详细信息";
            }
        }
    }
}
