using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using EVTARIA.BPMN.Web.Contract;

namespace EVTARIA.IM.UtilClass
{
    /// <summary>
    /// Keeps a department node's children in contact-tree order: its employees first, by state
    /// (online before busy, away and offline), then its sub-departments.
    /// </summary>
    public static class SortedTreeViewItem
    {
        public static void SortedItems(TreeViewItem parent)
        {
            List<TreeViewItem> items = parent.Items.Cast<TreeViewItem>().ToList();
            List<TreeViewItem> sorted = items.Where(i => i.Tag is Employee).OrderBy(i => ((Employee)i.Tag).State)
                .Concat(items.Where(i => !(i.Tag is Employee))).ToList();
            if (!sorted.SequenceEqual(items))
            {
                parent.Items.Clear();
                sorted.ForEach(i => parent.Items.Add(i));
            }
        }
    }
}
