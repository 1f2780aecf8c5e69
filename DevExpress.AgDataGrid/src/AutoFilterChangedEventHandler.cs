/*
 * Declares the handler signature that receives AutoFilterChangedEventArgs for auto-filter changes.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void AutoFilterChangedEventHandler(object sender, AutoFilterChangedEventArgs args);
}
