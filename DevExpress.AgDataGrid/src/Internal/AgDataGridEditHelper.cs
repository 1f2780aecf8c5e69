/*
 * Creates an editor control from the given edit settings, passing an empty default view-info
 * instance to CreateEditor.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Core;
using System.Windows;
using DevExpress.Xpf.Editors.Helpers;
namespace DevExpress.AgDataGrid.Internal {
    public class AgDataGridEditHelper {
        public FrameworkElement CreateEdit(BaseEditSettings editSettings) {
            return editSettings.CreateEditor(EmptyDefaultEditorViewInfo.Instance);
        }
    }
}
