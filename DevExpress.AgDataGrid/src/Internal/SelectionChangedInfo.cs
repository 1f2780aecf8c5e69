/*
 * Extends SelectionChangedEventArgs with a SelectionProgress, so RowNotificator can tag each
 * notification as the Start, a Calculate step or the Finalize of a batch.
 */
using System.Collections.Specialized;

namespace DevExpress.AgDataGrid.Internal {
    internal class SelectionChangedInfo : DevExpress.Data.SelectionChangedEventArgs {
        SelectionProgress progress;
        public SelectionChangedInfo(SelectionProgress progress, NotifyCollectionChangedAction action, int rowHandle) : base(action, rowHandle) {
            this.progress = progress;
        }
        public SelectionProgress SelectionProgress { get { return progress; } }
    }
}
