using System.ServiceModel.DomainServices.Client;
using System.Windows;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// The name dialog of a tree group (written for the group dialogs the screens open and the first
    /// commit lacks: UserGroup of SysUser, RoleGroup of SysRole, ADGroup of AssistantData, ReportGroup
    /// of ListDesign and ReportList). A new group goes under the parent the screen passes (0: at the
    /// top); OK names the group, adds a new one to the context and saves it, then the screen's
    /// UpdateGroup shows it. Cancel undoes the changes.
    /// </summary>
    public partial class GroupDlg : ChildWindowEx
    {
        protected readonly EntityContext Context;
        protected readonly bool IsNew;

        protected GroupDlg(EntityContext context, string title, string name)
        {
            InitializeComponent();
            Context = context;
            IsNew = name == null;
            Title = title;
            tbName.Text = name ?? string.Empty;
        }

        /// <summary>The parent of a new group: null at the top.</summary>
        protected static int? ParentOf(int parentId)
        {
            return parentId == 0 ? (int?)null : parentId;
        }

        /// <summary>Names the group and adds a new one to its entity set.</summary>
        protected virtual void Apply(string name)
        {
        }

        /// <summary>Shows the saved group on its screen.</summary>
        protected virtual void Saved()
        {
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            string name = tbName.Text.Trim();
            if (name.Length == 0)
            {
                lblMessage.Text = "名称不能为空";
                tbName.Focus();
                return;
            }
            Apply(name);
            OKButton.IsEnabled = false;
            Context.SubmitChanges(so =>
            {
                if (so.HasError)
                {
                    so.MarkErrorAsHandled();
                    Context.RejectChanges();
                    lblMessage.Text = so.Error.Message;
                    OKButton.IsEnabled = true;
                    return;
                }
                Saved();
                DialogResult = true;
            }, null);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Context.RejectChanges();
            DialogResult = false;
        }
    }
}
