// Stand-in for the outside editors library's helpers that the grid (DevExpress.AgDataGrid) calls.
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    /// <summary>The view info an editor is created with when nothing describes its look.</summary>
    public class EmptyDefaultEditorViewInfo : Helpers.IDefaultEditorViewInfo
    {
        public static readonly EmptyDefaultEditorViewInfo Instance = new EmptyDefaultEditorViewInfo();
    }
}

namespace DevExpress.Xpf.Editors.Helpers
{
    public interface IDefaultEditorViewInfo
    {
    }

    public static class KeyInfoHelper
    {
        /// <summary>A letter or digit typed without Ctrl or Alt: the key that starts editing a cell.</summary>
        public static bool IsAlphaNumericKey(KeyEventArgs e)
        {
            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Alt)) != 0) return false;
            return e.Key >= Key.A && e.Key <= Key.Z || e.Key >= Key.D0 && e.Key <= Key.D9 || e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9;
        }
    }

    public static class BaseEditHelper
    {
        public static void SetShowEditorButtons(BaseEdit editor, bool value) { editor.SetValue(BaseEdit.ShowEditorButtonsProperty, value); }

        /// <summary>Hands the key that opened the editor to the element inside it that has focus.</summary>
        public static void ActivateByKey(BaseEdit editor, KeyEventArgs e)
        {
            if (editor == null) return;
            editor.Focus();
            System.Windows.Controls.TextBox box = Keyboard.FocusedElement as System.Windows.Controls.TextBox;
            if (box != null && !box.IsReadOnly)
            {
                string text = new KeyConverter().ConvertToString(e.Key);
                if (text != null && text.Length == 1) { box.Text = text; box.CaretIndex = 1; }
            }
        }
    }
}
