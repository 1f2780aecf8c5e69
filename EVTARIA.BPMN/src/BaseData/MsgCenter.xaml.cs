/*
 * Builds a desktop of draggable, dockable panels from per-user settings and keeps each list
 * panel's list-or-chart choice saved back into those settings. LoadSetting fetches the settings
 * rows once into the static Settings cache, and CreatePanels turns them into panels: either the
 * eight built-in panels (IDs 1–8) or one panel per visible settings row, in order. Each panel's
 * header buttons set _currentPanel before refreshing or switching view, and SaveViewMode writes to
 * the settings row held in that panel's Tag. Saves that arrive while the context is already
 * submitting are deferred through _needSave until Save is called.
 */
namespace EVTARIA.BPMN.BaseData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using Blacklight.Controls;
    using EVTARIA.BPMN.Common;
    using EVTARIA.BPMN.Define;
    using EVTARIA.BPMN.Define.Enum;
    using EVTARIA.BPMN.DesktopPanel;
    using EVTARIA.BPMN.Resource;
    using EVTARIA.BPMN.Web.DomainService;
    using EVTARIA.BPMN.Web.EntityDataModel;

    public partial class MsgCenter : UserControl
    {
        /// <summary>
        /// Shared by the built-in panels and used to submit setting changes; list panels query
        /// through their own separate EntityContext.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// 当前操作（最大化/关闭/刷新）的panel
        /// </summary>
        private DragDockPanel _currentPanel;
        /// <summary>
        /// Static, so it is shared by every instance; null means the settings have not been loaded
        /// yet.
        /// </summary>
        public static IEnumerable<US_Settings> Settings=null;
        /// <summary>
        /// Set when a view-mode save arrives while a submit is already running, so Save can submit
        /// it later.
        /// </summary>
        private bool _needSave = false;
        /// <summary>
        /// 任务面板
        /// </summary>
        private TaskPanel _tp;
        /// <summary>
        /// 消息面板
        /// </summary>
        private MessagePanel _mp;
        /// <summary>
        /// 工作汇报面板
        /// </summary>
        private WorkReportPanel _wrp;
        /// <summary>
        /// 功能面板
        /// </summary>
        private FuncPanel _fp;
        /// <summary>
        /// 流程监控面板
        /// </summary>
        private FlowPanel _flowp;
        /// <summary>
        /// 问卷调查
        /// </summary>
        private QuestionPanel _qp;
        /// <summary>
        /// 通知面板
        /// </summary>
        private NoticePanel _np;
        /// <summary>
        /// 文件面板
        /// </summary>
        private FilePanel _filep;
        public MsgCenter( EntityContext context)
        {
            InitializeComponent();
            // Registers this control with the browser page under the name "MsgCenter", so page
            // script can reach the [ScriptableMember] RefreshList.
            HtmlPage.RegisterScriptableObject("MsgCenter", this);
            _context = context;
            DeskSettingDlg.ObjContext = _context;

            // Clearing the static cache makes every new instance load the settings again instead
            // of reusing another instance's rows.
            Settings = null;
            LoadSetting();
        }
        internal void OpenSettingDlg()
        {
            var setDlg = new DeskSettingDlg(this);
            setDlg.Show();
        }       
        /// <summary>
        /// One parsed settings row: which panel to build, where it goes in the order, whether to
        /// maximize it, and its stored header and view mode.
        /// </summary>
        class PanelSetting
        {
            public int Order { get; set; }

            public int ID { get;  set; }

            public bool IsMax { get; set; }

            public string Header { get; set; }

            public string ViewMode { get; set; }

            public US_Settings Setting { get; set; }
        }
        /// <summary>
        /// IDs 1–8 build the fixed panels and keep them in fields so RefreshData and the Load
        /// methods can reach them later; any other ID is a list panel.
        /// </summary>
        private DragDockPanel CreatDragPanel(PanelSetting ps)
        {
            DragDockPanel p = null;
            switch (ps.ID)
            {
                case 1:
                    _tp = new TaskPanel(_context,this);
                    p = CreatDragPanel(ps.ID, _tp, MainResource.MsgCenter_36, "MainMenu/myapp");
                    break;
                case 2:
                    _mp = new MessagePanel(_context,this);
                    p = CreatDragPanel(ps.ID, _mp, MainResource.MsgCenter_19, "readMsg");
                    break;
                case 5:
                    _flowp = new FlowPanel(_context,this);
                    p = CreatDragPanel(ps.ID, _flowp, MainResource.MsgCenter_38, "MainMenu/flow");
                    break;
                case 4:
                    _np = new NoticePanel(_context);
                    p = CreatDragPanel(ps.ID, _np, MainResource.MsgCenter_39, "MainMenu/Alerts");
                    break;
                case 7:
                    _filep = new FilePanel(_context);
                    p = CreatDragPanel(ps.ID, _filep, MainResource.MsgCenter_44, "MainMenu/folderman");
                    break;
                case 6:
                    _fp = new FuncPanel(_context,this);
                    p = CreatDragPanel(ps.ID, _fp, MainResource.MsgCenter_37, "MainMenu/start");
                    break;
                case 8:
                    _qp = new QuestionPanel(_context, this);
                    p = CreatDragPanel(ps.ID, _qp, MainResource.MsgCenter_45, "MainMenu/queslist");
                    break;
                case 3:
                    _wrp = new WorkReportPanel(_context, this);
                    p = CreatDragPanel(ps.ID, _wrp, MainResource.MsgCenter_40, "MainMenu/report");
                    break;
                default:
                    p = CreateListOrChart(ps);
                    break;
            }
            return p;
        }
        /// <summary>
        /// 创建列表Panel
        /// </summary>
        /// <param name="ps"></param>
        private DragDockPanel CreateListOrChart(PanelSetting ps)
        {            
            // Each list panel gets its own new EntityContext, so its queries are not tied to
            // _context.
            var listQuery = new ListQuery(new EntityContext(),ps.ID,string.Empty,ListFormUsageType.ForBziInfoDefine,true,null,false,false,null);
            listQuery.LayoutRoot.Background = new SolidColorBrush(Color.FromArgb(255, 226, 226, 226));

            var p = CreatDragPanel(ps.ID, listQuery, ps.Header, "Toolbar/ViewResult");
            // SaveViewMode reads the settings row from this Tag; panels without a Tag never save a
            // view mode.
            p.Tag = ps.Setting;

            bool setFlag = false;
            if (ps.ViewMode != null)
            {
                string[] vm = ps.ViewMode.Split('\u000B');
                if (vm[0] == "1")//有图形时，默认显示图形
                {
                    setFlag = true;
                    listQuery.FirstDataQueried += new OnFirstDataQueried((object s, EventArgs e) =>
                    {
                        SwitchView(ps.ID, p, vm);
                    });
                }
            }
            if (setFlag)
            {
                // The list stays hidden until the chart replaces it; SwitchView makes it visible
                // again when the user goes back to the list.
                listQuery.Visibility = Visibility.Collapsed;
            }
            return p;
        }

        /// <summary>
        /// Builds the chart from the list query and saves the view mode again whenever the chart's
        /// option changes.
        /// </summary>
        private ListChart CreateListChart(ListQuery lq, string[] vm)
        {
            var listChart = lq.GetListChart(vm);
            listChart.OnOptionChanged += new ListChart.OptionChanged((object sender, EventArgs evt) =>
            {
                // SaveViewMode writes to whichever panel _currentPanel points at, which is the
                // panel last focused or whose header button was clicked.
                SaveViewMode((ListChart)sender);
            });
            return listChart;
        }

        /// <summary>
        /// Header is an 18×18 icon loaded from the Images folder by name, followed by the header
        /// text.
        /// </summary>
        private DragDockPanel CreatDragPanel(int id, UserControl content, string header, string imgName)
        {
            StackPanel stackPanel = new StackPanel()
            {
                Orientation = Orientation.Horizontal
            };
            stackPanel.Children.Add(new Image()
            {
                Source = new BitmapImage(new Uri(string.Format("/EVTARIA.BPMN;component/Images/{0}.png", imgName), UriKind.Relative)),
                Width = 18,
                Height = 18,
                Stretch = Stretch.UniformToFill,
                Margin = new Thickness(4, 0, 4, 0),
            });
            stackPanel.Children.Add(new TextBlock()
            {
                Text = header,
                VerticalAlignment = VerticalAlignment.Center
            });

            DragDockPanel panel = new DragDockPanel
            {
                Content = content,
                Header = stackPanel
            };
            panel.ExHeader = CreateExHeader(id, panel);

            // Tracks focus so RefreshData and SwitchView know which panel to act on when no panel
            // is passed in.
            panel.PanelFocused += (s, e) =>
            {
                _currentPanel = (DragDockPanel)s;
            };
            return panel;
        }

        /// <summary>
        /// Every panel gets a refresh button; IDs of 100 and above also get a button that switches
        /// between list and chart.
        /// </summary>
        private UIElement CreateExHeader(int id, DragDockPanel p)
        {
            Grid grid = new Grid()
            {
                Margin = new Thickness(0, -4, 4, 0),
                Width = 16,
                Height = 16,
                Cursor = Cursors.Hand
            };
            grid.Children.Add(new Rectangle()
            {
                Stroke = new SolidColorBrush() { Color = Colors.Black },
                StrokeThickness = 1,
            });
            grid.Children.Add(new Image()
            {
                Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Toolbar/Refresh.png", UriKind.Relative)),
                Stretch = Stretch.UniformToFill,
                Width = 12,
                Height = 12
            });
            // The grid's Tag holds the owning panel, so clicking sets _currentPanel to it before
            // RefreshData reads it.
            grid.MouseLeftButtonDown += (s, e) =>
            {
                _currentPanel = (DragDockPanel)((Grid)s).Tag;
                RefreshData(id);
            };            
            grid.Tag = p;
            ToolTipService.SetToolTip(grid, MainResource.MyApplicationList_3);

            if (id < 100)
            {
                return grid;
            }
            else
            {                
                StackPanel sp = new StackPanel() { Orientation=Orientation.Horizontal};
                sp.Children.Add(grid);
                Grid grid1 = new Grid()
                {
                    Margin = new Thickness(0, -4, 4, 0),
                    Width = 16,
                    Height = 16,
                    Cursor = Cursors.Hand
                };
                grid1.Children.Add(new Rectangle()
                {
                    Stroke = new SolidColorBrush() { Color = Colors.Black },
                    StrokeThickness = 1,
                });
                grid1.Children.Add(new Image()
                {
                    Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/Toolbar/ImportEntity.png", UriKind.Relative)),
                    Stretch = Stretch.UniformToFill,
                    Width = 12,
                    Height = 12
                });
                
                ToolTipService.SetToolTip(grid1, "切换视图");
                grid1.MouseLeftButtonDown += (s, e) =>
                {
                    _currentPanel = (DragDockPanel)((Grid)s).Tag;
                    SwitchView(id);
                };
                grid1.Tag = p;
                sp.Children.Add(grid1);

                
                return sp;
            }
        }

        /// <summary>
        /// Toggles a list panel between its ListQuery and a ListChart built from it; nothing
        /// happens when no panel is found or the ID is not above 100.
        /// </summary>
        internal void SwitchView(int id, DragDockPanel p = null,string[] vm=null)
        {
            DragDockPanel panel = p != null ? p : _currentPanel;            
            if (panel != null && id > 100)
            {
                // SaveViewMode works on _currentPanel, so the switched panel stands in for it here.
                DragDockPanel prevPanel = _currentPanel;
                // SaveViewMode saves for _currentPanel, so the switched panel takes its place here
                // and the previous value is put back at the end.
                _currentPanel = panel;
                if (panel.Content is ListQuery)
                {
                    // The new chart wraps the existing ListQuery, so switching back reuses the
                    // same query object.
                    panel.Content = CreateListChart((ListQuery)panel.Content, vm);
                    SaveViewMode((ListChart)panel.Content);
                }
                else
                {
                    ListQuery l=((ListChart)panel.Content).ListQuery;
                    panel.Content = l;
                    // The list may still be collapsed from CreateListOrChart when the panel opened
                    // as a chart.
                    if (l.Visibility == Visibility.Collapsed)
                    {
                        l.Visibility = Visibility.Visible;
                    }
                    // Called without a chart, this writes "0" as the view mode, so the next load
                    // opens the panel as a list.
                    SaveViewMode();
                }                
                _currentPanel = prevPanel;
            }
        }

        private void SaveViewMode(ListChart chart = null)
        {
            if (_currentPanel != null && _currentPanel.Tag != null)
            {
                US_Settings sett = (US_Settings)_currentPanel.Tag;
                string[] pArr = sett.Setting.Split('\u000C');
                // Rows with fewer than five fields are left unchanged and not submitted.
                if (pArr.Length >= 5)
                {
                    // Keeps the first five fields and replaces everything after them; for example
                    // "12␌1␌0␌3␌Sales␌0" becomes "12␌1␌0␌3␌Sales␌" plus the chart's option.
                    sett.Setting = string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}", pArr[0], '\u000C', pArr[1], pArr[2], pArr[3], pArr[4]
                        , chart == null ? "0" : chart.GetOption());
                    //保存设置
                    if (_context.IsSubmitting)
                    {
                        // A submit cannot start while another is running, so the change is left
                        // for Save to submit.
                        _needSave = true;
                    }
                    else
                    {
                        _context.SubmitChanges(); _needSave = false;
                    }
                }
            }
        }
        internal void Save()
        {
            //2015-2-3 修改窗口关闭时，元素尚未保存，会出错，改为在窗口关闭时执行此操作
            if (_needSave&& !_context.IsSubmitting) { _context.SubmitChanges(); _needSave = false; }
        }

        /// <summary>
        /// Refreshes the panel for the given ID; the built-in IDs go to their panel's reload method
        /// and any other ID reloads the current list panel.
        /// </summary>
        private void RefreshData(int id)
        {
            if (_currentPanel == null)
                return;
           
            switch (id)
            {
                case 1:
                    RefreshList(true);
                    break;
                case 2:
                    RefreshList(false);
                    break;
                case 5:
                    LoadFlows();
                    break;
                case 4:
                    _np.LoadNotices();//刷新通知公告
                    break;
                case 7:
                    _filep.LoadFiles();//刷新文件
                    break;
                case 6:
                    LoadFuncs();
                    break;
                case 8:
                    LoadQuestionnaires();
                    break;
                case 3:
                    LoadReports();
                    break;
                // A list panel shown as a chart reloads through the chart's underlying ListQuery.
                default:
                    if (_currentPanel.Content is ListQuery)
                    {
                        ((ListQuery)_currentPanel.Content).Refresh(string.Empty);
                    }
                    else
                    {
                        ((ListChart)_currentPanel.Content).ListQuery.QueryAllData();
                    }
                    break;
            }
        }

        /// <summary>
        /// The first call starts an asynchronous load and builds the panels in its callback; later
        /// calls reuse the cached rows straight away.
        /// </summary>
        internal void LoadSetting()
        {
            if (Settings == null)
            {
                _context.Load(_context.GetUserSettingQuery(3), (LoadOperation<US_Settings> lo) =>
                            {
                                Settings = lo.Entities;

                                CreatePanels();
                            }, null);
            }
            else
            {
                CreatePanels();
            }
        }

        /// <summary>
        /// Needs Settings to be loaded first; with no rows, the eight built-in panels are shown in
        /// ID order with default layout.
        /// </summary>
        internal void CreatePanels()
        {
            if (Settings.Count() == 0)
            {
                List<DragDockPanel> panels = new List<DragDockPanel>()
                        {
                            CreatDragPanel(new PanelSetting(){ ID=1}),CreatDragPanel(new PanelSetting(){ID=2})
                            ,CreatDragPanel(new PanelSetting(){ ID=3}),CreatDragPanel(new PanelSetting(){ ID=4})
                            ,CreatDragPanel(new PanelSetting(){ ID=5}),CreatDragPanel(new PanelSetting(){ ID=6})
                            ,CreatDragPanel(new PanelSetting(){ ID=7}),CreatDragPanel(new PanelSetting(){ ID=8})
                        };

                CreatePanelHost(panels);
            }
            else
            {
                CreatePanel();
            }
        }

        /// <summary>
        /// A new host replaces whatever the scroll viewer showed before; one-per-row mode limits
        /// the host to a single column.
        /// </summary>
        private void CreatePanelHost(List<DragDockPanel> panels,bool oneModulePerRow=false)
        {
            DragDockPanelHost panelHost = new DragDockPanelHost();
            if (oneModulePerRow)
            {
                panelHost.MaxColumns = 1;
            }
            panelHost.ItemsSource = panels;
            sv.Content = panelHost;
        }
        private IEnumerable<PanelSetting> GetPanelSettings(out bool oneModulePerRow)
        {
            List<PanelSetting> pslist = new List<PanelSetting>();
            oneModulePerRow = false;
            string[] pArr;
            foreach (var item in Settings)
            {
                pArr = item.Setting.Split('\u000C');
                // A row with ID "0" is a layout switch rather than a panel: "0␌1" puts one module
                // per row.
                if (pArr[0] == "0" && pArr[1] == "1")
                {
                    oneModulePerRow = true;
                    continue;
                }
                // A shown flag of "0" leaves the panel out, so its field stays null and the null
                // checks in the Load methods skip it.
                if (pArr[1] == "0")
                    continue;
                pslist.Add(new PanelSetting()
                {
                    ID = int.Parse(pArr[0]),
                    IsMax = pArr[2] == "1",
                    Order = int.Parse(pArr[3]),
                    Header = pArr.Length > 4 ? pArr[4] : null,
                    ViewMode = pArr.Length > 5 ? pArr[5] : null,
                    Setting = item
                });
            }
            // Panels are sorted by the stored order, for example orders 3, 1, 2 come out as 1, 2,
            // 3.
            return pslist.OrderBy(s => s.Order);
        }
        /// <summary>
        /// Builds panels from the user's rows and maximizes one of them after the host exists; when
        /// several rows are marked maximized, the last one in order wins.
        /// </summary>
        private void CreatePanel()
        {
            List<DragDockPanel> panels = new List<DragDockPanel>();
            DragDockPanel maxDock = null;
            bool oneModulePerRow;
            var pss = GetPanelSettings(out oneModulePerRow);
            DragDockPanel p;
            foreach (var item in pss)
            {
                p = CreatDragPanel(item);
                panels.Add(p);
                if (item.IsMax)
                {
                    maxDock = p;
                }
            }

            CreatePanelHost(panels,oneModulePerRow);
            if (maxDock != null)
            {
                maxDock.Maximize();
            }
        }

        /// <summary>
        /// Each of these reload helpers does nothing when its panel was not created because the
        /// settings hid it.
        /// </summary>
        internal void LoadFlows()
        {
            if (_flowp != null)
            {
                _flowp.LoadFlows();
            }
        }

        internal void LoadFuncs()
        {
            if(_fp!=null)
                _fp.LoadFuncs();
        }

        /// <summary>
        /// js调用此方法，刷新列表
        /// </summary>
        /// <param name="isTask"></param>
        [ScriptableMember]
        public void RefreshList(bool isTask)
        {
            // true refreshes the task panel and false the message panel; page script calls this
            // through the "MsgCenter" name registered in the constructor.
            if (isTask)
            {        
                if (this._tp != null)
                    this._tp.Refresh();
            }
            else
            {
                if (this._mp != null)
                    this._mp.Refresh();
            }
        }

        internal void LoadQuestionnaires()
        {
            if (_qp != null)
            {
                _qp.LoadQuestionnaires();
            }
        }

        internal void LoadReports()
        {
            if (_wrp != null)
            {
                _wrp.LoadReports();
            }
        }

        /// <summary>
        /// Null when the work-report panel was not created.
        /// </summary>
        internal OT_WorkReport LastWeekReport {
            get { return (_wrp != null) ? _wrp.LastWeekReport:null; }
        }
    }
}
