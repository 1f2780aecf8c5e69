/*
 * Keeps one list of departments (_orgs) from the shared EntityContext and builds the tree, the
 * grid and the chart from it. Every successful submit ends in LoadTree, which reloads that list
 * and reselects a department; the selection then fills the grid through ShowChildren. Form edits
 * stay in the context until Save submits them. Changing the tree or grid selection discards them
 * first, so a save carries only the edits of the department in the form. The Save button follows
 * the form: enabled when an edit begins, disabled on cancel, on a tree change and after a
 * successful save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgMenu;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// The department screen (written from its callers OrganizationAdd
    /// and OrgChart and in the way of Position): the departments as a tree (those the user may see,
    /// RightHelper.HasOrg), the selected department's sub-departments in the grid, the chosen one in
    /// the form (saved with Save). New opens OrganizationAdd under the selected department; each
    /// department it confirms is saved by SaveOrg. OrgChart shows the chart in this screen's tab, and
    /// the chart's Return brings this screen back.
    /// </summary>
    public partial class Organization : UserControl
    {
        private readonly EntityContext _context;
        /// <summary>
        /// Every department of the last load, whatever the rights; the tree, grid and chart read
        /// this list, not the context.
        /// </summary>
        private IEnumerable<HR_Organization> _orgs = new List<HR_Organization>();
        /// <summary>
        /// Static, so all screens share one list; each constructor clears and refills it when its
        /// type query returns.
        /// </summary>
        private static readonly ObservableCollection<AD_OrganizationType> _orgTypes = new ObservableCollection<AD_OrganizationType>();

        /// <summary>The department types (not the forbidden ones) that the forms offer.</summary>
        public static ObservableCollection<AD_OrganizationType> OrgTypes
        {
            get { return _orgTypes; }
        }

        public Organization(EntityContext context)
        {
            InitializeComponent();
            _context = context;
            RightHelper.DoFuncValid(typeof(Organization).FullName, new List<UIElement> { tbTools });
            // Save stays disabled until the form begins an edit.
            CommonHelper.EnableToolbar(tbTools, "Save", false);
            _context.Load(_context.GetAD_OrganizationTypeQuery(), lo =>
            {
                _orgTypes.Clear();
                foreach (var t in lo.Entities.Where(t => !t.Forbidden)) _orgTypes.Add(t);
            }, null);
            // A null id finds no item, so the first top-level department gets selected.
            LoadTree(null);
        }

        private HR_Organization SelectedOrg
        {
            // AddItems puts only TreeViewItems tagged with departments in the tree, which makes
            // both casts hold.
            get { return orgTree.SelectedItem == null ? null : (HR_Organization)((TreeViewItem)orgTree.SelectedItem).Tag; }
        }

        private void LoadTree(int? selectId)
        {
            // RefreshCurrent overwrites the cached entities with the server's values, so saved
            // changes show after the reload.
            _context.Load(_context.GetHR_OrganizationQuery(), LoadBehavior.RefreshCurrent, lo =>
            {
                _orgs = lo.Entities.ToList();
                orgTree.Items.Clear();
                AddItems(orgTree.Items, null, true);
                var item = FindItem(orgTree.Items, selectId) ?? (orgTree.Items.Count > 0 ? (TreeViewItem)orgTree.Items[0] : null);
                if (item != null)
                {
                    // Expanding every ancestor makes the item visible; selecting it raises
                    // SelectedItemChanged, which fills the grid.
                    for (var p = item.GetParentTreeViewItem(); p != null; p = p.GetParentTreeViewItem()) p.IsExpanded = true;
                    item.IsSelected = true;
                    item.IsExpanded = true;
                }
            }, null);
        }

        private void AddItems(ItemCollection items, int? parentId, bool needCheckRight)
        {
            foreach (var org in _orgs.Where(o => o.ParentID == parentId).OrderBy(o => o.Number))
            {
                TreeViewItem item = null;
                bool check = needCheckRight;
                // Rights are checked only until a granted department is met; its whole subtree is
                // then shown unchecked. A denied department adds no item, and its children are
                // tried in its place: with A denied, B under A granted and C under B, B shows at
                // A's level with C beneath it.
                if (!check || RightHelper.HasOrg(org.ID))
                {
                    check = false;
                    item = new TreeViewItem { Header = org.Name, Tag = org };
                    items.Add(item);
                }
                AddItems(item == null ? items : item.Items, org.ID, check);
            }
        }

        private static TreeViewItem FindItem(ItemCollection items, int? id)
        {
            if (id == null) return null;
            foreach (TreeViewItem item in items)
            {
                if (((HR_Organization)item.Tag).ID == id) return item;
                var found = FindItem(item.Items, id);
                if (found != null) return found;
            }
            return null;
        }

        private void ShowChildren()
        {
            var org = SelectedOrg;
            // Clearing the form keeps it from showing a department of the previous grid.
            dataForm.CurrentItem = null;
            dataGrid.ItemsSource = org == null ? null : _orgs.Where(o => o.ParentID == org.ID).OrderBy(o => o.Number).ToList();
        }

        /// <summary>Saves a department that OrganizationAdd confirmed, under its parent.</summary>
        internal void SaveOrg(HR_Organization org)
        {
            // The form sets the navigation property; the key is copied from it before the insert.
            if (org.AD_OrganizationType != null) org.OrgTypeID = org.AD_OrganizationType.ID;
            _context.HR_Organizations.Add(org);
            _context.SubmitChanges(so =>
            {
                if (so.HasError)
                {
                    so.MarkErrorAsHandled();
                    // Rejecting drops the added department from the context, so a later submit
                    // does not send it again.
                    _context.RejectChanges();
                    CommonHelper.ShowMsg(so.Error.Message);
                    return;
                }
                // Reselecting the parent shows the new department in the grid; a null ParentID
                // selects the first item.
                LoadTree(org.ParentID);
            }, null);
        }

        private void tbTools_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            if (e.Item.Tag == null) return;
            switch (e.Item.Tag.ToString())
            {
                case "New":
                    var parent = SelectedOrg;
                    var dlg = new OrganizationAdd(this, parent == null ? (int?)null : parent.ID);
                    dlg.Closed += (s, a) =>
                    {
                        if (dlg.DialogResult == true && dlg.Organization != null) SaveOrg(dlg.Organization);
                    };
                    dlg.Show();
                    break;
                case "Delete":
                    // A sub-department chosen in the grid comes before the tree's selection.
                    var org = dataGrid.SelectedItem as HR_Organization ?? SelectedOrg;
                    if (org != null && CommonHelper.Comfirm(MainResource.Organization_3))
                    {
                        _context.HR_Organizations.Remove(org);
                        _context.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                so.MarkErrorAsHandled();
                                _context.RejectChanges();
                                CommonHelper.ShowMsg(MainResource.Organization_2, so.Error.Message);
                                return;
                            }
                            LoadTree(org.ParentID);
                        }, null);
                    }
                    break;
                case "Save":
                    // CommitEdit pushes the form's pending values into the entity, so HasChanges
                    // and validation see them.
                    dataForm.CommitEdit(true);
                    if (_context.HasChanges && dataForm.ValidateItem())
                    {
                        _context.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                so.MarkErrorAsHandled();
                                // Unlike the other failures, the changes are kept so the user can
                                // correct them and save again.
                                CommonHelper.ShowMsg(so.Error.Message);
                                return;
                            }
                            CommonHelper.EnableToolbar(tbTools, "Save", false);
                            var selected = SelectedOrg;
                            LoadTree(selected == null ? (int?)null : selected.ID);
                        }, null);
                    }
                    break;
                case "OrgChart":
                    var tab = Parent as TabItem;
                    // The tab's content is swapped in place; outside a TabItem nothing happens.
                    // The chart gets the non-forbidden departments only.
                    if (tab != null) tab.Content = new OrgChart(_context, _orgs.Where(o => !o.Forbidden), this);
                    break;
            }
        }

        private void orgTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // SubmitChanges sends every change in the context, so edits of the previous department
            // are dropped rather than sent with the next save.
            if (_context.HasChanges) _context.RejectChanges();
            CommonHelper.EnableToolbar(tbTools, "Save", false);
            ShowChildren();
        }

        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dataGrid.SelectedItem == null) return;
            if (_context.HasChanges)
            {
                // The form drops its edit state along with the entity's changes before showing the
                // new item.
                dataForm.CancelEdit();
                _context.RejectChanges();
            }
            dataForm.CurrentItem = dataGrid.SelectedItem;
        }

        private void dataForm_BeginningEdit(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonHelper.EnableToolbar(tbTools, "Save", true);
        }

        private void dataForm_EditEnded(object sender, DataFormEditEndedEventArgs e)
        {
            // A committed edit leaves Save enabled until a save succeeds.
            if (e.EditAction == DataFormEditAction.Cancel) CommonHelper.EnableToolbar(tbTools, "Save", false);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CommonHelper.LoadToolbar(tbTools, true);
        }
    }
}
