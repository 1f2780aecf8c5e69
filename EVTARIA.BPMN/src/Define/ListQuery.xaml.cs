/*
 * Shows a configured data list (RM_List) in a paged DevExpress grid inside a Silverlight page.
 * Users can build, save, share and delete query filters, and add, edit, delete, workflow, export
 * and custom actions are handed to JavaScript functions on the hosting page. The constructor loads
 * or accepts the list definition and calls InitList, which builds the menus, the grid columns
 * V1..Vn and the filter combo, then queues the first load. A query runs LoadingData, then
 * CollectCondition, GetFullCondition and GetOrderStr, then DoLoadData, which stores the SQL
 * fragments in _currentCondtion and _currentOrder. CalPageCount then sizes the pager and
 * LoadPageData fetches one page, while _canLoadData blocks pager-driven loads during repaging. The
 * control registers itself with the page's script bridge, so page scripts can call Query and the
 * selection getters after a form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Controls.CheckerTextBox;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using Liquid.Popup;
using DevExpress.AgDataGrid;
using DevExpress.Data;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Define.Enum;
using System.Windows.Browser;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Web.Manager;
using EVTARIA.BPMN.FlowManager;
using System.Windows.Markup;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;

namespace EVTARIA.BPMN.Define
{
    public partial class ListQuery : UserControl
    {
        #region property
        /// <summary>
        /// Shared RIA context used for every load, for filter edits and for submits; RejectChanges
        /// on it discards unsaved filter edits.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// List definition that drives columns, menus and permissions; it stays null until the
        /// async load in the constructor completes.
        /// </summary>
        private RM_List _list;
        /// <summary>
        /// Filter being shown or edited. It is null when the blank entry (ID 0) is selected, and a
        /// new unsaved filter has ID 0 until submitted.
        /// </summary>
        private RM_ListFilter _currentFilter;
        private ListFormUsageType _usageType;
        /// <summary>
        /// Extra SQL predicate without a WHERE keyword, appended by GetFullCondition with AND or
        /// WHERE depending on _conditionHasWherePrefix.
        /// </summary>
        private string _fixCondition;
        private AgPopupMenu _popMenu;
        private UserControl _parent;
        /// <summary>
        /// Workflow id for the main table, fetched once by ShowFlowFrom and reused while it is
        /// above zero.
        /// </summary>
        private int _flowId;

        /// <summary>
        /// Last full condition and order strings. Paging, QueryAllData and the page-count query
        /// reuse them, so changing a page never rebuilds the filter.
        /// </summary>
        private string _currentCondtion;
        private string _currentOrder;

        /// <summary>
        /// Result row of the page-count query. Its FlowInstanceID field feeds the page count and
        /// GetListRowCount, and its V properties supply the grid's custom summary totals.
        /// </summary>
        private ListQueryDataEntity _staticData;
        /// <summary>
        /// Rows per page, fixed in the constructor.
        /// </summary>
        private readonly int PAGESIZE;
        private bool _isIsoluteRunning;
        /// <summary>
        /// Gate checked by LoadPageData. It is cleared while CalPageCount resets the pager so that
        /// page-index changes raised during repaging do not start extra loads.
        /// </summary>
        private bool _canLoadData;
        private bool _showInOnePage;
        /// <summary>
        /// True once the condition being built already contains a WHERE, so later parts are joined
        /// with AND instead of starting a new WHERE.
        /// </summary>
        private bool _conditionHasWherePrefix;
        /// <summary>
        /// Set after the first page arrives so FirstDataQueried fires only once per control.
        /// </summary>
        private bool _isFirstData;

        public int ListID
        {
            // Reads from _list, so it needs the list definition to be loaded.
            get { return _list.ID; }
        }

        public AgDataGrid DataGrid
        {
            get { return dataGrid; }
        }

        public IEnumerable<RM_Columns> ListColumns
        {
            get
            {
                // Column definitions from the list; the grid columns are built from these, except
                // the one whose FieldName is ID.
                return _list.RM_Columns; 
            }
        }

        /// <summary>
        /// Chart created lazily by GetListChart and reused afterwards.
        /// </summary>
        public ListChart _listChart;
        public event OnListQueryRowSelectionChanged ListQueryRowSelectionChanged;
        public event OnListReady ListReady;
        public event OnFirstDataQueried FirstDataQueried;

        public event OnAllDataQueried AllDataQueried;
        #endregion

        #region 构造函数和事件

        /// <summary>
        /// 构造一个列表查询界面
        /// </summary>
        /// <param name="context"></param>
        /// <param name="listId"></param>
        /// <param name="fixCondition">固定条件，不包含where，在所有查询条件前加上and</param>
        /// <param name="usageType">表单使用类型</param>
        /// <param name="queryNow">是否立即查询</param>
        /// <param name="parent">父界面</param>
        /// <param name="isIsoluteRunning"> 是否单独运行此控件</param>
        /// <param name="showInOnePage">将所有数据在一页</param>
        /// <param name="loadedList">如果ListQuery的调用方已经加载了RM_List实体则使用调用方的实体</param>
        public ListQuery(EntityContext context, int listId, string fixCondition = "",
            ListFormUsageType usageType = ListFormUsageType.ForEntityQuery, bool queryNow = true, UserControl parent = null,
            bool isIsoluteRunning = false, bool showInOnePage = false, RM_List loadedList = null)
        {
            // Toolbar setup has to follow InitializeComponent, because tbTools is created by it.
            InitializeComponent();
            CommonHelper.LoadToolbar(tbTools, true);
            // Child queries use 5 rows per page, controls hosted by MCListQuery use 10, and all
            // others use 20.
            PAGESIZE = usageType == ListFormUsageType.ForChildQuery ? 5 : parent is MCListQuery ? 10 : 20;
            _showInOnePage = showInOnePage;
            if (showInOnePage)
            {
                // In single-page mode the pager is hidden, and DoLoadData loads everything in one
                // request.
                dp.Visibility = Visibility.Collapsed;
            }

            _context = context;
            _usageType = usageType;
            _fixCondition = fixCondition;
            _parent = parent;
            _isIsoluteRunning = isIsoluteRunning;
            // The name ListQueryList{listId} is the one that StartFlow and EditData pass as a
            // callback, so page scripts can call Query back on this instance.
            HtmlPage.RegisterScriptableObject("ListQueryList" + listId, this);
            // Definition and child usages hide the filter area, the expander and the toolbar.
            // Business-info queries keep the filters but hide the workflow status and the view and
            // export items.
            if (usageType == ListFormUsageType.ForBziInfoDefine || usageType == ListFormUsageType.ForChildQuery)
            {
                grid.Visibility = Visibility.Collapsed;
                ep.Visibility = Visibility.Collapsed;
                tbTools.Visibility = Visibility.Collapsed;
                dataGrid.ShowGroupPanel = false;
            }
            else if (usageType == ListFormUsageType.ForBziInfoQuery)
            {
                spWF.Visibility = Visibility.Collapsed;
                miView.Visibility = Visibility.Collapsed;
                miExport.Visibility = Visibility.Collapsed;
                dataGrid.ShowGroupPanel = false;
            }

            // Without a preloaded definition, the list is fetched asynchronously and InitList runs
            // in the load callback. A missing list disables the toolbar and leaves _list null, so
            // DoLoadData does nothing.
            if (loadedList == null)
            {
                //加载ID为listId的表单
                tbState.Text = "正在加载一览表结构...";
                _context.Load(_context.GetRM_ListQuery(listId), lo =>
                    {
                        _list = lo.Entities.FirstOrDefault();
                        if (_list == null)
                        {
                            tbState.Text = string.Format("未找到ID为{0}的一览表，请确认该一览表是否存在", listId);
                            CommonHelper.ShowMsg(tbState.Text);
                            tbTools.IsEnabled = false;
                        }
                        else
                        {
                            InitList(usageType, queryNow);
                        }

                    }, null);
            }
            else
            {
                // A caller-supplied definition is used directly, so InitList runs synchronously
                // inside the constructor.
                _list = loadedList;
                InitList(usageType, queryNow);
            }
        }

        /// <summary>
        /// Builds the UI from _list in three stages: menu visibility, grid columns with summaries,
        /// and the initial filter selection with the first query. It ends by raising ListReady.
        /// </summary>
        private void InitList(ListFormUsageType usageType, bool queryNow)
        {
            #region 初始化菜单栏和查询界面
            if (_list.ChartAnalysis)
            {
                miChart.Visibility = Visibility.Visible;
            }
            else
            {
                miChart.Visibility = Visibility.Collapsed;
            }

            // The separator next to the chart item follows the chart item's visibility.
            miS1.Visibility = miChart.Visibility;

            if (_list.AllowImport)
            {
                // Import and export need both the list flag and JudgePermission. Indexes 4 and 5
                // select characters in the p query-string mask.
                miImport.Visibility = JudgePermission(_list, 4, "Import") ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                miImport.Visibility = Visibility.Collapsed;
            }

            if (_list.AllowExport)
            {
                miExport.Visibility = JudgePermission(_list, 5, "Export") ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                miExport.Visibility = Visibility.Collapsed;
            }

            // The separator is hidden only when both import and export are disallowed by the list
            // flags.
            if (!_list.AllowExport && !_list.AllowImport)
            {
                miS2.Visibility = Visibility.Collapsed;
            }

            #region 初始化工具栏上的按钮
            // Lists with no form cannot open records, so the view item is hidden. When editing is
            // allowed, edit replaces view because it also opens the form.
            if (_list.FormID == null)
            {
                miView.Visibility = Visibility.Collapsed;
            }
            else
            {
                bool allowAdd = _list.AllowAdd && JudgePermission(_list, 0, "New");
                bool allowEdit = _list.AllowEdit && JudgePermission(_list, 1, "Edit");
                miNew.Visibility = allowAdd ? Visibility.Visible : Visibility.Collapsed;
                miEdit.Visibility = allowEdit ? Visibility.Visible : Visibility.Collapsed;
                if (allowEdit)
                {
                    miS.Visibility = Visibility.Visible;
                    miView.Visibility = Visibility.Collapsed;
                }
            }
            #endregion
            bool allowDelete = _list.AllowDelete && JudgePermission(_list, 2, "Delete");
            miDelete.Visibility = allowDelete ? Visibility.Visible : Visibility.Collapsed;

            // With the workflow status hidden, the status checkboxes are hidden and Finished is
            // unchecked. CollectCondition ignores the boxes when ShowWFStatus is false.
            if (!_list.ShowWFStatus)
            {
                spWF.Visibility = Visibility.Collapsed;
                cbFinished.IsChecked = false;
            }
            if (!_isIsoluteRunning)
            {
                // The general New, Edit and Delete popup entries are created only when no query
                // runs immediately. Custom functions are added either way.
                CreatePopMenu(!queryNow);
            }
            #endregion

            #region 初始化列表格式
            // Grid columns are bound to ListQueryDataEntity properties V1, V2, ... in FOrder
            // order, skipping the ID column. For example, three columns with FOrder 3, 1, 2 map to
            // V2, V3 and V1, because the one with FOrder 1 becomes V1.
            int i = 1;
            foreach (var c in _list.RM_Columns.Where(c => c.FieldName != "ID").OrderBy(c => c.FOrder))
            {
                var column = new AgDataGridColumn();
                column.FieldName = "V" + i++.ToString();
                // The RM_Columns entity itself is the header content, so dataGrid_CellClick can
                // read DataType and ColumnName back from a clicked cell.
                column.HeaderContent = c;
                // DataType 7 cells show their value as a hyperlink, and dataGrid_CellClick sends
                // clicks on them to the page's OpenImage function.
                if (c.DataType == 7)
                {
                    column.DisplayTemplate =
                        (System.Windows.Controls.ControlTemplate)
                        XamlReader.Load("<ControlTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"><HyperlinkButton Content=\"{Binding EditValue}\"/></ControlTemplate>");
                }
                // A null width keeps the grid default, and a width of 0 hides the column while
                // still counting it in dataGrid.Columns.
                if (c.ColWidth != null)
                {
                    if (c.ColWidth == 0)
                    {
                        column.Visible = false;
                    }
                    else
                    {
                        column.Width = c.ColWidth.Value;
                    }
                }
                // Columns with DataType 0 or 1 and no custom expression are centered.
                if (c.DataType < 2 && string.IsNullOrEmpty(c.CustomCol))
                {
                    column.HorizontalContentAlignment = DevExpress.Xpf.Editors.InplaceEditHorizontalContentAlignment.Center;
                }

                dataGrid.Columns.Add(column);
                //添加统计
                if (c.StaticType != 6)
                {
                    var summnary = new AgDataGridSummaryItem(SummaryItemType.Custom, column.FieldName);
                    switch (c.StaticType)
                    {
                        case 0:
                            summnary.Title = MainResource.RM_Columns_2;
                            break;
                        case 1:
                            summnary.Title = MainResource.RM_Columns_3;
                            break;
                        case 2:
                            summnary.Title = MainResource.RM_Columns_4;
                            break;
                        case 3:
                            summnary.Title = MainResource.RM_Columns_5;
                            break;
                        case 4:
                            summnary.Title = MainResource.RM_Columns_6;
                            break;
                        default:
                            break;
                    }
                    summnary.Title += "：";
                    dataGrid.TotalSummary.Add(summnary);
                }
            }
            // The workflow status column takes the next V index after the last data column. For
            // example, with three data columns it is V4, so Columns.Count also equals 4, which
            // DeleteData and IsSelectedItemWFFinished use to read the status text.
            if (usageType == ListFormUsageType.ForEntityQuery || usageType == ListFormUsageType.ForChildQuery)
            {
                if (_list.ShowWFStatus)
                {
                    var folwState = new AgDataGridColumn { FieldName = "V" + i.ToString(), HeaderContent = MainResource.ListQuery_xaml_1 };
                    dataGrid.Columns.Add(folwState);
                }
            }
            //处理统计
            if (dataGrid.TotalSummary.Count > 0)
            {
                dataGrid.ShowTotals = true;
            }

            #endregion

            #region 初始化查询条件
            // Definition usage has no filter combo, so the first query runs with no filter, queued
            // through the dispatcher so it runs after construction finishes.
            if (usageType == ListFormUsageType.ForBziInfoDefine)
            {
                if (queryNow)
                {
                    Dispatcher.BeginInvoke(() => LoadingData(null));
                }
            }
            else
            {
                // The blank entry with ID 0 always comes first and stands for "no saved filter".
                // Selecting it clears _currentFilter in cbFilters_SelectionChanged.
                cbFilters.Items.Add(new RM_ListFilter { Name = " ", ID = 0 });

                LoadFilters(queryNow, _list.RM_ListFilter);

                // When no default filter was selected from the user's own filters, the blank entry
                // is selected and the list is queried unfiltered.
                if (cbFilters.SelectedItem == null)
                {
                    cbFilters.SelectedIndex = 0;
                    if (queryNow)
                    {
                        Dispatcher.BeginInvoke(() => LoadingData(null));
                    }
                }

                //加载共享查询条件
                _context.Load(_context.GetSharedFiltersQuery(_list.ID), lo =>
                {
                    LoadFilters(queryNow, lo.Entities);

                }, null);
            }
            #endregion

            // Raised synchronously from the constructor when the definition is preloaded, and from
            // the load callback otherwise.
            if (ListReady != null)
            {
                ListReady(this, new EventArgs());
            }
            tbState.Text = string.Empty;
        }

        /// <summary>
        /// Adds each filter to the combo. The first IsDefault filter found while the selection is
        /// empty or blank is selected and queued for loading.
        /// </summary>
        private void LoadFilters(bool queryNow, IEnumerable<RM_ListFilter> filters)
        {
            foreach (var filter in filters)
            {
                cbFilters.Items.Add(filter);
                if (filter.IsDefault)
                {
                    if (cbFilters.SelectedItem == null || ((RM_ListFilter)cbFilters.SelectedItem).ID == 0)
                    {
                        cbFilters.SelectedItem = filter;
                        if (queryNow)
                        {
                            Dispatcher.BeginInvoke(() => LoadingData(filter));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A filter passes when the module grants controlId (checked only for ModuleID &gt; 0) and
        /// the p query-string mask does not block it. p = "0" blocks every action; otherwise
        /// p[index] == '0' blocks that action. Masks shorter than index+1 allow it. For example, p
        /// = "10111" hides Edit (index 1) but allows Export (index 5), which lies beyond the mask.
        /// </summary>
        private bool JudgePermission(RM_List list, int index, string controlId)
        {
            if (list.ModuleID > 0)
            {
                if (!RightHelper.HasFuncs(list.ModuleID, controlId))
                {
                    return false;
                }
            }
            if (HtmlPage.Document.QueryString.ContainsKey("p"))
            {
                string p = HtmlPage.Document.QueryString["p"];
                if (p == "0" || p.Length > index && p[index] == '0')
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 查询数据
        /// <summary>
        /// 根据当前选择的查询条件加载数据
        /// </summary>
        /// <param name="filter"></param>
        private void LoadingData(RM_ListFilter filter)
        {
            // A filtered query, or any entity or child query, goes through CollectCondition.
            // Business-info lists without a filter use only the fixed Forbidden=0 clause, or
            // nothing for definition usage.
            if (filter != null || _usageType == ListFormUsageType.ForEntityQuery || _usageType == ListFormUsageType.ForChildQuery)
            {
                // Cleared before each build because CollectCondition and GetFullCondition read and
                // set it while appending.
                _conditionHasWherePrefix = false;
                var condition = CollectCondition(filter);
                // A null condition means the workflow status is shown with all four status boxes
                // unchecked. The grid is emptied and listeners are told the selection is now null.
                if (condition == null)
                {
                    dataGrid.DataSource = null;
                    miExport.IsEnabled = false;
                    FireRowSelectedChangedEvent(dataGrid);
                    return;
                }
                DoLoadData(condition, filter);
            }
            else
            {
                // The Forbidden=0 clause already has a WHERE, so the fixed condition must be
                // appended with AND.
                _conditionHasWherePrefix = _usageType == ListFormUsageType.ForBziInfoQuery;
                DoLoadData(_usageType == ListFormUsageType.ForBziInfoQuery
                                                     ? string.Format(" where {0}0.Forbidden=0 ", _list.MainTableName)
                                                     : string.Empty, filter);
            }
        }

        public void HideGridColumn(int colIndex, bool hide)
        {
            // Indexes beyond the column count are ignored.
            if (dataGrid.Columns.Count > colIndex)
            {
                dataGrid.Columns[colIndex].Visible = !hide;
            }
        }

        /// <summary>
        /// 根据查询条件加载数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="filter"></param>
        internal void DoLoadData(string condition, RM_ListFilter filter)
        {
            if (_list == null)
            {
                return;
            }
            tbState.Text = "正在加载数据...";

            _currentCondtion = GetFullCondition(condition);
            _currentOrder = GetOrderStr(filter);

            miQuery.IsEnabled = false;
            if (_showInOnePage)
            {
                _canLoadData = true;
                LoadPageData(-1);
            }
            else
            {
                CalPageCount();
            }
        }

        /// <summary>
        /// 计算总页数
        /// </summary>
        private void CalPageCount()
        {
            // Fetches the total for the current condition and resets the pager, then chooses which
            // page to load. A previous index of -1 loads page 0, and an unchanged index reloads
            // that page. Otherwise the old index is kept if it is still within the new page count,
            // or it falls back to 0. Setting dp.PageIndex to a different value leaves the load to
            // dp_PageIndexChanged.
            _context.Load(_context.GetRM_ListDataPageCountQuery(_list.ID, _currentCondtion, _currentOrder, PAGESIZE), LoadBehavior.RefreshCurrent, lo =>
            {
                if (!lo.HasError && lo.Entities.Count() > 0)
                {
                    _staticData = lo.Entities.First();
                    int currentPageIndex = dp.PageIndex;
                    // Cleared while PageData rewrites the pager, so page-change events raised by
                    // that rewrite do not trigger LoadPageData.
                    _canLoadData = false;
                    CommonHelper.PageData(CommonHelper.CalPageCount(_staticData.FlowInstanceID, PAGESIZE), dp);
                    _canLoadData = true;
                    if (currentPageIndex == -1)
                    {
                        LoadPageData(0);
                    }
                    else if (currentPageIndex == dp.PageIndex)
                    {
                        LoadPageData(currentPageIndex);
                    }
                    else
                    {
                        currentPageIndex = dp.PageCount > currentPageIndex ? currentPageIndex : 0;
                        if (currentPageIndex == dp.PageIndex)
                        {
                            LoadPageData(currentPageIndex);
                        }
                        else
                        {
                            dp.PageIndex = currentPageIndex;
                        }
                    }
                }
                else if (lo.Error.InnerException != null && lo.Error.InnerException.InnerException != null &&
                         lo.Error.InnerException.InnerException.Message.IndexOf("HRESULT E_FAIL") > -1)
                {
                    lo.MarkErrorAsHandled();
                }
            }, null);
        }

        /// <summary>
        /// 获取包含固定条件的条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string GetFullCondition(string condition)
        {
            // For example, with _fixCondition "A=1", a condition that already has a WHERE gets "
            // and (A=1)" and one without gets " where (A=1)".
            if (_fixCondition.Length > 0)
            {
                if (_conditionHasWherePrefix)
                {
                    condition += string.Format(" and ({0})", _fixCondition);
                }
                else
                {
                    condition += string.Format(" where ({0})", _fixCondition);
                }
            }
            return condition;
        }

        /// <summary>
        /// 收集查询条件
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private string CollectCondition(RM_ListFilter filter)
        {
            // Returns null only when the workflow status is shown, the usage is not business-info
            // query, and none of the four status boxes is checked.
            if (_usageType == ListFormUsageType.ForBziInfoQuery || !_list.ShowWFStatus || (cbFinished.IsChecked == true) || (cbOngoing.IsChecked==true) || (cbOther.IsChecked==true) || (cbNotStart.IsChecked==true))
            {
                string condition = string.Empty;
                if (_usageType == ListFormUsageType.ForEntityQuery || _usageType==ListFormUsageType.ForChildQuery)
                {
                    if (_list.ShowWFStatus)
                    {
                        // For entity and child queries with workflow status, the condition starts
                        // as a LEFT JOIN on a derived table "flow" that takes instance id, state
                        // and business id from FM_FlowInstance matched to grouped
                        // FM_ActivityInstance rows. It is joined on the main table alias
                        // {MainTableName}0 to flow.BizID. When Not started is checked, FM_FlowBiz
                        // rows are added with UNION ALL as state 0.
                        condition =
                            string.Format(
                                " left join (select ai.FlowInstanceID, fi.State, ai.BizID from FM_FlowInstance fi  \r\n                                  inner join (select FlowInstanceID, BizID from  FM_ActivityInstance where  EntityID={0} group by FlowInstanceID, BizID) ai on ai.FlowInstanceID=fi.ID {1}) flow\r\n                                  on {2}0.ID=flow.BizID", "100$004",
                                cbNotStart.IsChecked.GetValueOrDefault() ? string.Format(@"union all
                                                                                                            select 0 as FlowInstanceID, 0 as State, BizID
                                                                                                            from FM_FlowBiz where EntityID={0}", "100$004") : string.Empty, _list.MainTableName);
                        // When at least one box is unchecked, the checked ones become a state
                        // list: Not started 0, Finished 4, Ongoing 1, Other 2,3,5,6. For example,
                        // Not started and Finished checked give " and flow.State in (0,4)",
                        // appended straight after the join's ON comparison.
                        if ((cbFinished.IsChecked==false) || (cbOngoing.IsChecked==false) || (cbNotStart.IsChecked == false) || (cbOther.IsChecked==false))
                        {
                            string state = string.Empty;
                            if (cbNotStart.IsChecked == true)
                            {
                                state = "0";
                            }
                            if (cbFinished.IsChecked == true)
                            {
                                state += state == string.Empty ? "4" : ",4";
                            }
                            if (cbOngoing.IsChecked == true)
                            {
                                state += state == string.Empty ? "1" : ",1";
                            }
                            if (cbOther.IsChecked == true)
                            {
                                state += (state == string.Empty ? string.Empty : ",") + "2,3,5,6";
                            }
                            condition += string.Format(" and flow.State in ({0})", state);
                        }
                    }
                }
                else if (_usageType == ListFormUsageType.ForBziInfoQuery)
                {
                    condition = string.Format(" where {0}0.Forbidden=0 ", _list.MainTableName);
                    _conditionHasWherePrefix = true;
                }
                // Filter items are wrapped in one parenthesised group that starts with AND or
                // WHERE. Each item contributes its brackets, column, operator, value and trailing
                // logic word in list order.
                if (filter != null && filter.RM_FilterItem.Count > 0)
                {
                    if (_conditionHasWherePrefix)
                    {
                        condition += " and (";
                    }
                    else
                    {
                        condition += " where (";
                        _conditionHasWherePrefix = true;
                    }
                    foreach (var item in filter.RM_FilterItem)
                    {
                        condition += item.LBracket + item.GetRealColName() + item.GetOperators() + item.GetValue() +
                                     item.RBracket + item.GetLogic();
                    }
                    condition += ")";
                }
                // The returned string may be empty when nothing applies; only the checkbox case
                // above yields null.
                return condition;
            }
            return null;
        }

        /// <summary>
        /// 将排序集合串起来
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private string GetOrderStr(RM_ListFilter filter)
        {
            string order = string.Empty;
            if (filter != null && filter.RM_OrderItem.Count > 0)
            {
                foreach (var item in filter.RM_OrderItem)
                {
                    if (order.Length > 0)
                    {
                        order += ",";
                    }
                    order += item.GetColAsc();
                }
            }
            return order;
        }

        /// <summary>
        /// Callable from page script. The editor is validated without saving, and nothing is
        /// queried if validation fails.
        /// </summary>
        [ScriptableMember]
        public void Query()
        {
            if (CheckValid(false))
            {
                LoadingData(_currentFilter);
            }
        }

        /// <summary>
        /// 根据新的条件刷新列表内容，会重置查询条件
        /// </summary>
        /// <param name="fixCondtion"></param>
        public void Refresh(string fixCondtion)
        {
            // Replaces the fixed condition for all later queries, including paging and export.
            _fixCondition = fixCondtion;
            Query();
        }
        #endregion

        #region 保存和删除查询条件
        internal string GetMainTableName()
        {
            return _list.MainTableName;
        }

        private void DeleteFilter()
        {
            // Only saved, non-shared filters can reach here with ID > 0. The combo entry is
            // removed only after the server confirms the delete, and the menu item stays disabled
            // during the submit.
            if (_currentFilter != null && _currentFilter.ID > 0)
            {
                if (CommonHelper.Comfirm(MainResource.ListQuery_xaml_2))
                {
                    _context.RM_ListFilters.Remove(_currentFilter);
                    miDeleteFilter.IsEnabled = false;
                    _context.SubmitChanges(so =>
                    {
                        miDeleteFilter.IsEnabled = true;
                        if (!so.HasError)
                        {
                            cbFilters.Items.Remove(_currentFilter);
                        }
                    }, null);
                }
            }
        }

        private void SaveFilter()
        {
            // Validation also copies tbName into the filter's Name. A new filter is attached to
            // the context before its flags change, so HasChanges picks it up.
            if (_currentFilter != null && CheckValid(true))
            {
                if (!_context.RM_ListFilters.Contains(_currentFilter))
                {
                    _context.RM_ListFilters.Add(_currentFilter);
                }
                // At most one saved filter stays default: saving a default clears IsDefault on
                // every other saved filter in the combo, and those changes are submitted in the
                // same batch.
                _currentFilter.IsDefault = cbDefault.IsChecked.GetValueOrDefault() && cbDefault.IsChecked != null;
                if (_currentFilter.IsDefault)
                {
                    foreach (RM_ListFilter filter in cbFilters.Items)
                    {
                        if (filter.ID > 0 && filter != _currentFilter && filter.IsDefault)
                        {
                            filter.IsDefault = false;
                        }
                    }
                }
                // Status boxes are stored as four 0/1 characters in the order Finished, Ongoing,
                // Not started, Other. For example, "1010" means Finished and Not started;
                // cbFilters_SelectionChanged reads the same order back.
                _currentFilter.WFOption = string.Format("{0}{1}{2}{3}"
                        , (cbFinished.IsChecked.GetValueOrDefault() && cbFinished.IsChecked != null) ? "1" : "0"
                        , (cbOngoing.IsChecked.GetValueOrDefault() && cbOngoing.IsChecked != null) ? "1" : "0"
                        , (cbNotStart.IsChecked.GetValueOrDefault() && cbNotStart.IsChecked != null) ? "1" : "0"
                        , (cbOther.IsChecked.GetValueOrDefault() && cbOther.IsChecked != null) ? "1" : "0"
                        );
                if (_context.HasChanges)
                {
                    // Captured before submit because the server assigns the ID; only new filters
                    // are added to the combo and selected afterwards.
                    bool isNew = _currentFilter.ID == 0;
                    miSaveFilter.IsEnabled = false;
                    _context.SubmitChanges(so =>
                    {
                        miSaveFilter.IsEnabled = true;
                        if (!so.HasError)
                        {
                            if (isNew)
                            {
                                cbFilters.Items.Add(_currentFilter);
                                cbFilters.SelectedItem = _currentFilter;
                            }
                        }
                    }, null);
                }
            }
        }

        /// <summary>
        /// Returns true when the editor is consistent. Every failure is thrown as an exception so
        /// one catch can expand the editor and show the message.
        /// </summary>
        private bool CheckValid(bool forSave)
        {
            bool valid = false;
            try
            {
                //检查条件是否正确
                if (forSave)
                {
                    _currentFilter.Name = tbName.Text;
                    if (string.IsNullOrWhiteSpace(_currentFilter.Name))
                    {
                        throw new Exception(MainResource.ListQuery_xaml_3);
                    }
                }
                // Only totals are compared, not positions. For example, "((" on one item and ")"
                // on another gives 2 against 1 and fails, while ")" before "(" still passes.
                var bracketCount = 0;
                var squareCount = 0;
                foreach (ListFilter filter in lbFilter.Items)
                {
                    var item = filter.GetItem();
                    if (item.LBracket != null)
                    {
                        bracketCount += item.LBracket.Trim().Length;
                    }
                    if (item.RBracket != null)
                    {
                        squareCount += item.RBracket.Trim().Length;
                    }
                }

                if (bracketCount != squareCount)
                {
                    throw new Exception(MainResource.ListQuery_xaml_4);
                }
                foreach (ListOrder order in lbOrder.Items)
                {
                    // GetItem is called for its validation; any exception it throws fails the
                    // check.
                    order.GetItem();
                }

                ListOrder.CheckDuplicateCol(lbOrder.Items);

                valid = true;
            }
            catch (Exception exp)
            {
                if (!ep.IsExpanded)
                {
                    ep.IsExpanded = true;
                }
                CommonHelper.ShowMsg(exp.Message);
            }
            return valid;
        }
        #endregion

        #region 查询条件操作
        /// <summary>
        /// Selecting index 0 first runs the selection handler, which nulls _currentFilter; the new
        /// filter is created afterwards so that handler cannot discard it. Pending context changes
        /// are rejected as well.
        /// </summary>
        private void NewFilter(bool addFilterItem)
        {
            cbFilters.SelectedIndex = 0;
            cbDefault.IsEnabled = true;
            btnShare .IsEnabled = true;
            lbAddFilter.IsEnabled = true;
            lbAddOrder.IsEnabled = true;
            miSaveFilter.IsEnabled = true;
            miDeleteFilter.IsEnabled = true;
            _context.RejectChanges();
            ep.IsExpanded = true;
            tbName.Text = string.Empty;
            int uid;
            // The user id comes from the application's current user or, when there is none, from
            // the userid query-string value.
            var user = ((App)Application.Current).CurrentUser;
            if (user == null)
            {
                uid = int.Parse(HtmlPage.Document.QueryString["userid"]);
            }
            else
            {
                uid = user.ID;
            }
            lbFilter.Items.Clear();
            lbOrder.Items.Clear();
            // The new filter is linked to the list and user but is added to the context only by
            // SaveFilter.
            _currentFilter = new RM_ListFilter { RM_List = _list, UserID = uid };
            if (addFilterItem)
            {
                lbFilter.Items.Add(new ListFilter(_context, new RM_FilterItem { RM_ListFilter = _currentFilter }));
            }
        }

        private void cbFilters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rejecting first drops unsaved edits from the previous filter before another one is
            // shown.
            _context.RejectChanges();
            var filter = (RM_ListFilter)cbFilters.SelectedItem;
            if (filter != null)
            {
                if (filter != _currentFilter)
                {
                    lbFilter.Items.Clear();
                    lbOrder.Items.Clear();
                    // Saved filters fill the editors and load data. Shared filters are read-only,
                    // so save, delete, share, default and add buttons are disabled for them.
                    if (filter.ID > 0)
                    {
                        foreach (var item in filter.RM_FilterItem)
                        {
                            lbFilter.Items.Add(new ListFilter(_context, item));
                        }
                        foreach (var order in filter.RM_OrderItem.OrderBy(o => o.COrder))
                        {
                            lbOrder.Items.Add(new ListOrder(_context, order));
                        }
                        _currentFilter = filter;
                        tbName.Text = filter.Name;
                        // Options whose length is not 4 leave the checkboxes unchanged.
                        if (_currentFilter.WFOption.Length == 4)
                        {
                            cbFinished.IsChecked = _currentFilter.WFOption[0] == '1';
                            cbOngoing.IsChecked = _currentFilter.WFOption[1] == '1';
                            cbNotStart.IsChecked = _currentFilter.WFOption[2] == '1';
                            cbOther.IsChecked = _currentFilter.WFOption[3] == '1';
                        }
                        cbDefault.IsEnabled = !filter.IsSharedFilter;
                        btnShare.IsEnabled = !filter.IsSharedFilter;
                        lbAddFilter.IsEnabled = !filter.IsSharedFilter;
                        lbAddOrder.IsEnabled = !filter.IsSharedFilter;
                        cbDefault.IsChecked = filter.IsDefault;
                        miSaveFilter.IsEnabled = !filter.IsSharedFilter;
                        miDeleteFilter.IsEnabled = !filter.IsSharedFilter;
                        LoadingData(filter);
                    }
                    else
                    {
                        _currentFilter = null;
                        tbName.Text = string.Empty;
                        cbDefault.IsChecked = false;
                        cbDefault.IsEnabled = false;
                        btnShare.IsEnabled = false;
                        lbAddFilter.IsEnabled = true;
                        lbAddOrder.IsEnabled = true;
                    }
                }
            }
            else
            {
                // A null selection, for example after DeleteFilter removed the selected entry,
                // falls back to the blank entry.
                cbFilters.SelectedIndex = 0;
            }
        }
        #endregion

        #region 数据操作
        /// <summary>
        /// 获获取父ID
        /// </summary>
        /// <returns></returns>
        private string GetParentID()
        {
            if (_parent != null)
            {
                if (_parent is MCListQuery)
                {
                    return ((MCListQuery)_parent).GetIDAndColumnName(this);
                }

                if (_parent is TreeListQuery)
                {
                    return ((TreeListQuery)_parent).GetIDAndColumnName();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 获得主实体的ID
        /// </summary>
        /// <returns></returns>
        private int GetMCListID()
        {
            if (_parent != null && _parent is MCListQuery)
            {
                return ((MCListQuery)_parent).GetMCListID(this);
            }
            return 0;
        }

        /// <summary>
        /// 查看表单
        /// </summary>
        private void ViewForm()
        {
            // The selected row handle is used as an index into the current page's data, so only
            // the first selected row counts.
            var selectedRows = dataGrid.GetSelectedRows();
            if (selectedRows.Length > 0)
            {
                ListQueryDataEntity item =
                    ((IEnumerable<ListQueryDataEntity>)dataGrid.DataSource).ElementAt(
                        selectedRows[0]);
                // Opens the form through the page's ViewForm function and shows the wait dialog
                // until the page calls HideWaitDialog.
                HtmlPage.Window.Invoke("ViewForm", item.FlowInstanceID, _list.FormID.Value, item.ID, _list.ID);
                WaittingDlg.Instance.Show();
            }
        }

        /// <summary>
        /// 添加查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddFilterButton_Click(object sender, RoutedEventArgs e)
        {
            // With no filter yet, a blank one is created so the new item has an owner.
            if (_currentFilter == null)
            {
                NewFilter(false);
            }
            lbFilter.Items.Add(new ListFilter(_context, new RM_FilterItem { RM_ListFilter = _currentFilter }));
        }

        /// <summary>
        /// 添加排序规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddOrderButton_Click(object sender, RoutedEventArgs e)
        {
            if (_currentFilter == null)
            {
                NewFilter(false);
            }
            lbOrder.Items.Add(new ListOrder(_context, new RM_OrderItem { RM_ListFilter = _currentFilter }));
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        public void Export()
        {
            // The page's ExportToExcel receives the list id plus the condition and order joined by
            // the character with code 12. Both are rebuilt from the current filter rather than
            // taken from the stored strings.
            if (dataGrid.RowCount > 0)
            {
                HtmlPage.Window.Invoke("ExportToExcel", _list.ID, string.Concat(GetFullCondition(CollectCondition(_currentFilter)), (char)12, GetOrderStr(_currentFilter)));
            }
            else
            {
                CommonHelper.ShowMsg("当前无数据可导出");
            }
        }

        internal ListQueryDataEntity GetSelectedItem()
        {
            // Returns the first selected row of the current page, or null when nothing is
            // selected.
            var selectedRows = dataGrid.GetSelectedRows();
            if (selectedRows.Length > 0)
            {
                return
                    ((IEnumerable<ListQueryDataEntity>)dataGrid.DataSource).ElementAt(
                        selectedRows[0]);
            }
            return null;
        }

        [ScriptableMember]
        public int GetSelectedItemId()
        {
            var item = GetSelectedItem();
            if (item != null)
            {
                return item.ID;
            }
            return 0;
        }

        /// <summary>
        /// colIndex is 1-based and maps to property V{colIndex}; for example, 2 reads V2. Index 0
        /// or a value past the defined properties has no matching property.
        /// </summary>
        [ScriptableMember]
        public string GetSelectedItemColText(int colIndex)
        {
            var item = GetSelectedItem();
            if (item != null)
            {
                Type type = typeof(ListQueryDataEntity);
                return type.GetProperty("V" + colIndex).GetValue(item, null).ToString();
            }
            return string.Empty;
        }

        [ScriptableMember]
        public int GetListRowCount()
        {
            // Returns the FlowInstanceID of the page-count result, the same value CalPageCount
            // passes with PAGESIZE to size the pager. It needs CalPageCount to have run.
            return _staticData.FlowInstanceID;
        }

        [ScriptableMember]
        public bool IsSelectedItemWFFinished()
        {
            // Lists without workflow status count as finished; otherwise the last column, the
            // status column, must equal the literal text.
            return !_list.ShowWFStatus || GetSelectedItemColText(dataGrid.Columns.Count) == "完成"; 
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items without a tag, such as separators, are ignored; otherwise the tag is the
            // action key.
            if (e.Item.Tag == null)
            {
                return;
            }
            string key = e.Item.Tag.ToString();
            ResponseToolbarClick(key);
        }

        /// <summary>
        /// Known keys map to built-in actions. Any other key, such as a custom function's JSMethod,
        /// is called as a page function with the list id and the selected id, or 0 when nothing is
        /// selected.
        /// </summary>
        private void ResponseToolbarClick(string key)
        {
            switch (key)
            {
                case "NewGroup":
                    NewFilter(true);
                    break;
                case "Save":
                    SaveFilter();
                    break;
                case "DeleteGroup":
                    DeleteFilter();
                    break;
                case "Delete":
                    DeleteData();
                    break;
                case "New":
                    EditData(0);
                    break;
                case "Edit":
                    {
                        var item = GetSelectedItem();
                        if (item != null)
                        {
                            EditData(item.ID);
                        }
                    }
                    break;
                case "Find":
                    Query();
                    break;
                case "ViewForm":
                    ViewForm();
                    break;
                case "Export":
                    Export();
                    break;
                case "Import":
                    Import();
                    break;
                case "ViewResult":
                    ViewChart();
                    break;
                default:
                    {
                        var item = GetSelectedItem();
                        try
                        {
                            HtmlPage.Window.Invoke(key, _list.ID, item == null ? 0 : item.ID);
                        }
                        catch (Exception exp)
                        {
                            CommonHelper.ShowError(string.Format("调用方法\"{0}\"时出现错误", key), exp.Message);
                        }

                    }

                    break;
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        private void DeleteData()
        {
            // The workflow status column is read by index Columns.Count, so the stronger warning
            // is shown when that text differs from MainResource.DateConverter_4.
            var item = GetSelectedItem();
            if (item != null)
            {
                string message = "确定要删除选中的数据吗？";
                if (_list.ShowWFStatus)
                {
                    var wfStatus = GetSelectedItemColText(dataGrid.Columns.Count);
                    if (wfStatus != MainResource.DateConverter_4)
                    {
                        message = "选中的数据已走流程，如果删除，所有流程相关数据都将被删除，确定要删除吗？";
                    }
                }
                if (CommonHelper.Comfirm(message))
                {
                    // The page's BeforeDelete returns true to continue; an exception is shown and
                    // cancels the delete.
                    bool cancel = true;
                    try
                    {
                        cancel = (bool)HtmlPage.Window.Invoke("BeforeDelete", _list.ID, item.ID);
                    }
                    catch (Exception exp)
                    {
                        CommonHelper.ShowError(exp);
                        cancel = false;
                    }
                    if (cancel)
                    {
                        // The server call receives the row id, main table, main-list id and flow
                        // instance. On success AfterDelete is tried with its errors ignored, then
                        // the list is queried again.
                        _context.RemovBziData(item.ID, _list.MainTableName, GetMCListID(), item.FlowInstanceID, so =>
                          {
                              if (so.HasError)
                              {
                                  CommonHelper.ShowError("删除数据失败！", so.Error.Message);
                                  so.MarkErrorAsHandled();
                              }
                              else
                              {
                                  try
                                  {
                                      HtmlPage.Window.Invoke("AfterDelete", _list.ID, item.ID);
                                  }
                                  catch (Exception)
                                  {
                                  }
                                  Query();
                              }
                          }, null);
                    }
                }
            }
        }
        #endregion

        #region 导入数据
        /// <summary>
        /// 导入数据
        /// </summary>
        private void Import()
        {
            // Opens the import dialog for the main table at 450 by 400.
            if (_list != null)
            {
                CommonHelper.ShowDialog(new ImportBaseData(_context, _list.MainTableName), "数据导入对话框", 450, 400);
            }
        }
        #endregion

        #region 图形分析
        /// <summary>
        /// 弹出查看结果对话框
        /// </summary>
        private void ViewChart()
        {
            // Charts are offered only when the current page has rows.
            if (dataGrid.RowCount > 0)
            {
                new ListChartDlg(GetListChart()).Show();
            }
            else
            {
                CommonHelper.ShowMsg("当前无数据可分析");
            }
        }

        /// <summary>
        /// vm is used only when the chart is first created; later calls return the same chart and
        /// ignore it.
        /// </summary>
        internal ListChart GetListChart( string[] vm = null)
        {
            if (_listChart == null)
            {
                _listChart = new ListChart(this, vm);
            }
            return _listChart;
        }
        #endregion

        #region 编辑数据
        /// <summary>
        /// 编辑数据
        /// </summary>
        /// <param name="bizId"></param>
        private void EditData(int bizId)
        {
            string pid = GetParentID();
            if (pid == "-1")
            {
                CommonHelper.ShowMsg("请先在上面的列表里选择一条数据，或者先在上面的列表里添加数据");
                return;
            }

            if (pid == "-2")
            {
                CommonHelper.ShowMsg("请先在左边的树里选择一个节点，或者如果设置允许新增右键新增节点");
                return;
            }

            bool cancel = true;
            try
            {
                if (bizId == 0)
                {
                    cancel = (bool)HtmlPage.Window.Invoke("BeforeAdd", _list.ID);
                }
                else
                {
                    cancel = (bool)HtmlPage.Window.Invoke("BeforeEdit", _list.ID, bizId);
                }
            }
            catch (Exception exp)
            {
                CommonHelper.ShowError(exp);
                cancel = false;
            }

            if (!cancel)
            {
                return;
            }

            if (_list.ShowWFStatus)
            {
                if (bizId == 0)
                {
                    ShowFlowFrom(bizId, pid);
                }
                else
                {
                    // The selected row is assumed to exist here, because the Edit action only
                    // calls this with a selected item's id.
                    var item = GetSelectedItem();
                    if (item.FlowInstanceID > 0)
                    {
                        ViewForm();
                    }
                    else
                    {
                        ShowFlowFrom(bizId, pid);
                    }

                }
            }
            else
            {
                EditData(bizId, pid, _list.ID, _list.FormID.Value);
            }
        }

        /// <summary>
        /// The flow id is looked up by main table only once; a value of 0 or less means no flow is
        /// defined and only a message is shown.
        /// </summary>
        private void ShowFlowFrom(int bizId, string pid)
        {
            if (_flowId > 0)
            {
                StartFlow(bizId, pid);
            }
            else
            {
                _context.ReadFlowIDByTableName(_list.MainTableName, io =>
                {
                    if (!io.HasError)
                    {
                        if (io.Value > 0)
                        {
                            _flowId = io.Value;
                            StartFlow(bizId, pid);
                        }
                        else
                        {
                            CommonHelper.ShowMsg("此表单需要走工作流，但尚未定义流程，请先定义流程");
                        }
                    }
                }, null);
            }
        }

        private void StartFlow(int bizId, string pid)
        {
            // The last argument names this instance's scriptable Query method, so the page can
            // refresh the list when the flow form closes.
            HtmlPage.Window.Invoke("StartFlow", _flowId, _list.FormID.Value, bizId, string.Empty, pid, string.Format("ListQueryList{0}.Query", _list.ID));
            WaittingDlg.Instance.Show();
        }

        public void EditData(int bizId, string pid, int listId, int formId, string customParam = "")
        {
            // listId and formId are parameters, so a parent can open another list's form with this
            // instance's refresh callback.
            HtmlPage.Window.Invoke("EditBizInfo", formId, bizId, string.Format("ListQueryList{0}.Query", listId), pid, customParam, listId);
            WaittingDlg.Instance.Show();
        }

        [ScriptableMember]
        public void HideWaitDialog()
        {
            // Closes the shared wait dialog and re-enables the root visual; the page calls this
            // when its form is shown or closed.
            WaittingDlg.Instance.DialogResult = true;
            Application.Current.RootVisual.SetValue(IsEnabledProperty, true);
        }
        #endregion

        #region 双击编辑数据事件
        //双击数据时，如果可编辑则弹出表单进行编辑，否则弹出只读表单
        private void dataGrid_MouseDoubleClick(object sender, EventArgs e)
        {
            // Any parent suppresses the default double-click unless it is a BuziBaseDataList that
            // allows editing. BuziBaseDataQuery selects the row instead, and a read-only
            // BuziBaseDataList views the form.
            if (_parent != null)
            {
                if (_parent is BuziBaseDataQuery)
                {
                    ((BuziBaseDataQuery)_parent).SelectData();
                }
                else if (_parent is BuziBaseDataList)
                {
                    if (((BuziBaseDataList)_parent).CanEdit)
                    {
                        Do4DblClick();
                    }
                    else
                    {
                        ViewForm();
                    }
                }
                return;
            }
            Do4DblClick();
        }

        internal void Do4DblClick()
        {
            var item = GetSelectedItem();
            if (item != null)
            {
                // With is4Choose in the query string, a double-click returns the row id to the
                // page's SelectData instead of opening it. Otherwise the visible edit or view menu
                // item decides.
                if (HtmlPage.Document.QueryString.ContainsKey("is4Choose"))
                {
                    HtmlPage.Window.Invoke("SelectData", item.ID);
                }
                else
                {
                    if (miEdit.Visibility == Visibility.Visible)
                    {
                        EditData(item.ID);
                    }
                    else if (miView.Visibility == Visibility.Visible)
                    {
                        ViewForm();
                    }
                }
            }
        }
        #endregion

        private void dataGrid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            FireRowSelectedChangedEvent(sender);
        }

        /// <summary>
        /// Reports the current selection, which is null after clearing or when nothing is selected.
        /// </summary>
        private void FireRowSelectedChangedEvent(object sender)
        {
            if (ListQueryRowSelectionChanged != null)
            {
                ListQueryRowSelectionChanged(sender, new ListQueryRowSelectionChangedEvent { SelectedItem = GetSelectedItem() });
            }
        }

        /// <summary>
        /// 查询所有数据
        /// </summary>
        internal void QueryAllData()
        {
            const int query = 0;
            int totalPage = query + dp.PageCount;
            var data = new List<ListQueryData>();
            //查询全部数据
            for (int pageIndex = query; pageIndex < totalPage; pageIndex++)
            {
                int p = pageIndex;
                //如果查询的是当前页的数据，则将它此时的数据保存
                if (pageIndex == dp.PageIndex)
                {
                    BuildData(data, pageIndex, (IEnumerable<ListQueryDataEntity>)dataGrid.DataSource);
                }
                else if (pageIndex < dp.PageCount)
                {
                    _context.Load(_context.GetRM_ListDataQuery(_list.ID, _currentCondtion, _currentOrder, p, PAGESIZE),
                        LoadBehavior.RefreshCurrent, lo => { BuildData(data, p, lo.Entities); }, null);
                }
            }

        }

        /// <summary>
        /// 包装数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageData"></param>
        private void BuildData(List<ListQueryData> data, int pageIndex, IEnumerable<ListQueryDataEntity> pageData)
        {
            // Pages may arrive in any order. The event fires once the number of collected pages
            // equals the pager's page count, so with a page count of 0 it never fires.
            lock (data)
            {
                data.Add(new ListQueryData { PageData = pageData, PageIndex = pageIndex });
            }
            //如果已加载了全部数据
            if (data.Count == dp.PageCount)
            {
                if (AllDataQueried != null)
                {
                    AllDataQueried(this, new AllDataQueriedEvent { AllData = ListQueryData.GetAllData(data) });
                    data = null;
                }
            }
        }

        private class ListQueryData
        {
            public IEnumerable<ListQueryDataEntity> PageData { get; set; }
            public int PageIndex { get; set; }

            internal static IEnumerable<ListQueryDataEntity> GetAllData(List<ListQueryData> data)
            {
                // Pages are sorted by index so rows come out in grid order regardless of load
                // completion order.
                var sortedData = data.OrderBy(q => q.PageIndex);
                var allData = new List<ListQueryDataEntity>();
                foreach (var d in sortedData)
                {
                    allData.AddRange(d.PageData);
                }
                return allData;
            } 
        }

        /// <summary>
        /// Builds one popup menu and a matching row of hyperlinks in tbTip, with each entry's tag
        /// or key routed through ResponseToolbarClick. General items mirror the visible New, Edit
        /// and Delete menu items, and custom functions follow in FOrder after a separator.
        /// </summary>
        internal void CreatePopMenu(bool createGeneralMenu)
        {
            _popMenu = new AgPopupMenu();
            _popMenu.ItemClick += tbTools_ItemClick;
            if (createGeneralMenu)
            {
                string src = "../../Images/Toolbar/";
                if (miNew.Visibility == Visibility.Visible)
                {
                    CreateMenuItem(_popMenu, MainResource.FormList_1, "New", new Image { Source = new BitmapImage { UriSource = new Uri(src + "New.png", UriKind.Relative) } });
                    CreateLinkButton("New", MainResource.FormList_1);
                }
                if (miEdit.Visibility == Visibility.Visible)
                {
                    CreateMenuItem(_popMenu, MainResource.FormList_2, "Edit", new Image { Source = new BitmapImage { UriSource = new Uri(src + "Edit.png", UriKind.Relative) } });
                    CreateLinkButton("Edit", MainResource.FormList_2);
                }
                if (miDelete.Visibility == Visibility.Visible)
                {
                    CreateMenuItem(_popMenu, MainResource.FormList_3, "Delete", new Image { Source = new BitmapImage { UriSource = new Uri(src + "Delete.png", UriKind.Relative) } });
                    CreateLinkButton("Delete", MainResource.FormList_3);
                }
            }
            if (_popMenu.Items.Count > 0)
            {
                _popMenu.Items.Add(new AgMenuSeparator());
            }
            foreach (var item in _list.RM_ListExFuncs.OrderBy(x => x.FOrder))
            {
                CreateMenuItem(_popMenu, item.Name, item.JSMethod, null);
                CreateLinkButton(item.JSMethod, item.Name);
            }
            // The menu is added to the layout only when it has items; ShowPopMenu skips an empty
            // one.
            if (_popMenu.Items.Count > 0)
            {
                LayoutRoot.Children.Add(_popMenu);
            }
        }

        private void CreateLinkButton(string key, string text)
        {
            var link = new HyperlinkButton();
            link.Click +=
                (s, e) => ResponseToolbarClick(key);
            link.Content = text;
            link.Margin = new Thickness(0, 0, 4, 0);
            tbTip.Children.Add(link);
        }

        private static void CreateMenuItem(AgPopupMenu menu, string header, string tag, Image img)
        {
            var item = new AgMenuItem();
            item.Header = header;
            item.Tag = tag;
            item.Icon = img;
            menu.Items.Add(item);
        }

        private void dataGrid_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowPopMenu(e);
        }

        /// <summary>
        /// The popup position is taken relative to a UserControl reached through parentControl's
        /// Grid, then a TabControl, a TabItem and its parent, so the control must sit in exactly
        /// that nesting. The event is always marked handled.
        /// </summary>
        internal void ShowPopMenu(System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_popMenu != null)
            {
                if (_popMenu.Items.Count > 0)
                {
                    UserControl parentControl;
                    if (_parent is MCListQuery)
                    {
                        var p = (MCListQuery)_parent;
                        // An MCListQuery used inside a tree list is positioned through its
                        // enclosing control, found as the parent of its parent Grid.
                        parentControl = p.UsedInTreeList ? (UserControl)(p.Parent as Grid).Parent : p;
                    }
                    else if (_parent is TreeListQuery || _parent is BuziBaseDataList)
                    {
                        parentControl = _parent;
                    }
                    else
                    {
                        parentControl = this;
                    }
                    _popMenu.Popup(this, e.GetPosition(((TabItem)((TabControl)((parentControl).Parent as Grid).Parent).Parent).Parent as UserControl));
                } 
            }
            e.Handled = true;
        }

        private void dp_PageIndexChanged(object sender, EventArgs e)
        {
            LoadPageData(dp.PageIndex);
        }

        /// <summary>
        /// Loads one page with the stored condition and order, and does nothing while _canLoadData
        /// is false or the definition is missing. The grid is bound straight to the returned
        /// entities, and FirstDataQueried fires after the first page.
        /// </summary>
        private void LoadPageData(int pageIndex)
        {
            tbState.Text = string.Empty;

            if (_list != null && _canLoadData)
            {
                miQuery.IsEnabled = false;
                _context.Load(_context.GetRM_ListDataQuery(_list.ID, _currentCondtion, _currentOrder, pageIndex,
                    PAGESIZE), LoadBehavior.RefreshCurrent, lo =>
                    {
                        miQuery.IsEnabled = true;
                        dataGrid.DataSource = lo.Entities;
                        miExport.IsEnabled = true;
                        FireRowSelectedChangedEvent(dataGrid);
                        tbState.Text = string.Empty;
                        if (!_isFirstData)
                        {
                            _isFirstData = true;
                            if (FirstDataQueried != null)
                            {
                                FirstDataQueried(this, new EventArgs());
                            }
                        }
                    }, null);
            }
        }

        private void dataGrid_CustomSummary(object sender, CustomSummaryEventArgs e)
        {
            // Summaries are Custom, so only the Finalize step sets a value. It is read by
            // reflection from _staticData, using the ListQueryDataEntity property named by the
            // summary column's Name.
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                //设置汇总值
                string colName = e.Item.Column.Name;
                var property = typeof(ListQueryDataEntity).GetProperty(colName);
                e.TotalValue = property.GetValue(_staticData, null);
            }
        }

        private void dataGrid_CellClick(object sender, CellClickEventArgs e)
        {
            // The header content is the RM_Columns entity set in InitList; DataType 7 cells pass
            // row id, list id, field name and column name to the page's OpenImage.
            var col = (RM_Columns)e.Cell.Column.HeaderContent;
            if (col.DataType == 7)
            {
                HtmlPage.Window.Invoke("OpenImage", (((IEnumerable<ListQueryDataEntity>)dataGrid.DataSource)).ElementAt(e.Cell.RowHandle).ID, _list.ID, e.Cell.Column.FieldName, col.ColumnName);
            }
        }

        /// <summary>
        /// Merges the role dialog result into the filter's roles. Kept roles are removed from
        /// dlg.Roles as they are matched, and dropped roles are removed from both the filter and
        /// the context. Whatever is left in dlg.Roles is added. For example, existing {1,2} and
        /// chosen {2,3} drop 1, keep 2 and add 3. Nothing is submitted here.
        /// </summary>
        private void btnShare_Click(object sender, RoutedEventArgs e)
        {
            var roles = new List<Sys_Role>();
            foreach (var role in _currentFilter.RM_FilterRole)
            {
                roles.Add(new Sys_Role { ID = role.RoleID });
            }
            var dlg = new RoleSelectDlg(_context, roles);
            dlg.Closed += (s, ee) =>
                              {
                                  if (dlg.DialogResult == true)
                                  {
                                      // Both loops run backwards so removing an element does not
                                      // skip the next one.
                                      for (int i = _currentFilter.RM_FilterRole.Count - 1; i >= 0; i--)
                                      {
                                          var r = _currentFilter.RM_FilterRole.ElementAt(i);
                                          bool found = false;
                                          for (int j = dlg.Roles.Count - 1; j >= 0; j--)
                                          {
                                              var role = dlg.Roles[j];
                                              if (role.ID == r.RoleID)
                                              {
                                                  dlg.Roles.Remove(role);
                                                  found = true;
                                                  break;
                                              }
                                          }
                                          if (!found)
                                          {
                                              _currentFilter.RM_FilterRole.Remove(r);
                                              _context.RM_FilterRoles.Remove(r);
                                          }
                                      }
                                      foreach (var role in dlg.Roles)
                                      {
                                          _currentFilter.RM_FilterRole.Add(new RM_FilterRole { RoleID = role.ID });
                                      }
                                  }
                              };
            dlg.Show();
        }
    }
}
