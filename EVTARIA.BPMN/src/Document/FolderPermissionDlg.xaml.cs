/*
 * Loads the folder's permission rows into a collection shown by the grid. The Add buttons create
 * rows for everyone, for chosen users or for chosen roles; each gets only Viewable set, and an
 * owner type and ID pair already present is skipped. Remove takes a row out of both the grid
 * collection and the entity set. OK submits only when the context has changes and then has the
 * list read the folder's rights again. Cancel rejects all pending changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Document
{
    /// <summary>
    /// Who may view, add, edit and delete in a folder and set its rights (missing from the first
    /// commit, written from DocumentList and the server's folder permissions): one row per owner,
    /// Type 0 everyone, 1 a user, 2 a role (as the server's VerifyUserFolderPermission reads them).
    /// Saving tells the list to read the folder's rights again.
    /// </summary>
    public partial class FolderPermissionDlg : ChildWindowEx
    {
        private readonly EntityContext _context;
        private readonly DM_Folder _folder;
        private readonly DocumentList _list;
        /// <summary>
        /// Kept apart from the entity set so the grid shows only this folder's rows; every add and
        /// remove must change both, as AddRow and RemoveButton_Click do.
        /// </summary>
        private readonly ObservableCollection<DM_FolderPermission> _rows = new ObservableCollection<DM_FolderPermission>();

        public FolderPermissionDlg(EntityContext context, DM_Folder folder, DocumentList list)
        {
            InitializeComponent();
            _context = context;
            _folder = folder;
            _list = list;
            Title = string.Format("{0} - {1}", Title, folder.Name);
            dataGrid.ItemsSource = _rows;
            // Rows arrive asynchronously; on a load error the message is shown and the grid stays
            // empty.
            _context.Load(_context.GetDM_FolderPermissionQuery(folder.ID), lo =>
            {
                if (lo.HasError)
                {
                    lblMessage.Text = lo.Error.Message;
                    lo.MarkErrorAsHandled();
                    return;
                }
                foreach (DM_FolderPermission fp in lo.Entities)
                {
                    _rows.Add(fp);
                }
            }, null);
        }

        private void AddRow(int type, int ownerId, string ownerName)
        {
            // Duplicates are matched on Type and OwnerID together, so picking role 7 twice yields
            // one row, while user 7 and role 7 make two.
            if (_rows.Any(r => r.Type == type && r.OwnerID == ownerId)) return;
            // Only Viewable is set, so a new row grants viewing until the other rights are changed
            // in the grid.
            DM_FolderPermission fp = new DM_FolderPermission
            {
                FolderID = _folder.ID,
                Type = type,
                OwnerID = ownerId,
                OwnerName = ownerName,
                Viewable = true
            };
            _context.DM_FolderPermissions.Add(fp);
            _rows.Add(fp);
        }

        private void AddAllButton_Click(object sender, RoutedEventArgs e)
        {
            // Everyone uses type 0 with owner 0, so that row can be added only once.
            AddRow(0, 0, "所有人");
        }

        private void AddUserButton_Click(object sender, RoutedEventArgs e)
        {
            UserSelectDlg dlg = new UserSelectDlg(_context, null, true, false, null);
            dlg.Closed += (s, ee) =>
            {
                // Rows are added only when the dialog is accepted with a user list; each user goes
                // through AddRow, which skips users already listed.
                if (dlg.DialogResult == true && dlg.Users != null)
                {
                    foreach (Sys_User user in dlg.Users)
                    {
                        AddRow(1, user.ID, user.Name);
                    }
                }
            };
            dlg.Show();
        }

        private void AddRoleButton_Click(object sender, RoutedEventArgs e)
        {
            RoleSelectDlg dlg = new RoleSelectDlg(_context, new List<Sys_Role>());
            dlg.Closed += (s, ee) =>
            {
                // As with users, accepted roles become type 2 rows and duplicates are skipped.
                if (dlg.DialogResult == true && dlg.Roles != null)
                {
                    foreach (Sys_Role role in dlg.Roles)
                    {
                        AddRow(2, role.ID, role.Name);
                    }
                }
            };
            dlg.Show();
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            DM_FolderPermission fp = dataGrid.SelectedItem as DM_FolderPermission;
            if (fp == null) return;
            _rows.Remove(fp);
            // Removing it from the entity set marks a loaded row for deletion when OK submits.
            _context.DM_FolderPermissions.Remove(fp);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            lblMessage.Text = string.Empty;
            // With nothing changed the dialog closes as accepted, with no round trip and no reload
            // of rights in the list.
            if (!_context.HasChanges)
            {
                DialogResult = true;
                return;
            }
            // Prevents a second submit while one is running; the callback enables the button
            // again.
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    lblMessage.Text = so.Error.Message;
                    so.MarkErrorAsHandled();
                    // The changes are kept here, so the user can correct the rows and press OK
                    // again.
                    return;
                }
                _list.UpdatePermission();
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Reverts added, removed and edited rows, and any other pending change in the shared
            // context.
            _context.RejectChanges();
            DialogResult = false;
        }
    }
}
