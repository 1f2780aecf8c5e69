/*
 * Shows Sys_ModuleGroup records as a tree and the RM_Report records of the selected group in a
 * paged grid, with toolbar actions for groups and reports. The constructor keeps the shared
 * EntityContext and starts an asynchronous load of all groups. Its completion handler builds the
 * tree recursively, starting from the groups whose ParentID is null. Each change of selection
 * loads that group's reports into a 20-row PagedCollectionView. ReportGroup and ReportProperty
 * receive this control and the context, UpdateGroup and LoadReport are the internal entry points
 * for refreshing the tree and the grid, and deletes submit through the same context and reject
 * changes when they fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    public partial class ReportList : UserControl
    {
        /// <summary>
        /// The context is shared with the group and report dialogs. _hasRows is false only when the
        /// selected group's report load succeeded with no rows, and group deletion checks it.
        /// </summary>
        private EntityContext _context;
        private bool _hasRows;

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public ReportList(EntityContext context)
        {
            InitializeComponent();

            ApplyFuncPermission();

            // The context is stored before LoadTree runs, because LoadTree queries it immediately.
            _context = context;

            LoadTree();
        }

        /// <summary>
        /// 设置页面操作权限
        /// </summary>
        private void ApplyFuncPermission()
        {
            List<UIElement> elements = new List<UIElement>() { tbTools };

            BPMN.Helper.RightHelper.DoFuncValid(typeof(ReportList).FullName, elements);
        }

        /// <summary>
        /// 加载树
        /// </summary>
        private void LoadTree()
        {
            var groups = _context.Load(_context.GetSys_ModuleGroupQuery());
            // Completion goes to the LoadTree(object, EventArgs) overload, so the tree is built
            // only after the server answers.
            groups.Completed += LoadTree;
        }
        private void LoadTree(object sender, EventArgs e)
        {
            var loadOp = (LoadOperation<Sys_ModuleGroup>)sender;

            // Top-level nodes are the groups with a null ParentID. When there are none the tree
            // stays empty, but ExpandAll still runs.
            var roots = loadOp.Entities.Where(m => m.ParentID == null);
            if (roots.Count() > 0)
            {
                LoadTreeNodes(userTree.Items, loadOp.Entities, roots);
            }
            userTree.ExpandAll();
        }

        /// <summary>
        /// 递归加载树
        /// </summary>
        private void LoadTree(ItemCollection items, IEnumerable<Sys_ModuleGroup> groups, int? parentId)
        {
            // Children are the groups whose ParentID equals the given ID, ordered by ascending ID.
            // The full group list is scanned again for every node, and the recursion through
            // LoadTreeNodes goes as deep as the data does.
            var sub_group = from g in groups
                         where g.ParentID == parentId
                         orderby g.ID ascending
                         select g;
            LoadTreeNodes(items, groups, sub_group);
        }

        /// <summary>
        /// 加载节点
        /// </summary>
        private void LoadTreeNodes(ItemCollection items, IEnumerable<Sys_ModuleGroup> groups, IEnumerable<Sys_ModuleGroup> children)
        {
            foreach (var child in children)
            {
                var treeItem = new TreeViewItem();
                treeItem.Header = child.Name;
                treeItem.Tag = child;
                items.Add(treeItem);
                LoadTree(treeItem.Items, groups, child.ID);
                // The group with ID 18 is selected once its subtree is added. This makes it the
                // tree's selection, so userTree_SelectedItemChanged loads its reports.
                if (child.ID == 18)
                {
                    treeItem.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// 加载报表定义
        /// </summary>
        internal void LoadReport()
        {
            // With no selected node RefreshList does nothing and the grid keeps its current rows.
            RefreshList((TreeViewItem)userTree.SelectedItem);
        }

        /// <summary>
        /// 刷新报表定义
        /// </summary>
        /// <param name="currentItem"></param>
        private void RefreshList(TreeViewItem currentItem)
        {
            if (currentItem != null)
            {
                var module = (Sys_ModuleGroup)currentItem.Tag;

                // The flag is reset to true before each load, so group deletion stays blocked
                // until a successful load returns zero reports.
                _hasRows = true;
                // RefreshCurrent overwrites cached RM_Report entities with the server values for
                // this group's query.
                var viewOp = _context.Load<RM_Report>(_context.GetRM_ReportsQuery(module.ID), LoadBehavior.RefreshCurrent, true);
                viewOp.Completed += LoadUser_Completed;
            }
        }

        #region 分页
        private void SetCollection(IEnumerable source)
        {
            // The grid and the pager share one view, so paging stays in step. With a page size of
            // 20, for example, 45 reports give 3 pages.
            PagedCollectionView cvs = new PagedCollectionView(source);
            cvs.PageSize = 20;
            dpUser.PageSize = 20;
            dgUser.ItemsSource = cvs;
            dpUser.Source = cvs;
        }
        #endregion

        private void LoadUser_Completed(object sender, EventArgs e)
        {
            var loadOp = (LoadOperation<RM_Report>)sender;
            if (loadOp.HasError)
            {
                loadOp.MarkErrorAsHandled();
                // A session-timeout message makes the page call the JavaScript function Reload and
                // skips the message box. Other errors show their message and leave the grid
                // unchanged.
                if (loadOp.Error.Message.IndexOf("Session-Time-Out") > -1)
                {
                    HtmlPage.Window.Invoke("Reload");
                    return;
                }
                CommonHelper.ShowMsg(loadOp.Error.Message);
                return;
            }
            SetCollection(loadOp.Entities);
            // This runs only on success, so a failed load leaves _hasRows true.
            _hasRows = loadOp.Entities.Count() > 0;
        }

        #region 菜单操作
        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                case "NewGroup":    //新增群组
                    {
                        EditGroup(null);
                    }
                    break;
                case "EditGroup":   //编辑群组
                    {
                        // Editing a group needs a selected node, and groups with a null ParentID
                        // are refused with a message.
                        if (userTree.SelectedItem == null) break;
                        var group = (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag;
                        if (group.ParentID == null)
                        {
                            CommonHelper.ShowMsg("不能修改系统预设组");
                            break;
                        }
                        EditGroup(group);
                    }
                    break;
                case "DeleteGroup":     //删除群组
                    {
                        // The checks run in order: confirmation, no child nodes, not a top-level
                        // group, then no reports (_hasRows false). Only a leaf group whose last
                        // report load succeeded and returned zero rows is removed and submitted.
                        if (userTree.SelectedItem == null || !CommonHelper.Comfirm(MainResource.ReportList_xaml_1))
                        {
                            break;
                        }
                        else if (((TreeViewItem)userTree.SelectedItem).Items.Count != 0)
                        {
                            CommonHelper.ShowMsg(MainResource.ReportList_xaml_4);
                        }
                        else
                        {
                            var group = (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag;
                            if (group.ParentID == null)
                            {
                                CommonHelper.ShowMsg(MainResource.ReportList_xaml_2);
                            }
                            else if (!_hasRows)
                            {
                                _context.Sys_ModuleGroups.Remove(group);
                                var op = _context.SubmitChanges();
                                op.Completed += DeleteGroup_Completed;
                            }
                            else
                            {
                                CommonHelper.ShowMsg(MainResource.ReportList_xaml_3);
                            }
                        }
                    }
                    break;
                case "New":     //新增报表
                    {
                        if (userTree.SelectedItem == null) break;
                        // A new report gets a null report and the selected group.
                        new ReportProperty(this, null, (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag, _context).Show();
                    }
                    break;
                case "EditProp":  //编辑报表属性
                    {
                        if (dgUser.SelectedItem == null) break;
                        new ReportProperty(this, (RM_Report)dgUser.SelectedItem, (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag, _context).Show();
                    }
                    break;
                case "Edit":  //设计报表
                    {
                        if (dgUser.SelectedItem == null) break;
                        PopupFormDesignWindow(((RM_Report)dgUser.SelectedItem).ID.ToString());
                    }
                    break;
                case "Delete":      //删除报表
                    {
                        if (dgUser.SelectedItem != null && CommonHelper.Comfirm(MainResource.ReportList_xaml_5))
                        {
                            var report = (RM_Report)dgUser.SelectedItem;
                            _context.RM_Reports.Remove(report);
                            var op = _context.SubmitChanges();
                            op.Completed += new EventHandler(DeleteReport_Completed);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 弹出报表设计器
        /// </summary>
        private void PopupFormDesignWindow(string param)
        {
            var module = (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag;
            // The designer opens through the JavaScript function OpenReportdesginWindow with
            // "reportId|groupId", e.g. report 7 in group 18 gives "7|18".
            HtmlPage.Window.Invoke("OpenReportdesginWindow", param + "|" + module.ID);
        }

        /// <summary>
        /// 删除群组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteGroup_Completed(object sender, EventArgs e)
        {
            var op = (SubmitOperation)sender;
            if (op.HasError)
            {
                // The message is shown, the error is marked handled and RejectChanges restores the
                // group in the context, while the tree node stays in place.
                CommonHelper.ShowMsg(op.Error.Message);
                op.MarkErrorAsHandled();
                _context.RejectChanges();
                return;
            }
            // On success the selected node is removed from its parent's Items and the parent is
            // selected, which reloads the parent's reports. When GetParentTreeViewItem returns
            // null, the node is removed from userTree.Items instead.
            if (userTree.SelectedItem != null)
            {
                TreeViewItem treeItem = (TreeViewItem)userTree.SelectedItem;
                TreeViewItem p = treeItem.GetParentTreeViewItem();
                if (p != null)
                {
                    p.Items.Remove(treeItem);
                    p.IsSelected = true;
                }
                else
                {
                    userTree.Items.Remove(treeItem);
                }
            }
        }

        private void DeleteReport_Completed(object sender, EventArgs e)
        {
            var op = (SubmitOperation)sender;
            if (op.HasError)
            {
                CommonHelper.ShowMsg(MainResource.ReportList_xaml_6);
                op.MarkErrorAsHandled();
                _context.RejectChanges();
            }
            else
            {
                // After a successful delete the grid reloads for the current tree selection.
                LoadReport();
            }
        }

        /// <summary>
        /// 编辑群组
        /// </summary>
        private void EditGroup(Sys_ModuleGroup group)
        {
            // current is the ID of the selected group, or 0 when nothing is selected. It is passed
            // to ReportGroup along with the group being edited, which is null for a new group.
            int current = 0;
            if (userTree.SelectedItem != null)
            {
                var mod = (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag;
                current = mod.ID;
            }
            ReportGroup md = new ReportGroup(this, group, _context, current);
            md.Show();
        }

        /// <summary>
        /// 更新组名
        /// </summary>
        /// <param name="group"></param>
        /// <param name="isNew"></param>
        internal void UpdateGroup(Sys_ModuleGroup group, bool isNew)
        {
            // A new group node is added and expanded under the selected node, or added at the top
            // level when nothing is selected. An edited group replaces the Tag and Header of the
            // selected node.
            if (isNew)
            {
                TreeViewItem treeItem = new TreeViewItem();
                treeItem.Header = group.Name;
                treeItem.Tag = group;
                if (userTree.SelectedItem != null)
                {
                    ((TreeViewItem)userTree.SelectedItem).Items.Add(treeItem);
                    ((TreeViewItem)userTree.SelectedItem).IsExpanded = true;
                }
                else
                {
                    userTree.Items.Add(treeItem);
                }
            }
            else
            {
                ((TreeViewItem)userTree.SelectedItem).Tag = group;
                ((TreeViewItem)userTree.SelectedItem).Header = group.Name;
            }
        }
        #endregion

        #region 事件
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The toolbar is built on Loaded rather than in the constructor.
            CommonHelper.LoadToolbar(tbTools, true);
        }

        private void userTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Every selection change reloads the reports, including selections made while the tree
            // is built and after a group is deleted.
            LoadReport();
        }

        /// <summary>
        /// 双击报表
        /// </summary>
        private void dgUser_DblClick(object sender, EventArgs e)
        {
            if (dgUser.SelectedItem == null) return;

            // As in the toolbar check for Edit, a double-click opens the designer only when the
            // Edit item exists and is enabled.
            var bo = false;
            foreach (AgMenuItemBase item in tbTools.Items)
            {
                if (item.Tag != null && item.Tag.ToString() == "Edit")
                {
                    bo = item.IsEnabled;
                    break;
                }
            }
            if (bo)
            {
                PopupFormDesignWindow(((RM_Report)dgUser.SelectedItem).ID.ToString());
            }
        }
        #endregion
    }
}
