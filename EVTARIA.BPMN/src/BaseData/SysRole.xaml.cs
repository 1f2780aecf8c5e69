/*
 * Manages role groups as a tree and the roles of the selected group as a paged grid, both backed
 * by one shared EntityContext. The constructor gates the toolbar by permission and starts an
 * asynchronous load of all groups. Its completion handler builds the tree recursively from
 * ParentID links, selects the first root and expands every node. Each selection change reloads the
 * grid from entities already in the context, or else from the server. Toolbar deletes submit the
 * context and call RejectChanges on error. _hasRows tracks whether the selected group shows roles
 * and blocks deleting a group that has any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Windows.Data;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.BaseData
{
    public partial class SysRole : UserControl
    {
        private EntityContext _context;
        /// <summary>
        /// True while the selected group has roles, or while its roles are still loading; the
        /// DeleteGroup command checks it.
        /// </summary>
        private Boolean _hasRows;

        public SysRole(EntityContext context)
        {
            InitializeComponent();

            // Runs before the context is set, so permission checks touch only the toolbar.
            ApplyFuncPermission();

            this._context = context;

            LoadTree();
        }

        private void ApplyFuncPermission()
        {
            List<UIElement> controls = new List<UIElement>
            {
                tbTools
            };

            RightHelper.DoFuncValid(typeof(SysRole).FullName, controls);
        }

        private void LoadTree()
        {
            var qry = _context.GetSys_RoleGroupQuery();

            LoadOperation<Sys_RoleGroup> loadOp = _context.Load(qry);
            // Completion goes to the overload that builds the tree; nothing is shown until the
            // server answers.
            loadOp.Completed += new EventHandler(LoadTree);
        }

        private void LoadTree(object sender, EventArgs e)
        {
            LoadOperation<Sys_RoleGroup> lo = (LoadOperation<Sys_RoleGroup>)sender;
            LoadTree(roleTree.Items, lo.Entities,null);

            // Selecting the first root raises SelectedItemChanged, which loads that group's roles.
            if (roleTree.Items.Count > 0)
            {
                ((TreeViewItem)roleTree.Items[0]).IsSelected = true;
            }

            roleTree.ExpandAll();
        }

        private void LoadTree(ItemCollection items, IEnumerable<Sys_RoleGroup> groups, 
            int? parentId)
        {
            // Roots are groups whose ParentID is null, matched by the initial null argument; e.g.
            // groups 1(null), 2(parent 1), 3(null) give roots 1 and 3 in ID order, with 2 under 1.
            var groupList = groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID);

            foreach (var group in groupList) 
            {
                TreeViewItem item = new TreeViewItem();
                item.Header = group.Name;
                item.Tag = group;

                items.Add(item);

                // Recurses with this group's ID, scanning the full group list again for each node.
                LoadTree(item.Items, groups, group.ID);
            }
        }

        internal void LoadRole()
        {
            RefreshList((TreeViewItem)roleTree.SelectedItem);
        }

        private void RefreshList(TreeViewItem currentItem)
        {
            // A null item, as when nothing is selected, leaves the grid unchanged.
            if (currentItem != null) 
            {
                Sys_RoleGroup group = (Sys_RoleGroup)currentItem.Tag;

                var tempRes = _context.Sys_Roles.Where(p => p.GroupID == group.ID);

                // Roles already in the context are shown at once, with no server call.
                if (tempRes.Count() > 0)
                {
                    this.SetCollection(tempRes);

                    _hasRows = true;
                }
                else
                {
                    // Set before the load so group deletion stays refused until the result sets
                    // it.
                    _hasRows = true;
                    var qry = _context.GetSys_RoleByGroupIDQuery(group.ID,true);
                    LoadOperation<Sys_Role> loadOp = _context.Load(qry);
                    loadOp.Completed += (s, args) =>
                    {
                        // The selection may have changed while loading; results for a node no
                        // longer selected are dropped so they don't overwrite the grid.
                        if (roleTree.SelectedItem == currentItem)
                        {
                            LoadRole_Completed(s, args);
                        }
                    };
                }
            }
        }

        private void SetCollection(System.Collections.IEnumerable source)
        {
            // Grid and pager share one view, so paging the pager pages the grid; both use 20 rows.
            PagedCollectionView pdata = new PagedCollectionView(source);
            pdata.PageSize = 20;
            dpRole.PageSize = 20;
            dgRole.ItemsSource = pdata;
            dpRole.Source = pdata;
        }

        private void LoadRole_Completed(object sender, EventArgs e)
        {
            LoadOperation<Sys_Role> lo = (LoadOperation<Sys_Role>)sender;

            this.SetCollection(lo.Entities);

            // An empty result clears _hasRows, which allows deleting the group.
            _hasRows = (lo.Entities.Count() > 0);
        }

        private void tbTools_ItemClick(object sender, DevExpress.AgMenu.AgMenuEventEventArgs e)
        {
            // Items without a Tag carry no command.
            if (e.Item.Tag == null)
                return;

            switch (e.Item.Tag.ToString())
            {
                case "NewGroup":
                    EditRoleGroup(null);
                    break;
                case "EditGroup":
                    if (roleTree.SelectedItem != null)
                       EditRoleGroup((Sys_RoleGroup)((TreeViewItem)roleTree.SelectedItem).Tag);
                    break;
                case "DeleteGroup":
                    if (roleTree.SelectedItem != null)
                    {
                        TreeViewItem currentItem = ((TreeViewItem)roleTree.SelectedItem);
                        // Only leaf groups (no child nodes) can be deleted, and only when they
                        // show no roles.
                        if (currentItem.Items.Count == 0)
                        {
                            Sys_RoleGroup entity = (Sys_RoleGroup)currentItem.Tag;

                            if (!_hasRows)
                            {
                                if (CommonHelper.Comfirm(MainResource.SysRole_xaml_3))
                                {
                                    // The tree node is removed only after the submit succeeds, in
                                    // DeleteGroup_Completed.
                                    _context.Sys_RoleGroups.Remove(entity);
                                    var submitOp = _context.SubmitChanges();
                                    submitOp.Completed += new EventHandler(DeleteGroup_Completed);
                                }
                            }
                            else
                            {
                                CommonHelper.ShowMsg(MainResource.SysRole_xaml_1);
                            }
                        }
                        else
                        {
                            CommonHelper.ShowMsg(MainResource.SysRole_xaml_2);
                        }
                    }
                    break;
                case "New":
                    EditRole(null);
                    break;
                case "Edit":
                    if (dgRole.SelectedItem != null)
                      EditRole((Sys_Role)dgRole.SelectedItem);
                    break;
                case "Delete":
                    if (dgRole.SelectedItem != null)
                    {
                        if (CommonHelper.Comfirm(MainResource.SysRole_xaml_4))
                        {
                            _context.Sys_Roles.Remove((Sys_Role)dgRole.SelectedItem);
                            var submitOp = _context.SubmitChanges();
                            submitOp.Completed += new EventHandler(DeleteRole_Completed);
                        }
                    }
                    break;
            }
        }

        private void DeleteGroup_Completed(object sender, EventArgs e)
        {
            SubmitOperation so = (SubmitOperation)sender;
            if (so.HasError)
            {
                // Rejecting restores the removed group in the context, so the tree stays in step
                // with the server.
                _context.RejectChanges();
                CommonHelper.ShowMsg(MainResource.SysRole_xaml_5);
                so.MarkErrorAsHandled();
                return;
            }

            // Removes whichever node is selected when the submit completes.
            if (roleTree.SelectedItem != null)
            {
                TreeViewItem currentItem= ((TreeViewItem)roleTree.SelectedItem);

                var parent = currentItem.GetParentTreeViewItem();

                if (parent != null)
                {
                    parent.Items.Remove(currentItem);
                    // Selecting the parent raises SelectedItemChanged and reloads its roles.
                    parent.IsSelected = true;
                }
                else
                    roleTree.Items.Remove(currentItem);
            }
        }

        private void DeleteRole_Completed(object sender, EventArgs e)
        {
            SubmitOperation so = (SubmitOperation)sender;
            if (so.HasError)
            {
                // Rejecting puts the removed role back into the context.
                _context.RejectChanges();
                CommonHelper.ShowMsg(MainResource.SysRole_xaml_5);
                so.MarkErrorAsHandled();
            }
            else
            {
                // Reloads the grid from the context, which no longer holds the deleted role.
                this.LoadRole();
            }
        }

        private void EditRoleGroup(Sys_RoleGroup group)
        {
            // With no selection the dialog gets 0; when editing, the selected node is the edited
            // group itself, so its own ID is passed.
            int parentId = 0;
            if (roleTree.SelectedItem != null)
            {
                parentId = ((Sys_RoleGroup)((TreeViewItem)roleTree.SelectedItem).Tag).ID;
            }

            RoleGroup dlg = new RoleGroup(this, group, _context, parentId);
            dlg.Show();
        }

        internal void UpdateGroup(Sys_RoleGroup group, Boolean isNew)
        {
            // New groups go under the selected node, which is expanded to show them, or become a
            // root when nothing is selected.
            if (isNew)
            {
                TreeViewItem item = new TreeViewItem();
                item.Header = group.Name;
                item.Tag = group;

                if (roleTree.SelectedItem != null)
                {
                    ((TreeViewItem)roleTree.SelectedItem).Items.Add(item);
                    ((TreeViewItem)roleTree.SelectedItem).IsExpanded = true;
                }
                else
                {
                    roleTree.Items.Add(item);
                }
            }
            else
            {
                ((TreeViewItem)roleTree.SelectedItem).Tag = group;
                ((TreeViewItem)roleTree.SelectedItem).Header = group.Name;
            }
        }

        private void EditRole(Sys_Role role)
        {
            // Roles need a selected group for their group ID; with none, nothing opens.
            if (roleTree.SelectedItem != null)
            {
                RoleEdit dlg = new RoleEdit(this, role, _context, ((Sys_RoleGroup)((TreeViewItem)roleTree.SelectedItem).Tag).ID);
                dlg.Show();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(tbTools, true);
        }

        private void roleTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            this.LoadRole();
        }

        private void dgRole_DblClick(object sender, EventArgs e)
        {
            if (dgRole.SelectedItem != null)
            {
                Boolean canEdit = false;
                // Double-click editing follows the IsEnabled state of the toolbar item tagged
                // "Edit", so it is allowed only when that button is.
                foreach (DevExpress.AgMenu.AgMenuItemBase menu in tbTools.Items)
                { 
                    if (menu.Tag != null)
                    {
                        if (menu.Tag.ToString() == "Edit")
                        {
                            canEdit = menu.IsEnabled;
                            break;
                        }
                    }
                }

                if (canEdit)
                {
                    this.EditRole((Sys_Role)dgRole.SelectedItem);
                }
            }
        }
    }
}
