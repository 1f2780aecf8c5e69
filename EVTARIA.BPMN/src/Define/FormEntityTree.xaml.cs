/*
 * Builds a checkbox tree of an entity's columns from asynchronous EntityDesignContext queries and
 * hands the user's choice to the hosting page as a JSON string. The constructor loads the main
 * entity, whose columns become the root node, and entities found by parent ID go under a second
 * top-level node. Reference and sub-table nodes get a placeholder child and load their columns
 * only when expanded, with _currentItem telling lo_Completed which node a finished load fills.
 * Checking a box checks its ancestors and, for first-level nodes, their children, while unchecking
 * clears every descendant. OK serializes the selection level by level, and the other buttons
 * reorder siblings or add computed fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.DomainService;
using System.Text;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Resource;

namespace EVTARIA.BPMN.Define
{
    public partial class FormEntityTree : UserControl
    {
        /// <summary>
        /// One context serves every query, and AddButton_Click later filters the columns it has
        /// already loaded.
        /// </summary>
        EntityDesignContext _entityContext;
        /// <summary>
        /// Null until LoadEntity_Completed runs; AddItem and AddChildEntity read it, so they must
        /// run after that.
        /// </summary>
        MD_Entity _mainEntity;
        /// <summary>
        /// Stays null until the first expansion, which is how lo_Completed tells the root load
        /// apart.
        /// </summary>
        TreeViewItem _currentItem;

        public FormEntityTree(int entityId)
        {
            InitializeComponent();
            _entityContext = new EntityDesignContext();
            // For an ID of zero or less nothing is queried and the tree stays empty; otherwise the
            // loading text shows until lo_Completed clears it.
            if (entityId > 0)
            {
                entityTree.Items.Add(MainResource.EntityTree_xaml_1);
                LoadEntity(entityId);
            }
        }

        private void LoadEntity(int entityId)
        {
            // The load chain runs LoadEntity_Completed, then InitTree, then lo_Completed, each
            // started by the previous completion.
            var lo = _entityContext.Load(_entityContext.GetMD_EntityByIDQuery(entityId));
            lo.Completed += new EventHandler(LoadEntity_Completed);
        }

        private void LoadEntity_Completed(object sender, EventArgs e)
        {
            var lo = (LoadOperation<MD_Entity>)sender;
            // If the query returns no entity, the chain stops here and the loading text remains.
            if (lo.Entities.Count() > 0)
            {
                _mainEntity = lo.Entities.First();
                InitTree(_mainEntity.ID);
            }
        }


        private void InitTree(int entityId)
        {
            var lo = _entityContext.Load(_entityContext.GetMD_EntityColumnsQuery(entityId));
            lo.Completed += new EventHandler(lo_Completed);
        }

        /// <summary>
        /// Shared completion handler for the root load and for every lazy expansion. A null
        /// _currentItem means the first load, which replaces the loading text with the root node.
        /// Otherwise the node whose expansion started this load gets the columns, and its placeholder child is
        /// cleared first. The "ID" column is never listed.
        /// </summary>
        private void lo_Completed(object sender, EventArgs e)
        {
            var lo = (LoadOperation<MD_EntityColumns>)sender;
            TreeViewItem p;
            if (_currentItem == null)
            {
                TreeViewItem item = new TreeViewItem();

                // The root box starts checked and disabled; its cb_Checked fires before the item
                // is in the tree, so FindItemByCheckBox finds nothing then.
                item.Header = CreateCheckBox(_mainEntity.Name, true, false);
                item.Tag = _mainEntity;
                this.entityTree.Items.Clear();
                this.entityTree.Items.Add(item);
                p = item;
                item.IsExpanded = true;
                // The child-entity query starts before the columns below are added; its result is
                // appended as a second top-level node.
                AddChildEntity();
            }
            else
            {
                p = _currentItem;
                _currentItem.Items.Clear();
            }
            foreach (var column in lo.Entities)
            {
                if (column.FieldName != "ID")
                    AddItem(p, column.Name, column);
            }
        }


        /// <summary>
        /// Checked and Unchecked are attached before IsChecked is set, so a true initial value
        /// already raises Checked. Both handlers act on the tree node whose header holds the box
        /// that raised the event.
        /// </summary>
        private CheckBox CreateCheckBox(string name, bool isChecked, bool isEnabled = true)
        {
            CheckBox cb = new CheckBox()
            {
                Content = name
            };
            cb.Checked += new RoutedEventHandler(cb_Checked);
            cb.Unchecked += new RoutedEventHandler(cb_UnChecked);
            cb.VerticalContentAlignment = VerticalAlignment.Center;
            cb.IsEnabled = isEnabled;
            cb.IsChecked = isChecked;
            return cb;
        }

        /// <summary>
        /// The first box is the tracked selection box; the second is not wired to any handler and
        /// is read by position (index 1) in SetChildrenUnChecked and GetSelectedForEntity, as a
        /// group flag on columns or a RequireRow flag on sub-table nodes.
        /// </summary>
        private StackPanel CreateStackPanel(string name, bool isChecked, string sndChkContent, bool isEnabled = true)
        {
            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            sp.Children.Add(CreateCheckBox(name, isChecked, isEnabled));
            CheckBox chkSnd = new CheckBox()
            {
                Content = sndChkContent,
                Margin = new Thickness(20, 0, 0, 0)
            };

            sp.Children.Add(chkSnd);
            return sp;
        }

        /// <summary>
        /// Child order is selection box, option box, text, NumericUpDown, text;
        /// GetSelectedForEntity reads index 3 for the row count and recognises this panel by its
        /// "Radio" Tag.
        /// </summary>
        private StackPanel CreateStackPanel(string name, bool isChecked, bool isEnabled)
        {
            StackPanel sp = new StackPanel();
            sp.Orientation = Orientation.Horizontal;
            sp.Children.Add(CreateCheckBox(name, isChecked, isEnabled));
            CheckBox cb = new CheckBox()
            {
                Content = MainResource.FormEntityTree_xaml_5,
                VerticalContentAlignment = VerticalAlignment.Center,
                Margin = new Thickness(20, 0, 20, 0)
            };
            sp.Children.Add(cb);
            sp.Children.Add(new TextBlock()
            {
                Text = MainResource.FormEntityTree_xaml_6,
                VerticalAlignment = VerticalAlignment.Center
            });
            NumericUpDown nud = new NumericUpDown()
            {
                IsEnabled = false,
                Minimum = 2,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(4, 0, 4, 0)
            };

            // Only user clicks raise Click, so the number box follows the option box just when it
            // is toggled by hand.
            cb.Click += (a, b) =>
                {
                    nud.IsEnabled = cb.IsChecked.HasValue && cb.IsChecked.Value;
                };
            sp.Children.Add(nud);
            sp.Children.Add(new TextBlock()
            {
                Text = MainResource.FormEntityTree_xaml_7,
                VerticalAlignment = VerticalAlignment.Center
            });
            sp.Tag = "Radio";
            return sp;
        }

        void cb_Checked(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = FindItemByCheckBox(entityTree.Items, sender as UIElement);
            if (item != null)
            {
                // Every ancestor whose header is a plain CheckBox gets checked, which raises
                // cb_Checked again for it; ancestors with StackPanel or text headers are skipped.
                TreeViewItem p = item.GetParentTreeViewItem();
                while (p != null)
                {
                    if (p.Header is CheckBox)
                    {
                        ((CheckBox)p.Header).IsChecked = true;
                    }
                    p = p.GetParentTreeViewItem();
                }
                // First-level means the root or an entity under the child-entity group; checking
                // one checks all its loaded column nodes, for both header shapes.
                if (IsFirstLevel(item))
                {
                    foreach (TreeViewItem sub in item.Items)
                    {
                        if (sub.Header is CheckBox)
                        {
                            ((CheckBox)sub.Header).IsChecked = true;
                        }
                        else if (sub.Header is StackPanel)
                        {
                            ((CheckBox)(((StackPanel)sub.Header).Children[0])).IsChecked = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Depth-first search over the whole tree; a node matches when its header is the box itself
        /// or a StackPanel containing it, so either box of a two-box panel resolves to its node.
        /// </summary>
        private TreeViewItem FindItemByCheckBox(ItemCollection items, UIElement cb)
        {
            foreach (object o in items)
            {
                TreeViewItem t = o as TreeViewItem;
                if (t == null || cb == null) continue;
                if (t.Header == cb || (t.Header is StackPanel && ((StackPanel)t.Header).Children.Contains(cb)))
                    return t;
                TreeViewItem found = FindItemByCheckBox(t.Items, cb);
                if (found != null) return found;
            }
            return null;
        }

        void cb_UnChecked(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = FindItemByCheckBox(entityTree.Items, sender as UIElement);
            if (item != null)
            {
                SetChildrenUnChecked(item);
            }
        }

        /// <summary>
        /// Recurses through all descendants; for StackPanel headers both the selection box and the
        /// second box are cleared.
        /// </summary>
        private void SetChildrenUnChecked(TreeViewItem current)
        {
            foreach (TreeViewItem p in current.Items)
            {
                if (p.Header is CheckBox)
                {
                    ((CheckBox)p.Header).IsChecked = false;
                }
                else if (p.Header is StackPanel)
                {
                    ((CheckBox)(((StackPanel)p.Header).Children[0])).IsChecked = false;
                    ((CheckBox)(((StackPanel)p.Header).Children[1])).IsChecked = false;
                }
                SetChildrenUnChecked(p);
            }
        }

        /// <summary>
        /// True when any ancestor has a null Tag, which among parents holds only for the
        /// child-entity group node; so columns of child entities count as child, root columns
        /// don't.
        /// </summary>
        private bool IsChild(TreeViewItem item)
        {
            TreeViewItem p = item.GetParentTreeViewItem();
            while (p != null)
            {
                if (p.Tag == null)
                    return true;
                p = p.GetParentTreeViewItem();
            }
            return false;
        }

        /// <summary>
        /// A parent with a null Tag is the child-entity group, so this is true for the root and for
        /// each child entity.
        /// </summary>
        private bool IsFirstLevel(TreeViewItem item)
        {
            TreeViewItem p = item.GetParentTreeViewItem();
            return p == null || p.Tag == null;
        }


        private void AddItem(TreeViewItem parent, string name, Entity column)
        {
            TreeViewItem item = new TreeViewItem();
            #region 处理子表
            // A sub-table gets a two-box panel, and its columns load on expansion by its own ID.
            if (column is MD_Entity)
            {
                var sp = CreateStackPanel(name, false, MainResource.FormEntityTree_xaml_3);
                item.Header = sp;

                item.Tag = column;
                parent.Items.Add(item);
                AddVirtualNode(item);
            }
            #endregion
            else
            {
                // For values above 10, apart from 71 and 88 on the first level, DataType is used
                // as an entity ID: IsBaseEntity compares it to IDs, and item_Expanded loads
                // columns by it.
                int type = ((MD_EntityColumns)column).DataType;
                if (IsFirstLevel(parent))
                {
                    if (type <= 10 || type == 71 || type == 88)
                    {
                        // Columns of child entities pass supportSum true, which lets types 0 and 1
                        // show the group box.
                        AddItem(parent, type, name, column, item, IsChild(parent));
                    }
                    else if (IsBaseEntity(type))
                    {
                        AddItem(parent, type, name, column, item);
                        AddVirtualNode(item);
                    }
                    else if (!IsChild(parent) || type != _mainEntity.ID)
                    {
                        AddItem(parent, type, name, column, item);
                        _entityContext.Load(_entityContext.GetMD_EntityByIDQuery(type), (lo) =>
                            {
                                if (lo.Entities.First().EntityType != 1)
                                {
                                    AddVirtualNode(item);
                                }
                            }, null);
                    }
                }
                else
                {
                    // Below the first level, types 10 or less become checkbox leaves except type
                    // 8, which is dropped; anything above 10 becomes an expandable text node.
                    if (type <= 10)
                    {
                        if (type != 8)
                        {
                            AddItem(parent, type, name, column, item);
                        }
                    }
                    else
                    {
                        AddItem(parent, name, column, item);
                    }
                }
            }
        }

        private void AddItem(TreeViewItem parent, int dataType, string name, Entity column, TreeViewItem item, bool supportSum = false)
        {
            bool isFirst = IsFirstLevel(parent);
            // Only first-level parents with a checked CheckBox header pass the check on: root
            // columns start checked, while a child entity's columns start unchecked because its
            // header is a StackPanel.
            bool isChecked = isFirst && parent.Header is CheckBox && ((CheckBox)parent.Header).IsChecked.HasValue && ((CheckBox)parent.Header).IsChecked.Value;
            // A first-level column with AllowNull false gets a disabled box, so on the root it
            // stays checked.
            bool isEnabled = !(isFirst && column is MD_EntityColumns && !((MD_EntityColumns)column).AllowNull);
            if (supportSum && (dataType == 0 || dataType == 1))
            {
                item.Header = CreateStackPanel(name, isChecked, MainResource.FormEntityTree_xaml_1, isEnabled);
            }
            else if (!supportSum && dataType == 0 && isFirst)
            {
                // The Radio panel is always created enabled, whatever AllowNull says.
                item.Header = CreateStackPanel(name, isChecked, true);
            }
            else
            {
                item.Header = CreateCheckBox(name, isChecked, isEnabled);
            }
            item.Tag = column;
            parent.Items.Add(item);
        }

        /// <summary>
        /// A text header gives no box, so GetSelectedForEntity never lists this node as a field,
        /// though its children can still be gathered.
        /// </summary>
        private void AddItem(TreeViewItem parent, string name, Entity column, TreeViewItem item)
        {
            item.Header = name;
            item.Tag = column;
            parent.Items.Add(item);
            AddVirtualNode(item);
        }

        private void AddVirtualNode(TreeViewItem item)
        {
            //规避silverlight展开时只展开一个层级。先加入一个虚拟节点，待用户点击展开按钮时再替换
            TreeViewItem tag = new TreeViewItem();
            // The placeholder keeps a null Tag; item_Expanded relies on that to know the node
            // hasn't been loaded yet.
            tag.Header = MainResource.EntityTree_xaml_2;
            item.Items.Add(tag);
            item.Expanded += new RoutedEventHandler(item_Expanded); ;
        }

        private bool IsBaseEntity(int entityId)
        {
            // Columns with these DataType values get a placeholder directly, without the extra
            // entity lookup done for other references.
            return entityId == 20 || entityId == 26 || entityId == 27;
        }


        private void AddChildEntity()
        {
            // Entities whose parent is the main entity are grouped under a node with a null Tag,
            // which is what makes them first-level and child for IsFirstLevel and IsChild.
            _entityContext.Load(_entityContext.GetMD_EntityByParentIDQuery(_mainEntity.ID),
                (lo) =>
                {
                    if (lo.Entities.Count() > 0)
                    {
                        TreeViewItem tvi = new TreeViewItem();
                        tvi.Header = MainResource.FormEntityTree_xaml_2;
                        entityTree.Items.Add(tvi);
                        foreach (MD_Entity sub in lo.Entities)
                        {
                            AddItem(tvi, sub.Name, sub);
                        }
                    }
                    // OK is enabled when this query returns, whether or not any child entity was
                    // found.
                    OKButton.IsEnabled = true;
                }, null);
        }

        /// <summary>
        /// Each load sets _currentItem to its own node just before lo_Completed runs, so that lo_Completed knows which node to fill.
        /// The placeholder is recognised as a single child with a null Tag. Real children carry
        /// Tags, so later expansions don't reload. A sub-table node loads by its own ID, and a
        /// column node by its DataType, which here holds the referenced entity's ID.
        /// </summary>
        void item_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem expanded = (TreeViewItem)sender;
            _currentItem = expanded;
            if (_currentItem.Items.Count == 1 && ((TreeViewItem)_currentItem.Items[0]).Tag == null)
            {
                //替换上面添加的虚拟节点
                var lo = _entityContext.Load(_entityContext.GetMD_EntityColumnsQuery(expanded.Tag is MD_Entity ? ((MD_Entity)expanded.Tag).ID : ((MD_EntityColumns)expanded.Tag).DataType));
                lo.Completed += (s, ev) => { _currentItem = expanded; lo_Completed(s, ev); };
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // The first pass covers the root and every child entity; each pass writes one object
            // per node that has selected fields and queues that node's children for the next pass,
            // so the array comes out breadth-first.
            List<TreeViewItem> list = new List<TreeViewItem>();
            list.Add((TreeViewItem)entityTree.Items[0]);
            if (entityTree.Items.Count > 1)
            {
                foreach (TreeViewItem item in ((TreeViewItem)entityTree.Items[1]).Items)
                {
                    list.Add(item);
                }
            }


            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            do
            {
                List<TreeViewItem> temp = new List<TreeViewItem>();
                foreach (TreeViewItem item in list)
                {
                    string json = GetSelectedForEntity(item, temp);
                    if (json != null)
                    {
                        sb.Append(json);
                        sb.Append(",");
                    }
                }
                list = temp;
            } while (list.Count > 0);
            // The trailing comma is cut only if something was written; with no selection the page
            // receives "[]".
            if (sb.Length > 1)
                sb.Length -= 1;
            sb.Append("]");
            HtmlPage.Window.Invoke("SelectFields", sb.ToString());
        }

        /// <summary>
        /// Reads each child's state by header shape: Radio panels give a row count when their
        /// option box is checked, other panels give the group flag, and string-tagged nodes from
        /// AddButton_Click give an expression and display name.
        /// </summary>
        private string GetSelectedForEntity(TreeViewItem item, List<TreeViewItem> childItems)
        {
            StringBuilder sb = new StringBuilder();
            foreach (TreeViewItem entityItem in item.Items)
            {
                bool isSelected = false;
                bool isGroup = false;
                string expression = string.Empty;
                string fieldName = string.Empty;
                bool isForm = entityItem.Tag is string;
                int rowNum = 0;
                if (entityItem.Header is CheckBox)
                {
                    CheckBox cb = (CheckBox)entityItem.Header;
                    isSelected = cb.IsChecked.HasValue && cb.IsChecked.Value;
                }
                else if (entityItem.Header is StackPanel)
                {
                    StackPanel sp = (StackPanel)entityItem.Header;
                    CheckBox cbfirst = (CheckBox)sp.Children[0];
                    isSelected = cbfirst.IsChecked.HasValue && cbfirst.IsChecked.Value;
                    if (sp.Tag is string && (string)sp.Tag == "Radio")
                    {
                        CheckBox cblast = (CheckBox)sp.Children[1];
                        if (cblast.IsChecked.HasValue && cblast.IsChecked.Value)
                        {
                            // NumericUpDown.Value is a double and is truncated to int here.
                            rowNum = (int)((NumericUpDown)sp.Children[3]).Value;
                        }
                    }
                    else
                    {
                        CheckBox cbnext = (CheckBox)sp.Children[1];
                        isGroup = cbnext.IsChecked.HasValue && cbnext.IsChecked.Value;
                        if (isForm)
                        {
                            expression = (string)entityItem.Tag;
                            fieldName = (string)cbfirst.Content;
                        }
                    }
                }
                if (isSelected)
                {
                    MD_EntityColumns attr = null;
                    if (!isForm)
                    {
                        attr = ((MD_EntityColumns)entityItem.Tag);
                    }
                    sb.Append("{");
                    // Computed fields write DataType -1 and an empty FieldName; IsSum is the
                    // bool's text, e.g. "False".
                    sb.AppendFormat("\"Name\":\"{0}\", \"IsSum\":\"{1}\", \"Expression\":\"{2}\", \"RadioItems\":{3}, \"DataType\":{4}, \"FieldName\":\"{5}\"", isForm ? fieldName : attr.Name, isGroup, expression, rowNum, isForm ? -1 : attr.DataType, isForm ? string.Empty : attr.FieldName);
                    sb.Append("},");
                }
                if (entityItem.Items.Count > 0 && ((TreeViewItem)item.Items[0]).Tag != null)
                {
                    childItems.Add(entityItem);
                }
            }
            // Returns null when no child is selected, so OKButton_Click writes nothing for this
            // node.
            if (sb.Length > 0)
            {
                sb.Length -= 1;
                bool isRadio = false;
                string name;
                if (item.Header is string)
                {
                    name = (string)item.Header;
                }
                else if (item.Header is CheckBox)
                {
                    name = (string)((CheckBox)item.Header).Content;
                }
                else
                {
                    name = (string)((CheckBox)(((StackPanel)item.Header).Children[0])).Content;
                    CheckBox cbmark = (CheckBox)(((StackPanel)item.Header).Children[1]);
                    // Only a StackPanel header, as on sub-table nodes, can set RequireRow; text
                    // and CheckBox headers leave it false.
                    isRadio = cbmark.IsChecked.HasValue && cbmark.IsChecked.Value;
                }
                StringBuilder entityPath = new StringBuilder(name);
                // Example: a node "Address" under column "Customer" of root "Order" gets the path
                // "Order.Customer.Address".
                GetExpression(entityPath, item);
                StringBuilder sbTo = new StringBuilder();
                sbTo.Append("{");
                string entityName = GetEName(item);
                sbTo.AppendFormat("\"EntityPath\":\"{0}\", \"EName\":\"{1}\",\"RequireRow\":\"{2}\",\"Fields\":[{3}]", entityPath, entityName, isRadio, sb);
                sbTo.Append("}");
                return sbTo.ToString();
            }
            return null;
        }

        /// <summary>
        /// For an entity node this is its TableName; for a column node it climbs while parents are
        /// column nodes and returns the FieldName of the topmost one, so "Address" under "Customer"
        /// under the root yields Customer's FieldName.
        /// </summary>
        private string GetEName(TreeViewItem item)
        {
            object tag = item.Tag;
            if (tag is MD_Entity)
            {
                return ((MD_Entity)tag).TableName;
            }
            else
            {
                TreeViewItem p = item.GetParentTreeViewItem();
                TreeViewItem pp = item;
                while (p != null && p.Tag is MD_EntityColumns)
                {
                    pp = p;
                    p = p.GetParentTreeViewItem();
                }
                if (pp != null && pp.Tag is MD_EntityColumns)
                {
                    return ((MD_EntityColumns)((TreeViewItem)pp).Tag).FieldName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Prefixes each column ancestor's Name, stopping after the first entity ancestor's Name,
        /// or without adding anything at a null-Tag ancestor.
        /// </summary>
        private void GetExpression(StringBuilder sb, TreeViewItem item)
        {
            TreeViewItem p = item.GetParentTreeViewItem();
            if (p != null)
            {
                if (p.Tag is MD_EntityColumns)
                {
                    sb.Insert(0, ((MD_EntityColumns)p.Tag).Name + ".");
                    GetExpression(sb, p);
                }
                else if (p.Tag is MD_Entity)
                {
                    sb.Insert(0, ((MD_Entity)p.Tag).Name + ".");
                }
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Calls the page function by this exact name.
            HtmlPage.Window.Invoke("ClosWindow");
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            if (entityTree.SelectedItem != null)
            {
                TreeViewItem item = (TreeViewItem)entityTree.SelectedItem;
                TreeViewItem parent = item.GetParentTreeViewItem();
                // Top-level nodes have no parent TreeViewItem and the first child has nowhere to
                // go, so both are left as they are.
                if (parent != null && (TreeViewItem)parent.Items[0] != item)
                {
                    int index = parent.Items.IndexOf(item);
                    parent.Items.Remove(item);
                    parent.Items.Insert(index - 1, item);
                    item.IsSelected = true;
                }
            }
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            if (entityTree.SelectedItem != null)
            {
                TreeViewItem item = (TreeViewItem)entityTree.SelectedItem;
                TreeViewItem parent = item.GetParentTreeViewItem();
                if (parent != null && (TreeViewItem)parent.Items[parent.Items.Count - 1] != item)
                {
                    int index = parent.Items.IndexOf(item);
                    parent.Items.Remove(item);
                    // After removal, index + 1 can equal the count, and then Add appends; e.g.
                    // three siblings, item at 1: two remain, so it is added at the end, position
                    // 2.
                    if (parent.Items.Count == index + 1)
                    {
                        parent.Items.Add(item);
                    }
                    else
                    {
                        parent.Items.Insert(index + 1, item);
                    }
                    item.IsSelected = true;
                }
            }
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            if (entityTree.SelectedItem != null)
            {
                TreeViewItem parent = (TreeViewItem)entityTree.SelectedItem;
                // Accepts only a non-root entity node that has already loaded its columns, i.e. an
                // expanded child entity.
                if (parent.GetParentTreeViewItem() != null && parent.Tag is MD_Entity
                    && parent.Items.Count > 0 && ((TreeViewItem)parent.Items[0]).Tag is MD_EntityColumns)
                {
                    // Only columns of that entity already held in the context are offered to the
                    // dialog.
                    CalFieldDlg dlg = new CalFieldDlg(_entityContext.MD_EntityColumns.Where(c => c.EntityID == ((MD_Entity)parent.Tag).ID));
                    dlg.Show();
                    dlg.Closed += (s, ee) =>
                    {
                        if (dlg.DialogResult.HasValue && dlg.DialogResult.Value)
                        {
                            TreeViewItem item = new TreeViewItem();
                            item.Header = CreateStackPanel(dlg.tbName.Text, true, MainResource.FormEntityTree_xaml_1, true);
                            // The expression text becomes a string Tag, which GetSelectedForEntity
                            // treats as a computed field with the panel's group box.
                            item.Tag = dlg.tbExpression.Text;
                            parent.Items.Add(item);
                        }
                    };
                    return;
                }
            }
            // Reached for any other selection or none; the accepted branch returns before this
            // line.
            HtmlPage.Window.Invoke("Alert", "请先选择一个子表节点");
        }
    }
}
