/*
 * Shows server data as a tree that loads one level at a time. BeginLoadTree stores the query
 * settings and loads the root level, so it must run before any other member that uses _context.
 * Each node gets a placeholder child (Tag null) so it shows an expander; expanding a node whose
 * only child is that placeholder loads its real children. UpdateParent moves the selected node on
 * the server and then moves it in the tree, using FindItemByID to locate the new parent among
 * nodes loaded so far.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Controls
{
    /// <summary>
    /// 树状数据显示控件
    /// </summary>
    public class TreeListTree:TreeView
    {
        //当树型子项被选中的事件
        public event TreeListTreeItemSelected OnTreeListTreeItemSelected;
        //根节点数据加载完成的事件
        public event TreeListTreeReady OnTreeListTreeReady;
        private EntityContext _context;
        //主表的名称
        private string _mainTableName;
        //固定的过滤条件
        private string _fixConditon;
        //当前正在编辑的节点ID，改节点将不显示在树上
        private int _itemId;

       /// <summary>
       /// 初始化方法，开始加载树状数据
       /// </summary>
       /// <param name="context">EntityContext</param>
       /// <param name="mainTableName">主表的名称</param>
       /// <param name="fixConditon">固定的过滤条件</param>
       /// <param name="itemId">当前正在编辑的节点ID</param>
        public void BeginLoadTree(EntityContext context, string mainTableName, string fixConditon, int itemId = 0)
        {
            _context = context;
            _mainTableName = mainTableName;
            _fixConditon = fixConditon;
            _itemId = itemId;
            // A null parent makes LoadTreeData query with a null parent ID and add the results to
            // this.Items as the root level.
            LoadTreeData(null);
        }

        /// <summary>
        /// 加载树状数据
        /// </summary>
        /// <param name="currentItem">当前的父节点</param>
        private void LoadTreeData(TreeViewItem currentItem)
        {
            int? parendId = null;
            if (currentItem != null)
                parendId = ((NumberNameEntity)currentItem.Tag).ID;
            _context.Load(_context.GetTreeDataQuery(_mainTableName, _fixConditon, parendId),
            lo =>
            {
                
                    // On error the tree is left as it was, so a node keeps its placeholder, and
                    // collapsing and expanding it again retries the load.
                    if (!lo.HasError)
                    {
                        //如果当前父节点不为空，则清除当前父节点下的数据
                        if (currentItem != null)
                            currentItem.Items.Clear();
                        //如果当前父节点不为空，则在当前父节点下追加树型数据，否则就是在树的根结点下追加数据节点        
                        ItemCollection itemsControl = currentItem == null ? this.Items : currentItem.Items;
                        foreach (var ost in lo.Entities)
                        {
                            //正在编辑的节点不显示
                            if (ost.ID != _itemId)
                            {
                                CreateTreeViewItem(itemsControl, ost);
                            }
                        }
                        // Raised only after the root level loads, not after child loads started by
                        // expanding a node.
                        if (currentItem==null && OnTreeListTreeReady!=null)
                        {
                            OnTreeListTreeReady.Invoke(this, new EventArgs());
                        }
                    }
            }, null);
        }

        //根据实体新建TreeView节点
        internal TreeViewItem CreateTreeViewItem(ItemCollection items, NumberNameEntity d)
        {
            TreeViewItem newitem = new TreeViewItem() {Header = d.Name, Tag = d };
            //展开节点时，如果只有一个空的子节点，则加载子节点数据
            newitem.Expanded += (sender, arg) =>
            {
                // After the first load the single child has a non-null Tag or there is a different
                // child count, so later expansions do not query again.
                if (newitem.Items.Count == 1 && ((TreeViewItem)newitem.Items[0]).Tag == null)
                    LoadTreeData(newitem);
            };
            // The handler is attached only if there are subscribers when the node is created;
            // nodes created before a subscriber was added never raise this event. The event
            // carries no node, so receivers read SelectedItem.
            if(OnTreeListTreeItemSelected!=null)
                newitem.Selected += (sender, arg) => { OnTreeListTreeItemSelected.Invoke(this, new EventArgs()); };
            //空的子节点，让树型菜单可以显示加减号
            newitem.Items.Add(new TreeViewItem() { Header= MainResource.UserSelectDlg_xaml_1 });
            items.Add(newitem);
            return newitem;
        }

        /// <summary>
        /// Selects a node of the tree (a TreeViewItem of it), which raises the selection events.
        /// </summary>
        internal void SelectItem(object item)
        {
            // Anything that is not a TreeViewItem, including null, is ignored.
            var treeItem = item as TreeViewItem;
            if (treeItem != null)
                treeItem.IsSelected = true;
        }

        /// <summary>
        /// 将选中的树型节点移动到指定的节点下
        /// </summary>
        /// <param name="newParentId">新的父节点id</param>
        internal void UpdateParent(int newParentId)
        {
            TreeViewItem current = (TreeViewItem)this.SelectedItem;
            if (current != null)
            {
                _context.SetTreeParent(_mainTableName, ((NumberNameEntity)current.Tag).ID, newParentId,
                    io =>
                        {
                            ((ItemsControl) current.Parent).Items.Remove(current);
                            //尝试在树型结构中找出最新父节点。
                            TreeViewItem newParentItem = FindItemByID(newParentId, this.Items);
                            //如果找到最新父节点且该节点处于展开状态或已加载子节点，则将节点添加到父节点下面，否则展开父节点
                            if (newParentItem != null)
                            {
                                // A collapsed parent that still holds its placeholder is only
                                // expanded, which loads its children from the server and shows the
                                // moved node there; adding it first as well would list it twice.
                                if (newParentItem.IsExpanded || !(newParentItem.Items.Count == 1 && ((TreeViewItem)newParentItem.Items[0]).Tag == null))
                                    newParentItem.Items.Add(current);
                                else
                                    newParentItem.IsExpanded = true;
                            }
                        }, null);
            }
        }

        //在给定的ItemCollection集合中查找id节点
        private TreeViewItem FindItemByID(int id, ItemCollection items)
        {
            // Depth-first search through loaded nodes only; placeholders are skipped because their
            // Tag is null. If the new parent has not been loaded yet, the result is null, and
            // UpdateParent then only removes the moved node from view.
            foreach (TreeViewItem itm in items)
            {
                if (itm.Tag != null)
                {
                    if (((NumberNameEntity) itm.Tag).ID == id)
                        return itm;
                    var siblingsItem = FindItemByID(id, itm.Items);
                    if (siblingsItem != null)
                        return siblingsItem;
                }
            }
            return null;
        }
    }
}
