/*
 * Shows a dialog holding a tree of a business entity's columns, loaded asynchronously through
 * EntityDesignContext, from which the user picks one item and gets back a dotted path expression
 * wrapped in "##". Loading the main entity by ID or table name fills the root node, and InitTree
 * then loads columns under a target node. Columns whose data type exceeds 10 get a placeholder
 * child and are filled lazily on expansion. _currentItem is shared by the InitTree callbacks and
 * lo_Completed and decides where loaded columns go. OKButton_Click checks the selection against
 * the optional HR entity type and builds the expression by walking up parent nodes in
 * GetExpression.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ServiceModel.DomainServices.Client;
using System.Text;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// 选择实体树型表达式
    /// </summary>
    public partial class EntityTree : EVTARIA.BPMN.Controls.ChildWindowEx
    {

        /// <summary>
        /// Tag of the custom-actions node; GetExpression compares a parent's tag to it to emit a
        /// custom-action comparison instead of a path prefix.
        /// </summary>
        private const string CUSTOM_ACTION = "CA";
        /// <summary>
        /// 当前树型菜单项
        /// </summary>
        private TreeViewItem _currentItem;
        /// <summary>
        /// One context serves every load, and each Load call registers its own Completed handler.
        /// </summary>
        private EntityDesignContext _entityContext;
        private MD_Entity _mainEntity;
        /// <summary>
        /// HR entity type the selected column must match; None turns off both the type check and
        /// the header suffixes.
        /// </summary>
        private Define.Enum.HREntityType _entityType;
        /// <summary>
        /// Set to false only by the table-name constructor, so no initiator or custom-actions node
        /// is added in that case.
        /// </summary>
        private bool _addInitor = true;
        private IEnumerable<FM_ActivityCustomActions> _activityCustomActions;

        /// <summary>
        /// 初始化EntityTree
        /// </summary>
        /// <param name="entityId">业务实体Id</param>
        public EntityTree(int entityId, IEnumerable<FM_ActivityCustomActions> activityCustomActions)
        {
            InitializeComponent();
            _entityContext = new EntityDesignContext();
            _activityCustomActions = activityCustomActions;
            // With a positive ID, a loading text is shown and the initiator node is added later in
            // lo_Completed, after the tree is cleared; otherwise there is no main entity, and the
            // initiator node is added at once.
            if (entityId > 0)
            {
                entityTree.Items.Add(MainResource.EntityTree_xaml_1);//正在加载业务实体、其它实体列表
                LoadEntity(entityId);
            }
            else
            {
                AddInitor();
            }
            _entityType = Define.Enum.HREntityType.None;
        }

        /// <summary>
        /// Chains with no custom actions, then replaces the None type that the chained constructor
        /// sets.
        /// </summary>
        public EntityTree(int entityId,Define.Enum.HREntityType entityType):this(entityId,null)
        {
            _entityType = entityType;
        }

        public EntityTree(string tableName)
        {
            InitializeComponent();
            _addInitor = false;

            _entityContext = new EntityDesignContext();
            entityTree.Items.Add(MainResource.EntityTree_xaml_1);
            LoadEntity(tableName);

            _entityType = Define.Enum.HREntityType.None;
        }

        private void LoadEntity(int entityId)
        {
            LoadOperation<MD_Entity> lo = _entityContext.Load(_entityContext.GetMD_EntityByIDQuery(entityId));
            lo.Completed += new EventHandler(LoadEntity_Completed);
        }

        private void LoadEntity(string tableName)
        {
            LoadOperation<MD_Entity> lo = _entityContext.Load(_entityContext.GetMD_EntityByTableNameQuery(tableName));
            lo.Completed += new EventHandler(LoadEntity_Completed);
            
        }

        /// <summary>
        /// If no entity matches, the loading text stays and the tree is never built.
        /// </summary>
        private void LoadEntity_Completed(object sender, EventArgs e)
        {
            LoadOperation<MD_Entity> lo = (LoadOperation<MD_Entity>)sender;
            if (lo.Entities.Count() > 0)
            {
                _mainEntity = lo.Entities.First();
                InitTree(_mainEntity.ID);
            }
        }

        private void InitTree(int entityId)
        {
            InitTree(entityId, null);
        }

        /// <summary>
        /// The lambda stores target in _currentItem just before lo_Completed runs, because
        /// lo_Completed reads its destination from that field rather than from a parameter; a null
        /// target means the columns belong under the main entity root.
        /// </summary>
        private void InitTree(int entityId, TreeViewItem target)
        {
            LoadOperation<MD_EntityColumns> lo = _entityContext.Load(_entityContext.GetMD_EntityColumnsQuery(entityId));
            lo.Completed += (s, ev) => { _currentItem = target; lo_Completed(s, ev); };
        }

        private void lo_Completed(object sender, EventArgs e)
        {
            LoadOperation<MD_EntityColumns> lo = (LoadOperation<MD_EntityColumns>)sender;

            ItemCollection ic;
            // A null current item means this is the first fill: the loading text is cleared and
            // replaced by the main entity root node.
            if (_currentItem == null)
            {
                TreeViewItem item = new TreeViewItem() { Header = _mainEntity.Name, Tag = _mainEntity };
                entityTree.Items.Clear();
                entityTree.Items.Add(item);
                ic = item.Items;
                item.IsExpanded = true;
                if (_addInitor)
                {
                    // Added here rather than earlier because the Clear above would drop it.
                    AddInitor();
                }
            }
            else
            {
                ic = _currentItem.Items;
                // Removes the placeholder child before the loaded columns are added.
                ic.Clear();
            }
            foreach (MD_EntityColumns mec in lo.Entities)
            {
                TreeViewItem item = new TreeViewItem() { Header = mec.Name + GetSurfix(mec.DataType), Tag = mec };
                ic.Add(item);
                // A data type above 10 is treated as the ID of another entity: the column gets a
                // placeholder child with a null Tag so it shows an expander, and item_Expanded
                // loads that entity's columns, e.g. DataType 15 loads the columns of entity 15.
                if (mec.DataType > 10)
                {
                    TreeViewItem subItem = new TreeViewItem() { Header = MainResource.EntityTree_xaml_2 };
                    item.Items.Add(subItem);
                    item.Expanded += new RoutedEventHandler(item_Expanded);
                }
            }
        }

        private string GetSurfix(int dataType)
        {
            // A suffix is added only when an HR type is set and the column's data type equals that
            // type's value; all other columns get none.
            if (_entityType == Define.Enum.HREntityType.None || dataType <= 10)
            {
                return string.Empty;
            }
            else if (dataType == (int)_entityType)
            {
                switch (_entityType)
                {
                    case Define.Enum.HREntityType.Employee:
                        return MainResource.EntityTree_xaml_3;
                    case Define.Enum.HREntityType.Organization:
                        return MainResource.EntityTree_xaml_4;
                    case Define.Enum.HREntityType.Position:
                        return MainResource.EntityTree_xaml_5;
                }
            }

            return string.Empty;
        }

        private void AddInitor()
        {
            TreeViewItem initor = new TreeViewItem() { Header = "@@Process Initiator@@", Tag = "@@Process Initiator@@" };
            entityTree.Items.Add(initor);
            _currentItem = initor;
            // The initiator's columns are loaded under this node. The
            // columns come from entity 27.
            InitTree(27, initor);
            if (_activityCustomActions != null && _activityCustomActions.Count() > 0)
            {
                initor = new TreeViewItem() { Header = MainResource.EntityTree_xaml_13, Tag = CUSTOM_ACTION };
                entityTree.Items.Add(initor);
                foreach (FM_ActivityCustomActions fa in _activityCustomActions)
                {
                    // Children have no Tag; GetExpression recognizes them through their parent's
                    // CUSTOM_ACTION tag.
                    TreeViewItem item = new TreeViewItem() { Header = fa.Name };
                    initor.Items.Add(item);
                }
            }
        }

        void item_Expanded(object sender, RoutedEventArgs e)
        {
            _currentItem = (TreeViewItem)sender;
            // Only a single child with a null Tag, the placeholder added by lo_Completed, starts a
            // load; once the real columns replace it, expanding again does not reload.
            if (_currentItem.Items.Count == 1 && ((TreeViewItem)_currentItem.Items[0]).Tag == null)
            {
                InitTree(((MD_EntityColumns)_currentItem.Tag).DataType, _currentItem);
            }
        }

        public string ReturnValue { get; private set; }
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (entityTree.SelectedItem == null)
            {
                tbTip.Text = MainResource.EntityTree_xaml_7;//请选择一个表达式选项
                return;
            }
            else if (_entityType == Define.Enum.HREntityType.None && ((TreeViewItem)entityTree.SelectedItem).Items.Count > 0)
            {
                tbTip.Text = MainResource.EntityTree_xaml_8;//这是一个实体，不能继续选择
                return;
            }
            else if (((TreeViewItem)entityTree.SelectedItem).Tag != null && ((TreeViewItem)entityTree.SelectedItem).Tag is MD_EntityColumns == false)
            {
                tbTip.Text = MainResource.EntityTree_xaml_9;//不是有效的实体表达式
                return;
            }
            // A null Tag (a custom-action child) gives a null mec. With an HR type set, the next
            // check rejects it.
            MD_EntityColumns mec = (MD_EntityColumns)((TreeViewItem)entityTree.SelectedItem).Tag;//可能为null，当选择的时候缺省列时
            if (_entityType != Define.Enum.HREntityType.None && (mec == null || (int)_entityType != mec.DataType))
            {
                if (_entityType == Define.Enum.HREntityType.Employee)
                {
                    tbTip.Text = MainResource.EntityTree_xaml_10;//该项只能选择人员类型
                }
                if (_entityType == Define.Enum.HREntityType.Position)
                {
                    tbTip.Text = MainResource.EntityTree_xaml_11;//该项只能选择职位类型
                }
                if (_entityType == Define.Enum.HREntityType.Organization)
                {
                    tbTip.Text = MainResource.EntityTree_xaml_12;//该项只能选择组织类型
                }
                return;
            }
            // Starts from the column name (empty for a custom-action child) and lets GetExpression
            // prepend the parents, e.g. column Dept under reference column Emp under root entity
            // Leave gives "Leave.Emp.Dept", returned as "##Leave.Emp.Dept##".
            StringBuilder sb = new StringBuilder(mec == null ? string.Empty : mec.Name);
            GetExpression(sb, (TreeViewItem)entityTree.SelectedItem);
            string result = sb.ToString();
            // Custom-action expressions already contain "##" and are returned as they are, e.g.
            // "##@@Custom Action@@## == 'Approve'".
            if (result.IndexOf("##") == -1)
            {
                result = "##" + result + "##";
            }
            ReturnValue = result;
            this.DialogResult = true;
        }

        private void GetExpression(StringBuilder sb, TreeViewItem item)
        {
            // Recursive: a column parent prepends its name and recurses further up, while the root
            // entity or the initiator string prepends its name and ends the walk.
            TreeViewItem parent = item.GetParentTreeViewItem();
            if (parent != null)
            {
                if (parent.Tag is MD_EntityColumns)
                {//表示是某个列对象
                    sb.Insert(0, ((MD_EntityColumns)parent.Tag).Name + ".");
                    GetExpression(sb, parent);
                }
                if (parent.Tag is MD_Entity)
                {//表示是某个实体对象
                    sb.Insert(0, ((MD_Entity)parent.Tag).Name + ".");
                }
                else if (parent.Tag is string)
                {
                    if ((string)parent.Tag == CUSTOM_ACTION)
                    {
                        // The column prefix is empty for custom actions, so the result is just
                        // this comparison with the action's header.
                        sb.AppendFormat("##{0}## == '{1}'", "@@Custom Action@@", item.Header);
                    }
                    else
                    {
                        // The initiator node's tag becomes the prefix, giving "@@Process
                        // Initiator@@.ColumnName".
                        sb.Insert(0, (string)parent.Tag + ".");
                    }
                }
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
