/*
 * Runs the chat column of the main page. The constructor connects the current user to the chat
 * socket and sends every pushed message through the Dispatcher. InitChatPanel loads the user's
 * state, the department tree and the unread records, and Save submits the state and refreshes the
 * contacts. Every received message passes through one queue, so unknown participants are loaded
 * before it is delivered and the arrival order is kept. Each message then goes to the open
 * ChatWindow stored under its participants' key, or waits behind a button in the dialog bar.
 * _employees is the contact cache that the tree, the search, the refresh and the delivery all read
 * and overwrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ServiceModel.DomainServices.Client;
using Liquid;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.OtherEntity;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Chat
{
    /// <summary>
    /// The main page's chat column (written from MainPage and
    /// ChatWindow): the user's state, the contacts by department, the open chat windows (in-page
    /// dialogs over the tabs) and the chats waiting to be opened (buttons in the dialog bar).
    /// It signs the user on at the chat socket (ChatHelper); MainPage calls InitChatPanel once the
    /// service answered, Save every minute (the user's activity time and state), and AddFormChatInfo
    /// when a form is opened, so chat windows can talk about it.
    /// </summary>
    public partial class ChatPanel : UserControl
    {
        /// <summary>
        /// Shared context: every load here uses it, and Save submits whatever changes it holds,
        /// including _logState.
        /// </summary>
        private readonly EntityContext _context;
        /// <summary>
        /// Its parent panel hosts the chat dialogs, and each dialog is placed in this control's
        /// grid cell.
        /// </summary>
        private readonly TabControl _contentTab;
        /// <summary>
        /// Dialog bar: it holds one button for each key in _waiting.
        /// </summary>
        private readonly Panel _spDlgs;
        /// <summary>
        /// Contact cache by employee ID, filled by tree expansion, search, refresh and message
        /// delivery. Its keys are what RefreshContactors reloads, and it also keeps placeholders
        /// for IDs the server did not return.
        /// </summary>
        private readonly Dictionary<int, Employee> _employees = new Dictionary<int, Employee>();
        /// <summary>
        /// Open chat windows by the key from BuildDlgTag; an entry is removed when its dialog
        /// closes.
        /// </summary>
        private readonly Dictionary<string, Dialog> _dialogs = new Dictionary<string, Dialog>();
        /// <summary>
        /// Messages for windows that are not open yet, under the same key; OpenDialog empties a
        /// list into its new window.
        /// </summary>
        private readonly Dictionary<string, List<ChatMessage>> _waiting = new Dictionary<string, List<ChatMessage>>();
        /// <summary>
        /// Messages not yet delivered. The head stays here while its unknown participants load, so
        /// later messages cannot overtake it.
        /// </summary>
        private readonly Queue<ChatMessage> _incoming = new Queue<ChatMessage>();
        /// <summary>
        /// True while a participant lookup is running; it keeps DeliverIncoming from starting a
        /// second lookup or delivering past the head.
        /// </summary>
        private bool _resolving;
        /// <summary>
        /// Null until InitChatPanel's load finds this user's row; until then Save only submits
        /// other pending changes.
        /// </summary>
        private Sys_UserLogState _logState;

        public ChatPanel(EntityContext context, TabControl contentTab, Panel spDlgs)
        {
            InitializeComponent();
            _context = context;
            _contentTab = contentTab;
            _spDlgs = spDlgs;
            Sys_User user = CurrentUser;
            // Shows the linked employee's name when there is one, else the account name.
            lblName.Text = user.HR_Employee1 == null ? user.Name : user.HR_Employee1.Name;
            // The handler is queued on the Dispatcher, so ShowReceivedMessage runs on the UI
            // thread where the controls and dictionaries are used.
            ChatHelper.Instance.OnMessageReceived += (s, data) => Dispatcher.BeginInvoke(new Action(() => ShowReceivedMessage(data)));
            // The handler is attached before connecting, so a message pushed as soon as the
            // connection opens already has somewhere to go.
            ChatHelper.Instance.Connect(user.ID);
        }

        private static Sys_User CurrentUser
        {
            get { return ((App)Application.Current).CurrentUser; }
        }

        #region Called by MainPage

        /// <summary>Loads the user's state, the departments and the messages that came while the user was away.</summary>
        internal void InitChatPanel()
        {
            int userId = CurrentUser.ID;
            // RefreshCurrent overwrites cached entities with the server's values, so the state
            // shown is the stored one. The three loads run independently and may finish in any
            // order.
            _context.Load(_context.GetSys_UserLogStateQuery(), LoadBehavior.RefreshCurrent, lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                // The query may return other users' rows; only this user's row is kept.
                _logState = lo.Entities.FirstOrDefault(s => s.UserID == userId);
                // The stored state is an index into cbState. A value past its items leaves the
                // selection unchanged; with four items, for example, a stored 4 is ignored.
                if (_logState != null && _logState.State < cbState.Items.Count)
                {
                    cbState.SelectedIndex = _logState.State;
                }
            }, null);

            // Clearing first makes a repeated call rebuild the tree instead of appending a second
            // copy.
            tvContact.Items.Clear();
            _context.Load(_context.GetAllHR_OrganizationQuery(), lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                // Forbidden departments are dropped before building. Their sub-departments are
                // therefore never reached either, because LoadTree only walks down from parents it
                // has kept.
                LoadTree(tvContact.Items, lo.Entities.Where(o => !o.Forbidden).ToList(), null);
                // Only the first root is opened.
                if (tvContact.Items.Count > 0)
                {
                    ((TreeViewItem)tvContact.Items[0]).IsExpanded = true;
                }
            }, null);

            // Unread records are replayed through ShowReceivedMessage as if just pushed, with the
            // record's receiver as the only receiver. They join the same queue and windows as live
            // messages, and a record for another receiver is dropped there.
            _context.Load(_context.GetUserUnreadChatRecordQuery(), LoadBehavior.RefreshCurrent, lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                foreach (Sys_ChatRecord item in lo.Entities)
                {
                    ShowReceivedMessage(new ChatMessage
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
            }, null);
        }

        /// <summary>Shows how many users are online, or that the chat service can't be reached.</summary>
        internal void OnlineCount(bool isAvailable)
        {
            // Without a connection the label is set and no server call is made.
            if (!isAvailable)
            {
                lblOnline.Text = "聊天服务未连接";
                return;
            }
            // The count comes from the domain service; a failed call leaves the previous text.
            _context.OnlineCount(io =>
            {
                if (io.HasError)
                {
                    io.MarkErrorAsHandled();
                    return;
                }
                lblOnline.Text = string.Format("当前在线：{0}人", io.Value);
            }, null);
        }

        /// <summary>A form was opened: chat windows offer it from now on.</summary>
        internal void AddFormChatInfo(int taskId, int formId, int bizId, string formName)
        {
            // The form is registered through FormChatInfo's static Add. Every open window then
            // refreshes its list, and windows opened later pick the form up in OpenDialog's
            // UpdateForms call.
            FormChatInfo.Add(new FormChatInfo { TaskID = taskId, FormID = formId, BizID = bizId, FormName = formName });
            foreach (Dialog dlg in _dialogs.Values)
            {
                ((ChatWindow)dlg.Content).UpdateForms();
            }
        }

        /// <summary>
        /// Keeps the user online: the activity time and the chosen state go to the server (the
        /// service counts a user whose activity time is older than a minute as offline), and the
        /// contacts' states are refreshed.
        /// </summary>
        internal void Save()
        {
            // Without a loaded state row, only the other pending changes are submitted.
            if (_logState != null)
            {
                _logState.ActiveTime = DateTime.Now;
                _logState.State = cbState.SelectedIndex;
            }
            // A call made while a submit is running leaves the changes pending for the next Save.
            if (_context.HasChanges && !_context.IsSubmitting)
            {
                _context.SubmitChanges(so =>
                {
                    // A failed submit is marked handled so it does not throw; the changes stay
                    // pending and are resent on the next call.
                    if (so.HasError) so.MarkErrorAsHandled();
                }, null);
            }
            // The contacts are refreshed whether or not anything was submitted.
            RefreshContactors();
            // The count is only requested while the socket is connected; otherwise the label keeps
            // its last text.
            if (ChatHelper.Instance.IsConnected)
            {
                OnlineCount(true);
            }
        }

        #endregion

        #region Contacts

        /// <summary>A contact as a line: a mark (stateColor when the contact is online, gray when not) and the name.</summary>
        internal static FrameworkElement BuildContactItem(Employee emp, Color stateColor, Color background)
        {
            StackPanel sp = new StackPanel { Orientation = Orientation.Horizontal };
            sp.Children.Add(new Ellipse
            {
                Width = 8,
                Height = 8,
                Margin = new Thickness(2, 0, 4, 0),
                Fill = new SolidColorBrush(emp.State == (int)UserLogState.Offline ? Colors.Gray : stateColor)
            });
            sp.Children.Add(new TextBlock
            {
                Text = string.IsNullOrWhiteSpace(emp.Motion) ? emp.Name : string.Format("{0} ({1})", emp.Name, emp.Motion)
            });
            // The Border carries the employee in Tag, where lbSearch_MouseDoubleClick reads it.
            Border item = new Border { Background = new SolidColorBrush(background), Child = sp, Tag = emp };
            // The tooltip needs a position; without one there is no tooltip, even when the
            // department is known.
            if (!string.IsNullOrEmpty(emp.PosName))
            {
                ToolTipService.SetToolTip(item, string.Format("{0} {1}", emp.OrgName, emp.PosName));
            }
            return item;
        }

        /// <summary>The chat window's title: with whom and in which state; file and picture sending only to online contacts.</summary>
        internal static void BuildDialogTitle(Dialog dlg, Employee contactor)
        {
            if (dlg == null) return;
            // With no single contact the window is a group window. It gets a fixed title, and its
            // functions are left as they are.
            if (contactor == null)
            {
                dlg.Title = "讨论组";
                return;
            }
            UserLogState state = (UserLogState)contactor.State;
            string motion = string.IsNullOrWhiteSpace(contactor.Motion) ? string.Empty : string.Format("({0})", contactor.Motion);
            // Online adds nothing; Away, Offline and Busy each add a bracketed word.
            string description = state == UserLogState.Away ? " (离开) " : (state == UserLogState.Offline ? " (离线) " : (state == UserLogState.Busy ? " (忙碌) " : string.Empty));
            dlg.Title = string.Format("与 {0}{1} {2}交谈中", contactor.Name, motion, description);
            ChatWindow cw = dlg.Content as ChatWindow;
            if (cw != null)
            {
                // Files and pictures are enabled only when the contact is not Offline.
                // RefreshContactors calls this again, so the setting follows the contact's state.
                cw.EnableFuncs(state != UserLogState.Offline);
            }
        }

        private void LoadTree(ItemCollection items, List<HR_Organization> orgs, int? parentId)
        {
            // A null parentId is treated as 0, so roots are the departments whose ParentID is null
            // or 0. Example: org 1 (no parent) and org 2 (parent 1) give root 1, and recursing
            // with 1 gives child 2. The ID test keeps a department that names itself as its own
            // parent from being nested under itself.
            foreach (HR_Organization org in orgs.Where(o => (o.ParentID ?? 0) == (parentId ?? 0) && o.ID != parentId).OrderBy(o => o.Name))
            {
                TreeViewItem item = new TreeViewItem { Header = org.Name, Tag = org.ID };
                // A placeholder child shows the expander; the employees come when it is first opened.
                item.Items.Add(new TreeViewItem { Header = "Loading..." });
                item.Expanded += OrgNode_Expanded;
                items.Add(item);
                LoadTree(item.Items, orgs, org.ID);
            }
        }

        private void OrgNode_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem node = (TreeViewItem)sender;
            // The handler only acts for the node itself, and only once. The placeholder has no
            // Tag, while employee nodes carry an Employee and sub-departments an int. After the
            // first load, the first child is therefore tagged, or the node has no children, and
            // the call returns.
            if (e.OriginalSource != node || node.Items.Count == 0 || ((TreeViewItem)node.Items[0]).Tag != null) return;
            // The placeholder is removed before the load starts, so an expansion during the load
            // already returns at the check above.
            node.Items.RemoveAt(0);
            _context.Load(_context.GetEmployeeQuery((int)node.Tag), lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                int index = 0;
                // Employees are ordered by their numeric state value.
                foreach (Employee emp in lo.Entities.OrderBy(x => x.State))
                {
                    // Caching the employee makes it part of every later RefreshContactors.
                    _employees[emp.ID] = emp;
                    TreeViewItem child = new TreeViewItem { Header = BuildContactItem(emp, Colors.Green, Colors.Transparent), Tag = emp };
                    child.MouseDoubleClick += Contact_MouseDoubleClick;
                    // Employees go ahead of the sub-departments.
                    node.Items.Insert(index++, child);
                }
            }, null);
        }

        private void Contact_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only the node whose own event this is starts a chat; marking the event handled keeps
            // enclosing nodes from acting on it too.
            if (e.Source != sender) return;
            e.Handled = true;
            BeginChat((Employee)((TreeViewItem)sender).Tag);
        }

        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter searches; a blank box hides the results instead of querying.
            if (e.Key != Key.Enter) return;
            if (string.IsNullOrWhiteSpace(tbSearch.Text))
            {
                lbSearch.Visibility = Visibility.Collapsed;
                return;
            }
            _context.Load(_context.GetEmpsBySearchQuery(tbSearch.Text.Trim(), CurrentUser.ID), lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                // Results replace the previous list, and each employee found joins the cache so it
                // is refreshed with the others.
                lbSearch.Items.Clear();
                foreach (Employee emp in lo.Entities)
                {
                    _employees[emp.ID] = emp;
                    lbSearch.Items.Add(BuildContactItem(emp, Colors.Green, Colors.Transparent));
                }
                lbSearch.Visibility = Visibility.Visible;
            }, null);
        }

        private void lbSearch_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // SelectedItem is the Border built by BuildContactItem, whose Tag is the Employee.
            FrameworkElement item = lbSearch.SelectedItem as FrameworkElement;
            if (item != null)
            {
                BeginChat((Employee)item.Tag);
            }
        }

        private void BeginChat(Employee emp)
        {
            // Starting a chat with oneself is refused with a message.
            if (emp.ID == CurrentUser.ID)
            {
                CommonHelper.ShowMsg("请双击别人开始交流");
                return;
            }
            // A one-contact list is keyed by the contact's ID, so it finds the same window as a
            // message from that contact.
            OpenDialog(new List<Employee> { emp });
        }

        /// <summary>Reloads the known contacts' states into the tree and the chat windows' titles.</summary>
        private void RefreshContactors()
        {
            // With nothing cached there is nothing to reload, and no query is made.
            if (_employees.Count == 0) return;
            // All cached IDs go as one comma-separated string; keys 3, 7 and 12 give "3,7,12".
            _context.Load(_context.GetEmpByIdsQuery(string.Join(",", _employees.Keys)), lo =>
            {
                if (lo.HasError)
                {
                    lo.MarkErrorAsHandled();
                    return;
                }
                foreach (Employee emp in lo.Entities)
                {
                    _employees[emp.ID] = emp;
                    Dialog dlg;
                    // Only one-to-one windows are keyed by a plain ID, so group windows are not
                    // matched here.
                    if (_dialogs.TryGetValue(emp.ID.ToString(), out dlg))
                    {
                        ((ChatWindow)dlg.Content).UserContactor = emp;
                        BuildDialogTitle(dlg, emp);
                    }
                }
                // The tree is updated after the cache, so every employee node gets the fresh
                // object.
                UpdateTree(tvContact.Items);
            }, null);
        }

        private void UpdateTree(ItemCollection items)
        {
            foreach (object o in items)
            {
                TreeViewItem item = o as TreeViewItem;
                if (item == null) continue;
                Employee old = item.Tag as Employee;
                Employee emp;
                // An employee node is rebuilt from the cache, and a department node (int Tag) is
                // walked recursively. A placeholder has no Tag and is skipped.
                if (old != null && _employees.TryGetValue(old.ID, out emp))
                {
                    item.Tag = emp;
                    item.Header = BuildContactItem(emp, Colors.Green, Colors.Transparent);
                }
                else if (item.Tag is int)
                {
                    UpdateTree(item.Items);
                }
            }
        }

        #endregion

        #region Messages

        /// <summary>
        /// A message for this user: a lone form feed means the account signed in elsewhere; any other
        /// goes to the chat window of its participants (the sender and the other receivers), which is
        /// open or waits in the dialog bar.
        /// </summary>
        private void ShowReceivedMessage(ChatMessage data)
        {
            int userId = CurrentUser.ID;
            // Messages that do not list this user as a receiver are dropped, as is a message
            // without receivers.
            if (data.To == null || !data.To.Contains(userId)) return;
            if (data.Text == '\f'.ToString())
            {
                // The panel is disabled and the hosting page's JavaScript function logoff is
                // invoked, so this session stops chatting.
                ChatHelper.Instance.Disconnect();
                IsEnabled = false;
                CommonHelper.ShowMsg("您的账号在另一地点登录，您已被迫下线");
                HtmlPage.Window.Invoke("logoff");
                return;
            }
            // Every other message is queued, so delivery keeps the arrival order even while a
            // lookup is pending.
            _incoming.Enqueue(data);
            DeliverIncoming();
        }

        /// <summary>Hands the received messages on in their order, loading unknown participants first.</summary>
        private void DeliverIncoming()
        {
            // The loop pauses while a lookup runs; the lookup's callback calls this again and
            // carries on with the same head message.
            while (!_resolving && _incoming.Count > 0)
            {
                ChatMessage data = _incoming.Peek();
                List<int> ids = ContactorIds(data);
                // Example: a message from 5 to this user 2 and to 9 has participants 5 and 9. If 9
                // is not cached, only 9 is loaded.
                List<int> missing = ids.Where(id => !_employees.ContainsKey(id)).ToList();
                if (missing.Count > 0)
                {
                    _resolving = true;
                    _context.Load(_context.GetEmpByIdsQuery(string.Join(",", missing)), lo =>
                    {
                        if (lo.HasError)
                        {
                            lo.MarkErrorAsHandled();
                        }
                        else
                        {
                            foreach (Employee emp in lo.Entities) _employees[emp.ID] = emp;
                        }
                        // IDs the server did not return, or all of them after an error, get an
                        // Offline placeholder named by the ID. The message is still delivered, and
                        // the queue cannot stall on it.
                        foreach (int id in missing.Where(id => !_employees.ContainsKey(id)))
                        {
                            _employees[id] = new Employee { ID = id, Name = id.ToString(), State = (int)UserLogState.Offline };
                        }
                        // The flag is cleared before re-entering; otherwise the loop would stop at
                        // once.
                        _resolving = false;
                        DeliverIncoming();
                    }, null);
                    return;
                }
                // The head is dequeued only after all its participants are cached.
                _incoming.Dequeue();
                Deliver(data, ids.Select(id => _employees[id]).ToList());
            }
        }

        /// <summary>The other participants: the receivers with this user replaced by the sender.</summary>
        private static List<int> ContactorIds(ChatMessage data)
        {
            int userId = CurrentUser.ID;
            // Example: this user 2, From 5, To {2, 9} gives {5, 9}, while To {2} gives {5}, a
            // one-to-one message. Distinct drops the sender when it is also listed as a receiver.
            return data.To.Select(id => id == userId ? data.From : id).Distinct().ToList();
        }

        private void Deliver(ChatMessage data, List<Employee> contactors)
        {
            string tag = BuildDlgTag(contactors);
            Dialog dlg;
            // An open window takes every message, commands included.
            if (_dialogs.TryGetValue(tag, out dlg))
            {
                ((ChatWindow)dlg.Content).ShowMessage(data);
                return;
            }
            // Texts, files and pictures wait for their window; the other commands need an open one.
            if (data.Text.StartsWith("<Paragraph ") || data.Text.StartsWith("SendFile") || data.Text.StartsWith("SendingImage"))
            {
                List<ChatMessage> messages;
                // The first waiting message for a key creates the list and one dialog-bar button.
                // The button opens the window with the participants of that message.
                if (!_waiting.TryGetValue(tag, out messages))
                {
                    messages = new List<ChatMessage>();
                    _waiting.Add(tag, messages);
                    Button open = new Button { Margin = new Thickness(2), Tag = tag };
                    open.Click += (s, e) => OpenDialog(contactors);
                    _spDlgs.Children.Add(open);
                }
                messages.Add(data);
                // The key's button shows the names and the count, e.g. "X,Y (3)" after three
                // waiting messages.
                foreach (Button waiting in WaitingButtons(tag))
                {
                    waiting.Content = string.Format("{0} ({1})", string.Join(",", contactors.Select(c => c.Name)), messages.Count);
                }
            }
        }

        private IEnumerable<Button> WaitingButtons(string tag)
        {
            // Buttons are matched by the key kept in their Tag.
            return _spDlgs.Children.OfType<Button>().Where(b => (string)b.Tag == tag);
        }

        /// <summary>The window's key: the contact's ID, or every participant's ID (this user's too) in order.</summary>
        private static string BuildDlgTag(IEnumerable<Employee> contactors)
        {
            // Example: contact 5 alone gives "5". Contacts 9 and 5 with this user 2 give 2, 5 and
            // 9, each followed by a form feed. Sorting and Distinct give the same key whichever
            // participant's message built the list, and the separator keeps a group key from
            // equalling a plain ID.
            if (contactors.Count() == 1)
            {
                return contactors.First().ID.ToString();
            }
            return string.Join("\f", contactors.Select(c => c.ID).Concat(new[] { CurrentUser.ID }).Distinct().OrderBy(id => id)) + "\f";
        }

        /// <summary>Brings the participants' chat window up, opening it (with the messages that waited for it) if needed.</summary>
        private void OpenDialog(List<Employee> contactors)
        {
            string tag = BuildDlgTag(contactors);
            Dialog dlg;
            if (_dialogs.TryGetValue(tag, out dlg))
            {
                dlg.BringToFront();
                return;
            }
            // The window keeps its key in Tag.
            ChatWindow cw = new ChatWindow(_context, contactors) { Tag = tag };
            cw.UpdateForms();
            // The dialog is hosted in the tab control's parent and set into the tab control's grid
            // cell, so it lies over the tabs.
            Panel host = (Panel)_contentTab.Parent;
            dlg = CommonHelper.ShowDialog(host, cw, string.Empty, 640, 480);
            Grid.SetRow(dlg, Grid.GetRow(_contentTab));
            Grid.SetColumn(dlg, Grid.GetColumn(_contentTab));
            // Group windows pass null and get the group title.
            BuildDialogTitle(dlg, contactors.Count == 1 ? contactors[0] : null);
            _dialogs[tag] = dlg;
            // Closing removes the entry, so the next message or double click opens a new window.
            dlg.Closed += (s, e) => _dialogs.Remove(tag);

            List<ChatMessage> messages;
            // Waiting messages are moved into the new window in arrival order, and their button
            // leaves the bar.
            if (_waiting.TryGetValue(tag, out messages))
            {
                _waiting.Remove(tag);
                foreach (Button waiting in WaitingButtons(tag).ToList())
                {
                    _spDlgs.Children.Remove(waiting);
                }
                foreach (ChatMessage message in messages)
                {
                    cw.ShowMessage(message);
                }
            }
        }

        #endregion
    }
}
