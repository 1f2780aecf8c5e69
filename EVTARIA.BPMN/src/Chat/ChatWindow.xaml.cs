/*
 * Runs a Silverlight chat window for one contact or for a group. The user writes rich text in rtb;
 * GetMessage turns it into Paragraph XAML, and SendMsg sends it through ChatHelper. Incoming
 * messages arrive through ShowMessage. Text that starts with "<Paragraph " is drawn into the
 * rtbContent transcript. Any other text is a control command, which HandleAction routes by prefix
 * to the typing title, to image helpers or to file-transfer blocks, each found by its identity
 * string. The _images and _files lists keep those helpers so later commands reach the same block,
 * and ddlForms attaches form and task data to outgoing messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Printing;
using DevExpress.AgMenu;
using Liquid;
using EVTARIA.BPMN.OtherEntity;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;
using EVTARIA.BPMN.Web.Contract;

using System.ServiceModel.DomainServices.Client.ApplicationServices;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Browser;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Resource;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.BPMN.Util;
using System.Text.RegularExpressions;

namespace EVTARIA.BPMN.Chat
{
    public partial class ChatWindow : UserControl
    {
        /// <summary>
        /// Empty rich-text document used to reset rtb, rtbContent and rtbRecord, and the base
        /// pattern for _reg; {0} is replaced with the section body.
        /// </summary>
        private const string EMPTY_TEXT = "<Section xml:space=\"preserve\" HasTrailingParagraphBreakOnPaste=\"False\" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">{0}</Section>";
        private Employee _contactor;
        internal Employee UserContactor { get { return _contactor; } set { _contactor = value; } }
        private EntityContext _context;
        private Regex _rg = new Regex(@"(http://)?([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?", RegexOptions.IgnoreCase);
        private Regex _reg;
        /// <summary>
        /// Clears the "typing" title. It starts disabled and is armed for five seconds each time a
        /// typing notice arrives.
        /// </summary>
        private Timer _timer;
        private Image _currentImage;
        /// <summary>
        /// Image transfer helpers for this window, created lazily and searched by identity in
        /// GetImageBlock; btnClear_Click resets it to null.
        /// </summary>
        private List<IMImageHelper> _images;
        private List<SendFile> _files;
        /// <summary>
        /// IDs of every contactor, in the order the constructor received them; each outgoing
        /// message is addressed to all of them.
        /// </summary>
        private int[] _tos;
        private IEnumerable<Employee> _contactors;
        public ChatWindow(EntityContext context, IEnumerable<Employee> contactors)
        {
            this.InitializeComponent();
            _context = context;
            _contactors = contactors;
            // Turns EMPTY_TEXT into a pattern: the HasTrailingParagraphBreakOnPaste attribute
            // becomes ".*" so any attributes match, and the {0} slot becomes one capture group for
            // the section body.
            _reg = new Regex(string.Format(EMPTY_TEXT.Replace("HasTrailingParagraphBreakOnPaste=\"False\" ", ".*"), "(.*)"));
            // With more than one contactor the window runs in group mode. _contactor stays null,
            // image and file sending are off and the history button is hidden, so the one-to-one
            // paths that read _contactor are not reachable.
            if (contactors.Count() > 1)
            {
                lbMembers.Visibility = Visibility.Visible;
                EnableFuncs(false);
                btnChatRecord.Visibility = Visibility.Collapsed;
                foreach (var item in contactors)
                {
                    lbMembers.Items.Add(ChatPanel.BuildContactItem(item, Colors.Yellow, Colors.White));
                }
            }
            else
            {
                // One-to-one mode: the single contactor is the partner for typing notices,
                // portraits and chat history.
                _contactor = contactors.First();
                upMe.Visibility = Visibility.Visible;
                upTo.Visibility = Visibility.Visible;
                upMe.Init();
                upTo.Init(_context, _contactor);
            }

            _tos = new int[contactors.Count()];
            for (int i = 0; i < _tos.Count(); i++)
            {
                _tos[i] = contactors.ElementAt(i).ID;
            }

            // Item 0 is a plain caption, not a FormChatInfo. That is why the form loop starts at 1
            // and every form check tests SelectedIndex > 0.
            ddlForms.Items.Add(MainResource.ChatWindow_xaml_1);
            ddlForms.SelectedIndex = 0;

            InitTimer();
        }

        /// <summary>
        /// Returns null when the ID is not among the contactors passed to the constructor.
        /// </summary>
        private Employee GetContactorById(int id)
        {
            return _contactors.FirstOrDefault(u => u.ID == id);
        }
        #region Public Methods

        /// <summary>
        /// Adds every known form without changing the selection; forms whose TaskID is already
        /// listed are skipped by AddChatFormInfo.
        /// </summary>
        internal void UpdateForms()
        {
            FormChatInfo.Infos.ForEach(f =>
            {
                this.AddChatFormInfo(f, false);
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds a form to ddlForms unless one with the same TaskID is already there. Example: items
        /// [caption, task 5]; adding task 5 with selectAddedItem true selects index 1 and adds
        /// nothing, while adding task 7 appends it at index 2 and selects it.
        /// </summary>
        private void AddChatFormInfo(FormChatInfo f, bool selectAddedItem)
        {
            bool flag = false;
            // Starts at 1 to skip the caption item, which cannot be cast to FormChatInfo.
            for (int i = 1; i < ddlForms.Items.Count; i++)
            {
                if (((FormChatInfo)ddlForms.Items[i]).TaskID == f.TaskID)
                {
                    flag = true;
                    if (selectAddedItem)
                    {
                        ddlForms.SelectedIndex = i;
                    }
                    break;
                }
            }
            if (!flag)
            {
                ddlForms.Items.Add(f);
                if (selectAddedItem)
                {
                    ddlForms.SelectedIndex = ddlForms.Items.Count - 1;
                }
            }
        }

        private void InitTimer()
        {
            // The callback runs on a thread-pool thread, so the title change is marshalled to the
            // UI thread with BeginInvoke. Calling Change(-1, ...) then disables the timer, so each
            // typing notice rebuilds the title only once.
            _timer = new Timer(cb =>
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ChatPanel.BuildDialogTitle((Dialog)this.Parent, _contactor);
                    _timer.Change(-1, 1000);
                }));
            }, null, -1, 1000);

        }

        /// <summary>
        /// Entry point for incoming messages. Text that starts with "&lt;Paragraph " is chat
        /// content produced by GetMessage; any other text is a control command.
        /// </summary>
        internal void ShowMessage(ChatMessage data)
        {
            if (!data.Text.StartsWith("<Paragraph "))
            {
                HandleAction(data);
                return;
            }
            // Comparing a null TaskID with 0.0 yields false, so only messages with a positive task
            // select or add a form. For example, TaskID 12 adds that form and selects it, while a
            // message with no task resets the list to the caption.
            if (data.TaskID > 0.0 && data.TaskID != null)
            {
                AddChatFormInfo(new FormChatInfo
                {
                    TaskID = data.TaskID.Value,
                    FormName = data.FormName,
                    BizID = data.BizID.Value,
                    FormID = data.FormID.Value
                }, true);
            }
            else
            {
                ddlForms.SelectedIndex = 0;
            }
            AddChatContent("blue", GetContactorById(data.From).Name, data);
        }

        /// <summary>
        /// Dispatches control commands by prefix. Longer prefixes are tested before the shorter
        /// prefixes they start with: "SendingImageDone" before "SendingImage" and "SendingFileDone"
        /// before "SendingFile". Reordering these checks would send done messages to the sending
        /// handler. Unknown commands are ignored.
        /// </summary>
        private void HandleAction(ChatMessage data)
        {
            // Typing notices only change the title in one-to-one mode. The timer then restores the
            // title five seconds after the latest notice.
            if (data.Text == "Typing...")
            {
                if (_contactor != null)
                {
                    ((Dialog)this.Parent).Title = _contactor.Name + MainResource.ChatWindow_xaml_2;
                    _timer.Change(5 * 1000, 5 * 1000);
                }
                return;
            }
            if (data.Text.StartsWith("SendingImageDone"))
            {
                HandleImageAction(data, "SendingImageDone", FileSendOperation.SendDone);
                return;
            }
            if (data.Text.StartsWith("SendingImage"))
            {
                HandleImageAction(data, "SendingImage", FileSendOperation.Sending);
                return;
            }
            if (data.Text.StartsWith("RequestImageData"))
            {
                HandleImageAction(data, "RequestImageData", FileSendOperation.RequestData);
                return;
            }
            if (data.Text.StartsWith("SendFile"))
            {
                AddReceiveNameTime(data);

                // The format is "SendFile|name|identity|byteCount", as built in SendFiles. Fields
                // 1 to 3 create a receiving block with no content yet.
                string[] datas = data.Text.Split('|');
                CreateFileBlock(datas[1], datas[2], null, int.Parse(datas[3]), false);
                return;
            }
            if (data.Text.StartsWith("RejectFile"))
            {
                HandleFileAction(data, "RejectFile", FileSendOperation.Reject);
                return;
            }
            if (data.Text.StartsWith("ReceiveFile"))
            {
                HandleFileAction(data, "ReceiveFile", FileSendOperation.Accept);
                return;
            }
            if (data.Text.StartsWith("CancelSendFile"))
            {
                HandleFileAction(data, "CancelSendFile", FileSendOperation.CancelSend);
                return;
            }
            if (data.Text.StartsWith("CancelReceiveFile"))
            {
                HandleFileAction(data, "CancelReceiveFile", FileSendOperation.CancelReceive);
                return;
            }
            if (data.Text.StartsWith("SendingFileDone"))
            {
                HandleFileAction(data, "SendingFileDone", FileSendOperation.SendDone);
                return;
            }
            if (data.Text.StartsWith("SendingFile"))
            {
                HandleFileAction(data, "SendingFile", FileSendOperation.Sending);
                return;
            }
            if (data.Text.StartsWith("RequestData"))
            {
                HandleFileAction(data, "RequestData", FileSendOperation.RequestData);
                return;
            }
        }

        /// <summary>
        /// The identity is the command text with the action prefix removed. Commands whose identity
        /// matches no registered block are dropped.
        /// </summary>
        private void HandleFileAction(ChatMessage data, string action, FileSendOperation operation)
        {
            SendFile file = GetSendFileBlock(data.Text.Replace(action, string.Empty));
            if (file != null)
            {
                file.HandleMessage(operation, data);
            }
        }

        /// <summary>
        /// Unlike file commands, the first image command for an unknown identity creates a
        /// receiving image block, with the sender's header, and registers it. Later commands then
        /// reach the same helper.
        /// </summary>
        private void HandleImageAction(ChatMessage data, string action, FileSendOperation operation)
        {
            string identity = data.Text.Replace(action, string.Empty);

            IMImageHelper image = GetImageBlock(identity);
            if (image == null)
            {
                image = new IMImageHelper(this, false, identity, null);

                AddReceiveNameTime(data);
                CreateImage(image);

                if (_images == null)
                {
                    _images = new List<IMImageHelper>();
                }
                _images.Add(image);
            }

            image.HandleMessage(operation, data);
        }

        /// <summary>
        /// Returns the first registered block whose IsMeet accepts the identity, or null if there
        /// is none or the list was never created.
        /// </summary>
        private SendFile GetSendFileBlock(string identity)
        {
            if (_files != null)
            {
                foreach (var file in _files)
                {
                    if (file.IsMeet(identity))
                    {
                        return file;
                    }
                }
            }
            return null;
        }
        private IMImageHelper GetImageBlock(string identity)
        {
            if (_images != null)
            {
                foreach (var image in _images)
                {
                    if (image.IsMeet(identity))
                    {
                        return image;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Wraps the SendFile control in its own paragraph in the transcript and registers it in
        /// _files so later file commands can find it. Senders pass the file bytes; receivers pass
        /// null along with the announced byte count.
        /// </summary>
        private void CreateFileBlock(string fileName, string identity, List<byte> content, int byteCount, bool isSend)
        {
            Paragraph p = new Paragraph();

            InlineUIContainer inline = new InlineUIContainer();

            var sendFile = new SendFile(this, fileName, identity, content, byteCount, isSend);
            inline.Child = sendFile;

            if (_files == null)
            {
                _files = new List<SendFile>();
            }
            _files.Add(sendFile);

            p.Inlines.Add(inline);
            rtbContent.Blocks.Add(p);
            rtbContent.SelectAll();
        }
        /// <summary>
        /// Returns the first capture group of _reg, which is the body inside a Section wrapper;
        /// otherwise it returns the input unchanged.
        /// </summary>
        private string GetMessageContent(string msg)
        {
            var m = _reg.Match(msg);
            if (m != null && m.Groups.Count == 2)
            {
                return m.Groups[1].Value;
            }
            return msg;
        }
        #endregion

        #region Common Event
        private void btnSendContent_Click(object sender, RoutedEventArgs e)
        {
            SendMsg();
        }

        /// <summary>
        /// Serializes the input box. Empty input only shows a notice, and both paths reset the box
        /// to an empty section.
        /// </summary>
        private void SendMsg()
        {
            bool hasContent;
            string content = GetMessage(out hasContent);
            string emptyMessage = string.Format(EMPTY_TEXT, string.Empty);

            if (hasContent)
            {
                // The 2000 limit applies to the serialized XAML, which includes the paragraph
                // attributes and encoded markup, not just the visible characters.
                if (content.Length > 2000)
                {
                    CommonHelper.ShowMsg(MainResource.ChatWindow_xaml_3);
                    return;
                }
                // The sender's name is the linked employee's text if there is one, otherwise the
                // user name. Own messages go into the transcript in green before they are sent.
                Sys_User user = ((App)App.Current).CurrentUser;
                var sendName = user.HR_Employee1 == null ? user.Name : user.HR_Employee1.ToString();
                ChatMessage msg = BuildMessage(content);
                AddChatContent("green", sendName, msg);
                ChatHelper.Instance.SendMessage(msg);

                rtb.Xaml = emptyMessage;
            }
            else
            {
                CommonHelper.ShowMsg(MainResource.ChatWindow_xaml_4);
                rtb.Xaml = emptyMessage;
            }
        }

        /// <summary>
        /// Addresses the message to every contactor. When a real form is selected (index above 0),
        /// its task, business and form IDs and its name travel with the message.
        /// </summary>
        internal ChatMessage BuildMessage(string content)
        {
            Sys_User user = ((App)App.Current).CurrentUser;
            ChatMessage msg = new ChatMessage
            {
                From = user.ID,
                To = _tos,
                Text = content,
                SendTime = DateTime.Now
            };
            if (ddlForms.SelectedIndex > 0)
            {
                FormChatInfo info = (FormChatInfo)ddlForms.SelectedItem;
                msg.BizID = info.BizID;
                msg.FormID = info.FormID;
                msg.TaskID = info.TaskID;
                msg.FormName = info.FormName;
            }
            return msg;
        }

        /// <summary>
        /// Sent on key release so the other side can show its typing title; it carries no form
        /// data.
        /// </summary>
        private void SendTyping()
        {
            Sys_User user = ((App)App.Current).CurrentUser;
            ChatMessage msg = new ChatMessage
            {
                From = user.ID,
                To = _tos,
                Text = "Typing...",
                SendTime = DateTime.Now
            };
            ChatHelper.Instance.SendMessage(msg);
        }
        private void AddChatContent(string nameColor, string displayName, ChatMessage data)
        {
            BuildChatContent(nameColor, displayName, data);
            rtbContent.SelectAll();
        }
        private void BuildChatContent(string nameColor, string displayName, ChatMessage data)
        {
            this.AddNameTime(nameColor, displayName, data);
            ShowChatContent(rtbContent, data.Text, data.Blob);
        }

        /// <summary>
        /// Loads paragraph XAML into a box. Face image paths from the other component's resource
        /// folder are rewritten to this assembly's chat images, and each Paragraph gets the
        /// presentation namespace explicitly.
        /// </summary>
        internal static void ShowChatContent(RichTextBox box, string paragraphs, byte[] data)
        {
            Section section = (Section)XamlReader.Load(string.Format("<Section xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">{0}</Section>", paragraphs.Replace("/EVTARIA.IM;component/SysImage/faces/", "/EVTARIA.BPMN;component/Images/Chat/").Replace("<Paragraph ", "<Paragraph xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" ")));

            // The blocks are copied out and the section is cleared before adding them to the box,
            // because a block cannot be added while it still belongs to the parsed section.
            List<Block> temp = new List<Block>();
            foreach (Block block in section.Blocks)
            {
                temp.Add(block);
            }
            section.Blocks.Clear();
            foreach (Block block in temp)
            {
                box.Blocks.Add(block);
            }
        }
        private void AddSendNameTime(ChatMessage data)
        {
            Sys_User user = ((App)Application.Current).CurrentUser;
            var sendName = user.HR_Employee1 == null ? user.Name : user.HR_Employee1.ToString();
            this.AddNameTime("green", sendName, data);
        }
        private void AddReceiveNameTime(ChatMessage data)
        {
            Sys_User user = ((App)Application.Current).CurrentUser;

            this.AddNameTime("blue", this.GetContactorById(data.From).Name, data);
        }
        /// <summary>
        /// Adds a header line: "name (HH:mm:ss)", followed by the localized form caption when the
        /// message carries a positive TaskID.
        /// </summary>
        private void AddNameTime(string nameColor, string displayName, ChatMessage data)
        {
            const string PARAGRAPH_TEMPLATE = "<Paragraph xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" FontSize=\"11\" FontFamily=\"Portable User Interface\" Foreground=\"{0}\" FontWeight=\"Normal\" FontStyle=\"Normal\" FontStretch=\"Normal\" TextAlignment=\"Left\"><Run Text=\"{1} ({2}) {3}\" /></Paragraph>";
            string task = string.Empty;
            if (data.TaskID > 0.0 && data.TaskID != null)
            {
                task = string.Format(MainResource.ChatWindow_xaml_5, data.FormName);
            }
            rtbContent.Blocks.Add(XamlReader.Load(string.Format(PARAGRAPH_TEMPLATE, nameColor, displayName, data.SendTime.ToString("HH:mm:ss"), task)) as Paragraph);
        }

        private void btnBold_Click(object sender, RoutedEventArgs e)
        {
            // GetPropertyValue returns a non-FontWeight value when the selection mixes weights;
            // then the box falls back to Normal. The weight is set on the whole input box, and
            // GetMessage later reads it from each paragraph.
            if (rtb.Selection.GetPropertyValue(Inline.FontWeightProperty) is FontWeight && (FontWeight)rtb.Selection.GetPropertyValue(Inline.FontWeightProperty) == FontWeights.Normal)
            {
                rtb.FontWeight = FontWeights.Bold;
            }
            else
            {
                rtb.FontWeight = FontWeights.Normal;
            }
            rtb.Focus();
        }

        private void btnItalic_Click(object sender, RoutedEventArgs e)
        {
            // Same toggle as bold, for FontStyle; mixed selections reset to Normal.
            if (rtb.Selection.GetPropertyValue(Inline.FontStyleProperty) is FontStyle && (FontStyle)rtb.Selection.GetPropertyValue(Inline.FontStyleProperty) == FontStyles.Normal)
            {
                rtb.FontStyle = FontStyles.Italic;
            }
            else
            {
                rtb.FontStyle = FontStyles.Normal;
            }
            rtb.Focus();
        }

        private void LayoutRoot_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Assumes LayoutRoot sits directly in this ChatWindow, which is hosted in a Dialog;
            // clicking the content brings that dialog to the front.
            Dialog 一个对话框;
            一个对话框 = (Dialog)((ChatWindow)LayoutRoot.Parent).Parent;
            一个对话框.BringToFront();
        }

        private void rtb_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter sends only when the checkbox is on. Every other key release, including Enter
            // with the checkbox off, sends a typing notice in one-to-one mode when the contact's
            // State is not 3.
            if (chkEnter.IsChecked == true && e.Key == Key.Enter)
            {
                SendMsg();
            }
            else
            {
                if (_contactor != null && _contactor.State != 3)
                {
                    SendTyping();
                }
            }
        }

        /// <summary>
        /// Loads one day of history between the current user and the single contactor. The button
        /// stays disabled until the callback finishes, so repeated clicks cannot start overlapping
        /// loads.
        /// </summary>
        private void LoadChatRecord()
        {
            btnChatRecord.IsEnabled = false;
            var user = ((App)Application.Current).CurrentUser;
            _context.Load(_context.GetChatRecordQuery(user.ID, _contactor.ID, dpDate.SelectedDate.Value), lo =>
            {
                rtbRecord.Xaml = string.Format(EMPTY_TEXT, string.Empty);

                StringBuilder sb = new StringBuilder();
                const string PARAGRAPH_TEMPLATE = "<Paragraph FontSize=\"11\" FontFamily=\"Portable User Interface\" Foreground=\"{0}\" FontWeight=\"Normal\" FontStyle=\"Normal\" FontStretch=\"Normal\" TextAlignment=\"Left\"><Run Text=\"{1} ({2})\" /></Paragraph>";
                foreach (Sys_ChatRecord item in lo.Entities)
                {
                    // The current user's records are shown in green under their own name; all
                    // others are shown in blue under the contactor's name.
                    string nameColor = item.Sender == user.ID ? "green" : "blue";
                    string displayName = item.Sender == user.ID ? (user.HR_Employee1 == null ? user.Name : user.HR_Employee1.ToString()) : _contactor.Name;
                    // Each record becomes a header paragraph followed by its stored Content, which
                    // is expected to be paragraph XAML as produced by GetMessage.
                    string paragraph = PARAGRAPH_TEMPLATE.Replace("{0}", nameColor).Replace("{1}", displayName).Replace("{2}", item.SendTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    sb.Append(paragraph);
                    sb.Append(item.Content);
                }
                ShowChatContent(this.rtbRecord, sb.ToString(), null);
                this.rtbRecord.SelectAll();

                btnChatRecord.IsEnabled = true;
            }
            , null);
        }

        private void btnChatRecord_Click(object sender, RoutedEventArgs e)
        {
            // Opening the history pane sets the date to today while the pane is still collapsed,
            // so dpDate_SelectedDateChanged does not load. LoadChatRecord is called directly
            // because the date may already be today and raise no change event.
            if (dgChatRecord.Visibility == Visibility.Collapsed)
            {
                dpDate.SelectedDate = DateTime.Today;
                LoadChatRecord();

                upMe.Visibility = Visibility.Collapsed;
                upTo.Visibility = Visibility.Collapsed;
                dgChatRecord.Visibility = Visibility.Visible;
                lbMembers.Visibility = Visibility.Collapsed;

                this.btnChatRecord.Content = MainResource.ChatWindow_xaml_6;
                this.gridRight.Width = 300;
            }
            else
            {
                upMe.Visibility = Visibility.Visible;
                upTo.Visibility = Visibility.Visible;
                dgChatRecord.Visibility = Visibility.Collapsed;
                this.btnChatRecord.Content = MainResource.ChatWindow_xaml_7;
                this.gridRight.Width = 160;
            }
        }

        internal void ClearContent()
        {
            string emptyMessage = string.Format(EMPTY_TEXT, string.Empty);
            rtb.Xaml = emptyMessage;
            rtbContent.Xaml = emptyMessage;
        }
        #endregion

        #region Form

        private void btnViewForm_Click(object sender, RoutedEventArgs e)
        {
            // Runs the host page's JavaScript RunFlow function with the selected TaskID. The
            // button is enabled only when a form item (index above 0) is selected, so the cast
            // sees a FormChatInfo.
            HtmlPage.Window.Invoke("RunFlow", ((FormChatInfo)ddlForms.SelectedItem).TaskID, true);
        }
        private void ddlForms_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnViewForm.IsEnabled = ddlForms.SelectedIndex > 0;
        }
        /// <summary>
        /// Reloads only while the history pane is visible and a date is chosen, so date changes
        /// made while the pane is closed cost nothing.
        /// </summary>
        private void dpDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dgChatRecord.Visibility == Visibility.Visible)
            {
                if (dpDate.SelectedDate.HasValue)
                {
                     LoadChatRecord();
                }
            }
        }
        private void lbNext_Click(object sender, RoutedEventArgs e)
        {
            // Moves the date one day forward, or to today if none is set; the resulting change
            // event reloads the history when the pane is open.
            dpDate.SelectedDate = dpDate.SelectedDate == null ? DateTime.Today : dpDate.SelectedDate.Value.AddDays(1);
        }
        private void lbPrerior_Click(object sender, RoutedEventArgs e)
        {
            dpDate.SelectedDate = dpDate.SelectedDate == null ? DateTime.Today : dpDate.SelectedDate.Value.AddDays(-1);
        }
        #endregion

        #region PopMenu

        /// <summary>
        /// Each chosen image is read fully, given a new GUID identity and registered in _images
        /// before Send, so replies that carry that identity find it. Failures are reported per file
        /// and the loop continues.
        /// </summary>
        private void btImageSend_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Image Files|*.png;*.jpg";
            dlg.Multiselect = true;
            if (dlg.ShowDialog() == true)
            {
                foreach (FileInfo file in dlg.Files)
                {
                    try
                    {
                        Stream stream = file.OpenRead();
                        byte[] data = new byte[stream.Length];
                        stream.Read(data, 0, (int)stream.Length);

                        // This message is used only for the header's time and form caption; it is
                        // not sent here.
                        ChatMessage msg = BuildMessage("SendingImage");

                        IMImageHelper image = new IMImageHelper(this, true, Guid.NewGuid().ToString(), new List<byte>(data));
                        if (_images == null)
                        {
                            _images = new List<IMImageHelper>();
                        }
                        _images.Add(image);
                        image.Send();

                        AddSendNameTime(msg);
                        CreateImage(image);
                    }
                    catch (Exception ex)
                    {
                        CommonHelper.ShowError(MainResource.ChatWindow_xaml_8, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The right-click handler stores the clicked image for the pop-up menu and places the menu
        /// relative to the grid that hosts the dialog. Marking it handled stops the event from
        /// bubbling further.
        /// </summary>
        private void CreateImage(IMImageHelper helper)
        {
            helper.Image.MouseRightButtonDown += (s, e) =>
            {
                _currentImage = (Image)s;
                treePopMenu.Popup(this, e.GetPosition((Grid)((Dialog)this.Parent).Parent));
                e.Handled = true;
            };

            Paragraph p = new Paragraph();

            InlineUIContainer inline = new InlineUIContainer();
            inline.Child = helper.Image;

            p.Inlines.Add(inline);
            rtbContent.Blocks.Add(p);
            rtbContent.SelectAll();
        }

        private void popMenu_ItemClick(object sender, AgMenuEventEventArgs e)
        {
            // The menu items' Tag values pick the action; other tags do nothing. Both actions use
            // the last right-clicked image.
            switch (((FrameworkElement)e.Item).Tag.ToString())
            {
                case "Save":
                    ElementToPNG.SaveAsPNG(_currentImage);
                    break;
                case "Print":
                    //实现屏幕上的打印
                    PrintDocument p = new PrintDocument();
                    p.PrintPage += (s, ev) =>
                    {
                        ev.PageVisual = _currentImage;
                    };
                    p.Print(MainResource.ChatWindow_xaml_9);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region File

        internal void EnableFuncs(bool enable)
        {
            btImageSend.IsEnabled = enable;
            btFileSend.IsEnabled = enable;
            rtb.AllowDrop = enable;
        }
        private void btFileSend_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            if (dlg.ShowDialog() == true)
            {
                SendFiles(dlg.Files.ToArray());
            }
        }

        /// <summary>
        /// For each file, the sender shows its own header and a sending block that holds the bytes,
        /// then announces "SendFile|name|identity|length". The receiver parses those fields in
        /// HandleAction.
        /// </summary>
        private void SendFiles(FileInfo[] files)
        {
            foreach (FileInfo file in files)
            {
                Stream stream = file.OpenRead();
                byte[] data = new byte[stream.Length];
                stream.Read(data, 0, (int)stream.Length);

                string identity = Guid.NewGuid().ToString();

                ChatMessage msg = this.BuildMessage(string.Format("{0}|{1}|{2}|{3}", "SendFile", file.Name, identity, data.Length));
                AddSendNameTime(msg);

                this.CreateFileBlock(file.Name, identity, new List<byte>(data), data.Length, true);
                ChatHelper.Instance.SendMessage(msg);
            }
        }

        private void rtb_Drop(object sender, DragEventArgs e)
        {
            FileInfo[] files = e.Data.GetData(DataFormats.FileDrop) as FileInfo[];
            // Drops that carry no files are ignored.
            if (files == null || files.Count() == 0) return;

            SendFiles(files);
        }
        #endregion

        /// <summary>
        /// Clears the transcript and forgets all image and file helpers. Later file commands for
        /// old identities are dropped, while later image commands create a fresh block.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            rtbContent.Xaml = string.Format(EMPTY_TEXT, string.Empty);
            _currentImage = null;
            _files = null;
            _images = null;
        }

        #region Face
        private void btFace_Click(object sender, RoutedEventArgs e)
        {
            ppFace.IsOpen = true;
        }

        /// <summary>
        /// Puts marker text at the cursor, then rebuilds each paragraph so FormatFace turns the
        /// marker into the chosen face image. A rebuilt paragraph replaces the old one at the same
        /// index, which keeps the block order.
        /// </summary>
        private void Btn_InsertFace(object sender, RoutedEventArgs e)
        {
            rtb.Selection.Text = "AdE5H6r8B5v";
            for (int i = 0; i < this.rtb.Blocks.Count; i++)
            {
                Block block = this.rtb.Blocks[i];
                if (block is Paragraph)
                {
                    Paragraph newp = this.FormatFace((Paragraph)block, ((Button)sender).Tag.ToString());
                    if (newp != block)
                    {
                        this.rtb.Blocks.Remove(block);
                        this.rtb.Blocks.Insert(i, newp);
                    }
                }
            }
            rtb.Focus();
        }

        /// <summary>
        /// Rebuilds a paragraph from XAML. Run text is HTML-encoded, each marker becomes an image
        /// named by the button's Tag, and existing face images are re-serialized from their Tag.
        /// Only paragraph-level font properties are copied over. Paragraphs with no inlines, or
        /// whose XAML fails to load, are returned as they are.
        /// </summary>
        private Paragraph FormatFace(Paragraph p, string image)
        {
            if (p.Inlines.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                Regex regex = new Regex("AdE5H6r8B5v", RegexOptions.IgnoreCase);
                foreach (var inline in p.Inlines)
                {
                    if (inline is Run)
                    {
                        string text = ((Run)inline).Text;

                        MatchCollection ms = regex.Matches(text);

                        int lastIndex = 0;
                        for (int i = 0; i < ms.Count; i++)
                        {
                            var m = ms[i];
                            if (m.Index > lastIndex)
                            {
                                sb.Append(HttpUtility.HtmlEncode(text.Substring(lastIndex, m.Index - lastIndex)));
                            }
                            sb.AppendFormat("<InlineUIContainer><Image Source=\"/EVTARIA.BPMN;component/Images/Chat/{0}.png\" Tag=\"{0}\" Width=\"19\"/></InlineUIContainer>", image);

                            lastIndex = m.Index + m.Length;
                        }

                        if (lastIndex < text.Length)
                        {
                            sb.Append(HttpUtility.HtmlEncode(text.Substring(lastIndex)));
                        }
                    }
                    else if (inline is InlineUIContainer)
                    {
                        InlineUIContainer container = (InlineUIContainer)inline;
                        sb.AppendFormat("<InlineUIContainer><Image Source=\"/EVTARIA.BPMN;component/Images/Chat/{0}.png\" Tag=\"{0}\" Width=\"19\"/></InlineUIContainer>", ((Image)container.Child).Tag);
                    }
                }
                try
                {
                    Paragraph newP = (Paragraph)XamlReader.Load(string.Format("<Paragraph xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">{0}</Paragraph>", sb));
                    newP.FontFamily = p.FontFamily;
                    newP.FontSize = p.FontSize;
                    newP.Foreground = p.Foreground;
                    newP.FontWeight = p.FontWeight;
                    newP.FontStyle = p.FontStyle;
                    newP.FontStretch = p.FontStretch;
                    return newP;
                }
                catch
                {
                    return p;
                }

            }
            return p;
        }
        #endregion

        /// <summary>
        /// Builds the outgoing XAML from the input box. Paragraphs that are blank or hold one empty
        /// Run are skipped. The foreground comes from rtb.Tag, prefixed with '#'. notEmpty becomes
        /// true once any Run or image inline is written.
        /// </summary>
        private string GetMessage(out bool notEmpty)
        {
            notEmpty = false;
            StringBuilder sb = new StringBuilder();

            foreach (Paragraph block in rtb.Blocks.OfType<Paragraph>())
            {
                if (block.Inlines.Count == 0 || (block.Inlines.Count == 1 && block.Inlines.FirstInline is Run && ((Run)block.Inlines.FirstInline).Text == string.Empty))
                {
                    continue;
                }

                sb.AppendFormat("<Paragraph FontSize=\"{0}\" FontFamily=\"{1}\" Foreground=\"#{2}\" FontWeight=\"{3}\" FontStyle=\"{4}\" FontStretch=\"{5}\">", block.FontSize, block.FontFamily.Source, this.rtb.Tag, block.FontWeight, block.FontStyle, block.FontStretch);
                foreach (Inline inline in block.Inlines)
                {
                    if (inline is Run)
                    {
                        string text = ((Run)inline).Text;

                        MatchCollection ms = _rg.Matches(text);

                        int lastIndex = 0;
                        for (int i = 0; i < ms.Count; i++)
                        {
                            var m = ms[i];
                            if (m.Index > lastIndex)
                            {
                                sb.Append(HttpUtility.HtmlEncode(text.Substring(lastIndex, m.Index - lastIndex)));
                            }
                            sb.AppendFormat("<Hyperlink NavigateUri=\"{0}{1}\" TargetName=\"_blank\">{1}</Hyperlink>", m.Value.ToLower().StartsWith("http://") ? string.Empty : "http://", HttpUtility.HtmlEncode(m.Value));

                            lastIndex = m.Index + m.Length;
                        }

                        if (lastIndex < text.Length)
                        {
                            sb.Append(HttpUtility.HtmlEncode(text.Substring(lastIndex)));
                        }
                        notEmpty = true;
                    }
                    else if (inline is InlineUIContainer)
                    {
                        InlineUIContainer container = (InlineUIContainer)inline;
                        // Face images are sent by Tag only; the receiver rebuilds the image path
                        // from the Tag in the same folder.
                        sb.AppendFormat("<InlineUIContainer><Image Source=\"/EVTARIA.BPMN;component/Images/Chat/{0}.png\" Tag=\"{0}\" Width=\"19\"/></InlineUIContainer>", ((Image)container.Child).Tag);
                        notEmpty = true;
                    }
                }
                sb.Append("</Paragraph>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Focusing the input box closes the face picker pop-up.
        /// </summary>
        private void rtb_GotFocus(object sender, RoutedEventArgs e)
        {
            ppFace.IsOpen = false;
        }
    }
}
