// Stand-in for Silverlight's file dialogs (System.Windows.Controls.OpenFileDialog/SaveFileDialog),
// which hand the program the chosen files as FileInfo/streams: they wrap WPF's dialogs.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Windows.Controls
{
    public sealed class OpenFileDialog
    {
        readonly Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

        public string Filter { get { return dialog.Filter; } set { dialog.Filter = value; } }

        public int FilterIndex { get { return dialog.FilterIndex; } set { dialog.FilterIndex = value; } }

        public bool Multiselect { get { return dialog.Multiselect; } set { dialog.Multiselect = value; } }

        public FileInfo File { get { return string.IsNullOrEmpty(dialog.FileName) ? null : new FileInfo(dialog.FileName); } }

        public IEnumerable<FileInfo> Files { get { return dialog.FileNames.Select(f => new FileInfo(f)); } }

        /// <summary>
        /// Unlike Silverlight, which throws a SecurityException when a file dialog is not shown
        /// from a user-initiated event such as a click, this stub shows it from any call.
        /// </summary>
        public bool? ShowDialog() { return dialog.ShowDialog(); }
    }

    public sealed class SaveFileDialog
    {
        readonly Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();

        public string Filter { get { return dialog.Filter; } set { dialog.Filter = value; } }

        public int FilterIndex { get { return dialog.FilterIndex; } set { dialog.FilterIndex = value; } }

        public string DefaultExt { get { return dialog.DefaultExt; } set { dialog.DefaultExt = value; } }

        public string DefaultFileName { get { return dialog.FileName; } set { dialog.FileName = value; } }

        public string SafeFileName { get { return dialog.SafeFileName; } }

        public bool? ShowDialog() { return dialog.ShowDialog(); }

        public Stream OpenFile() { return dialog.OpenFile(); }
    }
}
