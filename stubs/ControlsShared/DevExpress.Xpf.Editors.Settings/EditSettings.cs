// Stand-in for the outside editors library's editor settings: each creates its kind of editor.
using DevExpress.Xpf.Editors.Helpers;

namespace DevExpress.Xpf.Editors.Settings
{
    public abstract class BaseEditSettings : System.Windows.DependencyObject
    {
        public abstract BaseEdit CreateEditor(IDefaultEditorViewInfo viewInfo);
    }

    public class TextEditSettings : BaseEditSettings
    {
        public override BaseEdit CreateEditor(IDefaultEditorViewInfo viewInfo) { return new TextEdit(); }
    }

    public class CheckEditSettings : BaseEditSettings
    {
        public override BaseEdit CreateEditor(IDefaultEditorViewInfo viewInfo) { return new CheckEdit(); }
    }

    /// <summary>Lookup-style settings (the grid filters such columns by lookup); the editor is a text editor here.</summary>
    public class ComboBoxEditSettings : TextEditSettings
    {
    }

    public class ListBoxEditSettings : TextEditSettings
    {
    }
}
