using System;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Names a new module group under the group chosen in the list or report design tree, or
    /// renames one; the group is saved, and the screen that opened the dialog shows it.
    /// </summary>
    public partial class ReportGroup : ChildWindowEx
    {
        private readonly Action<Sys_ModuleGroup, bool> _updateGroup;
        private readonly EntityContext _context;
        private readonly Sys_ModuleGroup _group;
        private readonly int _parentId;

        public ReportGroup(ListDesign owner, Sys_ModuleGroup group, EntityContext context, int parentId)
            : this(owner.UpdateGroup, group, context, parentId)
        {
        }

        public ReportGroup(ReportList owner, Sys_ModuleGroup group, EntityContext context, int parentId)
            : this(owner.UpdateGroup, group, context, parentId)
        {
        }

        private ReportGroup(Action<Sys_ModuleGroup, bool> updateGroup, Sys_ModuleGroup group, EntityContext context, int parentId)
        {
            InitializeComponent();
            _updateGroup = updateGroup;
            _group = group;
            _context = context;
            _parentId = parentId;
            if (group != null)
            {
                tbName.Text = group.Name;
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
            Sys_ModuleGroup group = _group ?? new Sys_ModuleGroup { ParentID = _parentId > 0 ? (int?)_parentId : null, GroupOrder = 100 };
            group.Name = tbName.Text;
            if (isNew)
            {
                _context.Sys_ModuleGroups.Add(group);
            }
            OKButton.IsEnabled = false;
            _context.SubmitChanges(so =>
            {
                OKButton.IsEnabled = true;
                if (so.HasError)
                {
                    lblMessage.Text = so.Error.Message;
                    so.MarkErrorAsHandled();
                    return;
                }
                _updateGroup(group, isNew);
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _context.RejectChanges();
            DialogResult = false;
        }
    }
}
