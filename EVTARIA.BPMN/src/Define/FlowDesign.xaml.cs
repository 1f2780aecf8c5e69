/*
 * Hosts a flow designer that edits, displays and monitors one flow on MainCanvas. SetEnviropment
 * picks the mode: a positive instance ID loads a running instance, and a negative one hides both
 * toolbars. Loading a flow clears the canvas and context first, then rebuilds canvas controls from
 * the flow's elements and lines. Saving goes the other way: each canvas control writes itself back
 * into the flow, and persisted records no longer on the canvas are removed before one
 * SubmitChanges. In monitor mode a thread-pool timer reloads the instance on the UI thread until
 * the instance leaves a running state.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Define.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Enum;
using System.Windows.Printing;
using Activity = EVTARIA.BPMN.Define.Controls.Activity;
using GroupBox = EVTARIA.BPMN.Define.Controls.GroupBox;
using System.Collections.Generic;
using EVTARIA.BPMN.Define.Helper;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Web.DomainService;
using Color = System.Windows.Media.Color;

namespace EVTARIA.BPMN.Define
{
    public partial class FlowDesign : UserControl
    {
        /// <summary>
        /// Prints MainCanvas as the page visual; it is created once in the constructor and reused
        /// for every print.
        /// </summary>
        private PrintDocument _print;
        private FM_Flow _flow;
        /// <summary>
        /// True between NewFlow() and the first successful submit; it decides whether Save adds the
        /// flow to the context and whether stale records are removed.
        /// </summary>
        private bool _isNew;
        private EntityContext _context;
        private int _groupId;
        private FlowList _flowListForm;
        private FM_FlowInstance _flowInstance;
        /// <summary>
        /// ID of the instance being monitored; LoadFlowInstance compares each reply against it to
        /// drop replies for an instance no longer shown.
        /// </summary>
        private int _flowInstanceId;
        /// <summary>
        /// Created lazily by StartMonitor and then only re-timed, never replaced.
        /// </summary>
        private System.Threading.Timer _timer;

        public FlowStatus FlowStatus { get; set; }
        public EntityContext Context { get { return _context; } }
        public bool IsRollbackSelector { get; set; }
        public int ActivityID { get; set; }
        public List<FM_FlowPeople> FlowPeoples { get; set; }

        /// <summary>
        /// Raised on every monitor tick, on the UI thread, just before the instance is reloaded.
        /// </summary>
        private RefreshFlowInstance _refreshFlowInstance;

        public event RefreshFlowInstance OnRefreshFlowInstance
        {
            add { _refreshFlowInstance += value; }
            remove { _refreshFlowInstance -= value; }
        }

        /// <summary>
        /// 初始化一个流程设计器
        /// </summary>
        public FlowDesign()
        {
            InitializeComponent();
            // Gives the canvas a back-reference to this designer.
            MainCanvas.MainPage = this;
            _print = new PrintDocument();
            _print.PrintPage += _print_PrintPage;
            // Keys only reach the canvas through MainPage_KeyDown, and only in Design mode.
            KeyDown += MainPage_KeyDown;
        }

        private void InitUI()
        {
            // Outside Design mode, the element palette is hidden and the canvas and tool bar are
            // stretched across both grid columns.
            if(FlowStatus != FlowStatus.Design)
            {
                tbItems.Visibility = Visibility.Collapsed;
                scrollViewer.SetValue(Grid.ColumnProperty, 0);
                scrollViewer.SetValue(Grid.ColumnSpanProperty, 2);
                tbTools.SetValue(Grid.ColumnProperty, 0);
                tbTools.SetValue(Grid.ColumnSpanProperty, 2);
                HideToolbarItems();
            }
        }

        /// <summary>
        /// Reads the period in seconds and converts it to milliseconds for both the first delay and
        /// the repeat, e.g. 5 becomes 5000. Calling it again only re-times the existing timer, so
        /// changing txtPeriod while monitoring applies the new period.
        /// </summary>
        private void StartMonitor()
        {
            var p = Convert.ToInt64(txtPeriod.Value * 1000);
            if(_timer == null)
            {
                // The timer fires on a thread-pool thread, so the work is marshalled to the UI
                // thread before it touches controls or the context.
                _timer = new System.Threading.Timer(cb => Dispatcher.BeginInvoke(() =>
                {
                    if(_refreshFlowInstance != null) _refreshFlowInstance(_flowInstanceId, new EventArgs());
                    LoadFlowInstance(_flowInstanceId);
                }), null, p, p);
            }
            else
            {
                _timer.Change(p, p);
            }
        }

        private void StopMonitor()
        {
            if(_timer != null)
            {
                // -1 for both arguments stops the timer without disposing it, so StartMonitor can
                // restart it with Change.
                _timer.Change(-1, -1);
            }
        }

        /// <summary>
        /// 设置流程设计器上下文
        /// </summary>
        /// <param name="context"></param>
        internal void SetEnviropment(EntityContext context, FlowList flowListForm, int flowInstanceId)
        {
            // Reads FlowStatus, so FlowStatus must be set before this call.
            InitUI();
            _context = context;
            MainCanvas.ObjContext = context;
            CommonHelper.SetBindingTimeout(_context);
            _flowListForm = flowListForm;
            // A positive ID opens that instance for monitoring.
            if(flowInstanceId > 0)
            {
                _flowInstanceId = flowInstanceId;
                LoadFlowInstance(flowInstanceId);
            }else if(flowInstanceId < 0)
            {
                tbItems.Visibility = Visibility.Collapsed;
                tbTools.Visibility = Visibility.Collapsed;
                scrollViewer.SetValue(Grid.ColumnProperty, 0);
                scrollViewer.SetValue(Grid.RowProperty, 0);
                scrollViewer.SetValue(Grid.RowSpanProperty, 2);
                scrollViewer.SetValue(Grid.ColumnSpanProperty, 2);
            }
            else if(flowListForm == null)
            {
                miMonitor.Visibility = Visibility.Collapsed;
                miPeriod.Visibility = miMonitor.Visibility;
                StopMonitor();
            }
            // Runs after any load has been started; that load completes asynchronously.
            RedoUndoHelper.Instance.Reset(MainCanvas);
        }

        private void LoadFlowInstance(int flowInstanceId)
        {
            busiIndicator.IsBusy = true;
            // RefreshCurrent makes each poll overwrite the cached instance with server values, so
            // state changes show up.
            _context.Load(_context.GetFM_FlowInstanceByIDQuery(flowInstanceId), LoadBehavior.RefreshCurrent, lo =>
                         {
                             // Drops the reply if another instance was requested meanwhile or
                             // nothing came back; in both cases the busy indicator is cleared
                             // here.
                             if(_flowInstanceId == flowInstanceId && lo.Entities.Count() > 0)
                             {
                                 _flowInstance = lo.Entities.First();
                                 ShowMonitorMenu();
                                 // The stub carries only the flow ID, so OpenFlow takes the reload
                                 // branch when its element collection is empty.
                                 OpenFlow(new FM_Flow { ID = _flowInstance.FlowID });
                             }
                             else
                             {
                                 busiIndicator.IsBusy = false;
                             }
                         }, null);
        }

        private void ShowMonitorMenu()
        {
            // Only Ongoing, Pending and Wait keep the monitor controls visible. Any other state
            // hides them and stops the timer, so polling ends on the first refresh after the
            // instance finishes.
            var f = (InstanceStatus)_flowInstance.State;
            var b = f == InstanceStatus.Ongoing || f == InstanceStatus.Pending || f == InstanceStatus.Wait;
            miMonitor.Visibility = b ? Visibility.Visible : Visibility.Collapsed;
            miPeriod.Visibility = miMonitor.Visibility;
            if(!b)
                StopMonitor();
        }

        //打印前修改打印页面的布局
        void _print_PrintPage(object sender, PrintPageEventArgs e)
        {
            // PageVisual is the whole canvas, and HasMorePages is left unset, so output is a
            // single page.
            e.PageVisual = MainCanvas;
        }

        /// <summary>
        /// 获取设计的流程
        /// </summary>
        internal FM_Flow Flow { get { return _flow; } }

        /// <summary>
        /// 新建一个流程
        /// </summary>
        /// <param name="groupId">流程所属业务ID</param>
        internal void NewFlow(int groupId, bool hasSavePermission)
        {
            // Stored before any branch, because NewFlow() reads _groupId when it builds the new
            // flow.
            _groupId = groupId;
            //若流程可修改
            //判断当前流程是否有改变,如有改变，则提示用户当前流程有变化是否要保存
            if(hasSavePermission && RedoUndoHelper.Instance.HasChange)
            {
                // Yes saves with onlySave false, so a new flow is replaced by a blank one after a
                // successful submit. No goes straight to NewFlow(), whose ResetCanvas rejects the
                // pending changes.
                if(CommonHelper.Comfirm(MainResource.FlowDesign_xaml_1))
                {
                    Save(false);
                }
                else
                {
                    NewFlow();
                }
            }
            else
            {
                NewFlow();
            }
        }

        /// <summary>
        /// 发布流程
        /// </summary>
        internal void ReleaseFlow(FM_Flow flow)
        {
            busiIndicator.IsBusy = true;
            // flow.ID travels as the load's user state and picks the matching entity out of the
            // results before it is released; AfterReleased gets the outcome.
            _context.Load(_context.GetFlowByIDQuery(flow.ID), loadFlow =>
                {
                    if(loadFlow.Entities.Count() > 0)
                        loadFlow.Entities.Where(f => f.ID == (int)loadFlow.UserState).First().Release(_context, new AfterReleased(AfterReleased));
                    else
                        busiIndicator.IsBusy = false;
                }, flow.ID);
        }

        //after flow release
        void AfterReleased(object sender, FlowReleaseEventArgs e)
        {
            // An empty error message means success, and the list form is reloaded without
            // reloading the canvas.
            if(string.IsNullOrEmpty(e.ErrMsg))
            {
                _flowListForm.LoadFlow(false);
                busiIndicator.IsBusy = false;
                CommonHelper.ShowMsg(MainResource.FlowDesign_xaml_2);
            }
            else
            {
                busiIndicator.IsBusy = false;
                CommonHelper.ShowMsg(e.ErrMsg);
            }
        }

        /// <summary>
        /// 打开指定的流程
        /// </summary>
        /// <param name="flow"></param>
        internal void OpenFlow(FM_Flow flow)
        {
            // Clears the canvas and context before either branch, so unsaved edits to the previous
            // flow are discarded.
            ResetCanvas();
            if(flow.FM_Elements.Count > 0)
            {
                // A flow that already holds its elements is drawn directly, with no server round
                // trip.
                ShowFlow(flow);
            }
            else
            {
                //若所选的流程其实只是一个不完整的流程记录
                //则从上下文中重新加载这个流程
                OpenFlow(flow.ID);
            }
        }

        internal void OpenFlow(int flowId)
        {
            ResetCanvas();
            busiIndicator.IsBusy = true;
            // The second query argument is true only in Design mode.
            _context.Load(_context.GetFM_FlowByIDQuery(flowId, FlowStatus == FlowStatus.Design), loadFlow =>
            {
                // On error or an empty result, only the busy indicator is cleared and the canvas
                // stays empty.
                if(!loadFlow.HasError && loadFlow.Entities.Count() > 0)
                {
                    ShowFlow(loadFlow.Entities.First());
                }
                else
                {
                    busiIndicator.IsBusy = false;
                }
            }, null);
        }

        private void ShowFlow(FM_Flow flow)
        {
            // Makes the flow persisted: later saves remove records that are no longer on the
            // canvas instead of adding the flow again.
            _flow = flow;
            _isNew = false;
            // Copies the flow's people into FlowPeoples, which ResetCanvas has just created or
            // cleared.
            SychnFlowPeople();
            // Elements are drawn before lines.
            LoadElements();
            LoadLines();
            busiIndicator.IsBusy = false;
        }

        private void SychnFlowPeople()
        {
            foreach(var item in _flow.FM_FlowPeople)
            {
                FlowPeoples.Add(item);
            }
        }

        private void LoadElements()
        {
            foreach(var element in _flow.FM_Elements)
            {
                // Comment, Pool and GroupBox get their own controls. Every other type becomes an
                // Activity, which receives its latest activity instance when one is being
                // monitored.
                switch((ActivityType)element.ElementType)
                {
                    case ActivityType.Comment:
                        MainCanvas.Children.Add(new Comment(element, FlowStatus));
                        break;
                    case ActivityType.Pool:
                        MainCanvas.Children.Add(new Pool(element, FlowStatus));
                        break;
                    case ActivityType.GroupBox:
                        MainCanvas.Children.Add(new GroupBox(element, FlowStatus));
                        break;
                    default:
                        MainCanvas.Children.Add(new Activity(_context, element, FlowStatus, GetActivityInstance(element.ID)));
                        break;
                }
            }
        }

        private void LoadLines()
        {
            foreach(var line in _flow.FM_Lines)
            {
                // LineType 0 becomes a solid line that can show as started; any other value
                // becomes a dashed line without instance state.
                if(line.LineType == 0)
                    MainCanvas.Children.Add(new SolidLine(MainCanvas, line, IsLineStarted(line)));
                else
                    MainCanvas.Children.Add(new DashLine(MainCanvas, line));
            }
        }

        private bool IsLineStarted(FM_Lines line)
        {
            // A line counts as started only when the instance has a record for the line and both
            // end elements have activity instances. GetActivityInstance returns null in Design
            // mode, so no line is ever started there.
            return _flowInstance != null && _flowInstance.FM_LineInstance.Where(l => l.LineID == line.ID).Count() > 0 &&
                   GetActivityInstance(line.StartElement) != null && GetActivityInstance(line.EndElement) != null;
        }

        internal bool HasActivityExecuted(int activityId)
        {
            // Dereferences _flowInstance, so it may only be called after an instance has been
            // loaded.
            foreach(var item in _flowInstance.FM_ActivityInstance)
            {
                if(item.ActivityID == activityId)
                    return true;
            }
            return false;
        }

        private FM_ActivityInstance GetActivityInstance(int activityId)
        {
            if(FlowStatus == FlowStatus.Design || _flowInstance == null)
                return null;
            // An activity that ran several times has several records; the one with the newest
            // UpdateTime wins.
            var l = _flowInstance.FM_ActivityInstance.Where(ai => ai.ActivityID == activityId);
            if(l.Count() > 0)
                return l.OrderByDescending(ai => ai.UpdateTime).First();
            return null;
        }

        /// <summary>
        /// 保存、新建流程
        /// </summary>
        /// <param name="onlySave">是否仅保存</param>
        internal void Save(bool onlySave)
        {
            // Without FD_Form the save stops with a message, before anything is added to the
            // context or the busy indicator is set.
            if(Flow.FD_Form == null)
            {
                CommonHelper.ShowMsg(MainResource.Activity_4);
                return;
            }
            // The Contains check stops a second add when an earlier save of the same new flow
            // failed before it was submitted.
            if(_isNew && _context.FM_Flows.Contains(_flow) == false)
            {
                _context.FM_Flows.Add(_flow);
            }
            // If writing the canvas into entities throws, nothing is submitted and no log entry is
            // added.
            try
            {
                busiIndicator.IsBusy = true;
                Save();
            }
            catch(Exception ex)
            {
                busiIndicator.IsBusy = false;
                CommonHelper.ShowError(MainResource.FlowDesign_xaml_4, ex.Message);
                return;
            }
            // The log entry goes out in the same SubmitChanges as the flow changes.
            _context.Sys_UserLogs.Add(new Sys_UserLog
            {
                UserID = ((App)App.Current).CurrentUser.ID,
                Operation = _isNew ? 2 : 3,
                EntityTable = "FM_Flow",
                Detail = string.Format(MainResource.FlowDesign_xaml_5 + "\"{1} - {2}\"",
                  _isNew ? MainResource.FormRegDlg_xaml_4 : MainResource.FormRegDlg_xaml_5,
                  Flow.Number, Flow.Name)
            });
            // onlySave rides along as the user state so the callback knows whether to start a
            // fresh flow.
            _context.SubmitChanges(so =>
            {
                busiIndicator.IsBusy = false;
                if(!so.HasError)
                {
                    // For a newly created flow: the list is refreshed, then onlySave true
                    // re-enables the list toolbar and false opens a blank flow. A failed submit
                    // only clears the busy indicator.
                    if(_isNew)
                    {
                        _isNew = false;
                        _flowListForm.LoadFlow(false);
                        if(!(bool)so.UserState)
                            NewFlow();
                        else
                            _flowListForm.EnableToolbar(true);
                    }
                    // Marks the undo history as saved, which NewFlow(int, bool) reads through
                    // HasChange.
                    RedoUndoHelper.Instance.HasSave = true;
                    CommonHelper.ShowMsg(MainResource.FlowDesign_xaml_3);
                }
            }, onlySave);
        }

        private void Save()
        {
            // Collects IDs of elements that are already persisted; new elements still have ID 0
            // and are left out.
            var newEIList = new List<int>();
            foreach(var item in MainCanvas.Children)
            {
                if(item is Element)
                {
                    var el = item as Element;
                    // Each canvas control writes its state into the flow and returns its entity.
                    var entity = el.Save(_flow) as FM_Elements;
                    if(entity.ID > 0)
                        newEIList.Add(entity.ID);
                }
            }
            var newLIList = new List<int>();
            foreach(var item in MainCanvas.Children)
            {
                if(item is LineBase)
                {
                    var el = item as LineBase;
                    var entity = el.Save(_flow) as FM_Lines;
                    if(entity.ID > 0)
                        newLIList.Add(entity.ID);
                }
            }
            // New people are attached before removals are worked out.
            SaveFlowPeople();
            // A new flow has nothing persisted yet, so the removal passes are skipped. E.g. if
            // elements 4, 7 and 9 are stored and the canvas saves 4 and 9, element 7 is removed.
            if(_isNew == false)
            {
                RemoveControls(newEIList, newLIList);
                RemoveFlowPeople();
                RemoveActivityPeopleDetails();
            }
        }

        private void RemoveFlowPeople()
        {
            // Walks backwards so the indices stay valid if a removal shrinks the collection. A
            // stored person (ID > 0) with no matching ID in FlowPeoples is removed from the
            // context.
            for(int i = (_flow.FM_FlowPeople.Count - 1); i >= 0; i--)
            {
                var activity = _flow.FM_FlowPeople.ElementAt(i);
                if(activity.ID > 0)
                {
                    bool f = true;
                    foreach(var item in FlowPeoples)
                    {
                        if(activity.ID == item.ID)
                        {
                            f = false;
                            break;
                        }
                    }
                    if(f)
                        _context.FM_FlowPeoples.Remove(activity);
                }
            }
        }


        private void RemoveActivityPeopleDetails()
        {
            // Each Activity on the canvas removes its own people details through the shared
            // context.
            foreach(var item in MainCanvas.Children)
            {
                if(item is Activity)
                {
                    (item as Activity).RemovePeopleDetial(_context);
                }
            }
        }

        private void SaveFlowPeople()
        {
            foreach(var item in FlowPeoples)
            {
                // Only entries with ID 0 are unsaved, and only those are attached to the flow;
                // stored ones are already attached.
                if(item.ID == 0) _flow.FM_FlowPeople.Add(item);
            }
        }

        private void RemoveControls(List<int> eis, List<int> lis)
        {
            // Same backwards pass as RemoveFlowPeople. A stored element whose ID was not returned
            // by a canvas control during this save is removed.
            for(int i = (_flow.FM_Elements.Count - 1); i >= 0; i--)
            {
                var entity = _flow.FM_Elements.ElementAt(i);
                if(entity.ID > 0)
                {
                    var f = true;
                    foreach(int l in eis)
                    {
                        if(entity.ID == l)
                        {
                            f = false;
                            break;
                        }
                    }
                    if(f)
                        _context.FM_Elements.Remove(entity);
                }
            }

            // Lines follow the same rule, using the IDs returned by the line controls.
            for(int i = (_flow.FM_Lines.Count - 1); i >= 0; i--)
            {
                var entity = _flow.FM_Lines.ElementAt(i);
                if(entity.ID > 0)
                {
                    var f = true;
                    foreach(int l in lis)
                    {
                        if(entity.ID == l)
                        {
                            f = false;
                            break;
                        }
                    }
                    if(f)
                        _context.FM_Lines.Remove(entity);
                }
            }
        }

        internal void ResetCanvas()
        {
            MainCanvas.Clear();
            // The undo history restarts with the cleared canvas.
            RedoUndoHelper.Instance.Reset(MainCanvas);
            EnableMultSelectToolbars(false);
            // Discards every pending change in the shared context, including added flows, people
            // and log entries.
            if(_context.HasChanges)
                _context.RejectChanges();
            // Keeps the existing list instance when there is one, so any holder of FlowPeoples
            // sees it emptied rather than replaced.
            if(FlowPeoples == null)
                FlowPeoples = new List<FM_FlowPeople>();
            else
                FlowPeoples.Clear();
        }

        /// <summary>
        /// Resets first, then builds an unsaved flow under the group from the last NewFlow(int,
        /// bool) call, owned by the current user at version 0.
        /// </summary>
        internal void NewFlow()
        {
            ResetCanvas();
            _flow = new FM_Flow
            {
                CreateDate = DateTime.Now,
                IsReleased = false,
                IsDefine = true,
                AllUsers = true,
                GroupID = _groupId,
                Creator = ((App)App.Current).CurrentUser.ID,
                Version = 0,
            };
            _isNew = true;
        }

        void MainPage_KeyDown(object sender, KeyEventArgs e)
        {
            if(FlowStatus == FlowStatus.Design)
            {
                // In Design mode a Ctrl press on its own is marked handled and goes no further;
                // every other key goes to the canvas.
                if(e.Key == Key.Ctrl)
                {
                    e.Handled = true;
                }
                else
                {
                    MainCanvas.Container_KeyDown(sender, e);
                }
            }
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Items without a Tag are ignored; the Tag text picks the command.
            if(e.Item.Tag == null) return;
            switch(e.Item.Tag.ToString())
            {
                case "LargeScreen":
                    _flowListForm.LargeScreen(((AgMenuItem)e.Item).IsChecked);
                    break;
                case "FlowProperty":
                    var form = new ProcessProperty(this, _context);
                    form.Show();
                    break;
                case "ViewForm":
                    MainCanvas.ViewForm();
                    break;
                // Resume and Suspend swap the item's tag, tooltip and icon, so one button toggles
                // monitoring. txtPeriod.Tag records the on/off state for txtPeriod_ValueChanged.
                case "Resume":
                    e.Item.Tag = "Suspend";
                    e.Item.SetValue(ToolTipService.ToolTipProperty, "暂停监控");
                    SetMenuItemIcon(e.Item);
                    txtPeriod.Tag = 1;
                    StartMonitor();
                    break;
                case "Suspend":
                    e.Item.Tag = "Resume";
                    e.Item.SetValue(ToolTipService.ToolTipProperty, "开始监控");
                    SetMenuItemIcon(e.Item);
                    txtPeriod.Tag = 0;
                    StopMonitor();
                    break;
                #region Toolbar
                case "ActivityProperty":
                // Select, the item shown in selection mode, opens the same activity property view
                // as ActivityProperty.
                case "Select":
                    MainCanvas.ShowActivityProperty();
                    break;
                case "LineProperty":
                    MainCanvas.ShowLineProperty();
                    break;
                case "Print":
                    // Printing is skipped while no flow is loaded, and the flow name becomes the
                    // print job name.
                    if(_flow != null)
                        _print.Print(_flow.Name);
                    break;
                case "Cut":
                    MainCanvas.Cut();
                    break;
                case "Copy":
                    MainCanvas.Copy();
                    break;
                case "Paste":
                    MainCanvas.Paste();
                    break;
                case "Delete":
                    MainCanvas.DeleteSelectedControls(false);
                    break;
                case "Redo":
                    RedoUndoHelper.Instance.Redo();
                    break;
                case "Undo":
                    RedoUndoHelper.Instance.Undo();
                    break;
                case "AlignLeft":
                    MainCanvas.LeftAlign();
                    break;
                case "AlignRight":
                    MainCanvas.RightAlign();
                    break;
                case "AlignTop":
                    MainCanvas.TopAlign();
                    break;
                case "AlignBottom":
                    MainCanvas.BottomAlign();
                    break;
                case "SizeWidth":
                    // The tag picks the SameSize argument: 0 for SizeWidth, 1 for SizeHeight, 2
                    // for SizeBoth.
                    MainCanvas.SameSize(0);
                    break;
                case "SizeHeight":
                    MainCanvas.SameSize(1);
                    break;
                case "SizeBoth":
                    MainCanvas.SameSize(2);
                    break;
                case "HSEqual":
                    MainCanvas.SpaceEqual(true);
                    break;
                case "VSEqual":
                    MainCanvas.SpaceEqual(false);
                    break;
                case "AlignCenterHS":
                    MainCanvas.AlignCenter(true);
                    break;
                case "AlignCenterVS":
                    MainCanvas.AlignCenter(false);
                    break;
                case "ZoomIn":
                    Zoom(true);
                    break;
                case "ZoomOut":
                    Zoom(false);
                    break;
                case "Find":
                    MainCanvas.Search(tbSearch.Text);
                    break;
                    #endregion
            }
        }

        public void Zoom(bool zoomIn)
        {
            // The canvas returns the new zoom factor, and the canvas size follows from a 3000 by
            // 1200 base. E.g. 1.5 gives 4500 by 1800 and shows "150%"; the int cast truncates, so
            // 0.875 shows "87%".
            var percent = MainCanvas.Zoom(zoomIn);
            MainCanvas.Width = 3000 * percent;
            MainCanvas.Height = 1200 * percent;

            tbZoom.Text = (int)(percent * 100) + "%";
        }

        private void tbItems_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Sets what the next canvas interaction creates; a tag without a case leaves the
            // current mode unchanged.
            switch(e.Item.Tag.ToString())
            {
                case "Arrow":
                    MainCanvas.OperationElement = OperationElement.Curosr;
                    break;
                case "Start":
                    MainCanvas.OperationElement = OperationElement.StartActivity;
                    break;
                case "End":
                    MainCanvas.OperationElement = OperationElement.EndActivity;
                    break;
                case "Activity":
                    MainCanvas.OperationElement = OperationElement.Activity;
                    break;
                case "AndActivity":
                    MainCanvas.OperationElement = OperationElement.AndActivity;
                    break;
                case "OrActivity":
                    MainCanvas.OperationElement = OperationElement.OrActivity;
                    break;
                case "SolidLine":
                    MainCanvas.OperationElement = OperationElement.Line;
                    break;
                case "Wait":  //节点等待控件
                    MainCanvas.OperationElement = OperationElement.WaitActivity;
                    break;
                case "Adapter":
                    MainCanvas.OperationElement = OperationElement.Adapter;
                    break;
                case "SubFlow":
                    MainCanvas.OperationElement = OperationElement.SubFlow;
                    break;
                case "Mail":
                    MainCanvas.OperationElement = OperationElement.Mail;
                    break;
                case "GroupBox":
                    MainCanvas.OperationElement = OperationElement.GroupBox;
                    break;
                case "Pool":
                    MainCanvas.OperationElement = OperationElement.Pool;
                    break;
                case "Comment":
                    MainCanvas.OperationElement = OperationElement.Comment;
                    break;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs for both bars so every tagged item gets its icon on load.
            foreach(AgMenuItemBase item in tbTools.Items)
            {
                SetMenuItemIcon(item);
            }
            foreach(AgMenuItemBase item in tbItems.Items)
            {
                SetMenuItemIcon(item);
            }
        }

        private static void SetMenuItemIcon(AgMenuItemBase item)
        {
            // The icon file is named after the tag, e.g. Tag "Copy" loads
            // "../../Images/Toolbar/Copy.png"; untagged items keep their icon.
            if(item.Tag != null)
                item.Icon = new Image
                {
                    Source = new BitmapImage(new Uri("../../Images/Toolbar/" + item.Tag + ".png", UriKind.Relative))
                };
        }

        public void EnableToolbar(List<string> toolbars, bool enable)
        {
            foreach(AgMenuItemBase item in tbTools.Items)
            {
                // Enables or disables every tool bar item whose tag appears in the list; other
                // items keep their state.
                if(item.Tag != null && toolbars.IndexOf(item.Tag.ToString()) > -1)
                {
                    item.IsEnabled = enable;
                }
            }
        }

        public void EnableToolbar(string toolbar, bool enable)
        {
            foreach(AgMenuItemBase item in tbTools.Items)
            {
                // Stops at the first matching tag, so only one item changes.
                if(item.Tag != null && toolbar == item.Tag.ToString())
                {
                    item.IsEnabled = enable;
                    break;
                }
            }
        }

        internal void EnableMultSelectToolbars(bool enable)
        {
            // Commands that need a selection, switched together; ResetCanvas turns them off
            // because a cleared canvas has nothing selected.
            var toolbars = new List<string>() { "Cut", "Copy", "Delete", "AlignLeft", "AlignRight", "AlignTop", "AlignBottom", "SizeWidth", "SizeHeight", "SizeBoth", "HSEqual", "VSEqual", "AlignCenterHS", "AlignCenterVS" };
            EnableToolbar(toolbars, enable);
        }

        internal void EnableSingleSelectToolbars(bool enable)
        {
            var toolbars = new List<string>() { "Cut", "Copy", "Delete", "ActivityProperty" };
            EnableToolbar(toolbars, enable);
        }

        private void ButtonMoveToolbar_Click(object sender, RoutedEventArgs e)
        {
            // Each click moves the palette up by 10 pixels and sets the other margins to 1.
            tbItems.Margin = new Thickness(1, tbItems.Margin.Top - 10, 1, 1);
        }

        private void HideToolbarItems()
        {
            // Editing commands hidden outside Design mode. ForSelect also hides Print and
            // ActivityProperty and shows the Select item; other modes show ViewForm instead.
            var l = new List<string>() { "LargeScreen", "FlowProperty","LineProperty", "Cut", "Copy", "Paste", "Delete", "Redo",
                                         "Undo", "AlignLeft", "AlignRight", "AlignTop", "AlignBottom", "SizeWidth", "SizeHeight",
                                         "SizeBoth", "HSEqual", "VSEqual", "AlignCenterHS", "AlignCenterVS" };
            if(FlowStatus == FlowStatus.ForSelect)
            {
                l.Add("Print");
                l.Add("ActivityProperty");
                as11.Visibility = Visibility.Collapsed;
                miSelect.Visibility = Visibility.Visible;
            }
            else
            {
                miViewForm.Visibility = Visibility.Visible;
            }
            foreach(AgMenuItemBase item in tbTools.Items)
            {
                if(item.Tag != null && l.IndexOf(item.Tag.ToString()) > -1)
                {
                    item.Visibility = Visibility.Collapsed;
                }
            }
            as1.Visibility = Visibility.Collapsed;
            as2.Visibility = Visibility.Collapsed;
            as3.Visibility = Visibility.Collapsed;
            as4.Visibility = Visibility.Collapsed;
            as5.Visibility = Visibility.Collapsed;
            as6.Visibility = Visibility.Collapsed;
            as7.Visibility = Visibility.Collapsed;
        }

        private void txtPeriod_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Restarts the timer with the new period only while monitoring is on (Tag 1). The null
            // checks cover value changes that fire before txtPeriod is assigned.
            if(txtPeriod != null && txtPeriod.Tag != null && (int)txtPeriod.Tag == 1)
                StartMonitor();
        }
    }
}
