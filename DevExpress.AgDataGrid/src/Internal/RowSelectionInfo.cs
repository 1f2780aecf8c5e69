/*
 * Records which columns are selected within one row, and reports changes to that row through a
 * RowNotificator. Adding to an empty list reports Add, and removing the last column reports
 * Remove. Any other change reports Replace, which RowNotificator then folds with the row's other
 * actions. The constructors without a notificator fill the list without reporting anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace DevExpress.AgDataGrid.Internal
{
    /// <summary>
    /// Enumerates the row's selected columns in the order they were added.
    /// </summary>
    internal class RowSelectionInfo : IEnumerable<AgDataGridColumn>
    {
        List<AgDataGridColumn> columns = new List<AgDataGridColumn>();
        public RowSelectionInfo()
        {
        }
        public RowSelectionInfo(params AgDataGridColumn[] columns)
        {
            this.columns.AddRange(columns);
        }
        public RowSelectionInfo(IEnumerable<AgDataGridColumn> columns)
        {
            this.columns.AddRange(columns);
        }
        /// <summary>
        /// Reports Add for the row before storing the columns, even when no columns are passed.
        /// </summary>
        public RowSelectionInfo(RowNotificator notificator, int rowHandle, params AgDataGridColumn[] columns)
        {
            AddRange(notificator, rowHandle, columns);
        }
        public int Count
        {
            get { return columns.Count; }
        }
        public RowSelectionInfo(RowNotificator notificator, int rowHandle, IEnumerable<AgDataGridColumn> columns)
        {
            AddRange(notificator, rowHandle, columns);
        }
        void AddRange(RowNotificator notificator, int rowHandle, IEnumerable<AgDataGridColumn> columns)
        {
            notificator.NotifyChanged(rowHandle, NotifyCollectionChangedAction.Add);
            this.columns.AddRange(columns);
        }
        public AgDataGridColumn[] ToArray()
        {
            return this.columns.ToArray();
        }
        public IEnumerator<AgDataGridColumn> GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.columns.GetEnumerator();
        }
        public bool Contains(AgDataGridColumn column)
        {
            return this.columns.Contains(column);
        }
        /// <summary>
        /// The action is chosen before adding: Add for the first column and Replace afterwards.
        /// There is no duplicate check, so a column already present gets a second entry.
        /// </summary>
        public void Add(AgDataGridColumn column, RowNotificator notificator, int rowHandle)
        {
            NotifyCollectionChangedAction action = columns.Count == 0 ? NotifyCollectionChangedAction.Add : NotifyCollectionChangedAction.Replace;
            notificator.NotifyChanged(rowHandle, action);
            columns.Add(column);
        }
        /// <summary>
        /// Removes one occurrence first, then picks Remove if the list is now empty or Replace
        /// otherwise. Example: with [A, B], removing A reports Replace and then removing B reports
        /// Remove. An absent column leaves the list unchanged, but a notification is still sent.
        /// </summary>
        public void Remove(AgDataGridColumn column, RowNotificator notificator, int rowHandle)
        {
            columns.Remove(column);
            NotifyCollectionChangedAction action = columns.Count == 0 ? NotifyCollectionChangedAction.Remove : NotifyCollectionChangedAction.Replace;
            notificator.NotifyChanged(rowHandle, action);
        }
    }
}
