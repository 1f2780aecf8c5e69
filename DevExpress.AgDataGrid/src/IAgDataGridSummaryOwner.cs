/*
 * Lets summary items tell their owner that one of them has changed.
 */
namespace DevExpress.AgDataGrid
{
    public interface IAgDataGridSummaryOwner
    {
        void OnSummaryItemChanged();
    }    
}
