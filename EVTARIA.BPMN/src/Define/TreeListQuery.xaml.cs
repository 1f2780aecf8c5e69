/*
 * Hosts a tree of records for one list definition beside a right-hand list that shows the rows
 * belonging to the selected tree node. The constructor loads the list definition, then builds the
 * right list, starts the tree load and builds the context menu. Two ready events, one from the
 * tree and one from the right list, arrive in either order; the flags `_rightListReady` and
 * `_treeReady` make sure the first root item is selected only after both have arrived. Adding and
 * editing go out to page script through `EditBizInfo`, and the page calls back into the scriptable
 * members to update the tree and close the wait dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.DomainService;
using System.Windows.Browser;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Resource;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Define.Enum;
using System.Windows.Controls.Primitives;
using Blacklight;
using EVTARIA.BPMN.Helper;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Controls;

namespace EVTARIA.BPMN.Define
{
    public partial class TreeListQuery : UserControl
    {
        /// <summary>
        /// Set in the constructor and shared by every data call below.
        /// </summary>
        EntityContext _context;
        /// <summary>
        /// Either an `MCListQuery` or a `ListQuery`, as recorded in `_rightListIsMC`; each later
        /// use casts it back to that type.
        /// </summary>
        UserControl _rightList;
        AgPopupMenu _popMenu;
        RM_List _list;
        /// <summary>
        /// Set only when the right list is ready before the tree, so the tree-ready handler can do
        /// the first selection.
        /// </summary>
        bool _rightListReady;
        bool _treeReady;
        bool _rightListIsMC;

        public TreeListQuery(EntityContext context, int listId)
        {
            InitializeComponent();
            // The name includes the list ID, so page script can reach the matching instance's
            // scriptable members when more than one of these controls is on the page.
            HtmlPage.RegisterScriptableObject("TreeListQuery" + listId, this);

            _context = context;
            // Everything else is built inside this callback. If the query fails or returns no
            // rows, `_list` stays null and there is no right list, tree or menu.
            _context.Load(_context.GetTreeRM_ListQuery(listId), lo =>
            {
                if (!lo.HasError && lo.Entities.Count() > 0)
                {
                    _list = lo.Entities.First();
                    _context.ReadEntityName(_list.MainTableName, io => tbName.Text = io.Value);
                    CreateRightList(_list);
                    tv.BeginLoadTree(_context, _list.MainTableName,_list.FixCondition, 0);
                    CreatePopMenu();
                };
            });
        }

        void CreateRightList(RM_List list)
        {
            // A `DefaultOrder` of "1" picks the `MCListQuery` variant; any other value, null
            // included, picks `ListQuery`.
            _rightListIsMC = list.DefaultOrder == "1";
            if (_rightListIsMC)
            {
                _rightList = new MCListQuery(_context, list.MainListID.Value, this);
            }
            else
            {
                _rightList = new ListQuery(_context, list.MainListID.Value, string.Empty, ListFormUsageType.ForEntityQuery, false, this, false, false);
            }
            // The right list goes into column 1 and spans both rows of `LayoutRoot`.
            _rightList.SetValue(Grid.ColumnProperty, 1);
            _rightList.SetValue(Grid.RowSpanProperty, 2);
            LayoutRoot.Children.Add(_rightList);
            if (_rightListIsMC)
                ((MCListQuery)_rightList).ListReady += new OnListReady(TreeListQuery_ListReady);
            else
                ((ListQuery)_rightList).ListReady += new OnListReady(TreeListQuery_ListReady);
        }

        /// <summary>
        /// Runs when the right list is ready. If the tree is already loaded, this is the later of
        /// the two events, so it selects and expands the first root item; otherwise it leaves that
        /// to `tv_OnTreeListTreeReady`.
        /// </summary>
        void TreeListQuery_ListReady(object sender, EventArgs e)
        {
            if (_treeReady)
            {
                if (tv.Items.Count > 0 && !(tv.Items[0] as TreeViewItem).IsSelected)
                {
                    tv.SelectItem(tv.Items[0]);
                    (tv.Items[0] as TreeViewItem).IsExpanded = true;
                }
            }
            else
            {
                _rightListReady = true;
            }
        }

        /// <summary>
        /// Builds "ID|TreeID" from the selected node, e.g. "12|TreeID" for node 12, or returns "-2"
        /// when no tree item is selected.
        /// </summary>
        internal string GetIDAndColumnName()
        {
            if (tv.SelectedItem is TreeViewItem)
                return string.Format("{0}|TreeID", (((TreeViewItem)tv.SelectedItem).Tag as NumberNameEntity).ID);
            return "-2";
        }

        /// <summary>
        /// Each item is added only when the list definition allows that action. If none are
        /// allowed, the menu is empty and right-click shows nothing.
        /// </summary>
        internal void CreatePopMenu()
        {
            _popMenu = new AgPopupMenu();
            _popMenu.ItemClick += new AgMenuItemEventHandler(tbTools_ItemClick);
            string concat = "../../Images/Toolbar/";

            if (_list.AllowAdd)
                CreateMenuItem(_popMenu, MainResource.FormList_1, "New", new Image() { Source = new BitmapImage(new Uri(concat + "New.png", UriKind.Relative)) });
            if (_list.AllowEdit)
            {
                CreateMenuItem(_popMenu, MainResource.FormList_2, "Edit", new Image() { Source = new BitmapImage(new Uri(concat + "Edit.png", UriKind.Relative)) });
                // The `EditParent` item comes with editing rights and opens `ChooseTreeParent` in
                // the click handler.
                CreateMenuItem(_popMenu, "更改上级", "EditParent", new Image() { Source = new BitmapImage(new Uri(concat + "Submit.png", UriKind.Relative)) });
            }
            if (_list.AllowDelete)
                CreateMenuItem(_popMenu, MainResource.FormList_3, "Delete", new Image() { Source = new BitmapImage(new Uri(concat + "Delete.png", UriKind.Relative)) });
            return;
        }

        static void CreateMenuItem(AgPopupMenu menu, string header, string tag,Image img)
        {
            AgMenuItem item = new AgMenuItem()
            {
                Header = header,
                Tag = tag,
                Icon = img,
            };
            menu.Items.Add(item);
        }

        private void tv_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (_popMenu != null && _popMenu.Items.Count > 0)
            {
                // The popup position is measured against the UserControl four levels up. The casts
                // require this control to sit in a TabItem in a TabControl in a Grid in a
                // UserControl.
                _popMenu.Popup(this, e.GetPosition((UserControl)((Grid)((TabControl)((TabItem)this.Parent).Parent).Parent).Parent));
            }
            // The event is marked handled even when no menu is shown.
            e.Handled = true;
        }

        void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null)
                return;

            string cmd = e.Item.Tag.ToString();
            switch (cmd)
            {
                case "Delete":
                    TreeViewItem node;
                    node = tv.SelectedItem as TreeViewItem;
                    if (node == null)
                    {
                        break;
                    }
                    // A first child whose Tag is null does not count as a real child, so such a
                    // node can still be deleted.
                    if (node.Items.Count > 0 && (node.Items[0] as TreeViewItem).Tag != null)
                    {
                        CommonHelper.ShowMsg("当前项有子项，不能删除");
                        break;
                    }
                    // Deletion is refused while the right list holds rows for the selected node:
                    // for the MC variant, any master data; for `ListQuery`, any grid row.
                    if (_rightListIsMC && ((MCListQuery)_rightList).MasterHasData()
                        || !_rightListIsMC && ((ListQuery)_rightList).dataGrid.RowCount > 0)
                    {
                        CommonHelper.ShowMsg("当前项已被右边列表引用，不能删除");
                        break;
                    }
                    if (CommonHelper.Comfirm("确定要删除选中的数据项吗？"))
                    {
                        _context.RemovBziData((node.Tag as NumberNameEntity).ID,
                            _list.MainTableName, 0, 0, io =>
                            {
                                // The node is taken out of its parent node, or out of the tree's
                                // root items when it has no parent.
                                TreeViewItem itemParent = node.GetParentTreeViewItem();
                                if (itemParent != null)
                                    itemParent.Items.Remove(node);
                                else
                                    tv.Items.Remove(node);
                            });
                    }
                    break;
                case "New":
                    // Zero means a new record; `EditData` then adds the selected node as the
                    // parent hint.
                    EditData(0);
                    break;
                case "Edit":
                    if (tv.SelectedItem == null)
                    {
                        break;
                    }
                    EditData(((NumberNameEntity)((TreeViewItem)tv.SelectedItem).Tag).ID);
                    break;
                case "EditParent":
                    if (tv.SelectedItem == null)
                        break;
                    new ChooseTreeParent(_context, _list.MainTableName, _list.FixCondition, ((NumberNameEntity)(tv.SelectedItem as TreeViewItem).Tag).ID, tv).Show();
                    break;
                default:
                    break;
            }
        }

        void EditData(int bizId)
        {
            // For a new record with a node selected, the hint is "ID|ParentID", e.g.
            // "12|ParentID"; editing, or adding with nothing selected, passes an empty string.
            string ss = bizId == 0 && tv.SelectedItem != null ? string.Format("{0}|ParentID", ((NumberNameEntity)(tv.SelectedItem as TreeViewItem).Tag).ID) : string.Empty;
            // With list ID 5 and bizId 0, the callback script is
            // "AfterTreeItemAddedOrEdited(5,0,data)"; any bizId above 0 puts 1 in the second
            // argument.
            HtmlPage.Window.Invoke("EditBizInfo", _list.FormID.Value, bizId, string.Format("AfterTreeItemAddedOrEdited({0},{1},data)", _list.ID,bizId>0?1:0),ss);
            // The wait dialog stays open until page script calls `HideWaitDialog`.
            WaittingDlg.Instance.Show();
        }

        [ScriptableMember]
        public void HideWaitDialog()
        {
            // Setting DialogResult closes the dialog, and the root visual is enabled again.
            WaittingDlg.Instance.DialogResult = true;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        /// <summary>
        /// Flag 1 renames the selected node. Any other flag adds a child under the selected node,
        /// or a selected root item when nothing is selected.
        /// </summary>
        [ScriptableMember]
        public void AfterTreeItemAddedOrEdited(int flag,int bizId, string name)
        {
            if (tv.SelectedItem != null)
            {
                TreeViewItem node = (TreeViewItem)tv.SelectedItem;
                if (flag == 1)
                {
                    node.Header = name;
                }
                else
                {
                    // When the only child has a null Tag, no item is created and the node is just
                    // expanded. Otherwise an existing child with the same ID is renamed (returning
                    // before the expand), or a new child is created.
                    if (node.Items.Count != 1 || (node.Items[0] as TreeViewItem).Tag != null)
                    {
                        TreeViewItem temp;
                        foreach (var item in node.Items)
                        {
                            temp = (TreeViewItem)item;
                            if ((temp.Tag as NumberNameEntity).ID == bizId)
                            {
                                temp.Header = name;
                                return;
                            }
                        }
                        // New items get Number "0", just as the root item created below does.
                        tv.CreateTreeViewItem(node.Items, new NumberNameEntity() { ID = bizId, Name = name, Number = "0" });
                    }
                    if (!node.IsExpanded)
                        node.IsExpanded = true;
                }
            }
            else
            {
                tv.CreateTreeViewItem(tv.Items, new NumberNameEntity()
                {
                    ID = bizId,
                    Name = name,
                    Number = "0"
                }).IsSelected = true;
            }
        }

        /// <summary>
        /// Refreshes the right list for the selected node: the MC variant takes the ID, `ListQuery`
        /// takes a filter such as "Dept0.TreeID=7" for main table "Dept" and node 7.
        /// </summary>
        private void tv_OnTreeListTreeItemSelected(object sender, EventArgs e)
        {
            if (tv.SelectedItem != null)
            {
                int bizid=((NumberNameEntity)(tv.SelectedItem as TreeViewItem).Tag).ID;
                if(_rightListIsMC)
                    ((MCListQuery)_rightList).Refresh(bizid);
                else
                    ((ListQuery)_rightList).Refresh(string.Format("{0}0.TreeID={1}",((ListQuery)_rightList).GetMainTableName(), bizid));
            }
        }

        /// <summary>
        /// Marks the tree ready and does the first selection only when the right list reported
        /// ready earlier; otherwise `TreeListQuery_ListReady` does it later.
        /// </summary>
        private void tv_OnTreeListTreeReady(object sender, EventArgs e)
        {
            _treeReady = true;
            if (tv.Items.Count > 0 && !(tv.Items[0] as TreeViewItem).IsSelected && _rightListReady)
            {
                tv.SelectItem(tv.Items[0]);
                (tv.Items[0] as TreeViewItem).IsExpanded = true;
            }
        }
    }
}
