/*
 * Collects row selection change notifications and passes them on to a Selection object. When
 * unlocked, each change is sent at once as a Finalize step. Between BeginUpdate and EndUpdate,
 * changes are recorded per row handle, folded into one net action each, and sent when the lock
 * count returns to zero. A batch of several rows is framed by Start and Finalize notifications on
 * a sentinel handle, with a Calculate notification for each row in between.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace DevExpress.AgDataGrid.Internal
{
    internal class RowNotificator
    {
        /// <summary>
        /// Sentinel handle used on the Start and Finalize notifications that frame a multi-row
        /// batch.
        /// </summary>
        const int AllRowHandle = int.MinValue + 1;
        Selection selection;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; changes are recorded rather than sent while it is
        /// above zero.
        /// </summary>
        int lockCount;
        /// <summary>
        /// Actions recorded per row handle while locked, in arrival order; this is cleared after
        /// each flush.
        /// </summary>
        Dictionary<int, List<NotifyCollectionChangedAction>> history = new Dictionary<int, List<NotifyCollectionChangedAction>>();
        public RowNotificator(Selection selection)
        {
            this.selection = selection;
        }
        public void BeginUpdate()
        {
            lockCount++;
        }
        /// <summary>
        /// Drops one lock level without flushing; recorded history stays and is sent by the next
        /// Update that finds the count at zero.
        /// </summary>
        public void CancelUpdate()
        {
            lockCount--;
        }
        /// <summary>
        /// Flushes only when unlocked, so nested EndUpdate calls send nothing until the outermost
        /// one.
        /// </summary>
        public void Update()
        {
            if (lockCount == 0)
            {
                NotifyChanged();
                // Clearing after sending keeps the same rows from being reported again with the
                // next batch.
                history.Clear();
            }
        }
        public void EndUpdate()
        {
            CancelUpdate();
            Update();
        }
        /// <summary>
        /// Unlocked changes go straight out as a single Finalize step; locked ones wait in the
        /// history.
        /// </summary>
        public void NotifyChanged(int rowHandle, NotifyCollectionChangedAction action)
        {
            if (lockCount == 0)
                DoNotifySelectionChanged(SelectionProgress.Finalize, action, rowHandle);
            else
                RegisterChanged(rowHandle, action);
        }
        void DoNotifySelectionChanged(SelectionProgress progress, NotifyCollectionChangedAction action, int rowHandle)
        {
            selection.DoNotifySelectionChanged(progress, action, rowHandle);
        }
        /// <summary>
        /// Folds a row's recorded actions into one net action, with Reset meaning no event. Once
        /// Add is reached it holds through later actions until a Remove cancels it back to Reset.
        /// Traces: [Add, Replace] gives Add, [Add, Remove] gives Reset, [Replace, Remove] gives
        /// Remove, and [Remove, Add] gives Add.
        /// </summary>
        NotifyCollectionChangedAction GetFinalAction(List<NotifyCollectionChangedAction> actionsHistory)
        {
            NotifyCollectionChangedAction result = NotifyCollectionChangedAction.Reset;
            for (int i = 0; i < actionsHistory.Count; i++)
            {
                // Add is sticky here, so later Replace entries do not overwrite it.
                if (result != NotifyCollectionChangedAction.Add)
                    result = actionsHistory[i];
                // A Remove after an Add cancels both, so a row added and then removed within one
                // batch produces nothing.
                if (actionsHistory[i] == NotifyCollectionChangedAction.Remove &&
                    result == NotifyCollectionChangedAction.Add)
                    result = NotifyCollectionChangedAction.Reset;
            }
            return result;
        }
        void NotifyChanged()
        {
            List<SelectionChangedInfo> events = PrepareEvents();
            // Nothing is sent when no change was recorded or when every row's actions cancelled
            // out.
            if (events.Count == 0)
                return;
            // A single surviving row gets one Finalize step. Two or more are wrapped between Start
            // and Finalize on AllRowHandle, and each row is sent with the Calculate progress set
            // in PrepareEvents.
            if (events.Count == 1)
                DoNotifySelectionChanged(SelectionProgress.Finalize, events[0].Action, events[0].ControllerRow);
            else
            {
                DoNotifySelectionChanged(SelectionProgress.Start, NotifyCollectionChangedAction.Reset, AllRowHandle);
                // Rows go out in dictionary enumeration order and are not sorted by row handle
                // here.
                Array.ForEach(events.ToArray(), e => { DoNotifySelectionChanged(e.SelectionProgress, e.Action, e.ControllerRow); });
                DoNotifySelectionChanged(SelectionProgress.Finalize, NotifyCollectionChangedAction.Reset, AllRowHandle);
            }
        }
        /// <summary>
        /// Builds one Calculate entry for each recorded row whose net action is not Reset.
        /// </summary>
        List<SelectionChangedInfo> PrepareEvents()
        {
            List<SelectionChangedInfo> result = new List<SelectionChangedInfo>();
            foreach (var item in history)
            {
                var action = GetFinalAction(item.Value);
                if (action != NotifyCollectionChangedAction.Reset)
                    result.Add(new SelectionChangedInfo(SelectionProgress.Calculate, action, item.Key));
            }
            return result;
        }
        /// <summary>
        /// Appends to the row's existing action list, or starts a new list with one entry.
        /// </summary>
        void RegisterChanged(int rowHandle, NotifyCollectionChangedAction action)
        {
            List<NotifyCollectionChangedAction> actions;
            if (history.TryGetValue(rowHandle, out actions))
            {
                actions.Add(action);
                return;
            }
            history.Add(rowHandle, new List<NotifyCollectionChangedAction>(new NotifyCollectionChangedAction[] { action }));
        }
    }
}
