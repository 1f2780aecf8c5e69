/*
 * Edits one row of a list filter: a column chooser plus a value editor that is rebuilt to match
 * the chosen column's data type. The control is bound to its RM_FilterItem and sits as an item of
 * a ListBox. Its position there sets the row's order and the row numbers shown in error messages.
 * When the column selection changes, ComboBox_SelectionChanged replaces the editors in
 * spContainer. GetItem later validates the row and copies any unbound editor values back into the
 * item, and RemoveButton_Click detaches the item and drops the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Define.Converter;

namespace EVTARIA.BPMN.Define
{
    public partial class ListFilter : UserControl
    {
        private RM_FilterItem _item;
        /// <summary>
        /// True until the first column selection change, so that change keeps the Value loaded with
        /// the item; every later change clears it.
        /// </summary>
        private bool _firstLoad;
        /// <summary>
        /// Entity context whose RM_FilterItems set the item is taken out of when the row is
        /// deleted.
        /// </summary>
        private EntityContext _context;

        public ListFilter(EntityContext context, RM_FilterItem item)
        {
            InitializeComponent();

            _item = item;
            _firstLoad = true;
            _context = context;

            this.DataContext = _item;   // Dependency Property

            // LayoutRoot.Children[1] is taken to be the column ComboBox. DateTime pickers carry no
            // binding, so a stored value is parsed here into both pickers, which the selection
            // handler must already have placed at spContainer.Children[0] and [1].
            RM_Columns columns = (RM_Columns)(LayoutRoot.Children[1] as ComboBox).SelectedItem;
            if (columns != null && columns.DataType == (int)SysDataType.DateTime && !string.IsNullOrWhiteSpace(item.Value))
            {
                DateTime value = DateTime.Parse(item.Value);
                (spContainer.Children[0] as DatePicker).SelectedDate = value;
                (spContainer.Children[1] as TimePicker).Value = value;
            }
        }

        /// <summary>
        /// 获取条件设置
        /// </summary>
        /// <returns></returns>
        public RM_FilterItem GetItem()
        {
            // Position in the parent ListBox; it becomes FOrder and, plus one, the row number in
            // messages.
            int index = (this.Parent as ListBox).Items.IndexOf(this);

            // Checks run in order: a column must be chosen (ID 1 or more), every row but the last
            // needs Logic above zero to join it to the next, and the last row must have none. With
            // three rows, a missing Logic at index 1 reports row 2.
            if (_item.ColumnID < 1)
            {
                throw new Exception(string.Format(BPMN.Resource.MainResource.ListFilter_xaml_1, index + 1));
            }
            else if (index < (this.Parent as ListBox).Items.Count - 1 && (_item.Logic == null || _item.Logic < 1))
            {
                throw new Exception(string.Format(BPMN.Resource.MainResource.ListFilter_xaml_2, index + 1));
            }
            else if (index == (this.Parent as ListBox).Items.Count - 1 && _item.Logic != null && _item.Logic > 0)
            {
                throw new Exception(BPMN.Resource.MainResource.ListFilter_xaml_3);
            }

            _item.FOrder = index;

            // 处理值
            RM_Columns columns = (RM_Columns)(LayoutRoot.Children[1] as ComboBox).SelectedItem;
            // Types below Date read the TextBox directly, and DateTime joins its two unbound
            // pickers. Any other type relies on the two-way binding having already written Value.
            if (columns.DataType < (int)SysDataType.Date)
            {
                _item.Value = (spContainer.Children[0] as TextBox).Text;
            }
            else if(columns.DataType == (int)SysDataType.DateTime)
            {
                DateTime? date = (spContainer.Children[0] as DatePicker).SelectedDate;
                DateTime? time = (spContainer.Children[1] as TimePicker).Value;
                if (!date.HasValue || !time.HasValue)
                {
                    throw new Exception(string.Format(BPMN.Resource.MainResource.ListFilter_xaml_4, index + 1));
                }

                // Gives the date as year-month-day and the time as 24-hour hour:minute, joined by
                // one space, the string the constructor parses back.
                _item.Value = string.Format("{0:yyyy-MM-dd} {1:HH:mm}", date.Value, time.Value);            
            }
            
            // A Char column may keep an empty value; every other type must have one.
            if (columns.DataType != (int)SysDataType.Char && string.IsNullOrWhiteSpace(_item.Value))
            {
                throw new Exception(string.Format(BPMN.Resource.MainResource.ListFilter_xaml_4, index + 1));
            }

            return _item;
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            // The item leaves its owning filter's collection first, then the context only if the
            // context holds it, and last the row leaves the ListBox.
            _item.RM_ListFilter.RM_FilterItem.Remove(_item);

            if (_context.RM_FilterItems.Contains(_item))
            {
                _context.RM_FilterItems.Remove(_item); 
            }

            (this.Parent as ListBox).Items.Remove(this);
        }

        /// <summary>
        /// 选中字段发生变化
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 清除原来的控件
            for (int m = spContainer.Children.Count - 1; m >= 0; m--)
            {
                // Walking from the last child down keeps the remaining indices valid while
                // removing.
                object obj = spContainer.Children[m];
                spContainer.Children.Remove((UIElement)obj);
                obj = null;
            }

            // The first change comes from loading the item and keeps its Value; a later change
            // clears it, since the old value may not suit the new column's type.
            if (_firstLoad)
            {
                _firstLoad = false;
            }
            else
            {
                _item.Value = null;
            }

            RM_Columns columns = (RM_Columns)(sender as ComboBox).SelectedItem;
            switch (columns.DataType)
            {
                case (int)SysDataType.Char:
                case (int)SysDataType.Int:
                case (int)SysDataType.Decimal:
                    {
                        TextBox tb = new TextBox();
                        tb.Width = 230;
                        tb.VerticalAlignment = VerticalAlignment.Center;                      
                        // For types ordered below Decimal, text that does not parse as a decimal
                        // is wiped on each change; empty text stays allowed so the box can be
                        // cleared.
                        if (columns.DataType < (int)SysDataType.Decimal) // Decimal类型不过滤
                        {
                            tb.TextChanged += (s, ee) =>
                                {
                                    decimal dec;
                                    if (tb.Text != string.Empty && !decimal.TryParse(tb.Text, out dec))
                                    {
                                        tb.Text = string.Empty;
                                    }
                                };
                        }                       
                        tb.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay });
                        spContainer.Children.Add(tb);
                    }
                    return;
                case (int)SysDataType.DateTime:
                case (int)SysDataType.Date:
                case (int)SysDataType.Time:
                    {
                        // Date and DateTime get a DatePicker, Time and DateTime a TimePicker, so
                        // DateTime ends with the DatePicker at index 0 and the TimePicker at 1.
                        if (columns.DataType != (int)SysDataType.Time)
                        {
                            DatePicker dp = new DatePicker();

                            // Only a lone Date or Time picker is bound to Value; DateTime pickers
                            // stay unbound and are read and written in code.
                            if (columns.DataType != (int)SysDataType.DateTime)
                            {
                                dp.SetBinding(DatePicker.SelectedDateProperty, new Binding() { Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay, Converter = new DateConverter2() });                           
                            }              

                            spContainer.Children.Add(dp);
                        }

                        if (columns.DataType != (int)SysDataType.Date)
                        {
                            TimePicker tp = new TimePicker();
                            // Shows and accepts time as 24-hour hour:minute.
                            tp.Format = new CustomTimeFormat("HH:mm");
                            if (columns.DataType != (int)SysDataType.DateTime)
                            {
                                tp.SetBinding(TimePicker.ValueProperty, new Binding() { Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay, Converter = new TimeConverter2() });
                            }               

                            spContainer.Children.Add(tp);
                        }
                    }
                    return;
                case (int)SysDataType.Boolean:
                    {
                        ComboBox cb = new ComboBox();
                        cb.Width = 230;
                        // Options come from BoolOptions on the bound item; the chosen option's ID
                        // is stored in Value through IntConverter.
                        cb.SetBinding(ComboBox.ItemsSourceProperty, new Binding() { Path = new PropertyPath("BoolOptions") });
                        cb.SetBinding(ComboBox.SelectedValueProperty, new Binding() { Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay, Converter = new IntConverter() });
                        cb.SelectedValuePath = "ID";                      
                        spContainer.Children.Add(cb);
                    }
                    // A type matched by no case leaves spContainer empty.
                    break;
            }
        }
    }
}
