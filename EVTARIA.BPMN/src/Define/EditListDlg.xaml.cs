using System;
using System.Collections.Generic;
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
    /// Designs a single list (RM_List of type 0): its main entity and form, what it allows, and
    /// its columns (RM_Columns), one per field of the main entity chosen to show, in the fields'
    /// order. A new list gets its menu module (ClassName "ListViewer", which the main page opens
    /// as a list query) as EditTreeListDlg gives a tree list its module. The list design screen
    /// reloads once the list is saved.
    /// </summary>
    public partial class EditListDlg : ChildWindowEx
    {
        /// <summary>
        /// One field of the main entity as a possible column of the list.
        /// </summary>
        public class ColumnChoice
        {
            public MD_EntityColumns Field { get; set; }
            public RM_Columns Column { get; set; }
            public bool Selected { get; set; }
            public string ColumnName { get; set; }
            public bool IsFilter { get; set; }
            public int StaticType { get; set; }
            public int? ColWidth { get; set; }
        }

        /// <summary>
        /// ID 6 with an empty name means no statistic. New choices start with it.
        /// </summary>
        private static readonly List<IDName> StaticTypes = new List<IDName>
        {
            new IDName { ID = 6, Name = string.Empty },
            new IDName { ID = 0, Name = "合计" },
            new IDName { ID = 1, Name = "最小值" },
            new IDName { ID = 2, Name = "最大值" },
            new IDName { ID = 3, Name = "计数" },
            new IDName { ID = 4, Name = "平均值" }
        };

        private readonly EntityDesignContext _entityContext;
        private readonly EntityContext _context;
        private readonly RM_List _list;
        private readonly ListDesign _listForm;
        private List<RM_Columns> _columns = new List<RM_Columns>();
        private List<ColumnChoice> _choices = new List<ColumnChoice>();

        public EditListDlg(EntityDesignContext entityContext, EntityContext context, RM_List list, ListDesign listForm)
        {
            InitializeComponent();
            _entityContext = entityContext;
            _context = context;
            _list = list;
            _listForm = listForm;
            colStatic.ItemsSource = StaticTypes;
            DataContext = _list;
            // An existing list loads its columns first. Its entity is selected only inside the
            // callback, so the selection handler finds the columns already there.
            if (_list.ID > 0)
            {
                _context.Load(_context.GetRM_ColumnsByListIDQuery(_list.ID), lo =>
                {
                    _columns = lo.Entities.ToList();
                    // With no entities loaded nothing is selected, and fields are not listed.
                    cbEntity.SelectedItem = _list.Entities == null ? null : _list.Entities.FirstOrDefault(en => en.TableName == _list.MainTableName);
                }, null);
            }
        }

        private void cbEntity_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var entity = cbEntity.SelectedItem as MD_Entity;
            if (entity == null) return;
            _context.Load(_context.GetFD_FormsByTableQuery(entity.TableName), lo =>
            {
                cbForms.ItemsSource = lo.Entities.ToList();
                // The list's form stays chosen only if it belongs to this entity. Otherwise none
                // is selected.
                cbForms.SelectedItem = lo.Entities.FirstOrDefault(f => f.ID == _list.FormID);
            }, null);
            _entityContext.Load(_entityContext.GetMD_EntityColumnsQuery(entity.ID), lo =>
            {
                // ID is never offered as a column. FieldOrder sets the column order.
                _choices = lo.Entities.Where(c => c.FieldName != "ID").OrderBy(c => c.FieldOrder).Select(c =>
                {
                    // Saved columns match only while the entity is the list's saved main table.
                    // Columns with CustomCol set never match, so this dialog leaves them alone.
                    var col = entity.TableName == _list.MainTableName
                        ? _columns.FirstOrDefault(rc => rc.TableName == entity.TableName && rc.FieldName == c.FieldName && string.IsNullOrEmpty(rc.CustomCol))
                        : null;
                    return new ColumnChoice
                    {
                        Field = c,
                        Column = col,
                        Selected = col != null,
                        ColumnName = col != null ? col.ColumnName : c.Name,
                        IsFilter = col == null || col.IsFilter,
                        StaticType = col != null ? col.StaticType : 6,
                        ColWidth = col != null ? col.ColWidth : null
                    };
                }).ToList();
                dgColumns.ItemsSource = _choices;
            }, null);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Commits a pending cell edit, so the last checkbox or caption reaches the choices.
            dgColumns.CommitEdit(DataGridEditingUnit.Row, true);
            var entity = cbEntity.SelectedItem as MD_Entity;
            if (string.IsNullOrWhiteSpace(_list.Name))
                lblMessage.Text = "名称不能为空";
            else if (entity == null)
                lblMessage.Text = "主实体不能为空";
            else if (!_choices.Any(c => c.Selected))
                lblMessage.Text = "请至少选择一个显示的字段";
            else
            {
                lblMessage.Text = string.Empty;
                _list.MainTableName = entity.TableName;
                _list.FormID = cbForms.SelectedItem == null ? (int?)null : ((FD_Forms)cbForms.SelectedItem).ID;
                SaveColumns(entity);
                // Only a list not yet in the context is new. Its module is created once, with it.
                if (!_context.RM_Lists.Contains(_list))
                {
                    _context.RM_Lists.Add(_list);
                    var module = new Sys_Module
                    {
                        RM_List = _list,
                        ModuleGroupID = _list.ModuleGroupID,
                        Name = _list.Name,
                        NeedPermission = _list.PermissionType == 0,
                        ClassName = "ListViewer",
                        ModuleOrder = 100
                    };
                    // Without a permission check the module gets no query function. The function
                    // is tied to the module through Sys_Module and not otherwise kept.
                    if (_list.PermissionType == 0)
                    {
                        new Sys_ModuleFunc { ControlID = "ViewList", Description = "允许查询一览表", Name = "查询", Sys_Module = module };
                    }
                    _context.Sys_Modules.Add(module);
                }
                _context.SubmitChanges(so =>
                {
                    if (so.HasError)
                    {
                        CommonHelper.ShowMsg("保存失败", so.Error.Message);
                        so.MarkErrorAsHandled();
                    }
                    else
                    {
                        _listForm.LoadList(true);
                        DialogResult = true;
                        // The root visual is re-enabled on a successful save and on Cancel.
                        Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
                    }
                }, null);
            }
        }

        /// <summary>
        /// The chosen fields become the list's columns, in order: new ones are added, kept ones
        /// updated, and the columns of fields no longer chosen removed.
        /// </summary>
        private void SaveColumns(MD_Entity entity)
        {
            // Order counts only chosen fields from 1. With A and C chosen and B not, A gets 1 and
            // C gets 2.
            int order = 1;
            foreach (var choice in _choices)
            {
                if (!choice.Selected)
                {
                    if (choice.Column != null) _context.RM_Columns.Remove(choice.Column);
                    continue;
                }
                var col = choice.Column;
                if (col == null)
                {
                    col = new RM_Columns { RM_List = _list, TableName = entity.TableName, FieldName = choice.Field.FieldName, ColumnID = 0 };
                    _list.RM_Columns.Add(col);
                    // Remembered, so an OK after a failed save updates this column instead of
                    // adding another.
                    choice.Column = col;
                }
                // A blank caption falls back to the field's own name.
                col.ColumnName = string.IsNullOrWhiteSpace(choice.ColumnName) ? choice.Field.Name : choice.ColumnName;
                col.DataType = choice.Field.DataType;
                col.IsFilter = choice.IsFilter;
                col.StaticType = choice.StaticType;
                col.ColWidth = choice.ColWidth;
                col.FOrder = order++;
            }
            // If the main entity changed, the old table's columns match no choice. They are
            // removed here.
            foreach (var col in _columns.Where(c => c.TableName != entity.TableName))
            {
                _context.RM_Columns.Remove(col);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Application.Current.RootVisual.SetValue(Control.IsEnabledProperty, true);
        }

        private void ChildWindow_Closed(object sender, EventArgs e)
        {
            // Any close without a successful save undoes all pending changes, including a list
            // added by a failed save.
            if (DialogResult != true)
                _context.RejectChanges();
        }
    }
}
