/*
 * Declares the handler for filter editor creation; its argument type is FilterEditorEventArgs.
 */
namespace DevExpress.AgDataGrid
{
    public delegate void FilterEditorCreatedEventHandler(object sender, FilterEditorEventArgs e);
}
