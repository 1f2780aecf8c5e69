/*
 * Creates or edits a tree-type list record. The user picks the tree's entity table, a main list
 * over that table and an optional form. Selecting a table loads the matching lists and forms from
 * the shared context. OK validates the choices, copies them onto the record and registers a new
 * record with a module entry. It then submits and refreshes the owning list page. Closing the
 * dialog any other way rejects all pending context changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Linq;
using EVTARIA.BPMN.Helper;

namespace EVTARIA.BPMN.Define
{
    public partial class EditTreeListDlg
    {        EntityContext _context;
         RM_List _list;
        ListDesign _listForm;
        /// <summary>
        /// When an existing record is opened, the first table selection change is skipped, so saved
        /// list and form choices are not reloaded and lost.
        /// </summary>
        bool _firstLoad = true;

        public EditTreeListDlg(EntityContext context, RM_List list, ListDesign listForm)
        {
            InitializeComponent();
            _context = context;
            _list = list;
            _listForm = listForm;
            // A saved record (ID above 0) loads its forms and then its lists, and binds
            // DataContext once its list is found. A new record binds at once, and its first table
            // change is handled normally.
            if (_list.ID > 0)
                LoadForms(_list.MainTableName, true);
            else
            {
                DataContext = _list;
                _firstLoad = false;
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order, and only the first failure is shown: name, then table, then
            // main list.
            if (string.IsNullOrWhiteSpace(_list.Name))
                lblMessage.Text = MainResource.UserEdit_xaml_3;
            else if (string.IsNullOrWhiteSpace(_list.MainTableName))
                lblMessage.Text = "树对应实体不能为空";
            else if (cbList.SelectedItem == null)
                lblMessage.Text = "一览表不能为空";
            else
            {
                lblMessage.Text = string.Empty;
                var ls = (RM_List)cbList.SelectedItem;
                _list.MainListID = ls.ID;
                // The sort field stores the selected list's type as text.
                _list.DefaultOrder=ls.ListType.ToString();
                if (cbForms.SelectedItem != null)
                    _list.FormID = ((FD_Forms)cbForms.SelectedItem).ID;
                // Only a record the context does not yet track gets a module entry, so re-editing
                // does not create a duplicate module.
                if (!_context.RM_Lists.Contains(_list))
                {
                    _context.RM_Lists.Add(_list);
                    var module = new Sys_Module()
                    {
                        RM_List = _list,
                        ModuleGroupID = _list.ModuleGroupID,
                        Name = _list.Name,
                        NeedPermission = _list.PermissionType == 0,
                        ClassName = "TreeListViewer",
                        ModuleOrder = 100
                    };
                    // A permission type of 0 marks the module as needing permission and gives it a
                    // view-list function, attached through its Sys_Module reference.
                    if (_list.PermissionType == 0)
                    {
                        var func = new Sys_ModuleFunc();
                        func.ControlID = "ViewList";
                        func.Description = MainResource.EditListDlg_xaml_5;
                        func.Name = MainResource.MsgCenter_9;
                        func.Sys_Module = module;
                    }
                    _context.Sys_Modules.Add(module);
                }
                // On failure the error is shown and marked handled, and the dialog stays open. On
                // success the owner reloads and the dialog closes.
                _context.SubmitChanges(so =>
                {
                    if (so.HasError)
                    {
                        CommonHelper.ShowMsg("保存失败，请检查此一览表是否已在角色中使用", so.Error.Message);
                        so.MarkErrorAsHandled();
                    }
                    else
                    {
                        _listForm.LoadList(false);
                        DialogResult = true;
                        Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
                    }
                }, null);
                
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This skip runs once for an existing record; the constructor already loaded its lists
            // and forms.
            if (_firstLoad)
            {
                _firstLoad = false;
                return;
            }
            var t = (MD_Entity)((ComboBox)sender).SelectedItem;
            if (t != null)
            {
                // A user-chosen table loads lists with no preselection, so a main list must be
                // picked again.
                LoadLists(t.TableName, null);
                LoadForms(t.TableName, false);
            }
        }

        void LoadLists(string tableName, int? selectedListId)
        {
            // Runs asynchronously. The combo is refilled in the callback, and DataContext is bound
            // only when the wanted list ID is found.
            _context.Load(_context.GetRM_ListByMainTableNameQuery(tableName), lo =>
            {
                cbList.Items.Clear();
                foreach (var item in lo.Entities)
                {
                    cbList.Items.Add(item);
                    if (selectedListId.HasValue && selectedListId.Value == item.ID)
                    {
                        cbList.SelectedItem = item;
                        DataContext = _list;
                    }
                }
            }, null);
        }

        private void ChildWindow_Closed(object sender, EventArgs e)
        {
            // A cancelled or closed dialog undoes every pending change in the shared context,
            // including entities added by OK before a failed submit.
            if (DialogResult == null || DialogResult == false)
                _context.RejectChanges();
        }

        private void cbForms_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The check guards against the handler running before the combo field is assigned.
            if (cbForms != null)
            {
                // Add, edit and delete options need a form, and they are cleared when none is
                // selected.
                cbAdd.IsEnabled = cbEdit.IsEnabled = cbDelete.IsEnabled = (cbForms.SelectedItem != null);
                if (!cbAdd.IsEnabled)
                    cbAdd.IsChecked = cbEdit.IsChecked = cbDelete.IsChecked = false;
            }
        }

        void LoadForms(string tableName, bool loadList)
        {
            _context.Load(_context.GetFD_FormsByTableQuery(tableName), (lo) =>
            {
                cbForms.Items.Clear();
                // Lists load only once per call: either when the stored form is matched, or after
                // the loop if no form matched.
                bool loadedList = false;
                foreach (var item in lo.Entities)
                {
                    cbForms.Items.Add(item);
                    if (_list.FormID == item.ID)
                    {
                        cbForms.SelectedItem = item;
                        if (loadList)
                        {
                            LoadLists(_list.MainTableName, _list.MainListID);
                            loadedList = true;
                        }
                    }
                }
                if (loadList && !loadedList)
                    LoadLists(_list.MainTableName, _list.MainListID);
            }, null);
        }
    }
}
