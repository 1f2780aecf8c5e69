/*
 * Edits one binding between an Office document and an entity, where a Type of 0 targets a Word
 * table by number and any other Type targets an Excel sheet by name. The constructor loads the
 * entity's columns asynchronously, leaving out the ID column. When they arrive, it fills the
 * relation-field list and binds the detail grid. _isLoaded stays false until that first load
 * finishes, so the entity combo's selection handler does nothing during setup. Picking another
 * entity reloads the columns and clears every row's mapped column. CheckDataValid is the check to
 * run before saving; it throws an Exception naming the tab and row at fault.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

#endregion

namespace EVTARIA.BPMN.Define
{
    public partial class OfficeBinding
    {
        private readonly FD_OfficeBinding _ob;
        private readonly TabItem _ti;
        private readonly EntityDesignContext _context;
        private readonly EntityContext _objContext;
        /// <summary>
        /// Becomes true once the grid and DataContext are bound, either at once for an unset entity
        /// or in the column-load callback.
        /// </summary>
        private bool _isLoaded;

        public OfficeBinding(EntityDesignContext context, EntityContext objContext, FD_OfficeBinding ob, TabItem ti)
        {
            InitializeComponent();
            _ob = ob;
            _ti = ti;
            _context = context;
            _objContext = objContext;
            if (ob.Type == 0)
            {
                tbOffice.Text = "将Word表格";
                tbExcel.Visibility = Visibility.Collapsed;
            }
            else
            {
                tbOffice.Text = "将Excel页签";
                nudDoc.Visibility = Visibility.Collapsed;
            }
            // With no entity chosen there are no columns to load, so the view is bound
            // immediately.
            if (ob.EntityID == 0)
            {
                dgFields.ItemsSource = ob.FD_OfficeBindingDetail;
                DataContext = ob;
                _isLoaded = true;
                return;
            }
            context.Load(context.GetMD_EntityColumnsQuery(ob.EntityID), lo =>
                             {
                                 // EntityCols feeds both the relation-field list and the column
                                 // choices; ID is excluded so it can never be mapped.
                                 ob.EntityCols =
                                     lo.Entities.Where(
                                         c => c.FieldName != "ID");
                                 SetRelativeField();
                                 dgFields.ItemsSource = ob.FD_OfficeBindingDetail;
                                 DataContext = ob;
                                 _isLoaded = true;
                             });
        }

        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            // Rows can only be added once an entity is set; otherwise a message asks the user to
            // select one first.
            if (_ob.EntityID == 0)
            {
                CommonHelper.ShowMsg("请先选择要绑定的实体");
                return;
            }
            var detail = new FD_OfficeBindingDetail();
            // The new row's Office column number is one past the current row count, e.g. 3
            // existing rows gives 4.
            detail.OfficeColNo = _ob.FD_OfficeBindingDetail.Count + 1;
            detail.FD_OfficeBinding = _ob;
        }

        private void DelButton_Click(object sender, RoutedEventArgs e)
        {
            if (dgFields.SelectedItem != null)
            {
                var detail = (FD_OfficeBindingDetail) dgFields.SelectedItem;
                // The row is detached from the context's entity set only when the context is
                // tracking it, and is always taken out of the binding's detail collection.
                if (_objContext.FD_OfficeBindingDetails.Contains(detail))
                {
                    _objContext.FD_OfficeBindingDetails.Remove(detail);
                }
                _ob.FD_OfficeBindingDetail.Remove(detail);
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped until the first load completes, so setting the initial selection through the
            // DataContext cannot wipe the saved column mappings.
            if (_isLoaded)
            {
                var entity = (MD_Entity) ((ComboBox) sender).SelectedItem;
                if (entity != null)
                {
                    _context.Load(_context.GetMD_EntityColumnsQuery(entity.ID), lo =>
                                                                                    {
                                                                                        foreach (var detail in
                                                                                            _ob.FD_OfficeBindingDetail)
                                                                                        {
                                                                                            // Mapped column names belong to the previous entity,
                                                                                            // so every row's EntityCol is reset before the new
                                                                                            // columns are assigned.
                                                                                            detail.EntityCol = null;
                                                                                        }
                                                                                        _ob.EntityCols =
                                                                                            lo.Entities.Where(
                                                                                                c =>
                                                                                                c.FieldName !=
                                                                                                "ID");
                                                                                        SetRelativeField();
                                                                                        // Setting ItemsSource to null before reassigning it
                                                                                        // makes the grid rebuild its rows against the new
                                                                                        // column list.
                                                                                        dgFields.ItemsSource = null;
                                                                                        dgFields.ItemsSource =
                                                                                            _ob.FD_OfficeBindingDetail;
                                                                                    });
                }
            }
        }

        private void SetRelativeField()
        {
            // Rebuilds the list from EntityCols, offering only columns whose DataType is 0 or
            // above 10. The item whose FieldName equals MainTabFID is reselected.
            cbRelativeField.Items.Clear();
            foreach (
                var colType in
                    _ob.EntityCols.Where(c => c.DataType == 0 || c.DataType > 10))
            {
                cbRelativeField.Items.Add(colType);
                if (_ob.MainTabFID == colType.FieldName)
                {
                    cbRelativeField.SelectedItem = colType;
                }
            }
        }

        private void nudDoc_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // For Word bindings the tab header follows the table number, e.g. 3 gives "表3"; values
            // of 0 or less leave it unchanged.
            if (_ti != null && e.NewValue > 0 && _ob.Type == 0)
            {
                _ti.Header = "表" + e.NewValue;
            }
        }

        private void tbExcel_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_ti != null && _ob.Type == 1)
            {
                // For Excel bindings the header mirrors the sheet name, and blank or whitespace
                // text shows "未定义" instead.
                _ti.Header = string.IsNullOrWhiteSpace(tbExcel.Text) ? "未定义" : tbExcel.Text;
            }
        }

        internal void CheckDataValid()
        {
            if (_ob.Type == 0)
            {
                // For Word the stored Name is the table number as text, taken from the number box
                // rather than from data binding.
                _ob.Name = nudDoc.Value.ToString("#");
            }
            if (_ob.Type == 1 && string.IsNullOrEmpty(_ob.Name))
            {
                throw new Exception(string.Format("Office文档数据绑定中的页签[{0}]未设置要绑定的Excel页签", _ti.Header));
            }
            if (_ob.EntityID == 0)
            {
                throw new Exception(string.Format("Office文档数据绑定中的页签[{0}]要绑定的实体未设置", _ti.Header));
            }
            if (_ob.FD_OfficeBindingDetail.Count == 0)
            {
                throw new Exception(string.Format("Office文档数据绑定中的页签[{0}]未设置任何列绑定", _ti.Header));
            }
            // i is the 1-based row number used in the messages. The two lists record the Office
            // column numbers and entity columns seen so far. Rows with Office columns 1, 2, 2 fail
            // on row 3 as a duplicate index.
            var i = 1;
            var officeIndex = new List<int>();
            var entityCols = new List<string>();
            foreach (var detail in _ob.FD_OfficeBindingDetail)
            {
                if (officeIndex.Contains(detail.OfficeColNo))
                {
                    throw new Exception(string.Format("Office文档数据绑定中的页签[{0}]的第{1}行的Office列索引重复", _ti.Header, i));
                }
                officeIndex.Add(detail.OfficeColNo);
                if (string.IsNullOrEmpty(detail.EntityCol))
                {
                    throw new Exception(string.Format("Office文档数据绑定中的页签[{0}]的第{1}行的绑定到实体列未设置", _ti.Header, i));
                }
                if (entityCols.Contains(detail.EntityCol))
                {
                    throw new Exception(string.Format("Office文档数据绑定中的页签[{0}]的第{1}行的绑定到实体列重复", _ti.Header, i));
                }
                entityCols.Add(detail.EntityCol);
                i++;
            }
        }

        private void cbRelativeField_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cbRelativeField.SelectedItem != null)
            {
                // Only the selected column's FieldName is stored; clearing the selection clears
                // MainTabFID.
                _ob.MainTabFID = ((MD_EntityColumns) cbRelativeField.SelectedItem).FieldName;
            }
            else
            {
                _ob.MainTabFID = null;
            }
        }
    }
}
