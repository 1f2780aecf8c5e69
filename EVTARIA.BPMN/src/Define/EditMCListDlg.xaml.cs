/*
 * Edits a master-child list and its child rows in one shared EntityContext, so nothing reaches the
 * server until OK submits everything together. The constructor points the grid at a local
 * collection and, for a saved list, fills it asynchronously in LOrder order. Add and Delete change
 * only that collection and the entity set. OK checks the input, fills each row's derived fields,
 * attaches new rows and, for a list not yet in the context, its module, then submits. Closing
 * without a true DialogResult rejects every pending change in the context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    /// <summary>
    /// Designs a master-child list (RM_List of type 1): the master single list and the child
    /// single lists (RM_ChildList, in tab order), each joined to the master row by a field of its
    /// table; deleting a master row deletes or clears the child rows as DeleteOp says (RemovBziData).
    /// A new list gets its menu module (ClassName "MCListViewer"). The list design screen reloads
    /// once the list is saved.
    /// </summary>
    public partial class EditMCListDlg : ChildWindowEx
    {
        /// <summary>
        /// The IDs are the values stored in DeleteOp; a new row starts at 0, the first entry.
        /// </summary>
        private static readonly List<IDName> DeleteOps = new List<IDName>
        {
            new IDName { ID = 0, Name = "不处理" },
            new IDName { ID = 1, Name = "级联删除" },
            new IDName { ID = 2, Name = "级联置空" }
        };

        private readonly EntityContext _context;
        private readonly RM_List _list;
        private readonly ListDesign _listForm;
        private readonly ObservableCollection<RM_ChildList> _children = new ObservableCollection<RM_ChildList>();

        public EditMCListDlg(EntityContext context, RM_List list, ListDesign listForm)
        {
            InitializeComponent();
            _context = context;
            _list = list;
            _listForm = listForm;
            colChild.ItemsSource = RM_List.AllSingleLists;
            colDelete.ItemsSource = DeleteOps;
            dgChildren.ItemsSource = _children;
            DataContext = _list;
            // A list with ID 0 is not saved yet and has no child rows to fetch; the load is
            // asynchronous, so rows appear after the dialog opens.
            if (_list.ID > 0)
            {
                _context.Load(_context.GetRM_ChildListByOwnListIDQuery(_list.ID), lo =>
                {
                    foreach (var child in lo.Entities.OrderBy(c => c.LOrder)) _children.Add(child);
                }, null);
            }
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            _children.Add(new RM_ChildList { Name = string.Empty, DeleteOp = 0 });
        }

        private void DelButton_Click(object sender, RoutedEventArgs e)
        {
            var child = dgChildren.SelectedItem as RM_ChildList;
            if (child == null) return;
            _children.Remove(child);
            // A row added in this dialog is not in the entity set yet, so it only leaves the grid;
            // a loaded row is also removed from the set, which makes the next submit delete it.
            if (_context.RM_ChildLists.Contains(child)) _context.RM_ChildLists.Remove(child);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Commits a cell still being edited so the checks below see its value.
            dgChildren.CommitEdit(DataGridEditingUnit.Row, true);
            // With no single lists loaded, master is null and the second check stops the save, so
            // the First call further down never runs on a null collection.
            var master = RM_List.AllSingleLists == null ? null : RM_List.AllSingleLists.FirstOrDefault(l => l.ID == _list.MainListID);
            if (string.IsNullOrWhiteSpace(_list.Name))
                lblMessage.Text = "名称不能为空";
            else if (master == null)
                lblMessage.Text = "主表一览表不能为空";
            else if (_children.Any(c => c.ChildListID == 0 || string.IsNullOrWhiteSpace(c.ColumnName)))
                lblMessage.Text = "子表一览表和关联字段不能为空";
            else
            {
                lblMessage.Text = string.Empty;
                _list.MainTableName = master.Number;
                // Rows are numbered by their grid position: three rows get LOrder 0, 1 and 2,
                // whatever order they were loaded in.
                int order = 0;
                foreach (var child in _children)
                {
                    var childList = RM_List.AllSingleLists.First(l => l.ID == child.ChildListID);
                    child.TableName = childList.Number;
                    if (string.IsNullOrWhiteSpace(child.Name)) child.Name = childList.Name;
                    child.LOrder = order++;
                    // Only a row from AddButton has no owner and is outside the entity set; it is
                    // tied to the list once, so pressing OK again after a failed save does not add
                    // it twice.
                    if (child.RM_List == null && !_context.RM_ChildLists.Contains(child))
                    {
                        child.RM_List = _list;
                        _list.RM_ChildList.Add(child);
                        _context.RM_ChildLists.Add(child);
                    }
                }
                // A list not yet in the context is new: it is added with one module, which needs
                // permission when PermissionType is 0.
                if (!_context.RM_Lists.Contains(_list))
                {
                    _context.RM_Lists.Add(_list);
                    var module = new Sys_Module
                    {
                        RM_List = _list,
                        ModuleGroupID = _list.ModuleGroupID,
                        Name = _list.Name,
                        NeedPermission = _list.PermissionType == 0,
                        ClassName = "MCListViewer",
                        ModuleOrder = 100
                    };
                    if (_list.PermissionType == 0)
                    {
                        new Sys_ModuleFunc { ControlID = "ViewList", Description = "允许查询一览表", Name = "查询", Sys_Module = module };
                    }
                    _context.Sys_Modules.Add(module);
                }
                _context.SubmitChanges(so =>
                {
                    // On failure the error is shown and handled, the dialog stays open, and the
                    // pending changes stay in the context for another try or for the reject on
                    // close.
                    if (so.HasError)
                    {
                        CommonHelper.ShowMsg("保存失败", so.Error.Message);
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

        private void ChildWindow_Closed(object sender, EventArgs e)
        {
            // Cancel and any other close end here; pending changes from this dialog, and anything
            // else pending in the same context, are undone.
            if (DialogResult != true)
                _context.RejectChanges();
        }
    }
}
