/*
 * Shows system setting groups as a tree and the settings of the selected group in an editable
 * grid, saving edits through the EntityContext passed in by the caller. The tree is built after an
 * asynchronous load of all profile groups, with each group nested under the group its ParentID
 * names. Selecting a node fills the grid from cached profiles or loads them from the server, and
 * decides whether the test button and the address box can be used. The control registers itself
 * with the hosting page as "SysProfile", so page script can call GetValueByID, and saving some
 * groups asks the page's CheckSysProfile function first.
 */
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace EVTARIA.BPMN.BaseData
{
    public partial class SysProfile : System.Windows.Controls.UserControl
    {
        EntityContext _context;

        public SysProfile(EntityContext context)
        {
            InitializeComponent();
            // This runs before the context is assigned, because it only needs btnSave, which is
            // handed to RightHelper.DoFuncValid with this type's full name.
            ApplyFuncPermission();
            _context = context;
            LoadTree();
            HtmlPage.RegisterScriptableObject("SysProfile", this);
        }

        private void ApplyFuncPermission()
        {
            List<UIElement> uiElements = new List<UIElement> { btnSave };
            Helper.RightHelper.DoFuncValid(typeof(BPMN.BaseData.SysProfile).FullName, uiElements);
        }

        private void LoadTree()
        {
            LoadOperation<Sys_ProfileGroup> lo1 = this._context.Load(this._context.GetSys_ProfileGroupQuery());
            // The tree can only be built once the load completes, so building is left to the
            // Completed handler.
            lo1.Completed += new EventHandler(LoadTree);
        }

        void LoadTree(object sender, EventArgs e)
        {
            LoadOperation<Sys_ProfileGroup> lo = (LoadOperation<Sys_ProfileGroup>)sender;
            // Passing null as parentId selects the root groups, whose ParentID is null.
            LoadTree(this.tree.Items, lo.Entities, null);
            this.tree.ExpandAll();
        }

        void LoadTree(ItemCollection items, IEnumerable<Sys_ProfileGroup> groups, int? parentId)
        {
            // Each level scans the whole group list again. Example: group 1 with no parent and
            // groups 3 and 4 with parent 1 give one root node 1 with children 3 and 4, with
            // siblings ordered by ID.
            IEnumerable<Sys_ProfileGroup> nodes = groups.Where(g => g.ParentID == parentId).OrderBy(g => g.ID);
            foreach (Sys_ProfileGroup item in nodes)
            {
                TreeViewItem tvItem = new TreeViewItem();
                tvItem.Header = item.Name;
                // The group entity is kept in Tag so the selection, save and test handlers can get
                // its ID back from the tree item.
                tvItem.Tag = item;
                items.Add(tvItem);
                LoadTree(tvItem.Items, groups, item.ID);
            }
        }

        private void RefreshList()
        {
            TreeViewItem tvItem = (TreeViewItem)tree.SelectedItem;
            if (tvItem != null)
            {
                Sys_ProfileGroup group = (Sys_ProfileGroup)tvItem.Tag;
                // Only groups 2, 5 and 7 have a test in btnTest_Click, and only groups 2 and 5
                // read the text typed into tbEmail.
                btnTest.IsEnabled = group.ID == 2 || group.ID == 5 || group.ID == 7;
                tbEmail.IsEnabled = group.ID == 2 || group.ID == 5;

                // The context cache is checked first, and a group is fetched from the server only
                // when none of its profiles are loaded yet, so later visits reuse the cached and
                // possibly edited entities.
                IEnumerable<Sys_Profile> profiles = _context.Sys_Profiles.Where(p => p.GroupID == group.ID);
                if (profiles.Count() > 0)
                {
                    this.dataGrid.ItemsSource = profiles;
                }
                else
                {
                    LoadOperation<Sys_Profile> lo = this._context.Load(this._context.GetSys_ProfileByGroupIDQuery(group.ID));
                    lo.Completed += new EventHandler(LoadProflie_Completed);
                }
            }
        }

        void LoadProflie_Completed(object sender, EventArgs e)
        {
            LoadOperation<Sys_Profile> lo = (LoadOperation<Sys_Profile>)sender;
            this.dataGrid.ItemsSource = lo.Entities;
        }

        private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            RefreshList();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            TreeViewItem tvItem = (TreeViewItem)tree.SelectedItem;
            if (tvItem != null)
            {
                Sys_ProfileGroup group = (Sys_ProfileGroup)tvItem.Tag;
                // Commits the cell being edited so its value reaches the entity before HasChanges
                // is checked.
                this.dataGrid.CommitEdit();
                if (this._context.HasChanges)
                {
                    // Groups with ID 200000 or above are saved only when the page's
                    // CheckSysProfile script function returns true for the group ID; otherwise
                    // every pending change in the context is discarded.
                    if (group.ID < 200000)
                        this.Save();
                    else if ((bool)HtmlPage.Window.Invoke("CheckSysProfile", group.ID))
                        this.Save();
                    else
                        this._context.RejectChanges();
                }
            }
        }

        private void Save()
        {
            this._context.SubmitChanges(so => 
            {
                if (so.HasError)
                {
                    CommonHelper.ShowMsg(so.Error.Message);
                    // Marking the error as handled keeps the failed submit from being raised as an
                    // unhandled exception, and the pending changes are then rolled back.
                    so.MarkErrorAsHandled();
                    this._context.RejectChanges();
                }
                else
                {
                    CommonHelper.ShowMsg(MainResource.FlowDesign_xaml_3);
                }
            }, null);
        }

        #region Js函数

        [ScriptableMember]
        public string GetValueByID(int id, bool isGetOriginal)
        {
            // Only profiles already loaded into the context are searched, so an ID from a group
            // that was never opened returns null.
            Sys_Profile profile = this._context.Sys_Profiles.FirstOrDefault(p => p.ID == id);
            if (profile != null)
            {
                // GetOriginal gives the value as it was before unsaved edits. When it returns
                // null, the current value is returned even if isGetOriginal is true.
                Sys_Profile origProfile = (Sys_Profile)profile.GetOriginal();
                if (isGetOriginal && origProfile != null)
                {
                    return origProfile.Value;
                }
                else
                {
                    return profile.Value;
                }
            }
            return null;
        }
        #endregion

        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            Sys_Profile profile = (Sys_Profile)this.dataGrid.SelectedItem;
            // Only the column at display index 1 can be edited, and only for profiles not marked
            // IsReadOnly; the grid's selected item is taken as the row being edited.
            e.Cancel = e.Column.DisplayIndex != 1 || profile.IsReadOnly;
        }

        private void dataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            TreeViewItem tvItem = (TreeViewItem)tree.SelectedItem;
            if (tvItem != null)
            {
                Sys_ProfileGroup group = (Sys_ProfileGroup)tvItem.Tag;
                //E-mail服务器配置 ID=2
                if (group.ID == 2)
                {
                    // The tbEmail text is passed to the server test and shown in the success
                    // message, so an empty value stops the test before any call is made.
                    if (string.IsNullOrWhiteSpace(tbEmail.Text))
                    {
                        CommonHelper.ShowMsg(MainResource.SysProfile_xaml_1);
                        tbEmail.Focus();
                        return;
                    }
                    // The button stays disabled until the call returns and is re-enabled whether
                    // or not it failed. On error the server's error message is shown.
                    this.btnTest.IsEnabled = false;
                    this._context.TestEmailSetting(this.tbEmail.Text, io => 
                        {
                            if (!io.HasError)
                            {
                                CommonHelper.ShowMsg(string.Format(MainResource.SysProfile_xaml_2, this.tbEmail.Text));
                            }
                            else
                            {
                                CommonHelper.ShowMsg(io.Error.Message);
                                io.MarkErrorAsHandled();
                            }
                            this.btnTest.IsEnabled = true;
                        }, null);
                }
                //短信服务器配置 ID=5
                else if (group.ID == 5)
                {
                    // Same flow as the e-mail test, also taking its input from tbEmail but with
                    // its own resource messages.
                    if (string.IsNullOrWhiteSpace(tbEmail.Text))
                    {
                        CommonHelper.ShowMsg(MainResource.SysProfile_xaml_3);
                        tbEmail.Focus();
                        return;
                    }
                    this.btnTest.IsEnabled = false;
                    this._context.TestSMSSetting(this.tbEmail.Text, io =>
                    {
                        if (!io.HasError)
                        {
                            CommonHelper.ShowMsg(string.Format(MainResource.SysProfile_xaml_4, this.tbEmail.Text));
                        }
                        else
                        {
                            CommonHelper.ShowMsg(io.Error.Message);
                            io.MarkErrorAsHandled();
                        }
                        this.btnTest.IsEnabled = true;
                    }, null);
                }
                //文件服务器配置 ID=7
                else if (group.ID == 7)
                {
                    this.btnTest.IsEnabled = false;
                    // No input is needed. Like the other tests, the button stays disabled until
                    // the callback runs.
                    this._context.TestFileSetting(io =>
                    {
                        if (!io.HasError)
                        {
                            // An empty result from the server is shown as a fixed resource
                            // message, and any other returned text is shown as it is.
                            if (string.IsNullOrEmpty(io.Value))
                            {
                                CommonHelper.ShowMsg(MainResource.SysProfile_xaml_5);
                            }
                            else
                            {
                                CommonHelper.ShowMsg(io.Value);
                            }
                        }
                        else
                        {
                            CommonHelper.ShowMsg(io.Error.Message);
                            io.MarkErrorAsHandled();
                        }
                        this.btnTest.IsEnabled = true;
                    }, null);
                }
            }
        }
    }
}
