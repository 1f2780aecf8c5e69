/*
 * Callback contract that lets a column collection report inserts, removals and clears to its
 * owner.
 */
namespace DevExpress.AgDataGrid
{
    public interface IAgDataGridColumnCollectionOwner
    {
        void OnInsertColumn(AgDataGridColumn column);
        void OnRemoveColumn(AgDataGridColumn column);
        void OnClearColumns();
    }
}
