/*
 * Creates an entity group when none is passed, otherwise edits the one given, and saves it with
 * the shared EntityDesignContext before the owner's tree is told.
 */
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Names a new group of entities under the group chosen in the entity design tree (parent 0:
    /// a root group), or renames one; the group is saved, and the tree shows it.
    /// </summary>
    public partial class EntityGroup : ChildWindowEx
    {
        private readonly EntityDesign _owner;
        private readonly EntityDesignContext _context;
        private readonly MD_EntityGroup _group;
        private readonly int _parentId;

        public EntityGroup(EntityDesign owner, MD_EntityGroup group, EntityDesignContext context, int parentId)
        {
            InitializeComponent();
            _owner = owner;
            _group = group;
            _context = context;
            _parentId = parentId;
            if (group != null)
            {
                tbName.Text = group.Name;
                tbDescription.Text = group.Description;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbName.Text))
            {
                lblMessage.Text = "名称不能为空";
                return;
            }
            bool isNew = _group == null;
            // A parent ID of 0 or less makes a root group with a null ParentID; 7 gives ParentID
            // 7.
            MD_EntityGroup group = _group ?? new MD_EntityGroup { ParentID = _parentId > 0 ? (int?)_parentId : null };
            group.Name = tbName.Text;
            group.Description = tbDescription.Text;
            if (isNew)
            {
                _context.MD_EntityGroups.Add(group);
            }
            // The button stays disabled until the submit returns, so a second click cannot submit
            // the same group twice.
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                // On failure the message shows in the dialog, which stays open with its edits
                // pending.
                if (so.HasError)
                {
                    lblMessage.Text = so.Error.Message;
                    so.MarkErrorAsHandled();
                    return;
                }
                // The tree is updated only after the server has accepted the group.
                _owner.UpdateGroup(group, isNew);
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Undoes every pending change in the context, including a new group added by a failed
            // save.
            _context.RejectChanges();
            DialogResult = false;
        }
    }
}
