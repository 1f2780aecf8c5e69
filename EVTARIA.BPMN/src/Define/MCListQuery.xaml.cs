using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// A master-child list (RM_List of type 1), opened from the menu (module "MCListViewer") or as
    /// the right side of a tree list: the master single list above and a tab per child list
    /// (RM_ChildList, in order). Selecting a master row shows the child rows that refer to it by
    /// the child list's field. The lists ask this control for the master row a new child row
    /// belongs to (GetIDAndColumnName) and for the list whose child rows a deleted master row
    /// takes along (GetMCListID).
    /// </summary>
    public partial class MCListQuery : UserControl
    {
        private readonly EntityContext _context;
        private readonly TreeListQuery _treeList;
        private readonly Dictionary<ListQuery, RM_ChildList> _children = new Dictionary<ListQuery, RM_ChildList>();
        private RM_List _list;
        private ListQuery _master;

        public event OnListReady ListReady;

        public MCListQuery(EntityContext context, int listId, TreeListQuery treeList)
        {
            InitializeComponent();
            _context = context;
            _treeList = treeList;
            _context.Load(_context.GetMCRM_ListQuery(listId), lo =>
            {
                _list = lo.Entities.FirstOrDefault();
                if (_list == null || _list.MainListID == null) return;
                _master = new ListQuery(_context, _list.MainListID.Value, string.Empty, ListFormUsageType.ForEntityQuery, !UsedInTreeList, this);
                _master.ListReady += (s, e) => { if (ListReady != null) ListReady(this, e); };
                _master.ListQueryRowSelectionChanged += Master_RowSelectionChanged;
                masterHost.Child = _master;
                foreach (var child in _list.RM_ChildList.OrderBy(c => c.LOrder))
                {
                    var query = new ListQuery(_context, child.ChildListID, string.Empty, ListFormUsageType.ForEntityQuery, false, this);
                    _children.Add(query, child);
                    tabChildren.Items.Add(new TabItem { Header = child.Name, Content = query });
                }
                if (tabChildren.Items.Count > 0) tabChildren.SelectedIndex = 0;
            }, null);
        }

        /// <summary>
        /// Whether the list is the right side of a tree list, which filters the master rows by
        /// the tree's node.
        /// </summary>
        public bool UsedInTreeList
        {
            get { return _treeList != null; }
        }

        public bool MasterHasData()
        {
            return _master != null && _master.dataGrid.RowCount > 0;
        }

        /// <summary>
        /// Shows the master rows under the tree node chosen.
        /// </summary>
        public void Refresh(int treeId)
        {
            if (_master != null)
            {
                _master.Refresh(string.Format("{0}0.TreeID={1}", _master.GetMainTableName(), treeId));
            }
        }

        /// <summary>
        /// "id|field" for a row added to a child list (the selected master row and the child's
        /// field that refers to it), "-1" with no master row selected; for the master list, the
        /// tree's node when in a tree list, else nothing.
        /// </summary>
        internal string GetIDAndColumnName(ListQuery list)
        {
            if (list == _master)
            {
                return UsedInTreeList ? _treeList.GetIDAndColumnName() : string.Empty;
            }
            var item = _master.GetSelectedItem();
            if (item == null) return "-1";
            return string.Format("{0}|{1}", item.ID, _children[list].ColumnName);
        }

        /// <summary>
        /// The master-child list's ID when a master row is deleted (its child rows follow as the
        /// list says), 0 for a child row.
        /// </summary>
        internal int GetMCListID(ListQuery list)
        {
            return list == _master ? _list.ID : 0;
        }

        private void Master_RowSelectionChanged(object sender, ListQueryRowSelectionChangedEvent e)
        {
            foreach (var pair in _children)
            {
                string table = pair.Value.TableName;
                pair.Key.Refresh(e.SelectedItem == null
                    ? "1=0"
                    : string.Format("{0}0.[{1}]={2}", table, pair.Value.ColumnName, e.SelectedItem.ID));
            }
        }
    }
}
