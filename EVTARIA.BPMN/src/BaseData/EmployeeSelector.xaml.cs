/*
 * Shows the organization tree and lets the user pick one employee, or check several, then hands
 * the choice back. The constructor starts an asynchronous load of organizations, and its
 * completion handler builds the org nodes recursively. Employees are loaded lazily when an org
 * node is first expanded. In multi mode, the employee list passed in marks preselected employees
 * as checked and is consumed as they are matched. OK and Cancel either call script functions on
 * the hosting web page or, when a dialog was supplied, set its DialogResult and re-enable the root
 * visual.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// 员工选择界面
    /// </summary>
    public partial class EmployeeSelector : System.Windows.Controls.UserControl
    {
        private readonly EntityContext _context;

        private readonly bool _isMulti = false;

        private readonly EmpSelectDlg _dlg;

        /// <summary>
        /// Preselected employees for multi mode. Entries are removed once they are shown as
        /// checkboxes, so only those never displayed remain.
        /// </summary>
        private List<HR_Employee> _emps;
        public List<HR_Employee> Employees
        {
            get;
            set;
        }
        public EmployeeSelector(bool isMulti, List<HR_Employee> emps, EmpSelectDlg dlg = null)
        {
            InitializeComponent();
            _context = new EntityContext();
            _isMulti = isMulti;
            _dlg = dlg;
            _emps = emps;
            LoadTree();
        }
        private void LoadTree()
        {
            // Only starts the load; nodes are built in the Completed handler once the entities
            // arrive.
            var op = _context.Load(_context.GetHR_OrganizationQuery());
            op.Completed += LoadTree;
        }
        void LoadTree(object sender, System.EventArgs e)
        {
            var op = (LoadOperation<HR_Organization>)sender;
            // Starts at the top level (parentId null) with permission checks on.
            LoadTree(null, op.Entities, null,true);
            if (tree.Items.Count > 0)
            {
                tree.ExpandToDepth(12);
            }
        }
        /// <summary>
        /// 生成树形
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="orgs"></param>
        /// <param name="parentId"></param>
        private void LoadTree(TreeViewItem parent, IEnumerable<HR_Organization> orgs, int? parentId, bool needCheckRight)
        {
            var datas = from g in orgs
                        where g.ParentID == parentId
                        orderby g.ID
                        select g;
            // Each node passed in as parent gets an untagged "Loading..." first child, so it shows
            // as expandable and parent_Expanded can recognise it as not yet loaded.
            if (parent != null)
            {
                TreeViewItem dtItem = new TreeViewItem();
                dtItem.Header = "Loading...";
                parent.Expanded += parent_Expanded;
                parent.Items.Add(dtItem);
            }
            foreach (var dept in datas)
            {
                TreeViewItem item = null;
                // Permission is checked only until an allowed org is found; its descendants are
                // then shown without checks.
                bool hasRight = needCheckRight;
                // A denied org gets no node, but its children are still visited against the same
                // parent. If root A is denied and its child B is allowed, B appears at the top
                // level.
                if (!hasRight || hasRight && RightHelper.HasOrg(dept.ID))
                {
                    hasRight = false;
                    item = new TreeViewItem();
                    item.Header = dept.Name;
                    item.Tag = dept;
                    if (parent == null)
                    {
                        tree.Items.Add(item);
                    }
                    else
                    {
                        parent.Items.Add(item);
                    }
                }
                LoadTree((item == null) ? parent : item, orgs, dept.ID, hasRight);
            }
        }

        /// <summary>
        /// 延时加载员工
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parent_Expanded(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeViewItem item = (TreeViewItem)sender;
            if (item.HasItems)
            {
                // An untagged first child means the placeholder is still present. After loading,
                // the first child is a tagged org or employee node, or there are none, so
                // employees load only once.
                var data = item.Items[0] as TreeViewItem;
                if (data.Tag == null)
                {
                    this._context.Load(this._context.GetHR_EmployeeByOrgIDQuery((item.Tag as HR_Organization).ID, false, false, -1, 0),
                        loadUser =>
                        {
                            // Employee nodes are added after any sub-organization nodes already
                            // present.
                            item.Items.RemoveAt(0);//删除刚才添加的占位节点
                            foreach (var emp in loadUser.Entities)
                            {
                                TreeViewItem citem = new TreeViewItem();
                                citem.Header = CreateEmpTreeItem(emp);
                                citem.Tag = emp;
                                item.Items.Add(citem);
                            }
                        }
                       , item);
                }
            }

        }

        private bool IsEmpSelected(HR_Employee emp)
        {
            if (_emps == null) return false;
            // Returns right after Remove, so the collection is never enumerated after it changes.
            foreach (var e in _emps)
            {
                if (e.ID == emp.ID)
                {
                    _emps.Remove(e);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 返回构建好的树节点
        /// </summary>
        /// <param name="emp"></param>
        /// <returns></returns>
        private StackPanel CreateEmpTreeItem(HR_Employee emp)
        {
            Image img = new Image();
            // Gender 1 picks the male icon, 2 the female icon, and any other value the unknown
            // icon.
            var url = (emp.Gender == 1) ? "user" : (emp.Gender == 2) ? "user_female" : "user_unknow";
            img.Source = new BitmapImage(new Uri(string.Format("/EVTARIA.BPMN;component/Images/{0}.png", url), UriKind.RelativeOrAbsolute));
            img.Width = 10;
            img.Height = 10;
            var stack = new StackPanel();
            stack.Orientation = Orientation.Horizontal;
            stack.Children.Add(img);
            TreeViewItem it = new TreeViewItem();
            if (_isMulti)
            {
                CheckBox cb = new CheckBox();
                cb.Content = emp.Name;
                cb.IsChecked = IsEmpSelected(emp);
                it.Header = cb;
            }
            else
            {
                it.Header = emp.Name;
            }
            // CollectCheckedEmpss depends on this layout: image at index 0, inner item at index 1,
            // with a CheckBox header in multi mode.
            stack.Children.Add(it);
            return stack;
        }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless some node is selected, even in multi mode.
            if (tree.SelectedItem != null)
            {
                Employees = new List<HR_Employee>();
                if (_isMulti)
                {
                    CollectCheckedEmpss(tree.Items);
                }
                else if ((tree.SelectedItem as TreeViewItem).Tag is HR_Employee)
                {
                    Employees.Add((HR_Employee)(tree.SelectedItem as TreeViewItem).Tag);
                }
                // Adds preselected employees that were never displayed, so they stay selected.
                // With preselected IDs 3 and 7, if only 3's org is expanded and 3 stays checked,
                // the result is 3 from the tree plus 7 from the leftover list. Unchecking 3 drops
                // it, because it was already removed from the list.
                if (_isMulti && _emps != null)
                {
                    Employees.AddRange(_emps);
                }
                if (Employees.Count == 0)
                {
                    lblMessage.Text = MainResource.UserSelectDlg_xaml_3;
                    return;
                }
                string ids = string.Empty;
                string names = string.Empty;
                foreach (var emp in Employees)
                {
                    // IDs and names are joined with "\f". IDs 3 and 7 give "3\f7".
                    if (ids != string.Empty) ids += "\f";
                    ids += emp.ID;
                    if (names != string.Empty) names += "\f";
                    names += emp.ToString();
                }
                if (_dlg == null)
                {
                    ScriptObject sc = (ScriptObject)HtmlPage.Window;
                    sc.Invoke("SelectBaseData", ids, names);
                }
                else
                {
                    _dlg.Employees = Employees;
                    _dlg.DialogResult = true;
                    Application.Current.RootVisual.SetValue(System.Windows.Controls.Control.IsEnabledProperty, true);
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first. Nodes whose header is a StackPanel are employee nodes; all
        /// other nodes are searched recursively.
        /// </summary>
        private void CollectCheckedEmpss(System.Windows.Controls.ItemCollection items)
        {
            foreach (TreeViewItem titem in items)
            {

                if (titem.Header is StackPanel)
                {
                    TreeViewItem it = (TreeViewItem)((StackPanel)titem.Header).Children[1];
                    if (((CheckBox)it.Header).IsChecked == true)
                    {
                        Employees.Add((HR_Employee)titem.Tag);
                    }
                }
                else
                {
                    CollectCheckedEmpss(titem.Items);
                }
            }
        }
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_dlg == null)
            {
                ScriptObject sc = (ScriptObject)HtmlPage.Window;
                sc.Invoke("ClosWindow");
            }
            else
            {
                _dlg.DialogResult = false;
                Application.Current.RootVisual.SetValue(System.Windows.Controls.Control.IsEnabledProperty, true);
            }
        }
    }
}
