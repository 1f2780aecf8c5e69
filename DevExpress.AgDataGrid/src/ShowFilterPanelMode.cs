/*
 * Lists filter panel display modes: default, never, or shown always.
 */
namespace DevExpress.AgDataGrid
{
    public enum ShowFilterPanelMode
    {
        Default,
        Never,
        ShowAlways
    }
}
