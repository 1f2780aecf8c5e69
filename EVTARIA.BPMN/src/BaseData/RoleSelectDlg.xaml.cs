/*
 * Lets the user check roles in a tree of role groups and hands the result back through Roles. The
 * group tree is built once from every group, while each group's roles are fetched only on its
 * first expansion. The copied starting list _roles is shared state: each fetched role that matches
 * an entry is removed from it and shown checked, so at OK time it holds only given roles that were
 * never displayed. OK merges those with the checked boxes.
 */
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
    /// Picks roles (written from its callers, as UserSelectDlg picks
    /// users): the role groups as a tree, each group's roles (not the forbidden ones) loaded when it
    /// is expanded, a check box per role, the given roles checked. OK sets Roles (the checked roles
    /// plus the given ones whose group was never opened) and DialogResult.
    /// </summary>
    public partial class RoleSelectDlg : ChildWindowEx
    {
        private readonly EntityContext _context;
        private readonly List<Sys_Role> _roles;

        public List<Sys_Role> Roles { get; set; }

        public RoleSelectDlg(EntityContext context, List<Sys_Role> roles)
        {
            InitializeComponent();
            _context = context;
            // A copy, because GroupExpanded removes matched entries from it; the caller's list is
            // not changed, and null becomes empty.
            _roles = roles == null ? new List<Sys_Role>() : new List<Sys_Role>(roles);
            Title = MainResource.RoleSelectDlg_1;
            _context.Load(_context.GetSys_RoleGroupQuery(), lo =>
            {
                // On a load error the tree stays empty, so OK returns just the given roles, or
                // shows the message if there were none.
                if (!lo.HasError) LoadTree(roleTree.Items, lo.Entities.ToList(), null);
            }, null);
        }

        private void LoadTree(ItemCollection items, List<Sys_RoleGroup> groups, int? parentId)
        {
            // A null parentId picks the top-level groups; each recursion picks the children of
            // group.ID.
            foreach (var group in groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID))
            {
                var item = new TreeViewItem { Header = group.Name, Tag = group };
                // Subgroup items carry their group as Tag, so the untagged placeholder added next
                // is the only item GroupExpanded can find with Tag null.
                LoadTree(item.Items, groups, group.ID);
                // The placeholder (no Tag) marks a group whose roles are not loaded yet.
                item.Items.Add(new TreeViewItem { Header = "Loading..." });
                item.Expanded += GroupExpanded;
                items.Add(item);
            }
        }

        private void GroupExpanded(object sender, RoutedEventArgs e)
        {
            var item = (TreeViewItem)sender;
            // Expanded routes up from nested group items, so ancestors must ignore a subgroup's
            // expansion.
            if (e.OriginalSource != item) return;
            var placeholder = item.Items.OfType<TreeViewItem>().LastOrDefault(i => i.Tag == null);
            // No placeholder means the roles were already requested, so each group loads once.
            if (placeholder == null) return;
            item.Items.Remove(placeholder);
            _context.Load(_context.GetSys_RoleByGroupIDQuery(((Sys_RoleGroup)item.Tag).ID, false), lo =>
            {
                if (lo.HasError) return;
                foreach (var role in lo.Entities)
                {
                    // Example: given roles 3 and 7, a group loads 3 and 5; 3 is checked and
                    // removed, 5 unchecked, and _roles becomes [7].
                    int i = _roles.FindIndex(r => r.ID == role.ID);
                    if (i >= 0) _roles.RemoveAt(i);
                    item.Items.Add(new TreeViewItem { Tag = role, Header = new CheckBox { Content = role.Name, IsChecked = i >= 0 } });
                }
            }, null);
        }

        private void CollectChecked(ItemCollection items, List<Sys_Role> roles)
        {
            foreach (TreeViewItem item in items)
            {
                if (item.Tag is Sys_Role)
                {
                    if (((CheckBox)item.Header).IsChecked == true) roles.Add((Sys_Role)item.Tag);
                }
                else
                {
                    // Group items recurse; the placeholder also lands here and adds nothing.
                    CollectChecked(item.Items, roles);
                }
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            var roles = new List<Sys_Role>();
            CollectChecked(roleTree.Items, roles);
            // Matched roles were removed from _roles, so a loaded, checked role is not added twice
            // here.
            roles.AddRange(_roles);
            if (roles.Count == 0)
            {
                lblMessage.Text = MainResource.RoleSelectDlg_2;
                return;
            }
            Roles = roles;
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
