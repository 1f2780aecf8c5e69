/*
 * Maintains assistant-word records for business entities. A tree is built from all AD_Group rows,
 * with the MD_Entity objects of each group added beneath it. Choosing an entity node loads its
 * AssistantDataEntity rows into a paged grid and a DataForm. Toolbar clicks are routed by item Tag
 * to group operations (the ADGroup window) or record operations (New, Delete, Save through
 * SubmitChanges on the shared _context). EnableGroupButtons moves the toolbar between group,
 * record and edit modes, and masks the result with permissions captured once at construction.
 * Pending changes in _context are rejected whenever the tree or grid selection moves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using Liquid.Popup;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using DevExpress.AgMenu;
using System.Windows.Data;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// 助记词维护界面
    /// </summary>
    public partial class AssistantData : UserControl
    {
        #region 属性

        /// <summary>
        /// Supplied by the caller and shared by group deletes and record loads, deletes and saves,
        /// so one RejectChanges discards every pending change of either kind.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// Used only to fetch the MD_Entity nodes listed under each group.
        /// </summary>
        private EntityDesignContext _entityContext = new EntityDesignContext();
        /**当前界面按钮权限**/
        private List<Boolean> _permissions = new List<Boolean>();

        #endregion

        #region 构造器

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="context"></param>
        public AssistantData(EntityContext context)
        {
            InitializeComponent();

            // The toolbar must be populated before ApplyFuncPermission, because that method reads
            // tbTools.Items.
            CommonHelper.LoadToolbar(tbTools, true);

            //应用功能权限
            ApplyFuncPermission();

            // Assigned before LoadTree, which queries through _context; ApplyFuncPermission above
            // does not need it.
            _context = context;
            LoadTree();
        }

        #endregion

        #region 应用权限

        /// <summary>
        /// 应用功能权限：记录受权限控制按钮的可用状态
        /// </summary>
        private void ApplyFuncPermission()
        {
            // The toolbar is the only element handed to RightHelper for permission checks.
            List<UIElement> lst = new List<UIElement>
            {
                this.tbTools
            };

            //应用按钮权限
            RightHelper.DoFuncValid(typeof(AssistantData).FullName, lst);

            // Stores the post-permission IsEnabled of each tagged item in toolbar order;
            // EnableGroupButtons later reads this list by the same tagged-item index, so untagged
            // items must be skipped in both loops.
            foreach(AgMenuItemBase item in this.tbTools.Items)
            {
                if (item.Tag != null)
                {
                    _permissions.Add(item.IsEnabled);
                }
            }

            // Starts in group mode: NewGroup, EditGroup and DeleteGroup are on, while New, Delete
            // and Save are off, subject to the permission mask.
            EnableGroupButtons(true, false);
        }

        #endregion

        #region 作用区域按钮事件处理

        /// <summary>
        /// 作用区域按钮事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Separators and other untagged items do nothing.
            if (e.Item.Tag == null)
            {
                return;
            }

            switch (e.Item.Tag.ToString())
            {
                case "NewGroup":
                    EditGroup(null);
                    break;
                case "EditGroup":
                    if (tree.SelectedItem != null)
                    {
                        EditGroup((AD_Group)((TreeViewItem)tree.SelectedItem).Tag);
                    }
                    break;
                case "DeleteGroup":
                    if (tree.SelectedItem != null)
                    {
                        // Only a node with no children can be deleted, so a group that still holds
                        // subgroups or loaded entity nodes shows the message instead.
                        if (((TreeViewItem)tree.SelectedItem).Items.Count == 0)
                        {
                            TreeViewItem item = (TreeViewItem)tree.SelectedItem;
                            // Entity nodes have a null Tag, so they fail this test and get the
                            // other message.
                            if (item.Tag is AD_Group)
                            {
                                if (CommonHelper.Comfirm(MainResource.AssistantData_xaml_2))
                                {
                                    // The removal is submitted at once; so_Completed then either
                                    // rolls it back or removes the tree node.
                                    _context.AD_Groups.Remove((AD_Group)item.Tag);
                                    SubmitOperation so = _context.SubmitChanges();
                                    so.Completed += so_Completed;
                                }
                            }
                            else
                            {
                                CommonHelper.ShowMsg(MainResource.AssistantData_xaml_3);
                            }
                        }
                        else
                        {
                            CommonHelper.ShowMsg(MainResource.AssistantData_xaml_4);
                        }
                    }
                    break;
                case "New":
                    New();
                    break;
                case "Delete":
                    Delete();
                    break;
                case "Save":
                    Save();
                    break;
            }
        }

        /// <summary>
        /// Handles the submit of a group delete and takes its target from the current tree
        /// selection, so it assumes the selection has not moved since the submit.
        /// </summary>
        void so_Completed(object sender, EventArgs e)
        {
            SubmitOperation so = (SubmitOperation)sender;
            if (so.HasError)
            {
                // On failure every pending change in _context is rejected, which restores the
                // removed group. MarkErrorAsHandled keeps the RIA operation from rethrowing the
                // error.
                _context.RejectChanges();
                CommonHelper.ShowMsg(so.Error.Message);
                so.MarkErrorAsHandled();
                return;
            }
            if (tree.SelectedItem != null)
            {
                TreeViewItem item = (TreeViewItem)tree.SelectedItem;
                TreeViewItem parentitem = item.GetParentTreeViewItem();
                if (parentitem != null)
                {
                    // Selecting the parent after removal fires tree_SelectedItemChanged, which
                    // reloads the data panel for the parent.
                    parentitem.Items.Remove(item);
                    parentitem.IsSelected = true;
                }
                else
                {
                    tree.Items.Remove(item);
                }
            }
        }


        /// <summary>
        /// A null group means create. The parent is the selected node's group ID, or 0 when nothing
        /// is selected.
        /// </summary>
        private void EditGroup(AD_Group group)
        {
            int parentID = 0;
            if (tree.SelectedItem != null)
            {
                parentID = ((AD_Group)((TreeViewItem)tree.SelectedItem).Tag).ID;
            }
            ADGroup a = new ADGroup(this, group, _context, parentID);
            a.Show();
        }

        #endregion

        #region 加载组织树

        /// <summary>
        /// 加载组织树
        /// </summary>
        private void LoadTree()
        {
            // Loads every group in one query and builds the whole hierarchy on the client,
            // starting from groups whose ParentID is null; the first root is then expanded.
            _context.Load(_context.GetAD_GroupQuery(), lo =>
            {
                LoadTree(tree.Items, lo.Entities, null);
                if (tree.Items.Count > 0)
                {
                    ((TreeViewItem)tree.Items[0]).IsExpanded = true;
                }
            }, null);
        }

        /// <summary>
        /// 加载组织树
        /// </summary>
        /// <param name="items">上级菜单项集合</param>
        /// <param name="groups">组列表</param>
        /// <param name="parentId">上级组Id</param>
        private void LoadTree(ItemCollection items, IEnumerable<AD_Group> groups, int? parentId)
        {
            // Each level scans the full list. For example, groups {1, null}, {2, 1} and {3, 1}
            // give root 1 with children 2 and 3. A group whose ParentID matches no loaded group is
            // never shown.
            var q = from g in groups
                    where g.ParentID == parentId
                    select g;
            foreach (var group in q)
            {
                //添加组
                TreeViewItem item = new TreeViewItem();
                item.Header = group.Name;
                item.Tag = group;
                items.Add(item);

                //添加组下业务实体
                LoadADEntities(item, group);

                //添加下级组
                LoadTree(item.Items, groups, group.ID);
            }
        }

        /// <summary>
        /// 加载组下业务实体
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="group"></param>
        private void LoadADEntities(TreeViewItem parent, AD_Group group)
        {
            // Entity nodes keep the MD_Entity in Header and leave Tag null; other handlers rely on
            // this to tell them apart from group nodes.
            _entityContext.Load(_entityContext.GetAssistantEntityQuery(group.ID), lo =>
            {
                foreach (MD_Entity entity in lo.Entities)
                {
                    TreeViewItem item = new TreeViewItem();
                    item.Header = entity;
                    parent.Items.Add(item);
                }
            }, null);
        }

        #endregion

        #region 按钮方法

        /// <summary>
        /// 新增
        /// </summary>
        private void New()
        {
            // Assumes an entity node is selected; New is enabled only in record mode, which
            // io_Completed sets after LoadData has loaded an entity node.
            AssistantDataAdd add = new AssistantDataAdd(this, ((MD_Entity)((TreeViewItem)tree.SelectedItem).Header));
            add.Show();
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void Delete()
        {
            // Acts on the grid selection, asks for confirmation, then submits the removal at once.
            AssistantDataEntity entity = (AssistantDataEntity)dataGrid.SelectedItem;
            if (entity != null && CommonHelper.Comfirm(MainResource.AssistantData_xaml_5))
            {
                _context.AssistantDataEntities.Remove(entity);
                SubmitOperation so = _context.SubmitChanges();
                so.Completed += new EventHandler(Delete_Completed);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Delete_Completed(object sender, EventArgs e)
        {
            // On failure the removal stays pending in _context until the next LoadData or grid
            // selection rejects it. On success the grid is reloaded.
            SubmitOperation so = (SubmitOperation)sender;
            if (so.HasError)
            {
                CommonHelper.ShowMsg(so.Error.Message);
                so.MarkErrorAsHandled();
            }
            else
            {
                LoadData();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // CommitEdit pushes the form's values into the entity first, so that HasChanges
            // reflects them before the check.
            dataForm.CommitEdit(true);
            if (_context.HasChanges && dataForm.ValidateItem())
            {
                SubmitOperation so = _context.SubmitChanges();
                so.Completed += Save_Completed;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Save_Completed(object sender, EventArgs e)
        {
            SubmitOperation so = (SubmitOperation)sender;
            if (so.HasError)
            {
                CommonHelper.ShowMsg(so.Error.Message);
                so.MarkErrorAsHandled();
            }
            else
            {
                // After a successful save the toolbar returns to record mode.
                EnableGroupButtons(false, false);
            }
        }


        /// <summary>
        /// 设置组操作按钮可用状态
        /// </summary>
        /// <param name="isGroupEnable"></param>
        /// <param name="isSaveEnable"></param>
        private void EnableGroupButtons(bool isGroupEnable, bool isSaveEnable)
        {
            // Mode table: (true,false) is group mode, (false,true) is edit mode with only Save on,
            // and (false,false) is record mode with New and Delete on and group buttons and Save
            // off.
            CommonHelper.EnableToolbar(tbTools, "NewGroup", isGroupEnable);
            CommonHelper.EnableToolbar(tbTools, "EditGroup", isGroupEnable);
            CommonHelper.EnableToolbar(tbTools, "DeleteGroup", isGroupEnable);
            CommonHelper.EnableToolbar(tbTools, "Delete", !isSaveEnable && !isGroupEnable);
            CommonHelper.EnableToolbar(tbTools, "New", !isSaveEnable && !isGroupEnable);
            CommonHelper.EnableToolbar(tbTools, "Save", isSaveEnable);

            // The permission mask can only turn items off. Index i advances only on tagged items,
            // matching the list built in ApplyFuncPermission.
            int i = 0;
            foreach (AgMenuItemBase item in this.tbTools.Items)
            {
                if (item.Tag != null)
                {
                    if (!_permissions[i])
                    {
                        item.IsEnabled = false;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Entering an edit switches to edit mode, disabling everything but Save.
        /// </summary>
        private void dataForm_BeginningEdit(object sender, CancelEventArgs e)
        {
            EnableGroupButtons(false, true);
        }

        #endregion

        #region 数据控件事件

        /// <summary>
        /// Ending an edit restores record mode. Then, if the parent combo is active and has a
        /// choice, that choice's ID becomes the edited record's ParentID.
        /// </summary>
        private void dataForm_EditEnded(object sender, DataFormEditEndedEventArgs e)
        {
            EnableGroupButtons(false, false);

            //处理父级记录
            if (_parent != null && _parent.IsEnabled && _parent.SelectedItem != null)
            {
                ((AssistantDataEntity)dataForm.CurrentItem).ParentID = ((AssistantDataEntity)_parent.SelectedItem).ID;
            }
        }

        /// <summary>
        /// Clears the form so that it shows nothing until a grid row is picked.
        /// </summary>
        private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            this.tbTools.IsEnabled = true;

            dataForm.CurrentItem = null;

            LoadData();
        }

        internal void LoadData()
        {
            // Switching nodes discards unsaved edits instead of prompting.
            if (_context.HasChanges)
            {
                _context.RejectChanges();
                dataForm.CancelEdit();
            }

            //清空数据
            TreeViewItem item = (TreeViewItem)tree.SelectedItem;

            // A group node, or no selection, has no entries; clear the grid and return to group mode.
            if (item == null || item.Tag is AD_Group)
            {
                dataGrid.ItemsSource = new List<AssistantDataEntity>();
                EnableGroupButtons(true, false);
                lblTitle.Text = string.Empty;
                return;
            }

            // An entity node sets the title and reloads its rows. RefreshCurrent lets server
            // values overwrite cached copies.
            MD_Entity entity = (MD_Entity)item.Header;
            lblTitle.Text = entity.Name;

            LoadOperation<AssistantDataEntity> lo = _context.Load(_context.GetAssistantDataEntityByIDQuery(entity.ID), LoadBehavior.RefreshCurrent, true);
            lo.Completed += io_Completed;

            //获取上级父
            if (entity.ParentEntityID > 0 && entity.ParentEntityID.HasValue)
            {
                // A separate EntityContext keeps the parent entity's rows out of _context's
                // AssistantDataEntities set; they are passed to the static UpdateParent.
                EntityContext context = new EntityContext();
                context.Load(context.GetAssistantDataEntityByIDQuery(entity.ParentEntityID.Value), LoadBehavior.RefreshCurrent, lo2 =>
                {
                    //父级记录名称路径
                    AssistantDataEntity.UpdateParent(entity.ParentEntityID.Value, lo2.Entities);
                }, null);
            }
        }

        /// <summary>
        /// Puts the loaded rows in a PagedCollectionView of 10 per page shared by grid and pager,
        /// so paging in dpGrid changes the grid, and sets record mode.
        /// </summary>
        private void io_Completed(object sender, EventArgs e)
        {
            EnableGroupButtons(false, false);

            PagedCollectionView pv = new PagedCollectionView(((LoadOperation<AssistantDataEntity>)sender).Entities);
            pv.PageSize = 10;
            dpGrid.PageSize = 10;
            dataGrid.ItemsSource = pv;
            dpGrid.Source = pv;
        }

        //父级选择框
        ComboBox _parent = null;

        /// <summary>
        /// Captures the parent combo when it loads from the form template and enables it only when
        /// the selected entity has a parent entity. This assumes an entity node is selected.
        /// </summary>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {

            TreeViewItem item = (TreeViewItem)tree.SelectedItem;
            MD_Entity entity = (MD_Entity)item.Header;

            _parent = (ComboBox)sender;
            _parent.IsEnabled = entity.ParentEntityID.HasValue;
        }

        #endregion

        #region 组操作

        /// <summary>
        /// A new group becomes a child of the selected node, which is expanded, or a root when
        /// nothing is selected. An edited group replaces the selected node's Tag and Header.
        /// </summary>
        internal void UpdateGroup(AD_Group group, bool isNew)
        {
            if (isNew)
            {
                //添加组
                TreeViewItem item = new TreeViewItem();
                item.Header = group.Name;
                item.Tag = group;

                if (tree.SelectedItem != null)
                {
                    ((TreeViewItem)tree.SelectedItem).Items.Add(item);
                    ((TreeViewItem)tree.SelectedItem).IsExpanded = true;
                }
                else
                {
                    tree.Items.Add(item);
                }
            }
            else
            {
                ((TreeViewItem)tree.SelectedItem).Tag = group;
                ((TreeViewItem)tree.SelectedItem).Header = group.Name;
            }
        }

        #endregion

        /// <summary>
        /// A null selection, such as during an ItemsSource reset, is ignored. Otherwise pending
        /// edits are discarded before the form shows the new row.
        /// </summary>
        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dataGrid.SelectedItem != null)
            {
                if (_context.HasChanges)
                {
                    dataForm.CancelEdit();
                    _context.RejectChanges();
                }
                EnableGroupButtons(false, false);
                dataForm.CurrentItem = dataGrid.SelectedItem;
            }
        }



    }
}
