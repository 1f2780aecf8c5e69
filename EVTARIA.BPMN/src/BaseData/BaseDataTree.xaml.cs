using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.BaseData
{
    /// <summary>
    /// Picks positions or departments (written from DataTree and App,
    /// in the way of EmployeeSelector): the positions (isPosTree; the excluded position and those under
    /// it left out, so that a position cannot become its own parent) or the departments as a tree,
    /// not the forbidden ones; with isMultiSelect a check box each, the ones the people list names
    /// checked. OK hands the chosen ones to the DataTree dialog as its Entities (Cancel leaves them
    /// null); shown by App as the page itself, it answers the page's SelectBaseData script instead.
    /// </summary>
    public partial class BaseDataTree : UserControl
    {
        private readonly bool _isMulti;
        private readonly bool _isPosTree;
        private readonly DataTree _dlg;
        private readonly List<FM_ActivityPeopleDetail> _peoples;

        public BaseDataTree(bool isMultiSelect, bool isPosTree, HR_Position excludePos, DataTree dlg, EntityContext context, List<FM_ActivityPeopleDetail> peoples)
        {
            InitializeComponent();
            _isMulti = isMultiSelect;
            _isPosTree = isPosTree;
            _dlg = dlg;
            _peoples = peoples ?? new List<FM_ActivityPeopleDetail>();
            if (isPosTree)
            {
                context.Load(context.GetHR_PositionQuery(), lo =>
                {
                    if (lo.HasError) return;
                    var all = lo.Entities.Where(p => !p.Forbidden).ToList();
                    AddItems(tree.Items, all, null, p => p.ParentID, p => p.ID, p => p.Name, excludePos == null ? 0 : excludePos.ID, p => _peoples.Any(d => d.PositionID == p.ID));
                    tree.ExpandAll();
                }, null);
            }
            else
            {
                context.Load(context.GetHR_OrganizationQuery(), lo =>
                {
                    if (lo.HasError) return;
                    var all = lo.Entities.Where(o => !o.Forbidden).ToList();
                    AddItems(tree.Items, all, null, o => o.ParentID, o => o.ID, o => o.Name, 0, o => _peoples.Any(d => d.OrgID == o.ID));
                    tree.ExpandToDepth(1);
                }, null);
            }
        }

        private void AddItems<T>(ItemCollection items, List<T> all, int? parentId, System.Func<T, int?> parentOf, System.Func<T, int> idOf, System.Func<T, string> nameOf, int excludeId, System.Func<T, bool> isChosen) where T : Entity
        {
            foreach (var entity in all.Where(e => parentOf(e) == parentId && idOf(e) != excludeId))
            {
                var item = new TreeViewItem { Tag = entity };
                item.Header = _isMulti ? (object)new CheckBox { Content = nameOf(entity), IsChecked = isChosen(entity) } : nameOf(entity);
                items.Add(item);
                AddItems(item.Items, all, idOf(entity), parentOf, idOf, nameOf, excludeId, isChosen);
            }
        }

        private void Collect(ItemCollection items, List<Entity> chosen)
        {
            foreach (TreeViewItem item in items)
            {
                if (((CheckBox)item.Header).IsChecked == true) chosen.Add((Entity)item.Tag);
                Collect(item.Items, chosen);
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            var chosen = new List<Entity>();
            if (_isMulti)
            {
                Collect(tree.Items, chosen);
            }
            else if (tree.SelectedItem != null)
            {
                chosen.Add((Entity)((TreeViewItem)tree.SelectedItem).Tag);
            }
            if (chosen.Count == 0)
            {
                lblMessage.Text = MainResource.UserSelectDlg_xaml_3;
                return;
            }
            if (_dlg == null)
            {
                // The hosting page must define SelectBaseData(ids, names), as for EmployeeSelector.
                string ids = string.Join("\f", chosen.Select(c => _isPosTree ? ((HR_Position)c).ID : ((HR_Organization)c).ID));
                string names = string.Join("\f", chosen.Select(c => c.ToString()));
                ((ScriptObject)HtmlPage.Window).Invoke("SelectBaseData", ids, names);
                return;
            }
            _dlg.Entities = chosen;
            _dlg.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (_dlg == null)
            {
                ((ScriptObject)HtmlPage.Window).Invoke("ClosWindow");
                return;
            }
            _dlg.DialogResult = false;
        }
    }
}
