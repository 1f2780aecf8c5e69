/*
 * A panel that lists the user's notices in a ListBox. Each row holds a dot icon, a hyperlink
 * coloured by importance, an animated "new" marker for recent notices, and the release date.
 * LoadNotices reloads through the shared EntityContext and rebuilds every row. Clicking a link
 * calls the browser function ViewNotice with the notice ID.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.ServiceModel.DomainServices.Client;

namespace EVTARIA.BPMN.DesktopPanel
{
    public partial class NoticePanel : UserControl
    {
        EntityContext _context = null;
        public NoticePanel(EntityContext context)
        {
            InitializeComponent();
            _context = context;
            LoadNotices();
        }

        private StackPanel CreateNoticeItem(DM_Notice notice)
        {
            StackPanel sp = new StackPanel() { Orientation = System.Windows.Controls.Orientation.Horizontal };
            sp.Children.Add(new Image() { Source=new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/dot.png",UriKind.Relative)),Width=10});
            HyperlinkButton btn = new HyperlinkButton() { Content = notice, Margin=new Thickness(4,0,4,0)};
            // Only the two higher importance levels recolour the link. Any other level keeps the
            // default foreground.
            switch ((NoticeImportance)notice.Importance)
            {
                case NoticeImportance.重要:
                    btn.Foreground = new SolidColorBrush(Colors.Purple);
                    break;
                case NoticeImportance.非常重要:
                    btn.Foreground = new SolidColorBrush(Colors.Red);
                    break;
            }
            // The lambda captures this row's notice, so each link opens its own ID. The hosting
            // page must define ViewNotice for the call to work.
            btn.Click += new RoutedEventHandler((object s, RoutedEventArgs e) =>
            {
                HtmlPage.Window.Invoke("ViewNotice", notice.ID);
            });
            sp.Children.Add(btn);
            bool flag = false;

            //显示新消息标识图片
            DateTime now = DateTime.Now;
            // ReleaseTime is nullable, and Value throws if it is unset. Days counts whole days
            // only, so a notice released 7 days and 23 hours ago gives 7 and is still marked new,
            // while one released 8 days ago is not.
            if (now.Subtract(notice.ReleaseTime.Value).Days <= 7)
            {
                // The right margin is dropped so the "new" image sits directly after the link.
                btn.Margin = new Thickness(4,0, 0, 0);
                GifImageLib.GifImage image = Helper.CommonHelper.CreateGifImage("new");
                sp.Children.Add(image);
                flag = true;
            }

            TextBlock time = new TextBlock() { Text = string.Format("{0:yyyy-MM-dd}", notice.ReleaseTime) };
            // When the image is present, the date is shifted 24 units further right.
            if (flag)
                time.Margin = new Thickness(24, 0, 0, 0);
            sp.Children.Add(time);

            return sp;
        }

        internal void LoadNotices()
        {
            this._context.Load(this._context.GetUserDM_NoticeQuery(),LoadBehavior.RefreshCurrent, lo =>
            {
                // The rows are cleared before each reload so results do not accumulate.
                lbNotices.Items.Clear();
                foreach (var item in lo.Entities)
                {
                    lbNotices.Items.Add(CreateNoticeItem(item));
                }
            }, null);
        }
    }
}
