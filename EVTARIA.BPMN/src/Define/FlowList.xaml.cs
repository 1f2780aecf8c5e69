/*
 * Hosts the flow designer beside a tree of entity groups and a grid of flows, in an editing mode
 * or a read-only history mode chosen by the constructor. In editing mode, selecting a group resets
 * the designer and loads that group's forms, which are cached per group. It then lists the group's
 * defining flows, from the context when present and from the server otherwise, and selecting a
 * flow opens it in the designer. The toolbar creates, saves, deletes, releases, exports and
 * imports flows and opens the version history. The static properties FM_Flow.Forms,
 * FM_ActivityProperty.Flows and FM_Elements.DBConnections are set from here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Enum;

namespace EVTARIA.BPMN.Define
{
    public partial class FlowList : UserControl
    {
        /// <summary>
        /// Supplied by the caller; holds the flows, forms, logs and connections this control loads
        /// and changes.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// Records whether the last flow list shown had any rows.
        /// </summary>
        private bool _hasRows = false;
        /// <summary>
        /// True only in history mode. It stops grid selection from resetting the designer to a tree
        /// group and from enabling the toolbar, because the tree is hidden there.
        /// </summary>
        private bool _viewHistory = false;
        /// <summary>
        /// Forms per group ID, filled by LoadForms so that returning to a group does not query the
        /// server again.
        /// </summary>
        private Dictionary<int, IEnumerable<FD_Forms>> _forms;

        public FlowList(EntityContext context)
        {
            InitializeComponent();
            this.ApplyFuncPermission();  //应用权限

            this._context = context;
            // Mode 0 is passed for editing; the history constructor passes -1.
            this.flowDesigner.SetEnviropment(_context, this, 0);

            this._forms = new Dictionary<int, IEnumerable<FD_Forms>>();

            // The group tree is filled through its own EntityDesignContext, not the shared
            // context.
            EntityDesign.LoadTree(new Web.DomainService.EntityDesignContext(), this.tree);

            this.LoadDBConnections();//加载所有外部连接信息
        }

        /// <summary>
        /// Builds a read-only viewer for one flow's history. Toolbar, tree and splitter are hidden,
        /// designer and grid span all three columns, ApplyFuncPermission is not run, and the grid
        /// is fed by a history query on the flow's ID and version.
        /// </summary>
        public FlowList(EntityContext context, FM_Flow flow)
        {
            InitializeComponent();

            this._context = context;
            _viewHistory = true;
            this.flowDesigner.SetEnviropment(_context, this, -1);   //设置历史版本模式

            this.tbTools.Visibility = System.Windows.Visibility.Collapsed;
            this.tree.Visibility = System.Windows.Visibility.Collapsed;
            this.dgSplitter.Visibility = System.Windows.Visibility.Collapsed;
            this.flowDesigner.SetValue(Grid.ColumnProperty, 0);
            this.flowDesigner.SetValue(Grid.ColumnSpanProperty, 3);
            this.dgFlow.SetValue(Grid.ColumnProperty, 0);
            this.dgFlow.SetValue(Grid.ColumnSpanProperty, 3);

            this._context.Load(this._context.GetHistoryFlowsQuery(flow.ID, flow.Version), lo =>
            {
                // The grid gets the history entities only in this callback, so it stays empty
                // until the query finishes.
                dgFlow.ItemsSource = lo.Entities;
            }, null);

        }

        private void LoadDBConnections()
        {
            // DBConnections is static, so the connection list is loaded only once; later FlowList
            // instances reuse the entity set of the first context that loaded it.
            if (FM_Elements.DBConnections == null)
            {
                FM_Elements.DBConnections = _context.FM_DBConnections;
                this._context.Load(this._context.GetFM_DBConnectionQuery());
            }
        }

        /// <summary>
        /// 应用功能权限
        /// </summary>
        private void ApplyFuncPermission()
        {
            List<UIElement> funcs = new List<UIElement>() { 
                tbTools
            };

            RightHelper.DoFuncValid(typeof(FlowList).FullName, funcs);
        }

        /// <summary>
        /// Cached forms are applied at once. Otherwise they are requested, and the reply is cached
        /// but applied only if the tree still has this group selected. Example: select group 3 and
        /// then group 5 before 3's reply arrives; 3's forms are cached, but FM_Flow.Forms and the
        /// list stay on group 5.
        /// </summary>
        private void LoadForms(int groupId)
        {
            if (!_forms.ContainsKey(groupId))
            {
                _context.Load(this._context.GetFD_FormsQuery(groupId), lo =>
                {
                    _forms[groupId] = lo.Entities;
                    TreeViewItem selected = (TreeViewItem)this.tree.SelectedItem;
                    if (selected != null && ((MD_EntityGroup)selected.Tag).ID == groupId)
                    {
                        FM_Flow.Forms = lo.Entities;
                        LoadFlow(true);
                    }
                }, null);
            }
            else
            {
                FM_Flow.Forms = _forms[groupId];
                LoadFlow(true);
            }
        }

        /// <summary>
        /// Points the static FM_ActivityProperty.Flows at the context's whole flow set and loads
        /// every flow into it, not only the current group's.
        /// </summary>
        private void LoadAllFlows()
        {
            FM_ActivityProperty.Flows = this._context.FM_Flows;
            this._context.Load(this._context.GetFM_FlowQuery());
        }


        /// <summary>
        /// When large, the designer covers rows 0 to 1 and columns 0 to 2 with the other panels
        /// collapsed; otherwise it returns to row 1, column 2, with single spans.
        /// </summary>
        internal void LargeScreen(bool large)
        {
            this.tbTools.Visibility = large ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            this.tree.Visibility = large ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            this.dgFlow.Visibility = large ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

            if (large)
            {
                this.flowDesigner.SetValue(Grid.RowProperty, 0);
                this.flowDesigner.SetValue(Grid.ColumnProperty, 0);
                this.flowDesigner.SetValue(Grid.RowSpanProperty, 2);
                this.flowDesigner.SetValue(Grid.ColumnSpanProperty, 3);
            }
            else
            {
                this.flowDesigner.SetValue(Grid.RowProperty, 1);
                this.flowDesigner.SetValue(Grid.ColumnProperty, 2);
                this.flowDesigner.SetValue(Grid.RowSpanProperty, 1);
                this.flowDesigner.SetValue(Grid.ColumnSpanProperty, 1);
            }
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null) return;

            switch (e.Item.Tag.ToString())
            {
                case "New":
                    // A new flow needs a group, so without a tree selection nothing happens. The
                    // delete, release and history buttons are disabled because no saved flow is
                    // selected.
                    if (this.tree.SelectedItem != null)
                    {
                        this.flowDesigner.NewFlow(((MD_EntityGroup)((TreeViewItem)this.tree.SelectedItem).Tag).ID, this.tbSave.IsEnabled);
                        this.EnableToolbar(false);
                    }
                    break;
                case "Save":
                    this.flowDesigner.Save(true);
                    break;
                case "Delete":
                    if (this.dgFlow.SelectedItem != null)
                    {
                        FM_Flow flow = (FM_Flow)this.dgFlow.SelectedItem;

                        // A published flow is dropped on the server through DropReleasedFlow, not
                        // through SubmitChanges. The local removal and the log entry wait in the
                        // context; on success the flow is detached and the log entry is submitted.
                        // On failure, RejectChanges discards both of them.
                        if (flow.IsReleased)
                        {
                            if (CommonHelper.Comfirm("要删除的流程已经发布，您确定要删除吗？", "注意：如果删除已发布的流程，则和本流程相关的流程定义和已发布的所有版本以及所有流程实例（包括正在进行的）和工作流任务（包括未处理的）都将被删除！"))
                            {
                                _context.FM_Flows.Remove(flow);
                                this._context.DropReleasedFlow(flow.ID, io =>
                                {
                                    if (io.HasError)
                                    {
                                        _context.RejectChanges();
                                        CommonHelper.ShowMsg(io.Error.Message);
                                        io.MarkErrorAsHandled();
                                    }
                                    else
                                    {
                                        _context.FM_Flows.Detach(flow);
                                        _context.SubmitChanges(so =>
                                        {
                                            if (so.HasError)
                                            {
                                                CommonHelper.ShowMsg(so.Error.Message);
                                                so.MarkErrorAsHandled();
                                            }
                                            // The list is reloaded whether or not the log submit
                                            // failed, since by then the flow has been dropped on
                                            // the server and detached locally.
                                            this.LoadFlow(false);
                                            this.flowDesigner.NewFlow();
                                        }, null);
                                    }
                                }, null);

                                _context.Sys_UserLogs.Add(new Sys_UserLog
                                {
                                    UserID = ((App)Application.Current).CurrentUser.ID,
                                    Operation = (int)OperationType.Delete,
                                    EntityTable = "FM_Flow",
                                    Detail = string.Format(Resource.MainResource.FlowList_xaml_6 + "\"{0} - {1}\"", flow.Number, flow.Name)
                                });
                            }
                        }
                        else
                        {
                            if (CommonHelper.Comfirm(Resource.MainResource.FlowList_xaml_3))
                            {
                                // For an unreleased flow, the removal and its log entry reach the
                                // server in one SubmitChanges. On error both are rejected; on
                                // success the list is rebuilt without resetting the canvas, and
                                // the designer starts an empty flow.
                                this._context.FM_Flows.Remove(flow);

                                this._context.Sys_UserLogs.Add(new Sys_UserLog
                                {
                                    UserID = ((App)Application.Current).CurrentUser.ID,
                                    Operation = (int)OperationType.Delete,
                                    EntityTable = "FM_Flow",
                                    Detail = string.Format(Resource.MainResource.FlowList_xaml_6 + "\"{0} - {1}\"", flow.Number, flow.Name)
                                });

                                this._context.SubmitChanges(sumbitOperation =>
                                {
                                    if (sumbitOperation.HasError)
                                    {
                                        this._context.RejectChanges();
                                        CommonHelper.ShowMsg(sumbitOperation.Error.Message);
                                        sumbitOperation.MarkErrorAsHandled();
                                    }
                                    else
                                    {
                                        this.LoadFlow(false);
                                        this.flowDesigner.NewFlow();
                                    }
                                }, null);
                            }
                        }
                    }
                    break;
                case "ReleaseFlow":
                    if (this.dgFlow.SelectedItem != null && CommonHelper.Comfirm(Resource.MainResource.FlowList_xaml_4))
                    {
                        //发布流程
                        this.flowDesigner.ReleaseFlow((FM_Flow)this.dgFlow.SelectedItem);
                    }
                    break;
                case "FlowHistory":
                    if (this.dgFlow.SelectedItem != null)
                    {
                        FM_Flow flow = (FM_Flow)this.dgFlow.SelectedItem;

                        // A flow whose Version is below 2 gets a message instead of the history
                        // dialog.
                        if (flow.Version < 2)
                        {
                            CommonHelper.ShowMsg(Resource.MainResource.FlowList_xaml_7);
                        }
                        else
                        {
                            new HistoryFlowDlg(this._context, flow).Show();
                        }
                    }
                    break;
                case "CopyTo":
                    this.Export();
                    break;
                case "Import":
                    this.Import();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 导入流程
        /// </summary>
        private void Import()
        {
            // Import targets the selected group, so without a tree selection the command does
            // nothing. On a successful import with a returned value, that group's flows are
            // reloaded from the server and the returned text is shown.
            if (this.tree.SelectedItem != null)
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Q5流程设计(*.qpd)|*.qpd";
                if (dlg.ShowDialog() == true)
                {
                    MD_EntityGroup group = (MD_EntityGroup)((TreeViewItem)this.tree.SelectedItem).Tag;
                    this._context.ImportFlow(CommonHelper.ReadFile(dlg), group.ID, io =>
                    {
                        if (!io.HasError && io.Value != null)
                        {
                            this.LoadFlowByGroupID(group);
                            CommonHelper.ShowMsg(io.Value);
                        }
                    }, null);
                }
            }
        }

        /// <summary>
        /// 导出流程
        /// </summary>
        private void Export()
        {
            if (this.dgFlow.SelectedItem != null)
            {
                FM_Flow flow = (FM_Flow)this.dgFlow.SelectedItem;

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Q5流程设计(*.qpd)|*.qpd";
                if (dlg.ShowDialog() == true)
                {
                    // The server returns the exported flow as a Base64 string. It is decoded to
                    // bytes and written to the file chosen before the call.
                    this._context.ExportFlow(flow.ID, io =>
                    {
                        if (!io.HasError && io.Value != null)
                        {
                            CommonHelper.SaveFile(dlg, Convert.FromBase64String(io.Value));
                            CommonHelper.ShowMsg(string.Format("导出流程\"{0} - {1}\"成功", flow.Number, flow.Name), "注意：流程的拥有者和管理者，以及各活动的参与者不会被导出，在后续导入此流程后需要重设！");
                        }
                    }, null);
                }
            }
        }

        private void DeleteFlowGroup_Completed(object sender, EventArgs e)
        {
            // Removes the selected node and selects its parent, or removes it from the tree root
            // when it has no parent. Selecting the parent raises SelectedItemChanged, which loads
            // that group again.
            if (this.tree.SelectedItem != null)
            {
                TreeViewItem item = (TreeViewItem)this.tree.SelectedItem;
                TreeViewItem parent = item.GetParentTreeViewItem();

                if (parent != null)
                {
                    parent.Items.Remove(item);
                    parent.IsSelected = true;
                }
                else
                {
                    this.tree.Items.Remove(item);
                }
            }

        }

        /// <summary>
        /// Lists the selected group's defining flows, clearing the designer first when resetCanvas
        /// is true. If the context already holds any, they are shown directly; otherwise the group
        /// is queried from the server. Example: group 4 with two loaded IsDefine flows shows those
        /// two without a group query. Every call with a selection also reloads all flows through
        /// LoadAllFlows.
        /// </summary>
        internal void LoadFlow(bool resetCanvas)
        {
            TreeViewItem treeItem = (TreeViewItem)this.tree.SelectedItem;

            if (resetCanvas)
                this.flowDesigner.ResetCanvas();

            if (treeItem != null)
            {

                MD_EntityGroup group = (MD_EntityGroup)treeItem.Tag;
                IEnumerable<FM_Flow> flows = from p in this._context.FM_Flows
                                             where p.GroupID == @group.ID && p.IsDefine
                                             select p;

                // An empty group and a group not yet loaded both give zero here, so both go to the
                // server.
                if (flows.Count() > 0)
                {
                    this.dgFlow.ItemsSource = flows;
                    this._hasRows = true;
                }
                else
                {
                    this.LoadFlowByGroupID(group);
                }

                this.LoadAllFlows();
            }
        }

        private void LoadFlowByGroupID(MD_EntityGroup group)
        {
            // RefreshCurrent overwrites the current values of flows already in the context with
            // the server's values.
            var lo = this._context.Load(this._context.GetFM_FlowByGroupIDQuery(group.ID),
                LoadBehavior.RefreshCurrent, true);

            lo.Completed += new EventHandler(LoadEntity_Completed);
        }

        private void LoadEntity_Completed(object sender, EventArgs e)
        {
            var loadOp = (LoadOperation<FM_Flow>)sender;
            // The grid shows this load's entities, not the filtered local query used in LoadFlow,
            // and _hasRows follows their count.
            this.dgFlow.ItemsSource = loadOp.Entities;
            this._hasRows = loadOp.Entities.Count() > 0;
        }

        /// <summary>
        /// Does nothing when no node is selected. The designer is cleared for the new group first; LoadForms
        /// then rebuilds the list once the forms are available.
        /// </summary>
        private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.tree.SelectedItem == null) return;

            int groupId = ((MD_EntityGroup)((TreeViewItem)this.tree.SelectedItem).Tag).ID;

            this.flowDesigner.NewFlow(groupId, this.tbSave.IsEnabled);

            this.LoadForms(groupId);

            // No flow is selected in the new list yet, so the flow-specific buttons stay off until
            // dgFlow_SelectionChanged turns them on.
            this.EnableToolbar(false);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            #region 处理Toolbar图标
            // Each tagged toolbar item gets a PNG named after its Tag from this relative folder;
            // for example, Tag "Save" loads ../../Images/Toolbar/Save.png. Untagged items keep
            // their icon.
            string path = "../../Images/Toolbar/";
            foreach (AgMenuItemBase item in tbTools.Items)
            {
                if (item.Tag != null)
                {
                    item.Icon = new Image { Source = new BitmapImage(new Uri(path + (string)item.Tag + ".png", UriKind.Relative)) };
                }
            }
            #endregion
        }

        private void dgFlow_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.dgFlow.SelectedItem != null)
            {
                // In editing mode the designer is reset to a new flow in the selected tree group
                // before the chosen flow is opened. In history mode the tree is hidden, so this
                // step and the toolbar update are skipped.
                if (!this._viewHistory)
                {
                    this.flowDesigner.NewFlow(((MD_EntityGroup)((TreeViewItem)this.tree.SelectedItem).Tag).ID, this.tbSave.IsEnabled);
                }

                this.flowDesigner.OpenFlow((FM_Flow)this.dgFlow.SelectedItem);

                if (!this._viewHistory)
                    this.EnableToolbar(true);
            }
        }

        /// <summary>
        /// Only the three flow-specific buttons change; New, Save, import and export keep their
        /// state.
        /// </summary>
        internal void EnableToolbar(bool enabled)
        {
            this.tbDelete.IsEnabled = enabled;
            this.tbRelease.IsEnabled = enabled;
            this.tbHistory.IsEnabled = enabled;
        }
    }
}
