/*
 * Each ListOrder is one row of a sort-order editor hosted as an item of a parent ListBox, and it
 * binds to an RM_OrderItem. The row's position in that ListBox is the sort order: the up and down
 * buttons move the row, and GetItem turns its current index into COrder. The remove button
 * detaches the item from its filter, from the EntityContext set and from the list.
 * CheckDuplicateCol runs over every row before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define
{
    public partial class ListOrder : UserControl
    {
        private RM_OrderItem _item;
        private EntityContext _context;

        public ListOrder(EntityContext context, RM_OrderItem item)
        {
            InitializeComponent();

            _item = item;
            _context = context;

            this.DataContext = _item;
        }

        /// <summary>
        /// Only call this while the row sits in a ListBox, because the Parent cast fails otherwise.
        /// </summary>
        public RM_OrderItem GetItem()
        {
            int index = ((ListBox)this.Parent).Items.IndexOf(this);

            if (this._item.ColumnID < 1)
            {
                // The message gets a one-based row number, so the row at index 2 is reported as 3.
                throw new Exception(string.Format(Resource.MainResource.ListFilter_xaml_1, index + 1));
            }

            // COrder always equals the row's current ListBox index, so moving a row changes its
            // sort order.
            _item.COrder = index;

            return _item;
        }

        /// <summary>
        /// Every item must be a ListOrder, or the cast throws. The first repeated ColumnID stops
        /// the loop with an exception that names that column.
        /// </summary>
        public static void CheckDuplicateCol(ItemCollection items)
        {
            List<int> cols = new List<int>();

            foreach (ListOrder item in items)
            {
                if (cols.IndexOf(item._item.ColumnID) > -1)
                {
                    throw new Exception(string.Format("排序列\"{0}\"重复", item._item.Columns.First(c => c.ID == item._item.ColumnID).ColumnName));
                }

                cols.Add(item._item.ColumnID);
            }
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            // The item is removed from its filter's collection first, then from the context set
            // only if the set holds it, and then the row leaves the list.
            this._item.RM_ListFilter.RM_OrderItem.Remove(this._item);

            if (_context.RM_OrderItems.Contains(this._item))
            {
                _context.RM_OrderItems.Remove(this._item);
            }

            ((ListBox)this.Parent).Items.Remove(this);
        }

        private void UpButton_Click(object sender, RoutedEventArgs e)
        {
            ItemCollection items = ((ListBox)this.Parent).Items;
            int index = items.IndexOf(this);

            if (index > 0)
            {
                items.Remove(this);
                // After Remove, inserting at index - 1 puts the row one place higher, so index 2
                // ends at 1.
                items.Insert(index - 1, this);
            }
        }

        private void DownButton_Click(object sender, RoutedEventArgs e)
        {
            ItemCollection items = ((ListBox)this.Parent).Items;
            int index = items.IndexOf(this);

            // The row can move only if it is not last. With rows [a, b, c] and a at 0, Remove
            // leaves [b, c], and inserting at 1 gives [b, a, c].
            if (index < items.Count - 1)
            {
                items.Remove(this);
                items.Insert(index + 1, this);
            }
        }
    }
}
