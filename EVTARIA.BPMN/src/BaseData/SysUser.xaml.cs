/*
 * Manages user groups as a tree and the users of the selected group in a paged grid, all through
 * one EntityContext passed in by the caller. Groups load once and are built into the tree
 * recursively by ParentID. Selecting a node refreshes the grid, from users the context already
 * holds or by a server query. Toolbar items dispatch by Tag to the UserGroup and UserEdit windows
 * or to deletes. Deletes submit the context and reject its changes on failure. _hasRows records
 * whether the current group has users and blocks deleting a group that has any.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    public partial class SysUser : UserControl
    {
        public SysUser(Web.DomainService.EntityContext context)
        {
            InitializeComponent();

            //权限验证
            ApplyFuncPermission();

            _context = context;
            LoadTree();
        }
        #region Field
        /// <summary>
        /// The same context is handed to the UserGroup and UserEdit windows, so their changes and
        /// this view's cached users share one entity cache.
        /// </summary>
        private Web.DomainService.EntityContext _context;
        /// <summary>
        /// Gates group deletion; it is set true before a server load finishes, so a group cannot be
        /// deleted until its users are known to be none.
        /// </summary>
        private bool _hasRows = false;
        #endregion

        #region Method
        #region 权限控制
        /// <summary>
        /// Permissions are applied to the toolbar under this type's full name; dgUser_DblClick
        /// later reads the Edit item's IsEnabled as its edit permission.
        /// </summary>
        private void ApplyFuncPermission()
        {
            var tools = new System.Collections.Generic.List<UIElement>()
            {
                tbTools
            };

            EVTARIA.BPMN.Helper.RightHelper.DoFuncValid(typeof(SysUser).FullName, tools);

        }
        #endregion

        #region 树
        private void LoadTree()
        {
            // Completed is handled by the overload below, which builds the tree from the loaded
            // entities.
            var UserGroupOperation = _context.Load(_context.GetSys_UserGroupQuery());
            UserGroupOperation.Completed+=new System.EventHandler(LoadTree);
        }

        private void LoadTree(object sender, System.EventArgs e)
        {
            var UserGroupOperation = (System.ServiceModel.DomainServices.Client.LoadOperation<EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup>)sender;
            // A null parentId starts at the root groups, those whose ParentID is null.
            LoadTree(userTree.Items, UserGroupOperation.Entities, default(int?));
            // Selecting the first root group makes it the current group for the grid and toolbar
            // commands.
            if (userTree.Items.Count > 0)
            {
                ((TreeViewItem)userTree.Items[0]).IsSelected = true;
            }
            System.Windows.Controls.TreeViewExtensions.ExpandAll(this.userTree);
        }

        /// <summary>
        /// Each call scans all groups for children of parentId, adds them ordered by ID, and
        /// recurses into each. For A(ID 1, no parent), B(ID 2, parent 1) and C(ID 3, parent 1), the
        /// result is root A with children B and C. A group whose ParentID chain never reaches null
        /// is not shown.
        /// </summary>
        private void LoadTree(System.Windows.Controls.ItemCollection items, IEnumerable<EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup> groups, int? parentId)
        {
            var sGroups = groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID);
            foreach (var group in sGroups)
            {
                var newItem = new TreeViewItem();
                newItem.Header = group.Name;
                newItem.Tag = group;
                items.Add(newItem);
                LoadTree(newItem.Items, groups, group.ID);
            }
        }

		internal void LoadUser()
		{
			// A null selection is ignored inside RefreshList, so calling this with nothing
			// selected changes nothing.
			RefreshList((TreeViewItem)userTree.SelectedItem);
		} 
        #endregion

        #region 表格

        /// <summary>
        /// If the context already holds users for the group, they are shown without a server call.
        /// The server is queried only when none are cached. In that case _hasRows is set true at
        /// once and corrected by LoadUser_Completed if the group is still selected.
        /// </summary>
        private void RefreshList(TreeViewItem currentItem)
        {
            if (currentItem != null)
            {
                var group = (Sys_UserGroup)currentItem.Tag;
                // Only users already in the context are checked here; a group whose users load as
                // empty from the server is queried again on its next selection.
                var users = _context.Sys_Users.Where(p => p.GroupID == group.ID);
                if (users.Count() > 0)
                {
                    SetCollection(users);
                    _hasRows = true;
                }
                else
                {
                    _hasRows = true;
                    var UserGroupOperation = _context.Load(_context.GetSys_UserByGroupIDQuery(group.ID));
                    UserGroupOperation.Completed += (s, args) =>
                    {
                        // Comparing with the captured item drops a response for a group that is no
                        // longer selected, so a slow load cannot overwrite the grid of the newer
                        // selection.
                        if (userTree.SelectedItem == currentItem)
                        {
                            LoadUser_Completed(s, args);
                        }
                    };
                }
            }
        }

        private void SetCollection(IEnumerable source)
        {
            // The view and the pager both use 20 per page; 45 users, for example, show as three
            // pages.
            var viewSource = new PagedCollectionView(source);
            viewSource.PageSize = 20;
            dpUser.PageSize = 20;
            dgUser.ItemsSource = viewSource;
            dpUser.Source = viewSource;
        }

        #endregion

        #region 删除

        private void DeleteGroup_Completed(object sender, System.EventArgs e)
        {
            var operation = (System.ServiceModel.DomainServices.Client.SubmitOperation)sender;
            // RejectChanges restores the removed group in the context and marks the error handled;
            // the tree node is kept, because the early return skips the removal below.
            if (operation.HasError)
            {
                _context.RejectChanges();
                CommonHelper.ShowMsg(MainResource.SysUser_xaml_1);
                operation.MarkErrorAsHandled();
                return;
            }
            if (userTree.SelectedItem != null)
            {
                var item = (TreeViewItem)userTree.SelectedItem;
                // When the deleted node is nested, its parent is selected so the grid and commands
                // move to an existing group; a root node is just removed.
                var parentItem = item.GetParentTreeViewItem();
                if (parentItem != null)
                {
                    parentItem.Items.Remove(item);
                    parentItem.IsSelected = true;
                }
                else
                {
                    userTree.Items.Remove(item);
                }
            }
        }

        #endregion

        #region 编辑分组

        private void EditUserGroup(Sys_UserGroup group)
        {
            // The selected group's ID, or 0 with no selection, is passed to UserGroup as the
            // parent; group is null for a new group.
            int parentID = 0;
            if (userTree.SelectedItem != null)
            {
                parentID = ((Sys_UserGroup)((TreeViewItem)userTree.SelectedItem).Tag).ID;
            }
            var userGroup = new UserGroup(this, group, _context, parentID);
            userGroup.Show();
        }

        /// <summary>
        /// A new group goes under the selected node, which is expanded, or at root with no
        /// selection; an existing group updates the selected node's Tag and Header, so that path
        /// needs a selected item.
        /// </summary>
        internal void UpdateGroup(EVTARIA.BPMN.Web.EntityDataModel.Sys_UserGroup group, bool isNew)
        {
            if (isNew)
            {
                var newItem = new TreeViewItem();
                newItem.Header = group.Name;
                newItem.Tag = group;
                if (userTree.SelectedItem != null)
                {
                    ((TreeViewItem)userTree.SelectedItem).Items.Add(newItem);
                    ((TreeViewItem)userTree.SelectedItem).IsExpanded = true;
                }
                else
                {
                    userTree.Items.Add(newItem);
                }
            }
            else
            {
                ((TreeViewItem)userTree.SelectedItem).Tag = group;
                ((TreeViewItem)userTree.SelectedItem).Header = group.Name;
            }
        }
        #endregion

        #region 编辑用户

        private void EditUser(Sys_User User)
        {
            // With no group selected, New and Edit user do nothing, because a user needs a group
            // ID.
            if (userTree.SelectedItem != null)
            {
                var UserEdit = new UserEdit(this, User, _context, ((Sys_UserGroup)((TreeViewItem)userTree.SelectedItem).Tag).ID);
                UserEdit.Show();
            }
        }
        #endregion

        #endregion

        #region Event
        #region 页面加载
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The toolbar is loaded when the control loads.
            CommonHelper.LoadToolbar(tbTools, true);
        }

        #endregion
        #region 用户菜单功能区

        private void tbTools_ItemClick(object sender, DevExpress.AgMenu.AgMenuEventEventArgs e)
        {
            // Items without a Tag carry no command and are ignored.
            if (e.Item.Tag == null)
            {
                return;
            }
            switch (e.Item.Tag.ToString())
            {
                case "NewGroup":
                    this.EditUserGroup(null);
                    break;

                case "EditGroup":
                    if (userTree.SelectedItem != null)
                    {
                        this.EditUserGroup((Sys_UserGroup)((TreeViewItem)userTree.SelectedItem).Tag);
                    }
                    break;

                case "DeleteGroup":
                    if (userTree.SelectedItem != null)
                    {
                        // Only leaf groups may be deleted; a group with child nodes shows
                        // SysUser_xaml_2.
                        if (((TreeViewItem)userTree.SelectedItem).Items.Count == 0)
                        {
                            var currentGroup = (Sys_UserGroup)((TreeViewItem)userTree.SelectedItem).Tag;
                            // The && order asks for confirmation only when the group has no users;
                            // a group with users, or a declined confirmation, shows
                            // SysUser_xaml_1, the same message used for a failed submit.
                            if (!_hasRows && CommonHelper.Comfirm(MainResource.SysUser_xaml_4))
                            {
                                _context.Sys_UserGroups.Remove(currentGroup);

                                var submitOperation = _context.SubmitChanges();
                                submitOperation.Completed+=new System.EventHandler(this.DeleteGroup_Completed);
                            }
                            else
                            {
                                CommonHelper.ShowMsg(MainResource.SysUser_xaml_1);
                            }
                        }
                        else
                        {
                            CommonHelper.ShowMsg(MainResource.SysUser_xaml_2);
                        }
                    }
                    break;

                case "New":
                    EditUser(null);
                    break;

                case "Edit":
                    if (dgUser.SelectedItem != null)
                    {
                        EditUser((Sys_User)dgUser.SelectedItem);
                    }
                    break;

                case "Delete":
                    if (dgUser.SelectedItem != null)
                    {
                        var currentUser = (Sys_User)dgUser.SelectedItem;
                        // Users with ID 1 or lower are never removed; for them, or when
                        // confirmation is declined, SysUser_xaml_3 is shown.
                        if (currentUser.ID > 1 && CommonHelper.Comfirm(MainResource.SysUser_xaml_5))
                        {
                            _context.Sys_Users.Remove(currentUser);

                            var submitOperation = _context.SubmitChanges();
                            submitOperation.Completed+=new System.EventHandler(this.DeleteUser_Completed);
                        }
                        else
                        {
                            CommonHelper.ShowMsg(MainResource.SysUser_xaml_3);
                        }
                    }
                    break;

            }

        }

        private void DeleteUser_Completed(object sender, System.EventArgs e)
        {
            var operation = (System.ServiceModel.DomainServices.Client.SubmitOperation)sender;
            if (operation.HasError)
            {
                // Rejecting puts the removed user back into the context, so the grid still matches
                // the server.
                _context.RejectChanges();
                CommonHelper.ShowMsg(MainResource.SysUser_xaml_6);
                operation.MarkErrorAsHandled();

            }
            else
            {
                // After a delete, the group's remaining users come from the context cache; if none
                // remain, the server is queried and _hasRows is set again.
                LoadUser();
            }
        }

        private void LoadUser_Completed(object sender, System.EventArgs e)
        {
            System.ServiceModel.DomainServices.Client.LoadOperation<EVTARIA.BPMN.Web.EntityDataModel.Sys_User> UserOperation = (System.ServiceModel.DomainServices.Client.LoadOperation<EVTARIA.BPMN.Web.EntityDataModel.Sys_User>)sender;
            SetCollection(UserOperation.Entities);
            // Replaces the guess made in RefreshList with the actual result, so an empty group can
            // be deleted again.
            _hasRows = UserOperation.Entities.Count() > 0;
        }
        /// <summary>
        /// 选中树节点时更新用户列表
        /// </summary>
        private void userTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            LoadUser();
        } 
        #endregion
        #region 用户双击

        private void dgUser_DblClick(object sender, System.EventArgs e)
        {
            // 判断是否有编辑权限
            if (dgUser.SelectedItem != null)
            {
                bool hasEditPermission = false;
                // The double-click takes its permission from the toolbar's "Edit" item; if no item
                // has that Tag, double-click never edits.
                foreach (DevExpress.AgMenu.AgMenuItemBase item in tbTools.Items)
                {
                    if (item.Tag != null && item.Tag.ToString() == "Edit")
                    {
                        hasEditPermission = item.IsEnabled;
                        break;
                    }
                }

                // 编辑
                if (hasEditPermission)
                {
                    EditUser((Sys_User)dgUser.SelectedItem);
                }
            }
        }
        #endregion

        #endregion
    }
}
