using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// Picks users (written from its callers, in the way of
    /// EmployeeSelector): the user groups as a tree, each group's users loaded when it is expanded;
    /// with isMulti a check box per user, the given users checked; else one user is selected. OK sets
    /// Users (the checked users plus the given ones whose group was never opened) and DialogResult;
    /// Users stays null when the dialog is cancelled. The title is "select users", followed by the
    /// caller's text if it gives one (FlowInstanceList names the step being resumed).
    /// isAdvanced: every caller passes false; nothing more is known of that mode.
    /// </summary>
    public partial class UserSelectDlg : ChildWindowEx
    {
        private readonly EntityContext _context;
        private readonly bool _isMulti;
        private readonly List<Sys_User> _users;

        public List<Sys_User> Users { get; set; }

        public UserSelectDlg(EntityContext context, List<Sys_User> users, bool isMulti, bool isAdvanced, string title)
        {
            InitializeComponent();
            _context = context;
            _isMulti = isMulti;
            _users = users == null ? new List<Sys_User>() : new List<Sys_User>(users);
            Title = MainResource.UserSelectDlg_1 + (string.IsNullOrEmpty(title) ? string.Empty : " " + title);
            _context.Load(_context.GetSys_UserGroupQuery(), lo =>
            {
                if (!lo.HasError) LoadTree(userTree.Items, lo.Entities.ToList(), null);
            }, null);
        }

        private void LoadTree(ItemCollection items, List<Sys_UserGroup> groups, int? parentId)
        {
            foreach (var group in groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID))
            {
                var item = new TreeViewItem { Header = group.Name, Tag = group };
                LoadTree(item.Items, groups, group.ID);
                // The placeholder (no Tag) marks a group whose users are not loaded yet.
                item.Items.Add(new TreeViewItem { Header = "Loading..." });
                item.Expanded += GroupExpanded;
                items.Add(item);
            }
        }

        private void GroupExpanded(object sender, RoutedEventArgs e)
        {
            var item = (TreeViewItem)sender;
            if (e.OriginalSource != item) return;
            var placeholder = item.Items.OfType<TreeViewItem>().LastOrDefault(i => i.Tag == null);
            if (placeholder == null) return;
            item.Items.Remove(placeholder);
            _context.Load(_context.GetSys_UserByGroupIDQuery(((Sys_UserGroup)item.Tag).ID), lo =>
            {
                if (lo.HasError) return;
                foreach (var user in lo.Entities)
                {
                    var userItem = new TreeViewItem { Tag = user };
                    if (_isMulti)
                    {
                        int i = _users.FindIndex(u => u.ID == user.ID);
                        if (i >= 0) _users.RemoveAt(i);
                        userItem.Header = new CheckBox { Content = user.Name, IsChecked = i >= 0 };
                    }
                    else
                    {
                        userItem.Header = user.Name;
                    }
                    item.Items.Add(userItem);
                }
            }, null);
        }

        private void CollectChecked(ItemCollection items, List<Sys_User> users)
        {
            foreach (TreeViewItem item in items)
            {
                if (item.Tag is Sys_User)
                {
                    if (((CheckBox)item.Header).IsChecked == true) users.Add((Sys_User)item.Tag);
                }
                else
                {
                    CollectChecked(item.Items, users);
                }
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            var users = new List<Sys_User>();
            if (_isMulti)
            {
                CollectChecked(userTree.Items, users);
                users.AddRange(_users);
            }
            else if (userTree.SelectedItem is TreeViewItem && ((TreeViewItem)userTree.SelectedItem).Tag is Sys_User)
            {
                users.Add((Sys_User)((TreeViewItem)userTree.SelectedItem).Tag);
            }
            if (users.Count == 0)
            {
                lblMessage.Text = MainResource.UserSelectDlg_xaml_3;
                return;
            }
            Users = users;
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
