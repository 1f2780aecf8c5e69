using System;
using System.IO;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Text;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.AgMenu;
using Liquid;

namespace EVTARIA.BPMN.Helper
{
    /// <summary>
    /// The client's common helpers (written from their callers):
    /// messages and dialogs, the operation-result checks, files and images, paging, the site root.
    /// The text/byte conversions, sizes and page counts work as the server's CommonHelper does.
    /// Toolbars: a screen's items are declared in its XAML (AgMenuItem with Tag = the command its
    /// ItemClick handler switches on), the permission check (RightHelper.DoFuncValid) enables them in
    /// the constructor, and LoadToolbar, called once the screen has loaded, gives each item its icon
    /// Images/Toolbar/{Tag}.png as FlowList and FlowDesign do for theirs.
    /// </summary>
    public static class CommonHelper
    {
        public static void ShowMsg(string msg)
        {
            MessageBox.Show(msg);
        }

        public static void ShowMsg(string msg, string detail)
        {
            MessageBox.Show(msg + Environment.NewLine + detail);
        }

        public static bool Comfirm(string msg)
        {
            return MessageBox.Show(msg, string.Empty, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        public static bool Comfirm(string msg, string detail)
        {
            return MessageBox.Show(msg + Environment.NewLine + detail, string.Empty, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        public static void ShowError(Exception e)
        {
            ShowError(e.Message);
        }

        public static void ShowError(string msg)
        {
            MessageBox.Show(msg, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void ShowError(string msg, string detail)
        {
            MessageBox.Show(msg + Environment.NewLine + detail, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>Runs the action when the invoke succeeded; otherwise shows its error and marks it handled.</summary>
        public static void InvokeOperationAction(InvokeOperation io, Action<InvokeOperation> action)
        {
            if (CheckError(io)) action(io);
        }

        public static void LoadOperationAction(LoadOperation lo, Action<LoadOperation> action)
        {
            if (CheckError(lo)) action(lo);
        }

        public static void SaveOperationAction(SubmitOperation so, Action<SubmitOperation> action)
        {
            if (CheckError(so)) action(so);
        }

        static bool CheckError(OperationBase op)
        {
            if (!op.HasError) return true;
            ShowError(op.Error.Message, op.Error.InnerException == null ? string.Empty : op.Error.InnerException.Message);
            op.MarkErrorAsHandled();
            return false;
        }

        /// <summary>Lets the context's calls run for up to ten minutes (imports, exports, upgrades).</summary>
        public static void SetBindingTimeout(DomainContext context)
        {
            var client = context.DomainClient as WebDomainClient;
            if (client != null) client.Timeout = TimeSpan.FromMinutes(10);
        }

        /// <summary>The site's root address, e.g. http://host/app/ for the host page http://host/app/Default.aspx.</summary>
        public static string GetRootUrl()
        {
            return new Uri(HtmlPage.Document.DocumentUri, "./").AbsoluteUri;
        }

        /// <summary>One byte per character (its low byte), as the server's CommonHelper.ConvertStr2Bytes.</summary>
        public static byte[] ConvertStr2Bytes(string data)
        {
            byte[] bs = new byte[data.Length];
            int i = 0;
            foreach (char c in data)
            {
                bs[i++] = (byte)c;
            }
            return bs;
        }

        public static string FormatSize(int size)
        {
            if (size < 1024)
            {
                return size + " Byte";
            }
            else if (size < 1024 * 1024)
            {
                return (size / 1024) + " KB";
            }
            return (size / (1024 * 1024)) + " MB";
        }

        public static int CalPageCount(int total, int pageSize)
        {
            return (int)Math.Ceiling((double)total / pageSize);
        }

        /// <summary>Gives the pager a source of as many pages as counted.</summary>
        public static void PageData(int pageCount, DataPager dp)
        {
            dp.Source = Enumerable.Range(0, pageCount).ToList();
            dp.PageSize = 1;
        }

        /// <summary>
        /// The chosen file's bytes followed by one zero byte: the server's ImportData, ImportExcel and
        /// RestoreSetting drop that last byte.
        /// </summary>
        public static byte[] ReadFile(OpenFileDialog dlg)
        {
            using (var stream = dlg.File.OpenRead())
            {
                var data = new byte[stream.Length + 1];
                stream.Read(data, 0, (int)stream.Length);
                return data;
            }
        }

        public static void SaveFile(SaveFileDialog dlg, byte[] data)
        {
            using (var stream = dlg.OpenFile())
            {
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>An image from its bytes; null for none.</summary>
        public static BitmapImage LoadImg(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            var img = new BitmapImage();
            img.BeginInit();
            img.CacheOption = BitmapCacheOption.OnLoad;
            img.StreamSource = new MemoryStream(data);
            img.EndInit();
            return img;
        }

        /// <summary>Lets the user pick an image; returns its bytes and the image, or null.</summary>
        public static byte[] OpenImg(out BitmapImage image)
        {
            image = null;
            var dlg = new OpenFileDialog { Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp" };
            if (dlg.ShowDialog() != true) return null;
            var data = File.ReadAllBytes(dlg.File.FullName);
            image = LoadImg(data);
            return data;
        }

        public static GifImageLib.GifImage CreateGifImage(string name)
        {
            return new GifImageLib.GifImage(new Uri(string.Format("/EVTARIA.BPMN;component/Images/{0}.gif", name), UriKind.Relative));
        }

        /// <summary>Shows the content in a dialog over the main window.</summary>
        public static Dialog ShowDialog(UIElement content, string title, double width, double height = double.NaN)
        {
            var dialog = CreateDialog(content, title, width, height);
            var window = new Window { Content = dialog, Title = title, SizeToContent = SizeToContent.WidthAndHeight, Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            dialog.Closed += (s, e) => window.Close();
            window.Show();
            dialog.Show();
            return dialog;
        }

        /// <summary>Shows the content in a dialog placed in the given panel, above the panel's other children.</summary>
        public static Dialog ShowDialog(Panel parent, UIElement content, string title, double width, double height = double.NaN)
        {
            var dialog = CreateDialog(content, title, width, height);
            dialog.Closed += (s, e) => parent.Children.Remove(dialog);
            parent.Children.Add(dialog);
            dialog.BringToFront();
            dialog.Show();
            return dialog;
        }

        /// <summary>Closes the dialog that shows this content (or is it).</summary>
        public static void CloseDialog(DependencyObject content)
        {
            for (var d = content; d != null; d = d is FrameworkElement ? ((FrameworkElement)d).Parent : null)
            {
                if (d is Dialog)
                {
                    ((Dialog)d).Close();
                    return;
                }
            }
        }

        static Dialog CreateDialog(UIElement content, string title, double width, double height)
        {
            return new Dialog
            {
                Title = title,
                Content = content,
                Width = width,
                Height = height,
                Background = Brushes.White,
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
        }
    
        /// <summary>Gives each tagged item without an icon the toolbar icon named after its Tag (with showIcon).</summary>
        public static void LoadToolbar(AgMenuBase toolbar, bool showIcon)
        {
            if (!showIcon) return;
            foreach (var item in toolbar.Items.OfType<AgMenuItemBase>())
            {
                if (item.Tag != null && item.Icon == null)
                {
                    item.Icon = new Image { Source = new BitmapImage(new Uri(string.Format("/EVTARIA.BPMN;component/Images/Toolbar/{0}.png", item.Tag), UriKind.Relative)) };
                }
            }
        }

        /// <summary>Enables or disables the toolbar's item with that Tag.</summary>
        public static void EnableToolbar(AgMenuBase toolbar, string tag, bool enable)
        {
            var item = FindToolbarItem(toolbar, tag);
            if (item != null) item.IsEnabled = enable;
        }

        /// <summary>Whether the toolbar has an enabled item with that Tag.</summary>
        public static bool IsToolbarEnable(AgMenuBase toolbar, string tag)
        {
            var item = FindToolbarItem(toolbar, tag);
            return item != null && item.IsEnabled;
        }

        static AgMenuItemBase FindToolbarItem(AgMenuBase toolbar, string tag)
        {
            return toolbar.Items.OfType<AgMenuItemBase>().FirstOrDefault(i => i.Tag != null && i.Tag.ToString() == tag);
        }
    }
}
