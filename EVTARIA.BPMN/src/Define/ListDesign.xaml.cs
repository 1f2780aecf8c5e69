/*
 * Code-behind for a list designer screen that shows module groups as a tree and the lists of the
 * selected group in a paged grid. The constructor applies toolbar permissions and starts the
 * asynchronous group load, which builds the tree recursively from parent IDs. Changing the tree
 * selection reloads the grid, and toolbar commands create, edit, delete, copy or preview groups
 * and lists. Static lookup collections on RM_List are filled on load for the edit dialogs, and the
 * last grid load sets _hasRows, which decides whether a group may be deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Controls;

namespace EVTARIA.BPMN.Define
{
    public partial class ListDesign : UserControl
    {
        /// <summary>
        /// Shared by the tree, the grid and every dialog opened here, so they all see one set of
        /// tracked entities.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// Holds the entity metadata queries; it is passed to ChooseListTypeDlg and EditListDlg but
        /// not to the other dialogs.
        /// </summary>
        private EntityDesignContext _entityContext;
        /// <summary>
        /// True when the last grid load for the selected group returned at least one list; it
        /// blocks deleting that group.
        /// </summary>
        private bool _hasRows;

        public ListDesign(EntityContext context)
        {
            InitializeComponent();
            // Runs right after InitializeComponent so that tbTools exists when permissions are
            // applied to it.
            ApplyFuncPermission();
            _context = context;
            _entityContext = new EntityDesignContext();
            LoadTree();
        }

        private void ApplyFuncPermission()
        {
            var contorls = new List<UIElement> { tbTools };
            RightHelper.DoFuncValid(typeof(ListDesign).FullName, contorls);
        }

        private void LoadTree()
        {
            // Only starts the load; the tree is built in the Completed handler once the data
            // arrives.
            var query = _context.Load<Sys_ModuleGroup>(_context.GetSys_ModuleGroupQuery());
            query.Completed += LoadTree;
        }

        private void LoadTree(object sender, EventArgs e)
        {
            var loadOp = (LoadOperation<Sys_ModuleGroup>)sender;
            // Root groups are those without a ParentID; they keep the query's order, while deeper
            // levels are sorted by ID.
            var parent = loadOp.Entities.Where(m => !m.ParentID.HasValue);
            if (parent.Count() > 0)
            {
                LoadTreeNodes(this.userTree.Items, loadOp.Entities, parent);
            }
            // If no group has a null ParentID the tree stays empty and ExpandAll has nothing to
            // open.
            this.userTree.ExpandAll();
        }

        /// <summary>
        /// Picks the direct children of parentId from the full group set and hands them to
        /// LoadTreeNodes, which calls back here for each child, so the recursion walks the whole
        /// hierarchy.
        /// </summary>
        private void LoadTree(ItemCollection items, IEnumerable<Sys_ModuleGroup> groups, int? parentId)
        {
            var children = groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID);
            LoadTreeNodes(items, groups, children);
        }

        private void LoadTreeNodes(ItemCollection items, IEnumerable<Sys_ModuleGroup> groups, IEnumerable<Sys_ModuleGroup> children)
        {
            foreach (var g in children)
            {
                var item = new TreeViewItem();
                item.Header = g.Name;
                item.Tag = g;
                items.Add(item);
                // Children are added before the selection check, so a selected group already has
                // its full subtree.
                this.LoadTree(item.Items, groups, g.ID);
                // Selecting the group with ID 24 while the tree is built raises
                // SelectedItemChanged, which loads that group's lists.
                if (g.ID == 24) item.IsSelected = true;
            }
        }

        /// <summary>
        /// Pass true after a change that affects single lists, so the RM_List.AllSingleLists cache
        /// is reloaded before the grid is refreshed.
        /// </summary>
        internal void LoadList(bool reloadAllSingleLists = false)
        {
            if (reloadAllSingleLists)
                LoadAllSingleLists();
            RefreshList((TreeViewItem)this.userTree.SelectedItem);
        }

        private void RefreshList(TreeViewItem currentItem)
        {
            // With no tree selection the grid keeps its current content.
            if (currentItem != null)
            {
                var group = (Sys_ModuleGroup)currentItem.Tag;
                // RefreshCurrent overwrites cached lists with server values, so edits made in the
                // dialogs are shown after a reload.
                _context.Load<RM_List>(_context.GetRM_ListsQuery(group.ID), LoadBehavior.RefreshCurrent, lo =>
                {
                    var data = new PagedCollectionView(lo.Entities);
                    data.PageSize = 20;
                    // Saved before the source is replaced because rebinding the pager resets its
                    // index.
                    var pageIndex = this.dpUser.PageIndex;
                    this.dpUser.PageSize = 20;
                    this.dgUser.ItemsSource = data;
                    this.dpUser.Source = data;
                    // The old page is restored only if it still exists: with 45 rows at 20 per
                    // page there are pages 0 to 2 and index 2 comes back, but after a drop to 30
                    // rows there are only pages 0 and 1, so it is not restored.
                    if (pageIndex >= 0 && this.dpUser.PageCount > pageIndex)
                        this.dpUser.PageIndex = pageIndex;

                    _hasRows = lo.Entities.Count() > 0;
                }, null);
            }
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Toolbar items without a Tag are not commands.
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                //新建组
                case "NewGroup":
                    {
                        EditGroup(null);
                    }
                    break;

                case "EditGroup":
                    {
                        if (userTree.SelectedItem != null)
                        {
                            Sys_ModuleGroup group = (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag;

                            // Groups without a parent are the preset root groups and cannot be
                            // edited.
                            if (!group.ParentID.HasValue)
                            {
                                CommonHelper.ShowMsg("不能修改系统预设组");
                                return;
                            }

                            EditGroup(group);
                        }
                    }
                    break;

                case "DeleteGroup":
                    {
                        if (userTree.SelectedItem != null
                            && CommonHelper.Comfirm(MainResource.ReportList_xaml_1))
                        {
                            // A group may only be deleted when its tree node has no children, it
                            // has a parent, and the grid shows no lists for it.
                            if (((TreeViewItem)userTree.SelectedItem).Items.Count == 0)
                            {
                                Sys_ModuleGroup group = (Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag;

                                if (!group.ParentID.HasValue)
                                {
                                    CommonHelper.ShowMsg(MainResource.ReportList_xaml_2);
                                    return;
                                }

                                // Relies on the grid having been loaded for this same selection,
                                // which userTree_SelectedItemChanged ensures.
                                if (!_hasRows)
                                {

                                    _context.Sys_ModuleGroups.Remove(group);
                                    var so = _context.SubmitChanges();
                                    so.Completed += new EventHandler(DeleteGroup_Completed);
                                }
                                else
                                {
                                    CommonHelper.ShowMsg(MainResource.ReportList_xaml_3);
                                }
                            }
                            else
                            {
                                CommonHelper.ShowMsg(MainResource.ReportList_xaml_4);
                            }
                        }
                    }
                    break;

                case "New":
                    {
                        if (userTree.SelectedItem != null)
                            new ChooseListTypeDlg(_entityContext, _context, ((Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag).ID, this).Show();
                    }
                    break;

                case "Edit":
                    {
                        EditList();
                    }
                    break;

                case "Delete":
                    {
                        if (dgUser.SelectedItem != null
                            && CommonHelper.Comfirm(MainResource.ListDesign_xaml_1))
                        {
                            var inTree = (RM_List)dgUser.SelectedItem;
                            _context.RM_Lists.Remove(inTree);
                            // On failure the removal is undone with RejectChanges so the list
                            // reappears in the context.
                            _context.SubmitChanges(so =>
                            {
                                if (so.HasError)
                                {
                                    CommonHelper.ShowMsg(MainResource.ListDesign_xaml_2);
                                    so.MarkErrorAsHandled();
                                    _context.RejectChanges();
                                    return;
                                }
                                // Deleting a list of type 0 also refreshes the AllSingleLists
                                // cache.
                                LoadList(inTree.ListType == 0);
                            }, null);
                        }
                    }
                    break;

                case "Copy":
                    {
                        if (dgUser.SelectedItem != null)
                        {
                            var selectedList = (RM_List)dgUser.SelectedItem;
                            if (!CommonHelper.Comfirm(string.Format("确定复制一览表\"{0}\"吗？", selectedList.Name))) return;
                            _context.CopyList(selectedList.ID, io =>
                            {
                                // A positive return value is taken as the new list's ID; otherwise
                                // nothing is reloaded or shown.
                                if (io.Value > 0)
                                {
                                    this.LoadList();
                                    CommonHelper.ShowMsg(string.Format("复制一览表成功，新一览表ID为{0}", io.Value));
                                }
                            }, null);
                        }
                    }
                    break;

                case "Preview":
                    {
                        if (dgUser.SelectedItem != null)
                        {
                            var tr = (RM_List)dgUser.SelectedItem;
                            //打开报表页面
                            HtmlPage.Window.Invoke("ShowQueryList", tr.ID, string.Empty, tr.Name, string.Empty, ((App)App.Current).CurrentUser.ID, string.Empty, 1);//1为预览表
                        }
                    }
                    break;
            }

        }

        private void EditList()
        {
            if (dgUser.SelectedItem != null)
            {
                var list = (RM_List)dgUser.SelectedItem;
                // ListType chooses the editor: 0 opens EditListDlg, 1 opens EditMCListDlg, and any
                // other value opens EditTreeListDlg.
                if (list.ListType == 0)
                    new EditListDlg(_entityContext, _context, list, this).Show();
                else if (list.ListType == 1)
                    new EditMCListDlg(_context, list, this).Show();
                else new EditTreeListDlg(_context, list, this).Show();
            }
        }

        /// <summary>
        /// Runs after the group deletion is submitted; on error it shows the server message and
        /// rolls back the removal.
        /// </summary>
        private void DeleteGroup_Completed(object sender, EventArgs e)
        {
            var so = (SubmitOperation)sender;
            if (so.HasError)
            {
                CommonHelper.ShowMsg(so.Error.Message);
                so.MarkErrorAsHandled();
                _context.RejectChanges();
                return;
            }
            if (userTree.SelectedItem != null)
            {
                TreeViewItem tree = (TreeViewItem)userTree.SelectedItem;
                // Selecting the parent node after removing the child reloads the grid for the
                // parent.
                TreeViewItem parentTree = tree.GetParentTreeViewItem();
                if (parentTree != null)
                {
                    parentTree.Items.Remove(tree);
                    parentTree.IsSelected = true;
                }
                else userTree.Items.Remove(tree);
            }
        }

        /// <summary>
        /// A null group means create a new one; parentId is the selected group's ID, or 0 when
        /// nothing is selected.
        /// </summary>
        private void EditGroup(Sys_ModuleGroup group)
        {
            int parentId = 0;
            if (userTree.SelectedItem != null)
                parentId = ((Sys_ModuleGroup)((TreeViewItem)userTree.SelectedItem).Tag).ID;

            ReportGroup inputDlg = new ReportGroup(this, group, _context, parentId);
            inputDlg.Show();
        }

        /// <summary>
        /// Updates the tree in place after a group is saved: a new group becomes a child of the
        /// selected node, or a root when nothing is selected, and an existing group replaces the
        /// selected node's Tag and header.
        /// </summary>
        internal void UpdateGroup(Sys_ModuleGroup group, bool isNew)
        {
            if (isNew)
            {
                TreeViewItem tree = new TreeViewItem();
                tree.Header = group.Name;
                tree.Tag = group;
                if (userTree.SelectedItem != null)
                {
                    ((TreeViewItem)userTree.SelectedItem).Items.Add(tree);
                    ((TreeViewItem)userTree.SelectedItem).IsExpanded = true;
                }
                else userTree.Items.Add(tree);
            }
            else
            {
                ((TreeViewItem)userTree.SelectedItem).Tag = group;
                ((TreeViewItem)userTree.SelectedItem).Header = group.Name;
            }
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(tbTools, true);

            // Both results are ordered by descending ID and stored in static RM_List properties,
            // so the edit dialogs can read them without a query of their own.
            this._entityContext.Load(_entityContext.GetMD_BusiEntityQuery(), (Action<LoadOperation<MD_Entity>>)(lo => RM_List.MD_Entities = lo.Entities.OrderByDescending(en => en.ID)), null);
            this._entityContext.Load(_entityContext.GetMD_TreeEntityQuery(), (Action<LoadOperation<MD_Entity>>)(lo => RM_List.MD_TreeEntities = lo.Entities.OrderByDescending(en => en.ID)), null);
            LoadAllSingleLists();
        }

        private void LoadAllSingleLists()
        {
            // Fills the static RM_List.AllSingleLists lookup; LoadList calls this again when the
            // set of single lists changes.
            this._context.Load(_context.GetAllSingleRM_ListsQuery(), (Action<LoadOperation<Web.OtherEntity.NumberNameEntity>>)(lo => RM_List.AllSingleLists = lo.Entities.OrderByDescending(en => en.ID)), null);
        }

        private void userTree_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            this.LoadList();
        }

        private void dgUser_DblClick(object sender, EventArgs e)
        {
            if (dgUser.SelectedItem != null)
            {
                bool canEdit = false;
                // Double-click editing is allowed only when the toolbar's Edit item is enabled, so
                // the same permission rules apply to both.
                foreach (var temp in this.tbTools.Items)
                {
                    var item = (AgMenuItemBase)temp;
                    if (item.Tag != null && item.Tag.ToString() == "Edit")
                    {
                        canEdit = item.IsEnabled;
                        break;
                    }
                }

                if (canEdit)
                    this.EditList();
            }
        }
    }
}
