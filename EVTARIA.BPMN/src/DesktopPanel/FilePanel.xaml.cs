/*
 * Desktop panel that lists the latest files. The constructor loads them at once. LoadFiles queries
 * through the context and, in its callback, rebuilds the list box with one row per file from
 * CreateFileItem. Each row has an icon, a link that starts the download and the upload date.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using System.ServiceModel.DomainServices.Client;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Windows.Media.Imaging;
using System.Windows.Browser;

namespace EVTARIA.BPMN.DesktopPanel
{
    public partial class FilePanel : UserControl
    {
        private EntityContext _context;

        public FilePanel(EntityContext context)
        {
            InitializeComponent();

            _context = context;
            LoadFiles();
        }

        #region 加载最新的文件

        internal void LoadFiles()
        {
            // RefreshCurrent overwrites cached entities with the server's values, and the list is
            // cleared inside the callback, so repeated calls replace the rows rather than append.
            _context.Load<FileEntity>(_context.GetLatesFilesQuery(), LoadBehavior.RefreshCurrent, (lo) =>
            {
                lbFiles.Items.Clear();
                foreach (var f in lo.Entities)
                {
                    lbFiles.Items.Add(CreateFileItem(f));
                }
            }, null);
        }

        StackPanel CreateFileItem(FileEntity file)
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;

            panel.Children.Add(new Image() { Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/dot.png", UriKind.Relative)), Width = 10 });

            // The label joins type, name and size; TypeName "PDF", Name "Report" and FormatSize
            // "1.2 MB" give "[PDF] Report (1.2 MB)".
            HyperlinkButton linkDown = new HyperlinkButton()
            {
                Content = string.Format("[{0}] {1} ({2})", file.TypeName, file.Name, file.FormatSize),
                Margin = new Thickness(6, 0, 12, 0)
            };
            linkDown.Click += new RoutedEventHandler((s, e) =>
            {
                // Calls the DownloadAFile script function of the hosting page through the HTML
                // bridge, passing this row's attachment id.
                HtmlPage.Window.Invoke("DownloadAFile", file.AttachmentID);
            });
            panel.Children.Add(linkDown);

            TextBlock txtTime = new TextBlock()
            {
                Text = string.Format("{0:yyyy-MM-dd}", file.UploadTime)
            };
            panel.Children.Add(txtTime);

            return panel;
        }

        #endregion
    }
}
