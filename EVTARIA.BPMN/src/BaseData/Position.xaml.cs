/*
 * Edits the positions of an organization tree. The constructor applies toolbar rights and then
 * loads organizations asynchronously through the shared EntityContext, building a tree that holds
 * only organizations the user may see. Selecting a node, toggling the sub-organization checkbox,
 * or a successful add or delete reloads that node's positions into a paged grid, and a name filter
 * re-pages a subset of those loaded rows. Choosing a grid row puts it in the data form, where
 * starting an edit enables Save and disables New and Delete. Pending changes are rejected whenever
 * the row or node changes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using System.Linq;
using System.Windows.Data;
using EVTARIA.BPMN.Resource;
using System.ComponentModel;
using System.Windows.Input;

namespace EVTARIA.BPMN.BaseData
{
    public partial class Position : UserControl
    {
        //权限集合
        List<bool> _permissions = new List<bool>();

        public Position(EntityContext context)
        {
            InitializeComponent();
            CommonHelper.LoadToolbar(tbTools,true);
            
            //按钮权限
            ApplyFuncPermission();
            _context = context;
            // _context must be assigned before this call, because the tree load queries through
            // it.
            LoadTree();
        }
        
        /// <summary>
        /// Records the IsEnabled state of each tagged toolbar item, in toolbar order, as
        /// RightHelper.DoFuncValid left it. EnableSaveButton later uses these flags to switch
        /// forbidden items off again.
        /// </summary>
        private void ApplyFuncPermission()
        {
            List<UIElement> list = new List<UIElement> { tbTools };
            RightHelper.DoFuncValid(typeof(Position).FullName, list);

            foreach (AgMenuItemBase itemBase in tbTools.Items)
            {
                if (itemBase.Tag != null)
                {
                    _permissions.Add(itemBase.IsEnabled);
                }
            }
            EnableSaveButton(false);
        }

        /// <summary>
        /// Save is toggled opposite to New and Delete. The loop then walks the tagged items in the
        /// same order used to fill _permissions, so index i matches, and forces off any item
        /// recorded as not permitted. For example, if Delete is the second tagged item and
        /// _permissions[1] is false, EnableSaveButton(false) first enables Delete and then the loop
        /// disables it. This relies on the tagged items being the same ones counted at
        /// construction.
        /// </summary>
        private void EnableSaveButton(bool isEnable)
        {
            CommonHelper.EnableToolbar(tbTools, "Delete", !isEnable);
            CommonHelper.EnableToolbar(tbTools, "New", !isEnable);

            CommonHelper.EnableToolbar(tbTools, "Save", isEnable);

            int i = 0;
            foreach (AgMenuItemBase itemBase in tbTools.Items)
            {
                if (itemBase.Tag != null)
                {
                    if (!_permissions[i])
                    {
                        itemBase.IsEnabled = false;
                    }
                    i++;
                }
                
            }
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // Untagged items carry no command and are ignored.
            if (e.Item.Tag == null) return;

            switch (e.Item.Tag.ToString())
            {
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

        EntityContext _context;

        /// <summary>
        /// Starts the asynchronous load; the result is handled by the overload of the same name
        /// below.
        /// </summary>
        void LoadTree()
        {
            var op = _context.Load(_context.GetHR_OrganizationQuery());
            op.Completed += LoadTree;
        }

        /// <summary>
        /// Builds the tree from root organizations (ParentID null) with rights checking on, then
        /// selects and expands the first root and loads its positions.
        /// </summary>
        void LoadTree(object sender, EventArgs e)
        {
            var op = (LoadOperation<HR_Organization>)sender;
            LoadTree(orgTree.Items, op.Entities, null,true);

            if (orgTree.Items.Count > 0)
            {
                ((TreeViewItem)orgTree.Items[0]).IsSelected = true;
                ((TreeViewItem)orgTree.Items[0]).IsExpanded = true;
                RefreshList((TreeViewItem)orgTree.Items[0]);
            }
        }

        /// <summary>
        /// Recursive. It takes organizations whose ParentID equals parentId, ordered by Number. A
        /// node the user has no right to is skipped, but its children are still examined with
        /// checking on and added to the same collection, so permitted descendants move up to the
        /// nearest shown level. Once a node is shown, checking is turned off for its whole subtree.
        /// Example: A (no right) → B (right) → C puts B at root level, with C under B shown without
        /// a check.
        /// </summary>
        private void LoadTree(ItemCollection items, IEnumerable<HR_Organization> orgs, int? parentId,bool needCheckRight)
        {
            var list = orgs.Where(g => g.ParentID == parentId).OrderBy(g => g.Number);

            foreach (var org in list)
            {
                TreeViewItem item = null;

                bool check = needCheckRight;
                // Parsed as !check || (check && HasOrg), so with checking off every organization
                // is added.
                if (!check || check && RightHelper.HasOrg(org.ID))
                {
                    check = false;
                    item = new TreeViewItem { Header = org };
                    items.Add(item);
                }

                LoadTree(item == null ? items : item.Items, orgs, org.ID, check);
            }
        }

        private void Save()
        {
            // Commits the form first so that edited values reach the entity before HasChanges and
            // validation are checked.
            dataForm.CommitEdit(true);

            if (_context.HasChanges && dataForm.ValidateItem())
            {
                var op = _context.SubmitChanges();
                op.Completed += Save_Completed;
            }
        }

        /// <summary>
        /// On error the changes stay pending and Save stays enabled, so the user can correct and
        /// retry. Only success re-disables Save.
        /// </summary>
        private void Save_Completed(object sender, EventArgs e)
        {
            var op = (SubmitOperation)sender;
            if (op.HasError)
            {
                CommonHelper.ShowMsg(op.Error.Message);
                op.MarkErrorAsHandled();
                return;
            }
            EnableSaveButton(false);
        }

        /// <summary>
        /// Needs a selected node. It looks among the loaded positions for that organization's
        /// position with OrgOwner set and passes it, or null, to the add window. The OrganizationID
        /// match matters because _pcv may also hold positions of sub-organizations.
        /// </summary>
        private void New()
        {
            if (orgTree.SelectedItem != null)
            {
                HR_Position ccPos = null;
                if (_pcv != null)
                {
                    int orgId = ((HR_Organization)((TreeViewItem)orgTree.SelectedItem).Header).ID;
                    ccPos = _pcv.SourceCollection.Cast<HR_Position>().FirstOrDefault(p => p.OrganizationID == orgId && p.OrgOwner);
                }

                PositionAdd oa = new PositionAdd(this, _context, ccPos);
                oa.Closed += oa_Closed;
                oa.Show();
            }
            else
            {
                CommonHelper.ShowMsg(MainResource.Position_xaml_2);
            }
        }

        private void oa_Closed(object sender, EventArgs e)
        {
            PositionAdd addWin = (PositionAdd)sender;
            // A null Position means the window closed without producing one.
            if (addWin.Position != null)
            {
                SavePos(addWin.Position);
            }
        }

        /// <summary>
        /// Assigns the selected organization when there is one, then adds the position and submits
        /// at once. SubmitChanges sends every pending change in the context, not only this
        /// addition.
        /// </summary>
        internal void SavePos(HR_Position pos)
        {
            TreeViewItem item = orgTree.SelectedItem as TreeViewItem;
            if (item != null)
            {
                pos.OrganizationID = ((HR_Organization)item.Header).ID;
            }
            _context.HR_Positions.Add(pos);
            var op = _context.SubmitChanges();
            op.Completed += Add_Completed;
        }

        private void Add_Completed(object sender, EventArgs e)
        {
            var op = (SubmitOperation)sender;
            if (op.HasError)
            {
                // Rejecting undoes the failed addition, along with any other pending changes.
                _context.RejectChanges();
                CommonHelper.ShowMsg(op.Error.Message);
                op.MarkErrorAsHandled();
                return;
            }
            TreeViewItem cti = (TreeViewItem)orgTree.SelectedItem;
            if (cti != null)
            {
                RefreshList(cti);
            }
        }

        private void orgTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            RefreshList((TreeViewItem)orgTree.SelectedItem);
            txtFormName.Text = string.Empty;
            dataForm.CurrentItem = null;
        }

        /// <summary>
        /// Unsaved edits are discarded before reloading, so switching node or toggling the checkbox
        /// loses them. A null (indeterminate) checkbox counts as unchecked when deciding whether to
        /// include sub-organizations.
        /// </summary>
        private void RefreshList(TreeViewItem currentItem)
        {
            if (currentItem != null)
            {
                if (_context.HasChanges)
                {
                    _context.RejectChanges();
                }

                EnableSaveButton(false);

                HR_Organization org = (HR_Organization)currentItem.Header;
                var op = _context.Load(_context.GetHR_PositionByOrgIDQuery(org.ID, chkSub.IsChecked.GetValueOrDefault()&&chkSub.IsChecked.HasValue));
                op.Completed += LoadPosition_Completed;
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            RefreshList((TreeViewItem)orgTree.SelectedItem);
        }

        /// <summary>
        /// Keeps the current page when the new collection has enough pages. For example, at index 2
        /// with 25 rows (3 pages) the page stays; with 15 rows (2 pages) it is not restored.
        /// </summary>
        private void SetCollection(PagedCollectionView pcv)
        {
            int index = dpGrid.PageIndex;

            pcv.PageSize = 10;
            dpGrid.PageSize = 10;

            dataGrid.ItemsSource = pcv;
            dpGrid.Source = pcv;

            if (index >= 0 && dpGrid.PageCount > index)
                dpGrid.PageIndex = index;
        }

        /// <summary>
        /// Full position list of the current node. Filtered views are built from it and New
        /// searches it.
        /// </summary>
        PagedCollectionView _pcv = null;

        void LoadPosition_Completed(object sender, EventArgs e)
        {
            var op = (LoadOperation<HR_Position>)sender;
            _pcv = new PagedCollectionView(op.Entities);
            SetCollection(_pcv);
        }

        private void txtFormName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (_pcv != null)
            {
                if (string.IsNullOrWhiteSpace(txtFormName.Text))
                {
                    SetCollection(_pcv);
                    return;
                }

                // Case-sensitive substring match on the trimmed text; the unfiltered list is kept
                // in _pcv.
                var d = new PagedCollectionView(_pcv.SourceCollection.Cast<HR_Position>().Where(o => o.Name.IndexOf(txtFormName.Text.Trim()) > -1));
                SetCollection(d);
            }
        }

        private void Delete()
        {
            HR_Position p = (HR_Position)dataGrid.SelectedItem;
            // Needs a grid selection and user confirmation; the removal is submitted immediately.
            if (p != null && CommonHelper.Comfirm(MainResource.Position_xaml_1))
            {
                _context.HR_Positions.Remove(p);
                var op = _context.SubmitChanges();
                op.Completed += Delete_Completed;
            }
        }

        private void Delete_Completed(object sender, EventArgs e)
        {
            var op = (SubmitOperation)sender;
            if (op.HasError)
            {
                // Rejecting restores the removed entity locally. A fixed message is shown instead
                // of the server error.
                _context.RejectChanges();
                CommonHelper.ShowMsg(MainResource.Position_xaml_3);
                op.MarkErrorAsHandled();
                return;
            }
            RefreshList((TreeViewItem)orgTree.SelectedItem);
        }

        private void dataForm_BeginningEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EnableSaveButton(true);
        }

        private void dataForm_EditEnded(object sender, DataFormEditEndedEventArgs e)
        {
            EnableSaveButton(false);
        }

        /// <summary>
        /// The chosen position comes back through DataTree_Closed.
        /// </summary>
        private void ChoosePos_Click(object sender, RoutedEventArgs e)
        {
            //选择职位
            DataTree dt = new DataTree(false, true, (HR_Position)dataForm.CurrentItem, _context, null);
            dt.Closed += DataTree_Closed;
            dt.Show();
        }

        private void DataTree_Closed(object sender, EventArgs e)
        {
            DataTree dataTree = (DataTree)sender;
            // Non-null Entities means a choice was made; its first entity is assigned to
            // HR_Position2.
            if (dataTree.Entities != null)
            {
                ((HR_Position)dataForm.CurrentItem).HR_Position2 = (HR_Position)dataTree.Entities.First();
            }
        }

        /// <summary>
        /// Read-only, so the value can change only through the chooser or be cleared with Backspace
        /// in txtParentPos_KeyDown.
        /// </summary>
        private void txtParentPos_Loaded(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).IsReadOnly = true;
        }

        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, as during a grid reload, leaves the form unchanged.
            if (dataGrid.SelectedItem != null)
            {
                if (_context.HasChanges)
                {
                    // Cancels the form edit before rejecting, so the form does not stay in edit
                    // mode on the entity being replaced.
                    dataForm.CancelEdit();
                    _context.RejectChanges();
                }

                EnableSaveButton(false);
                dataForm.CurrentItem = dataGrid.SelectedItem;
            }
        }

        private void txtParentPos_KeyDown(object sender, KeyEventArgs e)
        {
            //如果按的是BackSpace键，则清空关联职位
            if (e.Key == Key.Back)
            {
                ((HR_Position)dataForm.CurrentItem).HR_Position2 = null;
            }
        }

       
    }
}
