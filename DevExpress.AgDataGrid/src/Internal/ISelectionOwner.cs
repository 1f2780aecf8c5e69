/*
 * What selection code needs from the grid: mappings between visible indexes, row handles and
 * columns, the SelectionController, and a sink for change reports carrying progress, action and
 * row handle.
 */
using System.Collections.Specialized;
using DevExpress.Data;

namespace DevExpress.AgDataGrid.Internal
{
    public interface ISelectionOwner
    {
        int GetControllerRowHandle(int visibleIndex);
        int GetColumnVisibleIndex(AgDataGridColumn column);
        int GetRowVisibleIndex(int rowHandle);
        SelectionController SelectionController { get; }
        AgDataGridColumn GetVisibleColumn(int visibleIndex);
        void SelectionChanged(SelectionProgress progress, NotifyCollectionChangedAction action, int rowHandle);
    }
}
