/*
 * Declares a callback that takes the editor element and the value it now holds.
 */
using System.Windows;
namespace DevExpress.AgDataGrid
{
    public delegate void CellEditorValueChanged(FrameworkElement editor, object value);
}
