/*
 * Edits a role's name, organization scope, function permissions and per-list field visibility in a
 * child window, and submits everything through one shared EntityContext. The constructor starts
 * three independent asynchronous loads: the organization tree is built in full at once, while the
 * function tree starts with subsystem nodes holding placeholder children. Each placeholder is
 * replaced by real module groups, modules and functions the first time its node is expanded.
 * Checkbox changes spread down to children and up to tri-state parents. On OK, checked nodes
 * become new Sys_RoleOrg and Sys_RoleFunc records or are matched against the records found while
 * the trees were built; matched records that are no longer checked are removed, and a failed
 * submit restores those child records and the tracking lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.BaseData
{
    public partial class RoleEdit : EVTARIA.BPMN.Controls.ChildWindowEx
    {
        private Sys_Role _role;
        private SysRole _roleForm;
        /// <summary>
        /// Shared with the caller; CancelButton_Click calls RejectChanges on it, which discards
        /// every pending change in this context, not only the ones made in this window.
        /// </summary>
        private EntityContext _context;
        /// <summary>
        /// Existing Sys_RoleOrg records whose organization node was checked while the tree was
        /// built. SaveOrgs takes out each one that is still checked, so whatever remains afterwards
        /// is exactly what DeleteChild removes; a failed submit refills it.
        /// </summary>
        private List<Sys_RoleOrg> _loadedOrgs = new List<Sys_RoleOrg>();
        /// <summary>
        /// Same role as _loadedOrgs for function records. A record whose node was never created,
        /// because its branch was not expanded or its parent was already checked, never enters this
        /// list, so a save leaves it untouched in the context.
        /// </summary>
        private List<Sys_RoleFunc> _loadedFuncs = new List<Sys_RoleFunc>();
        /// <summary>
        /// The node that the next completed module group, module or function load attaches its
        /// children to. It is set on every lazy expand, and again to the node a load was started
        /// for when that load completes.
        /// </summary>
        private TreeViewItem _currentItem;
        /// <summary>
        /// Set only when the constructor creates the role. It makes every Is...Selected check
        /// return false, sends role id 0 to ReadFieldControl and is passed on to
        /// DoSaveFieldControl.
        /// </summary>
        private bool _isNew;
        /// <summary>
        /// The list whose settings are shown in the grids. It decides where grid edits are written
        /// back and lets a late ReadFieldControl result be ignored after the user has moved to
        /// another list.
        /// </summary>
        private NumberNameEntity _currentList;

        /// <summary>
        /// When role is null, a new Sys_Role is created for groupId and the window runs in new
        /// mode. The three loads run in parallel, and their completion order is not fixed.
        /// </summary>
        public RoleEdit(SysRole roleForm, Sys_Role role, EntityContext context, int groupId)
        {
            InitializeComponent();
            _role = role;
            _roleForm = roleForm;
            _context = context;
            if (_role == null) { _role = new Sys_Role { GroupID = groupId, Forbidden = false }; _isNew = true; }
            this.DataContext = _role;
            LoadFuncs();
            LoadOrgTree();
            LoadList();
        }

        private void LoadList()
        {
            // Fills the list combo box; picking an entry runs cbList_SelectionChanged.
            _context.Load(_context.GetListsWithFieldControlQuery(), lo => { cbList.ItemsSource = lo.Entities;}, null);
        }

        private void LoadOrgTree()
        {
            LoadOperation<HR_Organization> lo = _context.Load(_context.GetHR_OrganizationQuery());
            lo.Completed += new EventHandler(LoadOrgTree);
        }

        private void LoadOrgTree(object sender, EventArgs e)
        {
            LoadOperation<HR_Organization> lo = (LoadOperation<HR_Organization>)sender;
            // Starts the recursion at root organizations (ParentID null). Forbidden organizations
            // are filtered out, so their descendants are left out as well, because the recursion
            // only reaches children through their parent's ID.
            LoadOrgTree(null, orgTree.Items, lo.Entities.Where(o => !o.Forbidden), null);
        }

        /// <summary>
        /// Adds one node for each organization whose ParentID equals parentId, sorted by Number,
        /// then recurses with that node's own ID. The parent's checkbox is created before its
        /// children, which is what lets IsOrgSelected read the parent's state.
        /// </summary>
        private void LoadOrgTree(TreeViewItem parent, ItemCollection items, IEnumerable<HR_Organization> orgs, int? parentId)
        {
            var loadOrgs = from g in orgs
                           where g.ParentID == parentId
                           orderby g.Number
                           select g;
            foreach (HR_Organization org in loadOrgs)
            {
                TreeViewItem tvi = new TreeViewItem();
                tvi.Header = CreateCheckBox(org.Name, IsOrgSelected(parent, org));
                tvi.Tag = org;
                items.Add(tvi);
                LoadOrgTree(tvi, tvi.Items, orgs, org.ID);
            }
        }

        /// <summary>
        /// Under a checked parent this returns true without looking at the role's records, so such
        /// a child never adds its own record to _loadedOrgs. Otherwise the first matching
        /// Sys_RoleOrg is recorded, so that save can tell kept assignments from removed ones.
        /// </summary>
        private bool IsOrgSelected(TreeViewItem parent, HR_Organization org)
        {
            if (_isNew || _role.Sys_RoleOrg == null) { return false; }
            if (parent != null)
            {
                // 父系对应的机构已被选择
                if (((CheckBox)parent.Header).IsChecked == true) { return true; }
            }
            foreach (Sys_RoleOrg ro in _role.Sys_RoleOrg)
            {
                if (ro.OrganizationID == org.ID) { _loadedOrgs.Add(ro); return true; }
            }
            return false;
        }

        private bool IsSubSysSelected(Sys_SubSystem ss)
        {
            // Subsystem nodes are roots, so only a direct record match can check them.
            if (_isNew || _role.Sys_RoleFunc == null) { return false; }
            foreach (Sys_RoleFunc rf in _role.Sys_RoleFunc)
            {
                if (rf.SubSysID == ss.ID) { _loadedFuncs.Add(rf); return true; }
            }
            return false;
        }

        private void LoadFuncs()
        {
            LoadOperation<Sys_SubSystem> lo = _context.Load(_context.GetSys_SubSystemOnlyQuery());
            lo.Completed += new EventHandler(LoadSubSys_Completed);
        }

        private void LoadSubSys_Completed(object sender, EventArgs e)
        {
            LoadOperation<Sys_SubSystem> lo = (LoadOperation<Sys_SubSystem>)sender;
            foreach (Sys_SubSystem ss in lo.Entities)
            {
                TreeViewItem tvi = new TreeViewItem();
                tvi.Header = CreateCheckBox(MainPage.GetShowName("Sys_SubSystem_" + ss.ID, ss.Name), IsSubSysSelected(ss));
                tvi.Tag = ss;
                funcTree.Items.Add(tvi);
                tvi.Expanded += new RoutedEventHandler(SubSystemItem_Expanded);
                //虚拟子节点在展开时删除，同时加载真正子节点
                TreeViewItem virtualItem = new TreeViewItem();
                virtualItem.Header = EVTARIA.BPMN.Resource.MainResource.RoleEdit_xaml_1;
                tvi.Items.Add(virtualItem);
            }
        }

        /// <summary>
        /// The handlers are attached before the initial IsChecked is set, so a true initial value
        /// raises cb_Checked, which acts only on the tree's selected item. The indeterminate state
        /// set by SetParentChecked raises neither Checked nor Unchecked.
        /// </summary>
        private CheckBox CreateCheckBox(string name, bool isChecked)
        {
            CheckBox cb;
            cb = new CheckBox { Content = name };
            cb.Checked += new RoutedEventHandler(cb_Checked);
            cb.Unchecked += new RoutedEventHandler(cb_Checked);
            cb.IsChecked = isChecked;
            return cb;
        }

        /// <summary>
        /// 选定树上所有下级checkbox
        /// </summary>
        private void cb_Checked(object sender, RoutedEventArgs e)
        {
            // Acts on the selected item of the visible tab (index 1 is the function tree), not on
            // the checkbox that raised the event, so a click takes effect through whichever node
            // is selected.
            var currentTree = (tabRole.SelectedIndex == 1 ? funcTree : orgTree);
            TreeViewItem tvi = (TreeViewItem)currentTree.SelectedItem;
            if (tvi != null)
            {
                SetChildrenChecked(tvi);
                // In the function tree, parents are always recomputed. In the organization tree
                // they are recomputed only on uncheck, so checking an organization leaves its
                // parent's state as it was.
                if (tabRole.SelectedIndex == 1 || ((CheckBox)sender).IsChecked == false) 
                {
                    TreeViewItem parent = tvi.GetParentTreeViewItem();
                    SetParentChecked(parent);
                }
            }
        }

        /// <summary>
        /// 设置父系的选择情况:如果所有子系都选中了该系也选中,如果有部分子系选中了则该将系也选无,如果无机构选择该系也不选中
        /// </summary>
        private void SetParentChecked(TreeViewItem parent)
        {
            // Worked: children [true, false] give the parent null (indeterminate); [false, null]
            // give false, since an indeterminate child counts as not selected; [true, true] give
            // true. The loop stops once both kinds are seen, and the result is then carried up to
            // the root.
            if (parent != null)
            {
                bool isOneSelected = false;
                bool isOneFalse = false;
                foreach (TreeViewItem tvi in parent.Items)
                {
                    if (isOneSelected && isOneFalse) { break; }
                    if (((CheckBox)tvi.Header).IsChecked == true) { isOneSelected = true; } else { isOneFalse = true; }
                }
                if (isOneFalse && isOneSelected) { ((CheckBox)parent.Header).IsChecked = null; }
                else if (!isOneSelected) { ((CheckBox)parent.Header).IsChecked = false; }
                else { ((CheckBox)parent.Header).IsChecked = true; }
                SetParentChecked(parent.GetParentTreeViewItem());
            }
        }

        /// <summary>
        /// Copies the current node's state (true, false or null) to every descendant that has a
        /// checkbox header; placeholders with string headers are skipped, so unexpanded branches
        /// are not touched.
        /// </summary>
        private void SetChildrenChecked(TreeViewItem current)
        {
            foreach (TreeViewItem tvi in current.Items)
            {
                if (tvi.Header is CheckBox)
                {
                    ((CheckBox)tvi.Header).IsChecked = ((CheckBox)current.Header).IsChecked;
                    SetChildrenChecked(tvi);
                }
            }
        }

        #region 加载功能模块树
        private void SubSystemItem_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem parent = (TreeViewItem)sender;
            // Only the first expansion, while the single child is the placeholder, starts a load;
            // later expansions find real children and do nothing.
            if (parent.Items.Count == 1 && ((TreeViewItem)parent.Items[0]).Tag == null)
            {
                _currentItem = parent;
                LoadOperation<Sys_ModuleGroup> lo = _context.Load(_context.GetSys_ModuleGroupBySubsysIDQuery(((Sys_SubSystem)parent.Tag).ID));
                // The lambda sets _currentItem back to the node this load was started for, because
                // another expansion may have changed the field while the load was pending.
                lo.Completed += (s, a) => { _currentItem = parent; LoadModuleGroup_Completed(s, a); };
            }
        }
        
        private void LoadModuleGroup_Completed(object sender, EventArgs e)
        {
            //删除虚拟子节点
            if (_currentItem.Items.Count > 0 && ((TreeViewItem)_currentItem.Items[0]).Tag == null) { _currentItem.Items.RemoveAt(0); }
            LoadOperation<Sys_ModuleGroup> lo = (LoadOperation<Sys_ModuleGroup>)sender;
            foreach (Sys_ModuleGroup mg in lo.Entities)
            {
                //将报表/系统管理不再放在权限里
                if (mg.ID != 13 && mg.ID != 15)
                {
                    TreeViewItem tvi = new TreeViewItem();
                    // A group starts checked when its parent node is checked or when the role
                    // holds a record for it.
                    tvi.Header = CreateCheckBox(MainPage.GetShowName("Sys_ModuleGroup_" + mg.ID, mg.Name), IsModuleGroupSelected(_currentItem, mg));
                    tvi.Tag = mg;
                    _currentItem.Items.Add(tvi);
                    tvi.Expanded += new RoutedEventHandler(ModuleGroupItem_Expanded);
                    //虚拟子节点在展开时删除，同时加载真正子节点
                    TreeViewItem virtualItem = new TreeViewItem();
                    virtualItem.Header = EVTARIA.BPMN.Resource.MainResource.RoleEdit_xaml_2;
                    tvi.Items.Add(virtualItem);
                }
            }
        }

        private void ModuleGroupItem_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem parent = (TreeViewItem)sender;
            if (parent.Items.Count == 1 && ((TreeViewItem)parent.Items[0]).Tag == null)
            {
                _currentItem = parent;
                // Child groups and modules load in parallel. Worked: if groups finish first, the
                // placeholder is removed and the groups are appended; when modules finish, the
                // first item now has a Tag, so nothing is removed and the modules are appended
                // after the groups.
                LoadOperation<Sys_ModuleGroup> lo = _context.Load(_context.GetSys_ModuleGroupByParentIDQuery(((Sys_ModuleGroup)parent.Tag).ID));
                lo.Completed += (s, a) => { _currentItem = parent; LoadModuleGroup_Completed(s, a); };
                LoadOperation<Sys_Module> lo2 = _context.Load(_context.GetSys_ModuleByGroupIDQuery(((Sys_ModuleGroup)parent.Tag).ID));
                lo2.Completed += (s, a) => { _currentItem = parent; LoadModule_Completed(s, a); };
            }
        }

        private void LoadModule_Completed(object sender, EventArgs e)
        {
            //删除虚拟子节点
            if (_currentItem.Items.Count > 0 && ((TreeViewItem)_currentItem.Items[0]).Tag == null) { _currentItem.Items.RemoveAt(0); }
            LoadOperation<Sys_Module> lo = (LoadOperation<Sys_Module>)sender;
            foreach (Sys_Module m in lo.Entities)
            {
                TreeViewItem tvi = new TreeViewItem();
                tvi.Header = CreateCheckBox(MainPage.GetShowName("Sys_Module_" + m.ID, m.Name), IsModuleSelected(_currentItem, m));
                tvi.Tag = m;
                _currentItem.Items.Add(tvi);
                tvi.Expanded += new RoutedEventHandler(ModuleItem_Expanded);
                //虚拟子节点在展开时删除，同时加载真正子节点
                TreeViewItem virtualItem = new TreeViewItem();
                virtualItem.Header = EVTARIA.BPMN.Resource.MainResource.RoleEdit_xaml_3;
                tvi.Items.Add(virtualItem);
            }
        }

        private bool IsModuleGroupSelected(TreeViewItem parent, Sys_ModuleGroup ss)
        {
            if (_isNew || _role.Sys_RoleFunc == null) { return false; }
            if (parent != null)
            {
                // 父系对应已被选择
                if (((CheckBox)parent.Header).IsChecked == true) { return true; }
            }
            // A record matches a group only through ModuleGroupID; nested groups are matched the
            // same way at their own level.
            foreach (Sys_RoleFunc rf in _role.Sys_RoleFunc)
            {
                if (rf.ModuleGroupID == ss.ID) { _loadedFuncs.Add(rf); return true; }
            }
            return false;
        }

        private bool IsModuleSelected(TreeViewItem parent, Sys_Module ss)
        {
            if (_isNew || _role.Sys_RoleFunc == null) { return false; }
            if (parent != null)
            {
                // 父系节点已被选择
                if (((CheckBox)parent.Header).IsChecked == true) { return true; }
            }
            foreach (Sys_RoleFunc rf in _role.Sys_RoleFunc)
            {
                if (rf.ModuleID == ss.ID) { _loadedFuncs.Add(rf); return true; }
            }
            return false;
        }

        private void ModuleItem_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem parent = (TreeViewItem)sender;
            if (parent.Items.Count == 1 && ((TreeViewItem)parent.Items[0]).Tag == null)
            {
                _currentItem = parent;
                LoadOperation<Sys_ModuleFunc> lo = _context.Load(_context.GetSys_ModuleFuncByModuleIDQuery(((Sys_Module)parent.Tag).ID));
                lo.Completed += (s, a) => { _currentItem = parent; LoadFunc_Completed(s, a); };
            }
        }

        private void LoadFunc_Completed(object sender, EventArgs e)
        {
            //删除虚拟子节点
            _currentItem.Items.Clear();
            LoadOperation<Sys_ModuleFunc> lo = (LoadOperation<Sys_ModuleFunc>)sender;
            foreach (Sys_ModuleFunc mf in lo.Entities)
            {
                TreeViewItem tvi = new TreeViewItem();
                // Functions are leaves: they get no Expanded handler and no placeholder.
                tvi.Header = CreateCheckBox(mf.Name, IsFuncSelected(_currentItem, mf));
                tvi.Tag = mf;
                tvi.SetValue(ToolTipService.ToolTipProperty, mf.Description);
                _currentItem.Items.Add(tvi);
            }
        }

        private bool IsFuncSelected(TreeViewItem parent, Sys_ModuleFunc ss)
        {
            if (_isNew || _role.Sys_RoleFunc == null) { return false; }
            if (parent != null)
            {
                // 父系节点被选中
                if (((CheckBox)parent.Header).IsChecked == true) { return true; }
            }
            foreach (Sys_RoleFunc rf in _role.Sys_RoleFunc)
            {
                if (rf.FuncID == ss.ID) { _loadedFuncs.Add(rf); return true; }
            }
            return false;
        }
        #endregion

        private bool CheckValid()
        {
            // A name made only of whitespace is rejected too.
            if (tbName.Text.Trim() == string.Empty)
            {
                lblMessage.Text = EVTARIA.BPMN.Resource.MainResource.UserEdit_xaml_3;
                tbName.Focus();
                return false;
            }
            return true;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (CheckValid())
            {
                // Disabled so that a second click can't submit again while this submit is pending.
                OKButton.IsEnabled = false;
                // Adds the role only when the context does not track it yet, which is the case for
                // a new role.
                if (!_context.Sys_Roles.Contains(_role)) { _context.Sys_Roles.Add(_role); }
                // Writes pending edits in the visible list's grids into the dictionaries before
                // the field control string is built from them.
                SaveCurrentListFieldControl();
                string fcs = SaveFieldControl();
                // Snapshots taken before SaveFuncs and SaveOrgs drain the tracking lists;
                // RestoreChildren uses them to rebuild the lists if the submit fails.
                List<Sys_RoleOrg> orgs = new List<Sys_RoleOrg>(_loadedOrgs);
                List<Sys_RoleFunc> funcs = new List<Sys_RoleFunc>(_loadedFuncs);
                // Must run before DeleteChild: these calls take every still-checked record out of
                // the tracking lists, so that only the unchecked ones are deleted.
                SaveFuncs();
                SaveOrgs(orgTree.Items);
                DeleteChild();
                List<Sys_RoleOrg> deletedOrgs = new List<Sys_RoleOrg>(_loadedOrgs);
                List<Sys_RoleFunc> deletedFuncs = new List<Sys_RoleFunc>(_loadedFuncs);
                _context.SubmitChanges(so =>
                {
                    if (so.HasError)
                    {
                        so.MarkErrorAsHandled();
                        // Puts the child records and tracking lists back so that the user can
                        // correct the input and press OK again.
                        RestoreChildren(orgs, funcs, deletedOrgs, deletedFuncs);
                        CommonHelper.ShowMsg(so.Error.Message);
                        OKButton.IsEnabled = true;
                    }
                    else
                    {
                        // Field settings are saved in a separate call, made only after the submit
                        // has stored the role.
                        if (fcs != null) { _context.DoSaveFieldControl(_role.ID, _isNew, fcs); }
                        _roleForm.LoadRole();
                        this.DialogResult = true;
                        // Re-enables the application's root visual on close; CancelButton_Click
                        // does the same.
                        Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
                    }
                }, null);
            }
        }

        /// <summary>
        /// Joins the values of FieldControls, each followed by "*". Worked: values "a" and "b" give
        /// "a*b*". Returns null when no list has been opened, and then OKButton_Click skips
        /// DoSaveFieldControl.
        /// </summary>
        private string SaveFieldControl()
        {
            if (_role.FieldControls != null && _role.FieldControls.Count > 0)
            {
                string fcs = string.Empty;
                foreach (KeyValuePair<int, string> kvp in _role.FieldControls) { fcs += kvp.Value + "*"; }
                return fcs;
            }
            return null;
        }

        private void DeleteChild()
        {
            // At this point the lists hold only records whose nodes are no longer checked.
            foreach (Sys_RoleOrg ro in _loadedOrgs) { _context.Sys_RoleOrgs.Remove(ro); }
            foreach (Sys_RoleFunc rf in _loadedFuncs) { _context.Sys_RoleFuncs.Remove(rf); }
        }

        /// <summary>
        /// Worked: loaded orgs A and B; at save B is unchecked and C is checked, so A is drained, C
        /// is added as New and deletedOrgs is [B]. On failure C leaves the context, B is added
        /// back, and _loadedOrgs becomes [B] plus [A, B] except [B], which is [B, A].
        /// </summary>
        private void RestoreChildren(List<Sys_RoleOrg> orgs, List<Sys_RoleFunc> funcs, List<Sys_RoleOrg> deletedOrgs, List<Sys_RoleFunc> deletedFuncs)
        {
            foreach (Sys_RoleOrg ro in _context.Sys_RoleOrgs.Where(o => o.EntityState == EntityState.New && o.Sys_Role == _role).ToList()) { _context.Sys_RoleOrgs.Remove(ro); }
            foreach (Sys_RoleFunc rf in _context.Sys_RoleFuncs.Where(f => f.EntityState == EntityState.New && f.Sys_Role == _role).ToList()) { _context.Sys_RoleFuncs.Remove(rf); }
            foreach (Sys_RoleOrg ro in deletedOrgs) { _context.Sys_RoleOrgs.Add(ro); }
            foreach (Sys_RoleFunc rf in deletedFuncs) { _context.Sys_RoleFuncs.Add(rf); }
            _loadedOrgs.AddRange(orgs.Except(_loadedOrgs).ToList());
            _loadedFuncs.AddRange(funcs.Except(_loadedFuncs).ToList());
        }

        #region 保存功能权限
        /// <summary>
        /// A checked node yields one record that covers it, and its descendants are not visited;
        /// unchecked or indeterminate nodes are searched further down. Worked: a checked subsystem
        /// gives a single SubSys record, whatever its groups show.
        /// </summary>
        private void SaveFuncs()
        {
            foreach (TreeViewItem tvi in funcTree.Items)
            {
                if (((CheckBox)tvi.Header).IsChecked == true)
                {
                    Sys_SubSystem ss = (Sys_SubSystem)tvi.Tag;
                    var rfs = _loadedFuncs.Where(s => s.SubSysID == ss.ID);
                    // Either a new record is added, or the matching loaded record is taken out of
                    // _loadedFuncs so that DeleteChild keeps it.
                    if (rfs.Count() == 0)
                    {
                        _context.Sys_RoleFuncs.Add(new Sys_RoleFunc { Sys_SubSystem = ss, Sys_Role = _role });
                    }
                    else
                    {
                        _loadedFuncs.Remove(rfs.First());
                    }
                }
                else
                {
                    foreach (TreeViewItem tviGroup in tvi.Items)
                    {
                        // Skips the placeholder of a subsystem that was never expanded.
                        if (!(tviGroup.Header is string))
                        {
                            if (((CheckBox)tviGroup.Header).IsChecked == true)
                            {
                                Sys_ModuleGroup mg = (Sys_ModuleGroup)tviGroup.Tag;
                                var rfs = _loadedFuncs.Where(f => f.ModuleGroupID == mg.ID);
                                if (rfs.Count() == 0)
                                {
                                    _context.Sys_RoleFuncs.Add(new Sys_RoleFunc { Sys_ModuleGroup = mg, Sys_Role = _role });
                                }
                                else
                                {
                                    _loadedFuncs.Remove(rfs.First());
                                }
                            }
                            else
                            {
                                SaveFuncs(tviGroup);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nested groups are handled by recursion; for modules the method looks one level further
        /// down at their functions, which are leaves.
        /// </summary>
        private void SaveFuncs(TreeViewItem moduleGroupItem)
        {
            foreach (TreeViewItem tvi in moduleGroupItem.Items)
            {
                if (!(tvi.Header is string))
                {
                    if (tvi.Tag is Sys_ModuleGroup)
                    {
                        //还有子集
                        if (((CheckBox)tvi.Header).IsChecked == true)
                        {
                            Sys_ModuleGroup mg = (Sys_ModuleGroup)tvi.Tag;
                            var rfs = _loadedFuncs.Where(f => f.ModuleGroupID == mg.ID);
                            if (rfs.Count() == 0)
                            {
                                _context.Sys_RoleFuncs.Add(new Sys_RoleFunc { Sys_ModuleGroup = mg, Sys_Role = _role });
                            }
                            else
                            {
                                _loadedFuncs.Remove(rfs.First());
                            }
                        }
                        else
                        {
                            SaveFuncs(tvi);
                        }
                    }
                    else
                    {
                        if (((CheckBox)tvi.Header).IsChecked == true)
                        {
                            Sys_Module m = (Sys_Module)tvi.Tag;
                            var rfs = _loadedFuncs.Where(f => f.ModuleID == m.ID);
                            if (rfs.Count() == 0)
                            {
                                _context.Sys_RoleFuncs.Add(new Sys_RoleFunc { Sys_Module = m, Sys_Role = _role });
                            }
                            else
                            {
                                _loadedFuncs.Remove(rfs.First());
                            }
                        }
                        else
                        {
                            // For an unchecked or indeterminate module, each checked function gets
                            // its own record.
                            foreach (TreeViewItem mv in tvi.Items)
                            {
                                if (!(mv.Header is string))
                                {
                                    if (((CheckBox)mv.Header).IsChecked == true)
                                    {
                                        Sys_ModuleFunc mf = (Sys_ModuleFunc)mv.Tag;
                                        var rfs = _loadedFuncs.Where(f => f.FuncID == mf.ID);
                                        if (rfs.Count() == 0)
                                        {
                                            _context.Sys_RoleFuncs.Add(new Sys_RoleFunc { Sys_ModuleFunc = mf, Sys_Role = _role });
                                        }
                                        else
                                        {
                                            _loadedFuncs.Remove(rfs.First());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 保存机构权限
        /// <summary>
        /// Same keep-or-add rule as SaveFuncs. Organization nodes have no placeholders because the
        /// whole tree is built at load.
        /// </summary>
        private void SaveOrgs(ItemCollection items)
        {
            foreach (TreeViewItem tvi in items)
            {
                if (((CheckBox)tvi.Header).IsChecked == true)
                {
                    int orgId = ((HR_Organization)tvi.Tag).ID;
                    var ros = _loadedOrgs.Where(o => o.OrganizationID == orgId);
                    if (ros.Count() == 0)
                    {
                        _context.Sys_RoleOrgs.Add(new Sys_RoleOrg { OrganizationID = orgId, Sys_Role = _role });
                    }
                    else
                    {
                        _loadedOrgs.Remove(ros.First());
                    }
                }
                else
                {
                    if (tvi.HasItems) { SaveOrgs(tvi.Items); }
                }
            }
        }
        #endregion

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Clearing both dictionaries stops cached field settings from being reused the next
            // time this role is edited.
            _role.FullFieldControls = null;
            _role.FieldControls = null;
            _context.RejectChanges();
            this.DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private void cbList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Number is split on '|' into formId and two flags. Worked: "12|1|0" gives formId 12,
            // an enabled form grid and a visible column 2 because a flag is "1"; "0|0|0" gives
            // formId 0, and the form grid is cleared and disabled.
            if (cbList.SelectedItem != null)
            {
                string[] sepNumber;
                NumberNameEntity ent = (NumberNameEntity)cbList.SelectedItem;
                sepNumber = ent.Number.Split('|');
                int formId = Convert.ToInt32(sepNumber[0]);
                if (_role.FullFieldControls == null) { _role.FullFieldControls = new Dictionary<int, string>(); }
                if (_role.FieldControls == null) { _role.FieldControls = new Dictionary<int, string>(); }
                // Runs before _currentList changes, so edits are stored under the list being left.
                SaveCurrentListFieldControl();
                _currentList = ent;
                if (!_role.FullFieldControls.ContainsKey(ent.ID))
                {
                    // Each list's settings are read once; a new role asks with id 0. The result is
                    // cached in FullFieldControls and bound only if this list is still the current
                    // one when the read returns.
                    _context.ReadFieldControl(_isNew ? 0 : _role.ID, ent.ID, formId, io =>
                    {
                        _role.FullFieldControls.Add(ent.ID, io.Value);
                        if (_currentList == ent) { BindGrid(formId, io.Value); }
                    }, null);
                }
                else
                {
                    BindGrid(formId, _role.FullFieldControls[ent.ID]);
                }
                // Runs at once, before any pending read completes; BindGrid later fills the form
                // grid only when formId > 0.
                if (formId == 0)
                {
                    dgForm.ItemsSource = null;
                    dgForm.IsEnabled = false;
                }
                else
                {
                    dgForm.IsEnabled = true;
                    dgForm.Columns[2].Visibility = (sepNumber[1] == "1" || sepNumber[2] == "1") ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Writes the grids back under the current list's key. Worked: list 5 with form 0 gives
        /// "&lt;list part&gt;\f5|0"; with form 12 it gives "&lt;list part&gt;\f&lt;form
        /// part&gt;\f5|12". A list whose read is still pending has no key yet, so it is skipped.
        /// </summary>
        private void SaveCurrentListFieldControl()
        {
            if (_currentList != null && _role.FullFieldControls.ContainsKey(_currentList.ID))
            {
                int id = Convert.ToInt32(_currentList.Number.Split('|')[0]);
                if (id == 0)
                {
                    _role.FullFieldControls[_currentList.ID] = ColumnVisible.GetFullFieldControl(dgList.ItemsSource as List<ColumnVisible>, true)
                                                                + '\f' + _currentList.ID + "|0";
                    _role.FieldControls[_currentList.ID] = ColumnVisible.GetFieldControl(dgList.ItemsSource as List<ColumnVisible>, true)
                                                                + '\f' + _currentList.ID + "|0";
                }
                else
                {
                    _role.FullFieldControls[_currentList.ID] = ColumnVisible.GetFullFieldControl(dgList.ItemsSource as List<ColumnVisible>, true)
                                                                + '\f'
                                                                + ColumnVisible.GetFullFieldControl(dgForm.ItemsSource as List<ColumnVisible>, false)
                                                                + '\f' + _currentList.ID + "|" + id;
                    _role.FieldControls[_currentList.ID] = ColumnVisible.GetFieldControl(dgList.ItemsSource as List<ColumnVisible>, true)
                                                                + '\f'
                                                                + ColumnVisible.GetFieldControl(dgForm.ItemsSource as List<ColumnVisible>, false)
                                                                + '\f' + _currentList.ID + "|" + id;
                }
            }
        }

        /// <summary>
        /// Splits on '\f': segment 0 feeds the list grid, and segment 1 feeds the form grid only
        /// when formId &gt; 0, matching the layout written by SaveCurrentListFieldControl.
        /// </summary>
        private void BindGrid(int formId, string fc)
        {
            string[] fcs = fc.Split('\f');
            dgList.ItemsSource = ColumnVisible.GetListColumn(fcs[0]);
            if (formId > 0)
            {
                dgForm.ItemsSource = ColumnVisible.GetFormColumn(fcs[1]);
            }
        }
        private void dgList_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Cancels editing in whichever column is displayed first, so that column can't be
            // changed by the user.
            e.Cancel = e.Column.DisplayIndex == 0;
        }

        private void dgForm_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            e.Cancel = e.Column.DisplayIndex == 0;
        }
    }
}
