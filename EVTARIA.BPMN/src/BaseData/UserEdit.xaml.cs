/*
 * Dialog that either edits one user account or creates one account for each employee in a list,
 * depending on which constructor runs. Both modes load role groups into a tree, and the role check
 * boxes for a group appear only when that group is first expanded. OK turns checked boxes into
 * user-role links, sets the password bytes and submits the shared EntityContext. Save_Completed
 * then closes the dialog or, on error, rolls back pending changes. In single mode the number is
 * checked for duplicates when its box loses focus, and an untouched placeholder password means the
 * stored one is kept. Batch mode also loads a user-group tree, from which one group must be
 * picked.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Resource;
using System.Collections.Generic;

namespace EVTARIA.BPMN.BaseData
{
    public partial class UserEdit : ChildWindowEx
    {
        /// <summary>
        /// Shown in both password boxes when an existing user is opened. OKButton_Click compares
        /// the box against it, so a box left untouched means the stored password is not rewritten.
        /// </summary>
        private const string DUMMY_PWD = "35~4d&lj*jl;";
        /// <summary>
        /// Entity bound as DataContext. It is a fresh Sys_User when the single-edit constructor
        /// receives null, and it is never set in batch mode.
        /// </summary>
        private Sys_User _user;
        /// <summary>
        /// List form that is reloaded after a successful single-user save; it is not set in batch
        /// mode.
        /// </summary>
        private SysUser _userForm;
        private EntityContext _context;
        private bool _isNew;
        /// <summary>
        /// Set false by GetUserByNumber_Completed when another user already has the typed number;
        /// it starts true so that an untouched number passes.
        /// </summary>
        private bool _isNumberValid;
        private bool _batchCreateUsers;
        /// <summary>
        /// Employees that each get one new account on OK in batch mode.
        /// </summary>
        private List<HR_Employee> _emps;

        /// <summary>
        /// 单个用户编辑
        /// </summary>
        /// <param name="userForm"></param>
        /// <param name="user"></param>
        /// <param name="context"></param>
        /// <param name="groupId"></param>
        public UserEdit(SysUser userForm, Sys_User user, EntityContext context, int groupId)
        {
            InitializeComponent();
            // handledEventsToo is true, so the right-click reaches the menu handler even when the
            // PasswordBox has already marked it handled.
            this.txtPwd.AddHandler(MouseRightButtonDownEvent, new MouseButtonEventHandler(pbPwd_MouseLeftButtonDown), true);
            this.txtPwdConfirm.AddHandler(MouseRightButtonDownEvent, new MouseButtonEventHandler(pbPwd_MouseLeftButtonDown), true);
            this._user = user;
            this._userForm = userForm;
            this._context = context;
            this._isNumberValid = true;
            // Null means create: the new user takes the given group, is not forbidden and starts
            // its password age now. _isNew also makes IsRoleSelected leave every role unchecked.
            if (this._user == null)
            {
                this._user = new Sys_User() { GroupID = groupId, Forbidden = false, PwdChangeDate = DateTime.Now };
                this._isNew = true;
            }
            else
            {
                // Both boxes get the same placeholder, so CheckPassword passes when neither box is
                // edited.
                this.txtPwd.Password = DUMMY_PWD;
                this.txtPwdConfirm.Password = DUMMY_PWD;
            }
            this.DataContext = this._user;
            // The role tree loads asynchronously, so its nodes arrive after the constructor
            // returns.
            LoadSignPic();
            this.LoadRoleTree();
        }

        /// <summary>
        /// 加载个性签名
        /// </summary>
        private void LoadSignPic()
        {

            // Null or empty picture bytes leave the thumbnail as the XAML sets it.
            if (_user.SignPic != null && _user.SignPic.Length > 0)
            {
                System.IO.Stream s = new System.IO.MemoryStream(_user.SignPic);
                System.Windows.Media.Imaging.BitmapImage bimg = new System.Windows.Media.Imaging.BitmapImage();
                bimg.SetSource(s);
                this.thumb.Source = bimg;
            }
        }

        /// <summary>
        /// 批量创建用户
        /// </summary>
        /// <param name="context"></param>
        /// <param name="emps"></param>
        public UserEdit(EntityContext context, List<HR_Employee> emps)
        {
            this.InitializeComponent();
            this._emps = emps;
            this._context = context;
            // Batch mode shows the user-group picker instead of the single-user fields and opens
            // the second tab, because OK needs a group chosen there.
            this.tbContent.Visibility = System.Windows.Visibility.Collapsed;
            this.tbUserGroup.Visibility = System.Windows.Visibility.Visible;
            this.tabUser.SelectedIndex = 1;
            this.LoadRoleTree();
            this._batchCreateUsers = true;
            LoadTree();
        }

        /// <summary>
        /// 加载组织树
        /// </summary>
        private void LoadTree()
        {
            // Asynchronous; the Completed overload below builds the tree once all groups have
            // arrived.
            LoadOperation<Sys_UserGroup> lo = _context.Load(_context.GetSys_UserGroupQuery());
            lo.Completed += new EventHandler(LoadTree);
        }
        private void LoadTree(object sender, EventArgs e)
        {
            LoadOperation<Sys_UserGroup> lo = (LoadOperation<Sys_UserGroup>)sender;
            LoadTree(this.userTree.Items, lo.Entities, null);
            this.userTree.ExpandAll();
        }

        /// <summary>
        /// Builds the hierarchy depth-first: groups whose ParentID equals parentId become children
        /// of items, ordered by ID, and each one recurses with its own ID. The first call passes
        /// null, so top-level groups are those with no parent.
        /// </summary>
        private void LoadTree(ItemCollection items, IEnumerable<Sys_UserGroup> groups, int? parentId)
        {
            foreach (Sys_UserGroup g in groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID))
            {
                TreeViewItem tvi = new TreeViewItem();
                tvi.Header = g.Name;
                tvi.Tag = g;
                items.Add(tvi);
                LoadTree(tvi.Items, groups, g.ID);
            }
        }

        private void LoadRoleTree()
        {
            LoadOperation<Sys_RoleGroup> lo = _context.Load(_context.GetSys_RoleGroupQuery());
            lo.Completed += new EventHandler(LoadRoleTree);
        }
        private void LoadRoleTree(object sender, EventArgs e)
        {
            LoadOperation<Sys_RoleGroup> lo = (LoadOperation<Sys_RoleGroup>)sender;
            // A null parent puts top-level groups straight into roleTree without a placeholder;
            // only the first root is then expanded.
            LoadRoleTree(null, lo.Entities, null);
            if (this.roleTree.Items.Count > 0)
            {
                ((TreeViewItem)this.roleTree.Items[0]).IsExpanded = true;
            }
        }

        /// <summary>
        /// For a non-null parent, a placeholder child without a Tag is added first and the parent's
        /// Expanded handler is hooked; parent_Expanded later swaps the placeholder for the group's
        /// roles. Child groups are added after the placeholder. For example, group 1 with subgroup
        /// 2 first holds [placeholder, 2] and later [2, role boxes].
        /// </summary>
        private void LoadRoleTree(TreeViewItem parent, IEnumerable<Sys_RoleGroup> groups, int? parentId)
        {
            TreeViewItem item;
            if (parent != null)
            {
                item = new TreeViewItem();
                item.Header = MainResource.UserSelectDlg_xaml_1;
                parent.Expanded += new RoutedEventHandler(parent_Expanded);
                parent.Items.Add(item);
            }

            foreach (Sys_RoleGroup g in groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID))
            {
                item = new TreeViewItem();
                item.Header = g.Name;
                item.Tag = g;
                if (parent == null)
                {
                    this.roleTree.Items.Add(item);
                }
                else
                {
                    parent.Items.Add(item);
                }
                LoadRoleTree(item, groups, g.ID);
            }

        }
        /// <summary>
        /// 角色树节点展开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parent_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem item = (TreeViewItem)sender;
            // A first child without a Tag marks roles not yet loaded. After the load it is gone
            // and the first child carries a Tag, so each group's roles are fetched once.
            if (item.HasItems && ((TreeViewItem)item.Items[0]).Tag == null)
            {
                _context.Load(_context.GetSys_RoleByGroupIDQuery(((Sys_RoleGroup)item.Tag).ID, false), (LoadOperation<Sys_Role> lo) =>
                {
                    // Index 0 is the placeholder from LoadRoleTree; role boxes are appended after
                    // any subgroups.
                    item.Items.RemoveAt(0);
                    TreeViewItem iem;
                    foreach (Sys_Role role in lo.Entities)
                    {
                        iem = new TreeViewItem();
                        iem.Header = this.CreateCheckBox(role.Name, this.IsRoleSelected(role));
                        iem.Tag = role;
                        item.Items.Add(iem);
                    }
                }, item);
            }
        }
        /// <summary>
        /// 角色是否被选择
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        private bool IsRoleSelected(Sys_Role role)
        {
            // Returns true when the user already links to the role, and removes that link from the
            // context. SaveRole then adds one link per checked box, so a role still checked ends
            // with one link and an unchecked one with none. New users and batch mode start with
            // every box unchecked.
            if (this._batchCreateUsers || this._isNew || this._user.Sys_UserRole == null)
            {
                return false;
            }
            foreach (Sys_UserRole ur in _user.Sys_UserRole)
            {
                if (ur.RoleID == role.ID)
                {
                    this._context.Sys_UserRoles.Remove(ur);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 创建角色CheckBox
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isChecked"></param>
        /// <returns></returns>
        private CheckBox CreateCheckBox(string name, bool isChecked)
        {
            CheckBox chk = new CheckBox() { Content = name };
            chk.IsChecked = isChecked;
            return chk;
        }

        /// <summary>
        /// 检查是否选中用户组
        /// </summary>
        /// <returns></returns>
        private bool CheckGroup()
        {
            // The selected item is a TreeViewItem whose Tag is a Sys_UserGroup, which
            // OKButton_Click casts to read the group ID.
            if (this.userTree.SelectedItem == null)
            {
                this.lblMessage.Text = MainResource.UserEdit_xaml_1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 确定按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            if (this._batchCreateUsers)
            {
                if (this.CheckPassword() && this.CheckGroup())
                {
                    // Every account in the batch gets this group, the same typed password bytes
                    // and the same expiry days.
                    int groupID = ((Sys_UserGroup)((TreeViewItem)this.userTree.SelectedItem).Tag).ID;
                    foreach (HR_Employee emp in _emps)
                    {
                        // Number comes from the employee's EngName and the expiry from
                        // tbExpireDays.
                        Sys_User user = new Sys_User() { GroupID = groupID, Forbidden = false, Password = ConvertPwd(), Number = emp.EngName, Name = emp.Name, EmpID = emp.ID, PwdExpireDays = (int)this.tbExpireDays.Value, PwdChangeDate = DateTime.Now };
                        // Linking the employee and adding the user to Sys_Users puts both into the
                        // single submit below.
                        emp.Sys_User = user;
                        _context.Sys_Users.Add(user);
                        SaveRole(this.roleTree.Items, user);
                    }
                }
                else
                {
                    return;
                }
            }
            else if (this._isNumberValid && this.CheckValid())
            {
                // Reached only when the number check and CheckValid pass. A new user is added to
                // the set here, while an existing one is already tracked by the context.
                if (this._isNew)
                {
                    this._context.Sys_Users.Add(this._user);
                }
                // A changed box means a new password. For an existing user, a "\x0c" character is
                // appended to Description only once, because the EndsWith check prevents adding it
                // twice.
                if (this.txtPwd.Password != DUMMY_PWD)
                {
                    _user.Password = ConvertPwd();
                    if (!_isNew && (_user.Description == null || !_user.Description.EndsWith("\x0c")))
                    {
                        _user.Description += "\x0c";
                    }
                }
                SaveRole(this.roleTree.Items, this._user);
            }
            else
            {
                return;
            }
            // Disabled until Save_Completed, so a second click cannot submit again while the first
            // is pending; it is re-enabled only on error.
            this.OKButton.IsEnabled = false;
            SubmitOperation so = this._context.SubmitChanges();
            so.Completed += new EventHandler(Save_Completed);
        }

        /// <summary>
        /// Password bytes are the UTF-16 little-endian encoding of a fixed prefix followed by the
        /// typed text. For example, a 4-character password adds 8 bytes after the prefix's bytes.
        /// No hashing happens here.
        /// </summary>
        private byte[] ConvertPwd()
        {
            UnicodeEncoding ue = new UnicodeEncoding();
            return ue.GetBytes("PASSWORD_SALT_PLACEHOLDER" + txtPwd.Password);
        }

        /// <summary>
        /// Walks the role tree: a CheckBox header marks a role item, and any other item is a group
        /// or placeholder whose children are searched in turn. Each checked role adds a new
        /// Sys_UserRole for the user. Only roles in groups that were expanded exist as boxes.
        /// </summary>
        private void SaveRole(ItemCollection items, Sys_User user)
        {
            foreach (TreeViewItem item in items)
            {
                if (item.Header is CheckBox)
                {
                    if (((CheckBox)item.Header).IsChecked == true)
                    {
                        this._context.Sys_UserRoles.Add(new Sys_UserRole()
                        {
                            Sys_Role = (Sys_Role)item.Tag,
                            Sys_User = user
                        });
                    }
                }
                else
                {
                    SaveRole(item.Items, user);
                }
            }
        }

        /// <summary>
        /// 保存结束事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Completed(object sender, EventArgs e)
        {
            SubmitOperation so = (SubmitOperation)sender;
            // Batch mode discards all pending changes, including the new users. Single mode
            // removes only the new role links, so a retry through SaveRole does not add
            // duplicates, while the user's field edits stay pending.
            if (so.HasError)
            {
                so.MarkErrorAsHandled();
                if (this._batchCreateUsers)
                {
                    this._context.RejectChanges();
                }
                else
                {
                    foreach (Sys_UserRole ur in this._context.Sys_UserRoles.Where(ur => ur.EntityState == EntityState.New).ToList())
                    {
                        this._context.Sys_UserRoles.Remove(ur);
                    }
                }
                CommonHelper.ShowMsg(so.Error.Message);
                this.OKButton.IsEnabled = true;
            }
            else
            {
                // Only single mode has a list form to refresh.
                if (!this._batchCreateUsers)
                    _userForm.LoadUser();
                this.DialogResult = true;
                // Re-enables the application's root visual, as CancelButton_Click also does when
                // closing.
                Application.Current.RootVisual.SetValue(IsEnabledProperty, true);
            }
            
        }

        /// <summary>
        /// 保存时的验证
        /// </summary>
        /// <returns></returns>
        private bool CheckValid()
        {
            // Number and name must be non-blank after trimming; the first failing field gets the
            // message and the focus.
            if (this.txtNumber.Text.Trim() == string.Empty)
            {
                this.lblMessage.Text = MainResource.UserEdit_xaml_2;
                txtNumber.Focus();
                return false;
            }
            if (this.txtName.Text.Trim() == string.Empty)
            {
                this.lblMessage.Text = MainResource.UserEdit_xaml_3;
                txtName.Focus();
                return false;
            }
            return this.CheckPassword();
        }

        /// <summary>
        /// 验证密码
        /// </summary>
        private bool CheckPassword()
        {
            //验证密码
            if (this.txtPwd.Password != this.txtPwdConfirm.Password)
            {
                this.lblMessage.Text = MainResource.UserEdit_xaml_4;
                this.txtPwdConfirm.Password = string.Empty;
                this.txtPwdConfirm.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Undoes every pending change in the shared context, including role links removed by
            // IsRoleSelected and any new user that was added.
            this._context.RejectChanges();
            this.DialogResult = false;
            Application.Current.RootVisual.SetValue(IsEnabledProperty, true);
        }

        /// <summary>
        /// 编号失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNumber_LostFocus(object sender, RoutedEventArgs e)
        {
            // Blank numbers are not looked up, because CheckValid rejects them on OK.
            if (this.txtNumber.Text.Trim() != string.Empty)
            {
                LoadOperation<Sys_User> lo = this._context.Load(this._context.GetSys_UserByNumberQuery(this.txtNumber.Text.Trim()));
                lo.Completed += new EventHandler(GetUserByNumber_Completed);
            }
        }

        /// <summary>
        /// 检查编号是否重复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetUserByNumber_Completed(object sender, EventArgs e)
        {
            LoadOperation<Sys_User> lo = (LoadOperation<Sys_User>)sender;
            // Valid when no user has the number or the only match is the user being edited. For
            // example, editing user 7 with its own number returns one entity with ID 7; two
            // matches, or one match with a different ID, count as a duplicate.
            if (lo.Entities == null || lo.Entities.Count() == 0 || lo.Entities.Count() == 1 && lo.Entities.First().ID == this._user.ID)
            {
                this._isNumberValid = true;
                this.lblMessage.Text = "";
            }
            else
            {
                this._isNumberValid = false;
                this.lblMessage.Text = MainResource.UserEdit_xaml_5;
            }
        }

        /// <summary>
        /// 鼠标右击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbPwd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Focuses the box before showing the context menu, and marks the event handled so that
            // ancestors' ordinary handlers do not also act on it.
            PasswordBox pb = (PasswordBox)sender;
            pb.Focus();
            TextMenuHelper.ShowMenu(pb, e);
            e.Handled = true;
        }

        private void txtPwd_LostFocus(object sender, RoutedEventArgs e)
        {
            // Hides the menu opened by the right-click handler once focus leaves the box.
            TextMenuHelper.HideMenu((PasswordBox)sender);
        }

        private void btnIcon_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Media.Imaging.BitmapImage bitmap;
            byte[] data = CommonHelper.OpenImg(out bitmap);
            if (data != null)
            {
                // Size is counted in whole kilobytes by integer division. Up to 103,423 bytes
                // gives 100 and passes, while 103,424 bytes gives 101 and is rejected.
                int size = data.Length / 1024;
                if (size > 100)
                {
                    CommonHelper.ShowMsg("个性签名不能大于100K");
                }
                else
                {
                    // The bytes are stored only when a bitmap came back, so the thumbnail and
                    // SignPic stay in step.
                    if (bitmap != null)
                    {
                        this.thumb.Source = bitmap;
                        this._user.SignPic = data;
                    }
                }
            }
        }
    }
}
