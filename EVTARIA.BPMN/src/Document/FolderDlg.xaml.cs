/*
 * Keeps the name and description in text boxes rather than bindings, so the entity is touched only
 * once OK passes the name check. For a new folder OK builds a DM_Folder with the parent, the time
 * and the current user, and adds it. The trimmed name and the description are then set and the
 * context is submitted. Success hands the folder, and whether it is new, to the list; failure
 * shows the error and rejects the context's changes.
 */
using System;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Document
{
    /// <summary>
    /// Creates a folder under the given parent (0: at the top) or renames one (missing from the first
    /// commit, written from DocumentList, which opens it and takes the saved folder in UpdateFolder).
    /// </summary>
    public partial class FolderDlg : ChildWindowEx
    {
        private readonly DocumentList _list;
        private readonly DM_Folder _folder;
        private readonly EntityContext _context;
        private readonly int _parentId;

        public FolderDlg(DocumentList list, DM_Folder folder, EntityContext context, int parentId)
        {
            InitializeComponent();
            _list = list;
            _folder = folder;
            _context = context;
            _parentId = parentId;
            if (folder != null)
            {
                txtName.Text = folder.Name;
                txtDescription.Text = folder.Description;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            lblMessage.Text = string.Empty;
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                lblMessage.Text = "名称不能为空";
                return;
            }
            // Captured before the submit because the callback passes it to UpdateFolder.
            bool isNew = _folder == null;
            DM_Folder folder = _folder;
            if (isNew)
            {
                folder = new DM_Folder
                {
                    ParentID = _parentId == 0 ? (int?)null : _parentId,
                    CreateTime = DateTime.Now,
                    Creator = ((App)Application.Current).CurrentUser.ID
                };
                _context.DM_Folders.Add(folder);
            }
            folder.Name = txtName.Text.Trim();
            folder.Description = txtDescription.Text;
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    lblMessage.Text = so.Error.Message;
                    so.MarkErrorAsHandled();
                    // Drops the added folder, or restores an edited folder's old values, so a
                    // retry starts again from the text boxes. Any other pending change in the
                    // shared context is reverted as well.
                    _context.RejectChanges();
                    return;
                }
                _list.UpdateFolder(folder, isNew);
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is rejected because the entity is changed only in OK, and a failed submit
            // has already rolled back.
            DialogResult = false;
        }
    }
}
