/*
 * A resizable object exposes a settable size, with read-only minimum and maximum bounds.
 */
namespace DevExpress.AgDataGrid.Internal {
    public interface IResizableObject
    {
        double Size { get; set; }

        double MinSize { get; }
        double MaxSize { get; }
    }
}
