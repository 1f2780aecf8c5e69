/*
 * Lists column chooser changes; Visible is an alias with the same value as Shown.
 */
namespace DevExpress.AgDataGrid
{
    public enum ColumnChooserChangeType
    {
        Shown,
        Hidden,
        Visible = Shown
    }
}
