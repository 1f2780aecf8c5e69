/*
 * Exposes a settable flag that says whether a drag is in progress.
 */
namespace DevExpress.AgDataGrid.Internal
{
    public interface IDragObserver
    {
        bool IsDragging { get; set; }
    }
}
