using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.OtherEntity;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Moves the node selected in a tree list's tree under another node: the
    /// tree is shown without the node itself, and the tree list's tree saves the move
    /// (TreeListTree.UpdateParent).
    /// </summary>
    public partial class ChooseTreeParent : ChildWindowEx
    {
        private readonly TreeListTree _tree;

        public ChooseTreeParent(EntityContext context, string tableName, string fixCondition, int id, TreeListTree tree)
        {
            InitializeComponent();
            _tree = tree;
            tvParent.BeginLoadTree(context, tableName, fixCondition, id);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            var item = tvParent.SelectedItem as TreeViewItem;
            if (item == null || item.Tag == null)
            {
                CommonHelper.ShowMsg("请选择上级节点");
                return;
            }
            _tree.UpdateParent(((NumberNameEntity)item.Tag).ID);
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
