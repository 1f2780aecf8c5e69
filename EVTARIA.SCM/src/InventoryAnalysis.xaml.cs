/*
 * A three-step inventory-count wizard. In step one the user filters a material balance list as of
 * a chosen date and can export it. In step two the user imports an Excel file and the server's
 * parsed rows are shown. Step three offers two build buttons that open edit forms through the
 * list. One ListQuery, held in listContainer, is created by the first query and then moved between
 * grid1, grid2 and grid3 as _curStep changes; Export, Import and the build buttons all act on that
 * shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Define;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using System.IO;

namespace EVTARIA.SCM
{
    public partial class InventoryAnalysis : UserControl
    {
        /// <summary>
        /// Current wizard step, starting at 1; the Next and Previous handlers change it before
        /// calling Navigate, which closes the tab once it passes 3.
        /// </summary>
        private int _curStep;
        private App _app;
        /// <summary>
        /// Shared context for the type combo box, the list query, the import call and the reload
        /// after import.
        /// </summary>
        private EntityContext _objContext;

        public InventoryAnalysis(App app)
        {
            InitializeComponent();
            _app = app;
            _curStep = 1;
            _objContext = new EntityContext();

            dpDate.SelectedDate = DateTime.Today;

            // Loads asynchronously, so cbType is filled only after the constructor has returned.
            _objContext.Load(_objContext.GetAssistantDataEntityByIDQuery(300007), lo =>
            {
                cbType.ItemsSource = lo.Entities;
            }, null);

            // The property combo box loads through its own EntityContext instead of _objContext.
            var context = new EntityContext();
            context.Load(context.GetAssistantDataEntityByIDQuery(300006), lo => 
            {
                cbProp.ItemsSource = lo.Entities;
            }, null);
        }

        private void QueryButton_Click(object sender, RoutedEventArgs e)
        {
            // The date is required because it bounds the balance subquery built below.
            if (dpDate.SelectedDate == null)
            {
                CommonHelper.ShowMsg("盘点日期不能为空");
                return;
            }

            var where = string.Empty;
            if (!string.IsNullOrWhiteSpace(txtWh.Text))
            {
                // Full-width commas become commas, edge commas are trimmed and quotes are doubled;
                // for example "A，B," becomes "A,B", which yields Name in ('A','B').
                var whs = txtWh.Text.Trim().Replace("，", ",").Trim(',').Replace("'", "''");
                if (whs.IndexOf(",") > -1)
                {
                    where = string.Format("INV_WareHouse300532.Name in ('{0}')", whs.Replace(",", "','"));
                }
                else
                {
                    where = string.Format("INV_WareHouse300532.Name = '{0}'", whs);
                }
            }
            // Each filter is joined with " and " only when where already holds text, so the first
            // filter has no leading connector.
            if (cbType.SelectedItem != null)
            {
                var w = "INV_Material300526.TypeID=" + ((AssistantDataEntity)cbType.SelectedItem).ID;
                where = where == string.Empty ? w : string.Format("{0} and {1}", where, w);
            }
            if (cbProp.SelectedItem != null)
            {
                var w = "INV_Material300526.PropID=" + ((AssistantDataEntity)cbProp.SelectedItem).ID;
                where = where == string.Empty ? w : string.Format("{0} and {1}", where, w);
            }
            if (!string.IsNullOrWhiteSpace(txtNumFrom.Text))
            {
                // The AutoNum bounds are compared as quoted strings, so ordering follows the
                // column's comparison rules rather than numeric value.
                var w = string.Format("INV_Material300526.AutoNum >='{0}'", txtNumFrom.Text.Trim().Replace("'", "''"));
                where = where == string.Empty ? w : string.Format("{0} and {1}", where, w);
            }
            if (!string.IsNullOrWhiteSpace(txtNumTo.Text))
            {
                var w = string.Format("INV_Material300526.AutoNum <='{0}'", txtNumTo.Text.Trim().Replace("'", "''"));
                where = where == string.Empty ? w : string.Format("{0} and {1}", where, w);
            }
            // For each MaterialID and WID pair, this keeps the balance row whose BDate is the
            // latest on or before the selected date. The " and " joiner is inserted only when
            // other filters exist; with none, the condition starts with the ID subquery.
            var condition = string.Format(@"{0} {1} INV_MaterialBalance0.ID in(
select ID from INV_MaterialBalance mb
inner join(
select MAX(bdate) as MaxDate,MaterialID,WID from INV_MaterialBalance
where BDate <= '{2}'
group by MaterialID,WID) temp on mb.BDate=temp.MaxDate and mb.WID=temp.WID and mb.MaterialID=temp.MaterialID)", where, where == string.Empty ? string.Empty : " and ", dpDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
            // The first query builds the list and places it in listContainer; later queries only
            // refresh it with the new condition.
            if (listContainer.Child == null)
            {
                var listQuery = new ListQuery(_objContext, 300053, condition, ListFormUsageType.PART, true, null, false, true, null);
                listContainer.Child = listQuery;
                // Export and Next stay usable only after the list reports it is ready; columns 8
                // and 9 are hidden while the list sits in step one.
                listQuery.ListReady += (s, ee) =>
                {
                    ExportButton.IsEnabled = true;
                    NextButton.IsEnabled = true;
                    listQuery.HideGridColumn(8, true);
                    listQuery.HideGridColumn(9, true);
                };
            }
            else
            {
                ((ListQuery)listContainer.Child).Refresh(condition);
            }
        }

        private void ExportButton_Click(object sender, RoutedEventArgs e)
        {
            ((ListQuery)listContainer.Child).Export();
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = "Excel(*.xlsx;*.xls)|*.xlsx;*.xls";
            if (ofd.ShowDialog() == true)
            {
                var b = CommonHelper.ReadFile(ofd);
                // The flag tells the server whether the file is .xlsx, compared
                // case-insensitively; otherwise it is treated as .xls.
                _objContext.ImportInventoryAnalysisData(b, string.Equals(ofd.File.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase), io =>
                {
                    _objContext.Load(_objContext.GetInventoryAnalysisDataQuery(), lo =>
                    {
                        // Success is judged by the import operation's error state, not by the
                        // reload's.
                        if (io.HasError == false)
                        {
                            txtFile.Text = ofd.File.Name;
                            var lq = (ListQuery)listContainer.Child;
                            // The imported rows replace the grid's data, and the list moves into
                            // step two's grid with columns 8 and 9 shown.
                            lq.DataGrid.DataSource = lo.Entities;
                            ChangeListParent(grid1, grid2, false);
                            NextButton.IsEnabled = true;
                        }
                        else
                        {
                            CommonHelper.ShowError("所选择的文件不是有效的存货盘点文件", io.Error.Message);
                        }
                    }, null);
                }, null);
            }
        }

        private void ChangeListParent(Grid oldParent, Grid newParent, bool hideCol)
        {
            // The move happens only if the list currently sits in oldParent, so calling this again
            // is a no-op. It must be removed before being added, because an element can have only
            // one parent.
            if (listContainer.Parent == oldParent)
            {
                oldParent.Children.Remove(listContainer);
                newParent.Children.Add(listContainer);
                var lq = (ListQuery)listContainer.Child;
                lq.HideGridColumn(8, hideCol);
                lq.HideGridColumn(9, hideCol);
            }
        }

        /// <summary>
        /// Both build buttons call EditData on the shared list and differ only in the 300008 or
        /// 300009 argument.
        /// </summary>
        private void BuildInWhButton_Click(object sender, RoutedEventArgs e)
        {
            ((ListQuery)listContainer.Child).EditData(0, string.Empty, 0, 300008, "InventoryAnalysis");
        }

        private void BuildOutWhButton_Click(object sender, RoutedEventArgs e)
        {
            ((ListQuery)listContainer.Child).EditData(0, string.Empty, 0, 300009, "InventoryAnalysis");
        }

        private void PreButton_Click(object sender, RoutedEventArgs e)
        {
            // Step one disables PreButton, which keeps _curStep from dropping below 1.
            _curStep--;
            Navigate(false);
        }

        private void Navigate(bool toNext)
        {
            switch (_curStep)
            {
                case 1:
                    PreButton.IsEnabled = false;
                    NextButton.Content = "下一步";
                    grid1.Visibility = System.Windows.Visibility.Visible;
                    grid2.Visibility = System.Windows.Visibility.Collapsed;
                    grid3.Visibility = System.Windows.Visibility.Collapsed;
                    ChangeListParent(grid2, grid1, true);
                    NextButton.IsEnabled = true;
                    break;
                case 2:
                    PreButton.IsEnabled = true;
                    NextButton.Content = "下一步";
                    grid2.Visibility = System.Windows.Visibility.Visible;
                    grid1.Visibility = System.Windows.Visibility.Collapsed;
                    grid3.Visibility = System.Windows.Visibility.Collapsed;
                    if (!toNext)
                    {
                        // Coming back from step three, the list returns from grid3 to grid2.
                        ChangeListParent(grid3, grid2, false);
                    }
                    else
                    {
                        // txtFile is set only after a successful import, so moving forward into
                        // step two shows the list and enables Next only once a file has been
                        // imported.
                        if (txtFile.Text != string.Empty)
                        {
                            ChangeListParent(grid1, grid2, false);
                            NextButton.IsEnabled = true;
                        }
                        else
                            NextButton.IsEnabled = false;
                    }
                    break;
                case 3:
                    PreButton.IsEnabled = true;
                    NextButton.Content = "完成";
                    grid3.Visibility = System.Windows.Visibility.Visible;
                    grid2.Visibility = System.Windows.Visibility.Collapsed;
                    grid1.Visibility = System.Windows.Visibility.Collapsed;
                    // The list follows into step three from grid2, keeping columns 8 and 9
                    // visible.
                    ChangeListParent(grid2, grid3, false);
                    break;
                default:
                    // Pressing Next on step three raises _curStep to 4, which closes this tab.
                    _app.MainPage.CloseTab(null);
                    break;
            }
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            _curStep++;
            Navigate(true);
        }
    }
}
