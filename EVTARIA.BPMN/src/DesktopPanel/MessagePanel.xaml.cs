/*
 * Lists the current user's messages in a list box, filtered by radio buttons into unread, read or
 * all, and keeps the main page's unread counter up to date. Each filter reloads from the entity
 * context with RefreshCurrent and rebuilds the list items from scratch. Clicking an unread message
 * opens it, marks it read, submits, and re-runs the checked filter through Refresh. The mark-all
 * button asks the server to mark the user's messages read and then refreshes the same way. The
 * constructor starts on the unread view.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.BaseData;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Helper;
using System.ServiceModel.DomainServices.Client;

namespace EVTARIA.BPMN.DesktopPanel
{
    public partial class MessagePanel : UserControl
    {
        private EntityContext _context;
        private MsgCenter _center;
        public MessagePanel(EntityContext context, MsgCenter center)
        {
            InitializeComponent();
            _context = context;
            _center = center;
            LoadMessage(false);
        }

        private void MessageRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // If this handler runs before the constructor has stored _center, it returns without
            // loading anything.
            if (_center == null) return;
            var rb = (RadioButton)sender;
            // Tag "0" shows unread messages, "1" shows read ones, and any other tag shows all of
            // them; the mark-all button is enabled only on the unread view.
            switch (rb.Tag.ToString())
            {
                case "0":
                    LoadMessage(false);
                    btnRead.IsEnabled = true;
                    break;
                case "1":
                    LoadMessage(true);
                    btnRead.IsEnabled = false;
                    break;
                default:
                    LoadAll();
                    btnRead.IsEnabled = false;
                    break;
            }
        }
        private void LoadMessage(bool isRead)
        {
            Sys_User user = ((App)App.Current).CurrentUser;
            // The callback rebinds the list on every load, read or unread, and RefreshCurrent lets
            // entities already tracked by the context take the server's values.
            _context.Load(_context.GetSys_MessageReadedByReceiverIdQuery(user.ID,isRead),LoadBehavior.RefreshCurrent,loadOp =>
                {
                    BindMessages(loadOp);
                    
                    // Only the unread load touches the main page's counter label.
                    if (!isRead)
                    {
                        int count = loadOp.Entities.Count();
                        
                       // Under 100 results the loaded count is shown directly. At 100 or more,
                       // e.g. a load returning 100 rows, the label is instead set from the
                       // separate StaticSys_MessageUnreadCount server call, and only if that call
                       // succeeds.
                       if (count < 100)
                        {
                            ((App)App.Current).MainPage.lblMsg.Text = count.ToString();
                           // With no unread messages there is nothing to mark, so the mark-all
                           // button is turned off.
                           if (count == 0)
                            {
                                btnRead.IsEnabled = false;
                            }
                        }
                        else
                        {
                            //显示具体数量
                            _context.StaticSys_MessageUnreadCount(user.ID, io =>
                            {
                                if (!io.HasError)
                                {
                                    ((App)App.Current).MainPage.lblMsg.Text = io.Value.ToString();
                                }
                            }, null);                            
                        }

                        
                    }
                },null);

        }
        private void BindMessages(LoadOperation<Sys_Message> lo)
        {
            // Clearing first means every load replaces the previous list rather than appending to
            // it.
            lbMsgs.Items.Clear();
           
                foreach (Sys_Message msg in lo.Entities)
                {
                    lbMsgs.Items.Add(CreateMessageItem(msg));
                }
            
            
        }
        /// <summary>
        /// 创建消息记录
        /// </summary>
        private StackPanel CreateMessageItem(Sys_Message msg)
        {
            // Each row is a dot image, then the subject as a link coloured by importance (gray for
            // low, red for high, default otherwise), then the send time as yyyy-MM-dd HH:mm.
            StackPanel p = new StackPanel();
            p.Orientation = System.Windows.Controls.Orientation.Horizontal;
            p.Children.Add(new Image() {Source = new BitmapImage(new Uri("/EVTARIA.BPMN;component/Images/dot.png", UriKind.RelativeOrAbsolute)), Width = 10 });
            HyperlinkButton link = new HyperlinkButton() { Content = msg.Subject, Margin = new Thickness(6, 0, 12, 0) };
            switch (msg.Importance)
            {
                case (int)eMessageImportance.Low:
                    link.Foreground = new SolidColorBrush(Colors.Gray);
                    break;
                case (int)eMessageImportance.High:
                    link.Foreground = new SolidColorBrush(Colors.Red);
                    break;
            }
            link.Click += (s, e) =>
                {
                    new MessageDlg(msg).Show();
                    // Only unread messages are flagged and submitted. The submit callback calls
                    // Refresh without checking for errors, so the message drops out of the unread
                    // view and the counter is recounted.
                    if (!msg.IsReaded)
                    {
                        msg.IsReaded = true;
                        _context.SubmitChanges(so =>
                            {
                                Refresh();
                            },null);
                        
                    }
                };
            p.Children.Add(link);
            TextBlock b = new TextBlock() { Text = string.Format("{0:yyyy-MM-dd HH:mm}", msg.SendTime) };
            p.Children.Add(b);

            return p;
        }
        internal void Refresh()
        {
            // Picks whichever radio button is checked, falling back to rbM2 when neither of the
            // first two is; the handler is passed null event args, which it does not read.
            RadioButton rb = rbM0.IsChecked == true ? rbM0 : (rbM1.IsChecked == true ? rbM1 : rbM2);
            MessageRadioButton_Checked(rb, null);
        }
        private void LoadAll()
        {
            Sys_User user = ((App)App.Current).CurrentUser;
            _context.Load<Sys_Message>(_context.GetSys_MessageByReceiverIdQuery(user.ID),LoadBehavior.RefreshCurrent,loadOp=>
                {
                    BindMessages(loadOp);
                },null);

        }

        private void btnRead_Click(object sender, RoutedEventArgs e)
        {
            Sys_User user = ((App)App.Current).CurrentUser;
            _context.SetMessageReaded(user.ID, io =>
            {
                // The list is refreshed only when the server call succeeds; on error the view
                // stays as it was.
                if (!io.HasError)
                {
                    Refresh();
                }
            }, null);

        }
    }
}
