/*
 * Code-behind for the main messenger panel shown after login. The constructor fills the user
 * header and subscribes to incoming messages. On Loaded it builds the contact tree, recent list,
 * tasks, flows and notices, then replays offline messages. A one-minute timer then reports the
 * user's state and reloads contacts, tasks, notices and counters. Incoming messages go to an open
 * chat window found by a tag built from participant IDs; otherwise they are queued in _chatInfos
 * and the tray icon flashes until CreateDialog drains the queue. _loadedEmployees fills as
 * department nodes expand and is the contact cache for status refreshes and message lookups;
 * ShowLoginForm tears all of this down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTARIA.BPMN.Web.Contract;
using System.Diagnostics;
using System.Windows.Media;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Input;
using EVTARIA.BPMN.Web.OtherEntity;
using EVTARIA.IM.UtilClass;
using EVTARIA.BPMN.Chat;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Timers;
using EVTARIA.BPMN.OtherEntity;
using EVTARIA.IM.Tip;

namespace EVTARIA.IM
{
    /// <summary>
    /// MainForm.xaml 的交互逻辑
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// 已加载的员工
        /// </summary>
        List<Employee> _loadedEmployees;
        /// <summary>
        /// 聊天窗口
        /// </summary>
        List<ChatWindow> _dialogs;
        /// <summary>
        /// 图片提示
        /// </summary>
        List<string> _imageReceiveTips;

        /// <summary>
        /// 待办任务数量
        /// </summary>
        int _taskCount;
        /// <summary>
        /// 新闻公告数量
        /// </summary>
        int _newsCount;
        /// <summary>
        /// 计时器
        /// </summary>
        System.Timers.Timer _timer;
        /// <summary>
        /// 聊天队列
        /// </summary>
        Queue<ChatInfo> _chatInfos;

        #region 窗体闪烁
        /// <summary>
        /// Win32 FlashWindow; FlashWindowTitle passes a handle taken from WindowInteropHelper, and
        /// with bInvert true each call toggles the caption between its active and inactive look.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetForegroundWindow();
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            // Must run before InitUI, which writes to controls declared in XAML.
            InitializeComponent();

            // InitUI creates the lists and the queue that the timer callback and the message
            // handler use, so it runs before InitTimer starts ticking.
            InitUI();
            InitTimer();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        void InitUI()
        {
            // The stored state number is used directly as the combo box index, so the item order
            // in State must match the state numbering; the same index is sent back to the server
            // on every tick.
            State.SelectedIndex = InstanceManager.User.State;
            // The avatar is replaced only when photo bytes exist; otherwise the image set in XAML
            // stays.
            if (InstanceManager.User.Photo != null && InstanceManager.User.Photo.Length > 0)
            {
                UserAvatars.Source = CommonHelper.LoadImg(InstanceManager.User.Photo);
            }
            UserNickName.Text = InstanceManager.User.Name;
            // DictumBox is the read-only label and tbDictumBox the editor that
            // DictumBox_MouseLeftButtonDown and EndEditMotion swap between; both start from the
            // same motto.
            DictumBox.Text = InstanceManager.User.Motion;
            tbDictumBox.Text = InstanceManager.User.Motion;

            _loadedEmployees = new List<Employee>();
            _dialogs = new List<ChatWindow>();
            _chatInfos = new Queue<ChatInfo>();

            // Removed again in ShowLoginForm; the handler marshals to the dispatcher before
            // touching any control.
            IMHelper.Instance.OnMessageReceived += new IMHelper.ShowReceivedMessageHandler(Instance_OnMessageReceived);
        }

        /// <summary>
        /// 刷新静态信息，新闻和任务等等
        /// </summary>
        void RefreshStaticInfo(bool isOnFormLoaded = false)
        {
            // The service returns the task count and the notice count joined by a form-feed; fewer
            // than two parts throws IndexOutOfRangeException at the next lines, and non-numeric
            // parts make Convert.ToInt32 throw.
            string[] infos = IMHelper.Instance.IMService.StaticInfo(InstanceManager.User.ID).Split('\f');
            lbTaskCount.Text = string.Format("({0})", infos[0]);
            lbNoticeCount.Text = string.Format("({0})", infos[1]);

            MessageForm mf = null;
            // On the first call from LoadUI the counts become the baseline that later calls
            // compare against, and the popup shows the totals.
            if (isOnFormLoaded)
            {
                _taskCount = Convert.ToInt32(infos[0]);
                _newsCount = Convert.ToInt32(infos[1]);

                mf = new MessageForm(InstanceManager.User.Name, _taskCount, _newsCount);
            }
            else
            {
                int taskCount = Convert.ToInt32(infos[0]);
                int newsCount = Convert.ToInt32(infos[1]);
                // tip encodes what rose: -1 nothing, 0 tasks only, 1 notices only, 2 both. For
                // example, tasks 3→5 with notices unchanged gives 0, and tasks 3→5 with notices
                // 2→4 gives 0 and then 2.
                int tip = -1;
                if (taskCount > _taskCount)
                {
                    tip++;
                }
                if (newsCount > _newsCount)
                {
                    tip = (tip == -1) ? 1 : 2;
                }
                if (tip > -1)
                {
                    // The popup gets the increases, not the totals. The baselines move only when
                    // something rose: if tasks drop 5→3 the baseline stays 5, so a later 4 shows
                    // nothing and a 6 shows an increase of 1.
                    mf = new MessageForm(InstanceManager.User.Name, tip, taskCount - _taskCount, newsCount - _newsCount);

                    _taskCount = taskCount;
                    _newsCount = newsCount;
                }
            }
            if (mf != null)
            {
                // A click on the popup's link label lands in mf_OnLinkLableCliked;
                // MessageFormManage takes over showing the popup.
                mf.OnLinkLableCliked += new LinkLableCliked(mf_OnLinkLableCliked);
                MessageFormManage.Instance.AddMessageForm(mf);
            }

            // The online count is a separate service call made on every refresh, not only when the
            // counts change.
            lbCount.Text = string.Format("当前在线：{0}人", IMHelper.Instance.IMService.OnlineCount());
        }

        /// <summary>
        /// 通知窗口标题链接点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mf_OnLinkLableCliked(object sender, EventArgs e)
        {
            // Brings the main window back, showing it if hidden or activating it if it is visible
            // but not focused, before switching tabs.
            if (InstanceManager.MainWin.Visibility == Visibility.Hidden)
            {
                InstanceManager.MainWin.Show();
            }
            else if (!InstanceManager.MainWin.IsActive)
            {
                InstanceManager.MainWin.Activate();
            }

            // The sender is a Windows Forms LinkLabel whose Tag holds the tab index to select; a
            // non-numeric Tag makes Convert.ToInt32 throw.
            System.Windows.Forms.LinkLabel ctrl = (System.Windows.Forms.LinkLabel)sender;
            tabMain.SelectedIndex = Convert.ToInt32(ctrl.Tag);
        }

        /// <summary>
        /// 加载待办任务
        /// </summary>
        void LoadTasks()
        {
            // The list is cleared and rebuilt on every call, including each timer tick, so the old
            // buttons and their click handlers go away with the old items.
            IList<NumberNameEntity> tasks = IMHelper.Instance.IMService.GetTasks(InstanceManager.User.ID);
            lbTask.Items.Clear();
            foreach (NumberNameEntity item in tasks)
            {
                StackPanel sp = new StackPanel
                {
                    Margin = new Thickness(4, 2, 4, 2),
                    Orientation = Orientation.Horizontal
                };
                sp.Children.Add(new Image
                {
                    Source = new BitmapImage(new Uri("/Images/Dot.png", UriKind.Relative)),
                    Width = 16,
                    Stretch = Stretch.None
                });
                Button btn = new Button
                {
                    Margin = new Thickness(4, 0, 0, 0),
                    Content = item.Name,
                    Style = (Style)App.Current.Resources["LinkButton"]
                };
                // The task ID is stored boxed as an int; btnTask_Click unboxes it with (int), so
                // the ID type must stay int.
                btn.Tag = item.ID;
                btn.Click += new RoutedEventHandler(btnTask_Click);
                sp.Children.Add(btn);

                lbTask.Items.Add(new ListBoxItem { Tag = item.ID, Content = sp });
            }
        }

        /// <summary>
        /// 待办任务点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnTask_Click(object sender, RoutedEventArgs e)
        {
            // Opens the bill form in an external browser process, passing the session token and
            // the task ID in the query string.
            Process.Start("iexplore.exe", string.Format("{0}/FormDesign/BillForm.aspx?token={1}&taskId={2}",
                InstanceManager.Q5Site, InstanceManager.Token, ((Button)sender).Tag));

            // Registers the task's form so that chat windows can offer it in their upload and
            // download list; FormChatInfo.IsExist skips tasks already registered.
            AddFormChatInfo((int)((Button)sender).Tag);
        }

        /// <summary>
        /// 加载新闻公告
        /// </summary>
        void LoadNotices()
        {
            // Built the same way as LoadTasks, but the buttons open the notice view and the
            // ListBoxItem carries no Tag.
            IList<NumberNameEntity> notices = IMHelper.Instance.IMService.GetNotices(InstanceManager.User.ID);
            lbNews.Items.Clear();
            foreach (NumberNameEntity item in notices)
            {
                StackPanel sp = new StackPanel
                {
                    Margin = new Thickness(4, 2, 4, 2),
                    Orientation = Orientation.Horizontal
                };
                sp.Children.Add(new Image
                {
                    Source = new BitmapImage(new Uri("/Images/Dot.png", UriKind.Relative)),
                    Width = 16,
                    Stretch = Stretch.None
                });
                Button btn = new Button
                {
                    Margin = new Thickness(4, 0, 0, 0),
                    Content = item.Name,
                    Style = (Style)App.Current.Resources["LinkButton"]
                };
                btn.Tag = item.ID;
                btn.Click += new RoutedEventHandler(btnNotice_Click);
                sp.Children.Add(btn);

                lbNews.Items.Add(new ListBoxItem { Content = sp });
            }
        }

        /// <summary>
        /// 公告点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnNotice_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("iexplore.exe", string.Format("{0}/NoticeView.aspx?ID={1}&token={2}",
                InstanceManager.Q5Site, ((Button)sender).Tag, InstanceManager.Token));
        }

        /// <summary>
        /// 添加表单聊天信息
        /// </summary>
        /// <param name="taskId">任务ID</param>
        void AddFormChatInfo(int taskId)
        {
            if (!FormChatInfo.IsExist(taskId))
            {
                // The extra info is bizId, formId and a name joined by form-feeds; a null result
                // or any part count other than three leaves nothing registered.
                string taskEx = IMHelper.Instance.IMService.GetTaskExInfo(taskId);
                if (taskEx != null)
                {
                    string[] taskExParts = taskEx.Split('\f');
                    if (taskExParts.Length == 3)
                    {
                        int bizId = Convert.ToInt32(taskExParts[0]);
                        int formId = Convert.ToInt32(taskExParts[1]);
                        // FormName is the name, an underscore, then formId and bizId with no
                        // separator: parts "7", "12", "Leave" give BizID 7, FormID 12 and
                        // "Leave_127".
                        FormChatInfo.Add(new FormChatInfo
                        {
                            BizID = bizId,
                            FormID = formId,
                            FormName = string.Format("{0}_{1}{2}", taskExParts[2], formId, bizId),
                            TaskID = taskId
                        });
                        // Every open chat window rebuilds its form list so the new form shows up
                        // at once.
                        if (_dialogs != null)
                        {
                            //更新聊天窗口上传下载列表
                            _dialogs.ForEach(d => d.UpdateForms());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 计时器初始化
        /// </summary>
        private void InitTimer()
        {
            int interval;
            interval = 60 * 1000;//所有的检测时间都定义成1分钟，考虑到如果多人同时在线，刷新时间过短将会影响性能

            _timer = new System.Timers.Timer(interval);//1分钟执行1次，如果时间过短，会造成资源占用过高，那么信息的处理就会滞后
            _timer.Start();
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so all the work is
            // posted to the dispatcher because it touches controls and _loadedEmployees.
            _timer.Elapsed += (s, e) =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    //重要，带着自己的状态，这样，一旦异常丢失，表示自己已下线了，用户状态很重要
                    IMHelper.Instance.IMService.UpdateUserState(InstanceManager.User.ID, State.SelectedIndex, InstanceManager.User.Motion);
                    // The contact refresh comes before the list rebuilds. RefreshStaticInfo runs
                    // with its default false, so it compares against the baseline set by LoadUI
                    // and shows a popup only for increases.
                    UpdateContactors();
                    LoadTasks();
                    LoadNotices();
                    RefreshStaticInfo();
                }));
            };
        }

        /// <summary>
        /// 更新联系人
        /// </summary>
        void UpdateContactors()
        {
            // With nothing loaded yet there is nothing to refresh; this also keeps the Remove
            // below off an empty string, where length - 1 would be -1 and throw.
            if (_loadedEmployees.Count == 0) return;

            string ids = string.Empty;
            foreach (Employee empItem in _loadedEmployees)
            {
                // IDs 3, 8 and 15 build "3,8,15,", and the trailing comma is removed to give
                // "3,8,15".
                ids += empItem.ID + ",";
            }
            ids = ids.Remove(ids.Length - 1);
            //重新获取这些用户，并更新状态
            IList<Employee> contactors = IMHelper.Instance.IMService.GetEmpByIds(ids);
            _loadedEmployees.Clear();
            // The cache is replaced by the server's answer sorted by State, so any employee the
            // service no longer returns drops out of the cache.
            _loadedEmployees = contactors.OrderBy(e => e.State).ToList();

            // Walks the whole contact tree from the top so every visible employee node gets the
            // new status.
            UpdateContactors(tvContact.Items);
        }

        /// <summary>
        /// 更新联系人
        /// </summary>
        /// <param name="items"></param>
        void UpdateContactors(ItemCollection items)
        {
            // Employee nodes get a rebuilt header and their private chat window's title refreshed.
            // Department nodes, whose Tag is the int org ID, are walked recursively. The
            // "Loading..." placeholders have a null Tag and are skipped.
            foreach (TreeViewItem item in items)
            {
                //是个人
                if (item.Tag is Employee)
                {
                    int userId = ((Employee)item.Tag).ID;
                    Employee contactor = _loadedEmployees.FirstOrDefault(c => c.ID == userId);
                    if (contactor != null)
                    {
                        BuildEmpTreeNode(contactor, item);
                        //在用户聊天窗体中更新状态信息
                        UpdateDialogTitle(contactor);

                    }
                }
                else if (item.Tag != null)
                {
                    UpdateContactors(item.Items);
                }
                // Runs for every visited node, after its own update and any recursion into its
                // children.
                SortedTreeViewItem.SortedItems(item);
            }
        }

        /// <summary>
        /// 更新个人窗体标题
        /// </summary>
        /// <param name="contactor"></param>
        void UpdateDialogTitle(Employee contactor)
        {
            if (_dialogs != null && _dialogs.Count > 0)
            {
                string id = contactor.ID.ToString();
                // A private window's tag is the bare contact ID (BuildDlgTag with one contact),
                // while group tags end in a form-feed, so this finds only the one-to-one window.
                ChatWindow dlg = _dialogs.FirstOrDefault(d => d.Tag.ToString() == id);
                if (dlg != null)
                {
                    dlg.BuildDialogTitle(contactor);
                    // The window keeps the fresh Employee so its status data matches the title
                    // just built.
                    dlg.UserContactor = contactor;
                }
            }
        }

        #region 消息接收
        /// <summary>
        /// 消息收到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        void Instance_OnMessageReceived(object sender, ChatMessage data)
        {
            // BeginInvoke returns at once, so the thread raising the event is not held while the
            // message is shown.
            Dispatcher.BeginInvoke(new Action(() => { ShowReceievedMessage(data); }));
        }

        /// <summary>
        /// 显示接收到的消息
        /// </summary>
        /// <param name="data"></param>
        private void ShowReceievedMessage(ChatMessage data)
        {
            #region 不是发送给自己的，就不处理
            var user = InstanceManager.User;
            // Messages whose To list lacks the current user's ID are ignored.
            if (data.To.Contains(user.ID))
            {
                #endregion

                #region 强制下线
                // A message whose whole text is one form-feed is the forced-logout signal. It is
                // acted on only while this panel is the main content, so a repeat after the switch
                // to the login view does nothing.
                if (data.Text == '\f'.ToString() && InstanceManager.MainContent == this)
                {
                    ShowLoginForm();
                    CueInfo.Show(InstanceManager.MainWin, "您的账号在另一地点登陆，您已被迫下线");
                }
                #endregion

                #region 通过Text判断，系统发送，还是用户发送
                else
                {
                    #region 判断联系人是否都存在
                    string notExistedIds;
                    // Own ID entries in To are swapped for the sender, so a private message from 8
                    // to [5] received by user 5 looks up contact 8.
                    var loadedContactors = GetExistedContactors(data.From, data.To, out notExistedIds);
                    // An empty string means every participant was found in _loadedEmployees.
                    if (notExistedIds == string.Empty)//用户都存在
                    {
                        OpenDialog(data, loadedContactors);
                    }
                    else
                    {
                        //没加载过的联系人
                        IList<Employee> notLoadedContactors = IMHelper.Instance.IMService.GetEmpByIds(notExistedIds.Remove(notExistedIds.Length - 1));
                        // The missing IDs, with the trailing comma removed ("8," → "8"), are
                        // fetched in one call and appended. They serve this message only and are
                        // not added to _loadedEmployees.
                        foreach (var item in notLoadedContactors)
                        {
                            loadedContactors.Add(item);
                        }
                        OpenDialog(data, loadedContactors);
                    }
                    #endregion
                }
                #endregion
            }

        }

        /// <summary>
        /// 获取已加载的联系人，未加载到的ID用逗号隔开存储
        /// </summary>
        /// <param name="contactorIds">联系人集合</param>
        /// <param name="notExistedIds">未加载ID</param>
        /// <returns>已加载联系人集合</returns>
        List<Employee> GetExistedContactors(int from, int[] contactorIds, out string notExistedIds)
        {
            notExistedIds = string.Empty;
            var loadedContactors = new List<Employee>();
            foreach (int userId in contactorIds)
            {
                // Seen from this client the participants are everyone but itself. A group message
                // from 8 to [5, 9, 12] received by user 5 looks up 8, 9 and 12.
                int uid = userId;
                if (userId == InstanceManager.User.ID)
                {
                    uid = from;
                }
                Employee existUser = _loadedEmployees.FirstOrDefault(u => u.ID == uid);
                if (existUser != null)
                {
                    loadedContactors.Add(existUser);
                }
                else
                {
                    // Each missing ID is followed by a comma, including the last; the caller
                    // strips it.
                    notExistedIds += uid + ",";
                }
            }
            return loadedContactors;
        }
        /// <summary>
        /// 打开用户窗口
        /// </summary>
        /// <param name="data">发送的数据</param>
        /// <param name="uc">联系人集合</param>
        void OpenDialog(ChatMessage data, List<Employee> uc)
        {
            // OpenChatDlg only finds a window already in _dialogs; no window is created on the
            // receiving side.
            var dlgWin = this.OpenChatDlg(uc);
            if (dlgWin != null)
            {
                dlgWin.ShowMessage(data);
                this.FlashWindowTitle(dlgWin, data, uc);
            }
            #region/*保存聊天数据，以防用户后续打开聊天窗口需要，避免丢失聊天数据*/
            else
            {
                // With no window open, only rich-text paragraphs, file and image messages are kept
                // for later; any other text is not stored.
                if (data.Text.StartsWith("<Paragraph ") || data.Text.StartsWith("SendFile") || data.Text.StartsWith("SendingImage"))
                {
                    // Uses the same lock as CreateDialog, which dequeues from _chatInfos.
                    lock (_chatInfos)
                    {
                        AddOrUpdateChatInfo(data, uc);
                        // The tray flash runs on a pool thread so the caller is not held while the
                        // icon flashes.
                        ThreadPool.QueueUserWorkItem(FalshIcon);//消息托盘闪烁
                    }
                    AddRecentContactor(uc);
                }
            }
            #endregion
        }

        void AddRecentContactor(List<Employee> contactors)
        {
            // Only one-to-one conversations are recorded as recent contacts; group chats are not.
            if (contactors.Count == 1)
            {
                InstanceManager.UserEx.AddRecentContactor(contactors.First(), lbRecent);
            }
        }

        /// <summary>
        /// 添加或更新聊天信息
        /// </summary>
        /// <param name="data">消息</param>
        /// <param name="uc">联系人</param>
        void AddOrUpdateChatInfo(ChatMessage data, List<Employee> uc)
        {
            // Pending messages are grouped by conversation tag, so one window later replays every
            // message of that conversation in arrival order.
            string tag = BuildDlgTag(uc);
            for (int i = 0; i < _chatInfos.Count; i++)
            {
                var item = _chatInfos.ElementAt(i);
                if (BuildDlgTag(item.Contactors) == tag)
                {
                    item.Messages.Add(data);
                    return;
                }
            }
            //没有找到
            List<ChatMessage> msgs = new List<ChatMessage>();
            msgs.Add(data);
            // A new conversation goes to the tail; CreateDialog dequeues from the head, so the
            // oldest waiting conversation opens first.
            _chatInfos.Enqueue(new ChatInfo { Contactors = uc, Messages = msgs });
        }

        /// <summary>
        /// 消息托盘闪烁
        /// </summary>
        /// <param name="state"></param>
        void FalshIcon(object state)
        {
            NotifyIcon.FlashIcon();
        }

        /// <summary>
        /// 创建对话框被激活
        /// </summary>
        /// <returns></returns>
        internal bool CreateDialog()
        {
            bool remained;
            lock (_chatInfos)
            {
                // Dequeue throws InvalidOperationException on an empty queue, so call this only
                // while conversations are pending. The return value tells the caller whether to
                // call again.
                var info = _chatInfos.Dequeue();

                // A fresh window is created and shown, then every saved message is replayed into
                // it in order.
                var dlg = this.CreateDialog(info.Contactors);
                dlg.Show();
                foreach (var msg in info.Messages)
                {
                    dlg.ShowMessage(msg);
                }

                remained = _chatInfos.Count > 0;
            }
            return remained;
        }
        #endregion

        #region 消息发送

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        string BuildDlgTag(IEnumerable<Employee> contactors)
        {
            //Key是包括自己在内的
            if (contactors.Count() == 1)
            {
                // A one-to-one key is just the other person's ID, e.g. "8".
                return contactors.First().ID.ToString();
            }

            var contacts = contactors.ToList();
            // For groups the current user is added and the IDs are sorted ascending, each followed
            // by a form-feed, so the same set always gives the same key. Contacts 12 and 9 seen by
            // user 5 give "5", "9" and "12", each followed by a form-feed.
            contacts.Add(new Employee { ID = InstanceManager.User.ID });
            var sortedContacts = contacts.OrderBy(c => c.ID);
            string key = string.Empty;
            foreach (var item in sortedContacts)
            {
                key += item.ID.ToString() + '\f';
            }
            return key;
        }

        /// <summary>
        /// 创建聊天窗口
        /// </summary>
        /// <param name="contactors"></param>
        /// <returns></returns>
        private ChatWindow OpenChatDlg(List<Employee> contactors)//单人时点击列表，双人时新消息来时显示
        {
            string tag = BuildDlgTag(contactors);
            // Window tags are the string set in CreateDialog, so ToString comparison matches keys
            // from BuildDlgTag.
            var dlg = _dialogs.FirstOrDefault(d => d.Tag.ToString() == tag);//打开

            if (dlg != null)
            {
                dlg.Show();
                // A reused private window refreshes its title with the contact's latest status.
                if (contactors.Count == 1)
                {
                    dlg.BuildDialogTitle(contactors.First());
                }
            }
            return dlg;
        }

        /// <summary>
        /// 创建聊天窗口
        /// </summary>
        /// <param name="uc"></param>
        internal ChatWindow CreateDialog(IEnumerable<Employee> contactors)
        {
            // The tag is set at creation so OpenChatDlg and UpdateDialogTitle can find this window
            // later.
            ChatWindow dlg = new ChatWindow(contactors) { Tag = BuildDlgTag(contactors) };

            // More than one contact makes a group window with a fixed title; a single contact gets
            // a title built from that person's status.
            if (contactors.Count() > 1)
            {
                dlg.Title = "讨论组";
            }
            else
            {
                dlg.BuildDialogTitle(contactors.First()); //个人聊天窗口创建时更新在线状态
            }

            // The form list is filled before the window is first shown.
            dlg.UpdateForms();
            dlg.Width = 700;
            dlg.Height = 500;
            // Closed removes the window from _dialogs so OpenChatDlg never returns a closed
            // window.
            dlg.Closed += new EventHandler(dlg_Closed);
            dlg.Foreground = new SolidColorBrush(Colors.White);
            // Registration lets UpdateDialogTitle, AddFormChatInfo and OpenChatDlg reach this
            // window.
            _dialogs.Add(dlg);

            return dlg;
        }

        /// <summary>
        /// 聊天窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dlg_Closed(object sender, EventArgs e)
        {
            _dialogs.Remove(((ChatWindow)sender));
        }
        #endregion

        #region 窗口或托盘闪烁
        private void FlashWindowTitle(System.Windows.Window win, ChatMessage data, List<Employee> uc)
        {
            // Nothing is flashed or recorded when the window already has focus.
            if (!win.IsActive)
            {
                bool flash = false;
                //闪烁判断：1、图片消息；2、文本格式信息；3、文件消息
                if (data.Text.StartsWith("SendingImage"))
                {
                    //图片提示
                    if (_imageReceiveTips == null)
                    {
                        // The first image message creates the tip list, records its text and
                        // flashes.
                        _imageReceiveTips = new List<string>();
                        _imageReceiveTips.Add(data.Text);

                        flash = true;
                    }
                    else
                    {
                        // A later image message flashes only if its exact text is not in the list.
                        flash = (_imageReceiveTips.Count(s => s == data.Text) == 0);
                    }
                }
                // Flashes for a qualifying image message, a rich-text paragraph or a file message;
                // other text does not flash the window.
                if (flash || data.Text.StartsWith("<Paragraph ") || data.Text.StartsWith("SendFile"))
                {
                    // Flashes three times half a second apart on a pool thread, so the UI thread
                    // keeps running.
                    IntPtr handle = new WindowInteropHelper(win).Handle;
                    // The handle is read here on the UI thread, so the pool thread captures only
                    // the IntPtr.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            FlashWindow(handle, true);
                            Thread.Sleep(500);
                        }
                    });
                    // Only one-to-one conversations are added to the recent list.
                    AddRecentContactor(uc);
                }
            }

        }
        #endregion

        #region 加载树
        /// <summary>
        /// Recursively adds departments whose ParentID equals parentId, sorted by name. Each
        /// non-root call first inserts a "Loading..." placeholder and hooks Expanded so employees
        /// load lazily. The root call passes a null parent and gets no placeholder. Orgs A (ID 1,
        /// parent 0) and B (ID 2, parent 1) give root A containing a placeholder and B, and B
        /// containing a placeholder.
        /// </summary>
        void LoadTree(ItemCollection items, IEnumerable<Organization> orgs, int parentId, TreeViewItem parent)
        {
            if (parent != null)        //生成一个"LoadingTip"，代表跟结点的Tip
            {
                TreeViewItem LoadingItem = new TreeViewItem();
                LoadingItem.Header = "Loading...";
                parent.Expanded += new RoutedEventHandler(parent_Expanded);
                items.Add(LoadingItem);
            }

            //加载 部门
            foreach (var org in orgs.Where(g => g.ParentID == parentId).OrderBy(g => g.Name))
            {
                TreeViewItem item = new TreeViewItem();
                item.Header = CreateTreeItem(org.Name, "org");
                // parent_Expanded unboxes this Tag with (int), and UpdateContactors treats any
                // non-null, non-Employee Tag as a department to recurse into.
                item.Tag = org.ID;        //用Tag来保存这个结点的ID
                items.Add(item);

                // The placeholder stays the first child, with sub-departments after it.
                LoadTree(item.Items, orgs, org.ID, item);        //递归。。，查询下级部门以及下级员工
            }
        }

        #region 展开事件
        /// <summary>
        /// 子节点展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void parent_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem parent = (TreeViewItem)sender;
            // A first child with a null Tag means this department's employees are not loaded yet.
            // After the placeholder is replaced, later expansions skip the service call.
            if (parent.HasItems && ((TreeViewItem)parent.Items[0]).Tag == null)
            {
                IList<Employee> emps = IMHelper.Instance.IMService.GetEmps((int)parent.Tag);
                parent.Items.RemoveAt(0);
                int emIndex = 0;
                // Employees are inserted at positions 0, 1, 2… in State order, so they appear
                // above the sub-department nodes.
                foreach (Employee emp in emps.OrderBy(s => s.State))
                {
                    // An employee already cached is not added again, so the ID list built in
                    // UpdateContactors has no duplicates.
                    if (_loadedEmployees.Count(ee => ee.ID == emp.ID) == 0)
                    {
                        _loadedEmployees.Add(emp);
                    }

                    TreeViewItem child = new TreeViewItem();
                    BuildEmpTreeNode(emp, child);

                    // Hovering an employee node shows the position name.
                    ToolTipService.SetToolTip(child, emp.PosName);//设置悬浮显示
                    child.MouseDoubleClick += new MouseButtonEventHandler(child_MouseDoubleClick);
                    parent.Items.Insert(emIndex++, child);
                }
            }
        }
        #endregion

        #region 创建树结点
        internal static StackPanel BuildEmpTreeNode(Employee emp)
        {
            Image img = null;
            // When photo bytes exist, a 200-wide copy becomes the hover tooltip of the small
            // status icon.
            if (emp.Photo != null && emp.Photo.Length > 0)
            {
                BitmapImage bmp = CommonHelper.LoadImg(emp.Photo);
                img = new Image();
                img.Source = bmp;
                img.Width=200;
            }
            // The icon is faces/ plus a gender digit and the state: gender 0 with state 2 gives
            // "/Images/faces/02.png", and any non-zero gender maps to "1".
            return CreateTreeItem(emp.Name, string.Format("faces/{0}{1}", emp.Gender == 0 ? "0" : "1", emp.State), img, emp.Motion);
        }
        /// <summary>
        /// 创建树节点
        /// </summary>
        /// <param name="emp"></param>
        /// <param name="child"></param>
        private static void BuildEmpTreeNode(Employee emp, TreeViewItem child)
        {
            // Called on each refresh, so the header is rebuilt with the current status and motto.
            child.Header = BuildEmpTreeNode(emp);
           
            child.Tag = emp;        //用EmpTag来保存这个结点的Tag
        }

        /// <summary>
        /// 双击子节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void child_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only employee nodes get this handler, so the Tag is always an Employee.
            Employee uc = (Employee)((TreeViewItem)sender).Tag;
            this.BeginChat(uc);
        }
        #endregion

        /// <summary>
        /// Reuses the open private window for this person or creates one, then shows it; choosing
        /// yourself shows a notice instead.
        /// </summary>
        void BeginChat(Employee emp)
        {
            //跟自己聊天，你不要表演得那么明显好吗？
            if (emp.ID == InstanceManager.User.ID)
            {
                CueInfo.Show(InstanceManager.MainWin, "亲，请双击别人开始交流");
                return;
            }
            // A one-element list makes the window tag equal the employee's ID.
            List<Employee> uc = new List<Employee> { emp };
            (this.OpenChatDlg(uc) ?? this.CreateDialog(uc)).Show();
        }

        /// <summary>
        /// Builds the shared row layout: a 20×20 icon from /Images/{imgFile}.png, the name, then
        /// the motto when it is not blank. Used for department nodes, employee nodes and search
        /// results.
        /// </summary>
        internal static StackPanel CreateTreeItem(string name, string imgFile, Image tipImg = null, string motion = null)
        {
            Image img = new Image();
            img.Source = new BitmapImage(new Uri(string.Format("/Images/{0}.png", imgFile), UriKind.Relative));
            img.Width = 20;
            img.Height = 20;
            if (tipImg != null)
            {
                ToolTipService.SetToolTip(img, tipImg); //设置头像放大效果
            }

            StackPanel sp = new StackPanel { Orientation = Orientation.Horizontal };
            sp.Children.Add(img);
            TextBlock txt = new TextBlock { Text = name, Margin = new Thickness(4, 0, 4, 0) };
            sp.Children.Add(txt);
            if (!string.IsNullOrWhiteSpace(motion))
            {
                sp.Children.Add(new TextBlock { Text = motion });
            }
            return sp;
        }
        #endregion

        #region UI事件
        private void State_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Validate.OnlineStateUser(this);
        }

        private void lbRecent_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (lbRecent.SelectedItem != null)
            {
                // Recent-list items are StackPanels whose Tag holds the Employee; any other item
                // type makes the cast throw.
                Employee emp = (Employee)((StackPanel)lbRecent.SelectedItem).Tag;
                BeginChat(emp);
            }
        }

        private void ReloginButton_Click(object sender, RoutedEventArgs e)
        {
            ShowLoginForm();
        }

        private void GroupChatButton_Click(object sender, RoutedEventArgs e)
        {
            new ChooseChaters { Owner = InstanceManager.MainWin }.ShowDialog();
        }

        private void OpenQ5Button_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("iexplore.exe", string.Format("{0}/default.aspx?lt={1}", InstanceManager.Q5Site, InstanceManager.Token));
        }
        #endregion

        #region 窗口加载
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // LoadUI is queued to the pool and posts straight back to the dispatcher, so loading
            // starts after the Loaded handler has returned.
            ThreadPool.QueueUserWorkItem(this.LoadUI);
        }

        void LoadUI(object state)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                LoadContractors();
                if (InstanceManager.UserEx != null)
                {
                    InstanceManager.UserEx.LoadRecentContactor(lbRecent);
                }

                LoadTasks();
                LoadFlows();
                LoadNotices();
                // true sets the baseline counts and shows the summary popup; later timer calls
                // compare against these.
                RefreshStaticInfo(true);
                // Offline messages go through the same path as live ones, so they either open a
                // matching window or are queued for CreateDialog.
                LoadOfflineMessage();
            }));
        }
        #endregion

        /// <summary>
        /// 载入登录表单
        /// </summary>
        void ShowLoginForm()
        {
            // Removing a newly created delegate works because delegate equality compares target
            // and method.
            IMHelper.Instance.OnMessageReceived -= new IMHelper.ShowReceivedMessageHandler(Instance_OnMessageReceived);
            // The connection and the timer are shut down so no further ticks or messages reach
            // this panel.
            IMHelper.Instance.Disconnect();
            _timer.Stop();
            _timer.Dispose();
            if (InstanceManager.UserEx != null)
            {
                // The extended user data is saved before the panel is replaced.
                InstanceManager.UserEx.Save();
            }
            InstanceManager.MainContent = new Login(true);
            // The main content sits at index 0 of gridLayout and is swapped in place for the login
            // view.
            InstanceManager.MainWin.gridLayout.Children.RemoveAt(0);
            InstanceManager.MainWin.gridLayout.Children.Insert(0, InstanceManager.MainContent);

            // The window is resized to the login layout.
            InstanceManager.MainWin.Height = 550;
            InstanceManager.MainWin.Width = 241;
        }

        /// <summary>
        /// 加载离线消息
        /// </summary>
        void LoadOfflineMessage()
        {
            // Each unread record becomes a ChatMessage with a single receiver and is handled as if
            // it had just arrived.
            IList<ChatRecord> chatRecords = IMHelper.Instance.IMService.GetUnreadChatRecord(InstanceManager.User.ID);
            foreach (var item in chatRecords)
            {
                ShowReceievedMessage(new ChatMessage
                {
                    BizID = item.BizID,
                    FormID = item.FormID,
                    FormName = item.FormName,
                    From = item.Sender,
                    TaskID = item.TaskID,
                    SendTime = item.SendTime,
                    Text = item.Content,
                    To = new int[] { item.Receiver }
                });
            }
        }

        #region 加载通讯录和流程
        #region 加载通讯录
        /// <summary>
        /// 加载通讯录
        /// </summary>
        void LoadContractors()
        {
            // Departments are fetched once and the whole tree is built up front.
            IList<Organization> orgs = IMHelper.Instance.IMService.GetOrganizations();
            LoadTree(tvContact.Items, orgs, 0, null);
            //展开第一层
            if (tvContact.Items.Count > 0)
            {
                ((TreeViewItem)tvContact.Items[0]).IsExpanded = true;
            }
        }
        #endregion

        #region 加载流程
        /// <summary>
        /// 加载流程列表
        /// </summary>
        void LoadFlows()
        {
            // Appends to wpFlow without clearing it; the only caller is LoadUI.
            IList<Flow> flows = IMHelper.Instance.IMService.GetReleasedFlows(InstanceManager.User.ID);
            foreach (var item in flows)
            {
                StackPanel sp = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    ToolTip = item.Description,//流程描述，悬浮提示
                    Margin = new Thickness(4, 4, 8, 4)
                };
                // A flow icon is added only when icon bytes exist.
                if (item.Icon != null && item.Icon.Length > 0)
                {
                    sp.Children.Add(new Image
                    {
                        Source = CommonHelper.LoadImg(item.Icon),
                        Width = 32,
                        Height = 32,
                        Stretch = Stretch.Uniform
                    });
                }
                Button btnFlow = new Button
                {
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                    Margin = new Thickness(2, 0, 0, 0),
                    Content = item.Name,
                    Style = (Style)App.Current.Resources["LinkButton"]
                };
                btnFlow.Click += new RoutedEventHandler(StartFlow);
                // StartFlow reads the flow's ID and FormID from this Tag.
                btnFlow.Tag = item;
                sp.Children.Add(btnFlow);

                wpFlow.Children.Add(sp);
            }
        }

        /// <summary>
        /// 发起流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void StartFlow(object sender, RoutedEventArgs e)
        {
            Flow f = (Flow)((Button)sender).Tag;
            // Opens the bill form for the flow with bizId fixed at 0 and the session token.
            Process.Start("iexplore.exe", string.Format("{0}/FormDesign/BillForm.aspx?flowId={1}&formid={2}&bizId=0&token={3}",
                InstanceManager.Q5Site, f.ID, f.FormID, InstanceManager.Token));
        }
        #endregion
        #endregion
        #region 个性化签名
        /// <summary>
        /// 个性化签名失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDictumBox_LostFocus(object sender, RoutedEventArgs e)
        {
            EndEditMotion();
        }

        #region 重用方法
        /// <summary>
        /// 结束编辑
        /// </summary>
        void EndEditMotion()
        {
            tbDictumBox.Visibility = System.Windows.Visibility.Collapsed;
            // The motto is only stored locally; the next timer tick sends it with UpdateUserState.
            InstanceManager.User.Motion = tbDictumBox.Text;
            // A blank motto shows the edit prompt in the label instead.
            DictumBox.Text = string.IsNullOrWhiteSpace(tbDictumBox.Text) ? "编辑个性签名" : tbDictumBox.Text;
            DictumBox.Visibility = System.Windows.Visibility.Visible;
        } 
        #endregion

        private void DictumBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Swaps the label for the editor and focuses it so typing starts at once.
            tbDictumBox.Visibility = System.Windows.Visibility.Visible;
            tbDictumBox.Focus();
            DictumBox.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// 个性化签名按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbDictumBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return commits the motto the same way losing focus does.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                EndEditMotion();
            }
        }
        #endregion

        #region 搜索

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips blank text and the placeholder prompt. The lbUsers check guards against the
            // handler running before that control exists. Every other change sends a search
            // request.
            if (SearchBox.Text.Trim().Length > 0 && SearchBox.Text != "输入工号/姓名查找联系人" && lbUsers != null)
            {
                IList<Employee> users = IMHelper.Instance.IMService.GetEmpsBySearch(SearchBox.Text.Trim(), InstanceManager.User.ID);
                lbUsers.Items.Clear();
                foreach (var user in users)
                {
                    // Results use the same row as tree nodes; the Tag holds the Employee for the
                    // double-click handler.
                    StackPanel sp = BuildEmpTreeNode(user);
                    sp.Tag = user;
                    lbUsers.Items.Add(sp);
                }
                lbUsers.Visibility = Visibility.Visible;
                btnHideSearchResult.Visibility = Visibility.Visible;
            }
        }

        private void SearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (SearchBox.Text == string.Empty)
            {
                // Restores the placeholder; the resulting TextChanged is ignored because it
                // matches the prompt.
                SearchBox.Text = "输入工号/姓名查找联系人";
            }
        }

        private void SearchBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (SearchBox.Text == "输入工号/姓名查找联系人")
            {
                // Clears the prompt so the user types into an empty box.
                SearchBox.Text = string.Empty;
            }
        }

        private void lbUsers_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (lbUsers.SelectedItem != null)
            {
                Employee emp = (Employee)((StackPanel)lbUsers.SelectedItem).Tag;
                BeginChat(emp);
                // The search box and results are reset after the chat opens.
                ResetSearchUser();
            }
        }

        private void btnHideSearchResult_Click(object sender, RoutedEventArgs e)
        {
            ResetSearchUser();
        }

        void ResetSearchUser()
        {
            // Only hides the results; lbUsers keeps its items until the next search clears them.
            SearchBox.Text = "输入工号/姓名查找联系人";
            btnHideSearchResult.Visibility = Visibility.Collapsed;
            lbUsers.Visibility = Visibility.Collapsed;
        }
        #endregion
    }
}
