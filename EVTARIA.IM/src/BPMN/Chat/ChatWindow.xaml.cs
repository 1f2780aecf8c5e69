/*
 * A chat window for talking to one contactor or to a group, with text, face icons, links,
 * pictures, screen captures, file transfers, a form context and a daily chat history. Outgoing
 * input is turned by GetMessage into a XAML paragraph string, wrapped by BuildMessage into a
 * ChatMessage, shown locally and sent through IMHelper. Incoming messages reach ShowMessage: text
 * that starts with "<Paragraph " is checked by VerifyChatXaml against an allow-list and then
 * rendered by ShowChatContent. Any other text is a control command that HandleAction routes to the
 * image and file-transfer objects kept in _images and _files, which are found again by identity. A
 * "Typing..." command replaces the title, and _timer later rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Threading;
using System.Xml;
using System.Windows.Controls.Primitives;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.Contract;
using EVTARIA.BPMN.Define.Enum;
using EVTARIA.Common;
using EVTARIA.IM;
using SysImageGdi = System.Drawing.Image;
using SysBitmapGdi = System.Drawing.Bitmap;
using SysColor = System.Windows.Media.Color;
using EVTARIA.IM.UtilClass;
using EVTARIA.IM.ScreenCapture;
using EVTARIA.BPMN.Web;
using EVTARIA.BPMN.OtherEntity;
using DGControl = System.Windows.Controls.DataGrid;
using LBControl = System.Windows.Controls.ListBox;
using SysFontFamily = System.Windows.Media.FontFamily;
using SysColorConverter = System.Windows.Media.ColorConverter;
using SysClipboard = System.Windows.Clipboard;
using SysMediaStretch = System.Windows.Media.Stretch;
using SysMediaImage = System.Windows.Controls.Image;
using SysMediaDrawingColor = System.Windows.Media.Color;
using SysMediaBrush = System.Windows.Media.Brush;

namespace EVTARIA.BPMN.Chat
{
    /// <summary>
    /// ChatWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChatWindow : Window
    {
        /// <summary>
        /// Set only when the window has exactly one contactor, so it stays null in group mode.
        /// </summary>
        internal Employee UserContactor { get { return _contactor; } set { _contactor = value; } }
        private Employee _contactor;
        /// <summary>
        /// Template for a serialized Section, with {0} as its inner content; the constructor
        /// derives _reg from it.
        /// </summary>
        private const string EMPTY_TEXT = "<Section xml:space=\"preserve\" HasTrailingParagraphBreakOnPaste=\"False\" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">{0}</Section>";
        private Regex _reg;
        private Regex _rg = new Regex(@"(http://)?([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?", RegexOptions.IgnoreCase);
        private const string PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        /// <summary>
        /// Local names of the only elements VerifyChatXaml lets through; they must also be in the
        /// presentation namespace.
        /// </summary>
        private static readonly HashSet<string> _chatElements = new HashSet<string> { "Section", "Paragraph", "Run", "Hyperlink", "InlineUIContainer", "Image" };
        /// <summary>
        /// Created idle by InitTimer and armed for five seconds by a typing notice, so the title
        /// can be rebuilt afterwards.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Image transfers in progress, created on first use and searched by identity;
        /// btnClear_Click drops the list.
        /// </summary>
        private List<EVTARIA.BPMN.Helper.IMImageHelper> _images;
        private List<SendFile> _files;
        /// <summary>
        /// Recipient IDs in the same order as the constructor's contactors; every outgoing
        /// ChatMessage uses this array as To.
        /// </summary>
        private int[] _tos;
        private IEnumerable<Employee> _contactors;

        /// <summary>
        /// Sets up group mode for more than one contactor and one-to-one mode otherwise. It then
        /// fills the recipient IDs and defers the loading of fonts, colors and the timer.
        /// </summary>
        public ChatWindow(IEnumerable<Employee> contactors)
        {
            InitializeComponent();

            _contactors = contactors;
            // The attribute text and its trailing space are replaced by ".*", and the content slot
            // by "(.*)". A Section with any attributes between xml:space and xmlns therefore
            // matches, and group 1 captures its inner XAML.
            _reg = new Regex(string.Format(EMPTY_TEXT.Replace("HasTrailingParagraphBreakOnPaste=\"False\" ", ".*"), "(.*)"));
            // Group mode shows the member list, turns off images, files, capture and drop, and
            // hides the history button. The history needs the single _contactor.
            if (contactors.Count() > 1)
            {
                lbMembers.Visibility = Visibility.Visible;
                EnableFuncs(false);
                btnChatRecord.Visibility = Visibility.Collapsed;
                // The icon is picked by Gender: 1 gives "user", 2 gives "user_female" and any
                // other value gives "user_unknow".
                foreach (var u in contactors)
                    lbMembers.Items.Add(MainForm.CreateTreeItem(u.Name, u.Gender == 1 ? "user" : (u.Gender == 2 ? "user_female" : "user_unknow"), motion: u.Motion));
            }
            else
            {
                _contactor = contactors.First();
                upMe.Visibility = upTo.Visibility = Visibility.Visible;
                upMe.Init();
                upTo.Init(_contactor);
            }
            // One slot per contactor. The list is enumerated again for each index.
            _tos = new int[contactors.Count()];
            for (int i = 0; i < _tos.Count(); i++)
                _tos[i] = contactors.ElementAt(i).ID;
            // Queued to the thread pool, but LoadUI runs all of its work back on the dispatcher.
            // Fonts, colors and the timer therefore exist only after the constructor has returned
            // and the dispatcher has run the queued action.
            ThreadPool.QueueUserWorkItem(LoadUI);
            // Index 0 is a placeholder string and not a FormChatInfo. Every other method treats
            // index 0 as "no form" and scans from index 1.
            ddlForms.Items.Add("--选择--");
            ddlForms.SelectedIndex = 0;
            //消除段落行距
            rtb.Document.LineHeight = 1;
            rtbContent.Document.LineHeight = 1;
            rtbRecord.Document.LineHeight = 1;
        }

        private void LoadUI(object state)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                LoadFonts();
                LoadColors();
                InitTimer();
            }));
        }

        /// <summary>
        /// Lists every installed font family and preselects one. "宋体" is taken only if no index has
        /// been set yet, and "微软雅黑" always overrides. For example, 宋体 at 5 and 微软雅黑 at 12 end with
        /// index 12.
        /// </summary>
        private void LoadFonts()
        {
            InstalledFontCollection fonts = new InstalledFontCollection();
            int index = 0, i = 0;
            foreach (System.Drawing.FontFamily font in fonts.Families)
            {
                if (font.Name == "宋体" && index == 0)
                {
                    index = i;
                }
                else if (font.Name == "微软雅黑")
                {
                    index = i;
                }
                i++;
                cmbFonts.Items.Add(new ComboBoxItem()
                {
                    Content = font.Name,
                    Tag = font.Name,
                    FontSize = 12,
                    FontFamily = new SysFontFamily(font.Name)
                });
            }
            cmbFonts.SelectedIndex = index;
        }

        /// <summary>
        /// Builds one color swatch per public static property of Colors. The property name is kept
        /// in Tag, because cmbFontColors_SelectionChanged copies it into rtb.Tag and GetMessage
        /// writes it out as the Foreground attribute.
        /// </summary>
        private void LoadColors()
        {
            Type type = typeof(System.Windows.Media.Colors);
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Static);

            foreach (var pi in properties)
            {
                // Each Rectangle's Fill is the brush that cmbFontColors_SelectionChanged later
                // copies to the input box.
                cmbFontColors.Items.Add(new ComboBoxItem()
                {
                    Tag = pi.Name,
                    Content = new Rectangle()
                    {
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        Width = 20,
                        Height = 14,
                        Fill = new SolidColorBrush((SysColor)pi.GetValue(null, BindingFlags.Public | BindingFlags.Static, null, null, null))
                    }
                });
            }
            cmbFontColors.SelectedIndex = 9;
        }

        /// <summary>
        /// Returns null when the ID is not among this window's contactors.
        /// </summary>
        private Employee GetContactorById(int id)
        {
            return _contactors.FirstOrDefault(u => u.ID == id);
        }

        /// <summary>
        /// Merges the shared form list into the drop-down without changing the selection.
        /// </summary>
        internal void UpdateForms()
        {
            FormChatInfo.Infos.ForEach(f =>
            {
                AddChatFormInfo(f, false);
            });
        }

        /// <summary>
        /// Adds a form unless one with the same TaskID is already listed. When selectAddedItem is
        /// true, it selects the existing entry or the newly added one.
        /// </summary>
        private void AddChatFormInfo(FormChatInfo f, bool selectAddedItem)
        {
            bool b = false;
            // Starts at 1 so the placeholder string at index 0 is never cast to FormChatInfo.
            for (int i = 1; i < ddlForms.Items.Count; i++)
            {
                if (((FormChatInfo)ddlForms.Items[i]).TaskID == f.TaskID)
                {
                    b = true;
                    if (selectAddedItem)
                        ddlForms.SelectedIndex = i;
                    break;
                }
            }
            if (!b)
            {
                ddlForms.Items.Add(f);
                if (selectAddedItem)
                {
                    ddlForms.SelectedIndex = ddlForms.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// The timer is built with an infinite due time, so it does nothing until HandleAction
        /// calls Change(5000, 5000) on a typing notice.
        /// </summary>
        private void InitTimer()
        {
            // Timer callbacks run on a pool thread, so the title is updated through the
            // dispatcher.
            _timer = new Timer((cb) =>
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    BuildDialogTitle(_contactor);
                    // An infinite due time stops the timer again after one rebuild. A new typing
                    // notice re-arms it.
                    _timer.Change(Timeout.Infinite, 1000);
                }));
            }, null, Timeout.Infinite, 1000);
        }

        /// <summary>
        /// Builds the title from the name, the optional Motion in parentheses and a state label.
        /// For example, name "Li", Motion "away" and state Leaving give "与 Li(away)  (离开) 交谈中".
        /// </summary>
        internal void BuildDialogTitle(Employee contactor)
        {
            UserLogState state = (UserLogState)contactor.State;
            // State 3 turns off images, files, capture and drop. The same value also stops typing
            // notices in rtb_KeyUp.
            EnableFuncs(contactor.State != 3);
            string format = "与 {0}{1} {2}交谈中";
            string name = contactor.Name;
            string motion = string.IsNullOrWhiteSpace(contactor.Motion) ? string.Empty : string.Format("({0})", contactor.Motion);
            string description = state == UserLogState.Leaving ? " (离开) " : (state == UserLogState.Offline ? " (离线) " : (state == UserLogState.Busy ? " (忙碌) " : string.Empty));

            this.Title = string.Format(format, name, motion, description);
        }

        /// <summary>
        /// Routes an incoming message either to the command handler or to rendering. Rendering
        /// selects its form if it carries a TaskID, or resets to "no form" if it does not.
        /// </summary>
        internal void ShowMessage(ChatMessage data)
        {
            // Only rendered chat content starts with "<Paragraph "; anything else is treated as a
            // command string.
            if (!data.Text.StartsWith("<Paragraph "))
            {
                HandleAction(data);
                return;
            }
            // A null TaskID compares as false here. A positive TaskID is expected to come with
            // BizID and FormID, which are read with .Value.
            if (data.TaskID > 0)
            {
                AddChatFormInfo(new FormChatInfo() { TaskID = data.TaskID.Value, FormName = data.FormName, BizID = data.BizID.Value, FormID = data.FormID.Value }, true);
            }
            else
            {
                ddlForms.SelectedIndex = 0;
            }
            // Incoming content uses blue and the sender's name, looked up among this window's
            // contactors.
            AddChatContent("blue", GetContactorById(data.From).Name, data);
        }

        /// <summary>
        /// Dispatches command text by prefix, and text matching no prefix is ignored. The longer
        /// prefixes "SendingImageDone" and "SendingFileDone" are tested before "SendingImage" and
        /// "SendingFile", because StartsWith would otherwise match the shorter form first.
        /// </summary>
        private void HandleAction(ChatMessage data)
        {
            // Typing notices only change the title in one-to-one mode.
            if (data.Text == "Typing...")
            {
                if (_contactor != null)
                {
                    this.Title = _contactor.Name + " 正在输入...";
                    _timer.Change(5000, 5000);
                }
            }
            else if (data.Text.StartsWith("SendingImageDone"))
            {
                HandleImageAction(data, "SendingImageDone", FileSendOperation.SendDone);
            }
            else if (data.Text.StartsWith("SendingImage"))
            {
                HandleImageAction(data, "SendingImage", FileSendOperation.Sending);
            }
            else if (data.Text.StartsWith("RequestImageData"))
            {
                HandleImageAction(data, "RequestImageData", FileSendOperation.RequestData);
            }
            else if (data.Text.StartsWith("SendFile"))
            {
                // A file offer has the form "SendFile|name|identity|byteCount", as produced by
                // SendFiles. The receiving block is created with no content and isSend false.
                AddReceiveNameTime(data);
                string[] arr = data.Text.Split('|');
                CreateFileBlock(arr[1], arr[2], null, int.Parse(arr[3]), false);
            }
            else if (data.Text.StartsWith("RejectFile"))
            {
                HandleFileAction(data, "RejectFile", FileSendOperation.Reject);
            }
            else if (data.Text.StartsWith("ReceiveFile"))
            {
                HandleFileAction(data, "ReceiveFile", FileSendOperation.Accept);
            }
            else if (data.Text.StartsWith("CancelSendFile"))
            {
                HandleFileAction(data, "CancelSendFile", FileSendOperation.CancelSend);
            }
            else if (data.Text.StartsWith("CancelReceiveFile"))
            {
                HandleFileAction(data, "CancelReceiveFile", FileSendOperation.CancelReceive);
            }
            else if (data.Text.StartsWith("SendingFileDone"))
            {
                HandleFileAction(data, "SendingFileDone", FileSendOperation.SendDone);
            }
            else if (data.Text.StartsWith("SendingFile"))
            {
                HandleFileAction(data, "SendingFile", FileSendOperation.Sending);
            }
            else if (data.Text.StartsWith("RequestData"))
            {
                HandleFileAction(data, "RequestData", FileSendOperation.RequestData);
            }
        }

        /// <summary>
        /// Looks up the file block named by the identity that follows the command prefix and hands
        /// it the operation. Unknown identities are ignored.
        /// </summary>
        private void HandleFileAction(ChatMessage data, string action, FileSendOperation operation)
        {
            // Replace removes every occurrence of the prefix, and what remains is used as the
            // identity.
            SendFile file = GetSendFileBlock(data.Text.Replace(action, string.Empty));

            if (file != null)
                file.HandleMessage(operation, data);
        }

        /// <summary>
        /// Unlike files, an image whose identity is unknown causes a receiving helper to be
        /// created. A name/time header and the helper's image are added before the operation is
        /// forwarded, so the first image command itself creates the block.
        /// </summary>
        private void HandleImageAction(ChatMessage data, string action, FileSendOperation operation)
        {
            string identity = data.Text.Replace(action, string.Empty);
            var helper = GetImageBlock(identity);
            if (helper == null)
            {
                helper = new BPMN.Helper.IMImageHelper(this, false, identity, null);
                AddReceiveNameTime(data);
                CreateImage(helper);
                if (_images == null)
                    _images = new List<EVTARIA.BPMN.Helper.IMImageHelper>();
                _images.Add(helper);
            }

            helper.HandleMessage(operation, data);
        }

        /// <summary>
        /// Linear search over the registered file blocks, returning the first for which IsMeet is
        /// true, or null.
        /// </summary>
        private SendFile GetSendFileBlock(string identity)
        {
            if (_files != null)
            {
                foreach (var f in _files)
                {
                    if (f.IsMeet(identity))
                        return f;
                }
            }
            return null;
        }

        private EVTARIA.BPMN.Helper.IMImageHelper GetImageBlock(string identity)
        {
            if (_images != null)
            {
                foreach (var im in _images)
                {
                    if (im.IsMeet(identity))
                        return im;
                }
            }
            return null;
        }

        /// <summary>
        /// Hosts a SendFile control in its own paragraph at the end of the conversation view. It
        /// registers the control so later commands can find it by identity.
        /// </summary>
        private void CreateFileBlock(string fileName, string identity, List<byte> content, int byteCount, bool isSend)
        {
            Paragraph p = new Paragraph();
            InlineUIContainer container = new InlineUIContainer();
            SendFile file = new SendFile(this, fileName, identity, content, byteCount, isSend);
            container.Child = file;
            if (_files == null)
                _files = new List<SendFile>();
            _files.Add(file);
            p.Inlines.Add(container);
            rtbContent.Document.Blocks.Add(p);
            rtbContent.ScrollToEnd();
        }

        /// <summary>
        /// Returns the inner XAML captured by _reg when the text is a full serialized Section, and
        /// otherwise returns the input as is.
        /// </summary>
        private string GetMessageContent(string msg)
        {
            Match m = _reg.Match(msg);
            if (m != null && m.Groups.Count == 2)
            {
                return m.Groups[1].Value;
            }
            return msg;
        }

        private void btnSendContent_Click(object sender, RoutedEventArgs e)
        {
            SendMsg();
        }

        /// <summary>
        /// Builds, checks, shows and sends one message from the input box, then clears the box.
        /// </summary>
        private void SendMsg()
        {
            bool notEmpty = false;
            List<byte[]> imgs = new List<byte[]>();
            // GetMessage fills imgs with the bytes of pasted or captured pictures, in the order
            // their placeholders were numbered.
            string content = GetMessage(out notEmpty, imgs);
            if (notEmpty)
            {
                // The limit counts the whole XAML string, markup included. The paragraph wrapper
                // alone uses part of the 2000.
                if (content.Length > 2000)
                {
                    CueInfo.Show(this, "消息太长，一次最多2000字！");
                    return;
                }
                var user = InstanceManager.User;

                string nameColor = "green";
                string displayName = user.Name;

                var data = BuildMessage(content);
                if (imgs.Count > 0)
                {
                    // The pictures travel as one serialized blob. ShowChatContent on the receiving
                    // side puts them back by placeholder index.
                    data.Blob = SerializeUtil.Serialize(imgs);
                }
                // Shown locally in green with the user's own name before the send call.
                AddChatContent(nameColor, displayName, data);
                IMHelper.Instance.SendMessage(data);

                EmptyRtb(rtb);
                AddRecentContactor();
            }
            else
            {
                CueInfo.Show(this, "消息不能为空！");
                // Cleared even when nothing was sent, so leftovers such as empty paragraphs are
                // removed.
                EmptyRtb(rtb);
            }
        }

        /// <summary>
        /// Selecting everything and replacing it with empty text clears the whole document.
        /// </summary>
        private void EmptyRtb(RichTextBox rtb)
        {
            rtb.SelectAll();
            rtb.Selection.Text = string.Empty;
        }

        /// <summary>
        /// Builds an outgoing message to every recipient. It copies the selected form's IDs and
        /// name only when a real form, at index above 0, is selected.
        /// </summary>
        internal ChatMessage BuildMessage(string content)
        {
            var user = InstanceManager.User;
            var data = new ChatMessage()
            {
                From = user.ID,
                To = _tos,
                Text = content,
                SendTime = DateTime.Now
            };
            if (ddlForms.SelectedIndex > 0)
            {
                FormChatInfo f = (FormChatInfo)ddlForms.SelectedItem;
                data.BizID = f.BizID;
                data.FormID = f.FormID;
                data.TaskID = f.TaskID;
                data.FormName = f.FormName;
            }
            return data;
        }

        /// <summary>
        /// Sent on key presses in one-to-one mode; the receiver's HandleAction matches the exact
        /// "Typing..." text.
        /// </summary>
        private void SendTyping()
        {
            var user = InstanceManager.User;
            ChatMessage message = new ChatMessage()
            {
                From = user.ID,
                To = _tos,
                Text = "Typing...",
                SendTime = DateTime.Now
            };
            IMHelper.Instance.SendMessage(message);
        }

        private void AddChatContent(string nameColor, string displayName, ChatMessage data)
        {
            BuildChatContent(nameColor, displayName, data);
            rtbContent.ScrollToEnd();
        }

        /// <summary>
        /// Writes the name/time header paragraph first, then the message body below it.
        /// </summary>
        private void BuildChatContent(string nameColor, string displayName, ChatMessage data)
        {
            AddNameTime(nameColor, displayName, data);
            ShowChatContent(rtbContent, data.Text, data.Blob);
        }

        /// <summary>
        /// Renders chat XAML into a box. Old image paths are rewritten to the faces folder, and the
        /// presentation namespace is added to each Paragraph. The text is wrapped in a Section and
        /// checked by VerifyChatXaml before XamlReader parses anything.
        /// </summary>
        internal static void ShowChatContent(RichTextBox box, string text, byte[] data = null)
        {
            string xaml = string.Format("<Section xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">{0}</Section>", text.Replace("/EVTARIA.BPMN;component/Images/Chat/", "/EVTARIA.IM;component/Images/faces/").Replace("<Paragraph ", "<Paragraph xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" "));
            VerifyChatXaml(xaml);
            Section section = (Section)XamlReader.Parse(xaml);
            // The blocks are copied out, and the Section is cleared before they are added to the
            // box. A WPF Block can belong to only one collection, and moving blocks while
            // iterating would change the collection being enumerated.
            List<Block> blocks = new List<Block>();
            foreach (Block block in section.Blocks)
            {
                blocks.Add(block);
            }
            section.Blocks.Clear();
            // With no blob, or an empty one, placeholder images keep their getimg.png source.
            var imgs = data == null || data.Length == 0 ? null : SerializeUtil.Deserialize<List<byte[]>>(data);
            foreach (var block in blocks)
            {
                if (imgs != null)
                {
                    foreach (var inline in ((Paragraph)block).Inlines)
                    {
                        if (inline is InlineUIContainer)
                        {
                            SysMediaImage image = (SysMediaImage)((InlineUIContainer)inline).Child;
                            // Pasted-picture placeholders carry Tag "-n", written by GetMessage.
                            // Tag "-2" converts to -2, passes the check and selects imgs[2]. Tag
                            // "-0" converts to 0 and selects imgs[0].
                            if (image.Tag != null && Convert.ToInt32(image.Tag) <= 0)
                            {
                                image.Source = CommonHelper.ArrayToBitmapSource(imgs[-Convert.ToInt32(image.Tag)]);
                            }
                        }
                    }
                }
                box.Document.Blocks.Add(block);
            }
        }

        /// <summary>
        /// Walks the XAML with an XmlReader and throws XamlParseException for processing
        /// instructions and DOCTYPE nodes, and for elements outside the presentation namespace or
        /// the allow-list. It also throws for disallowed attributes.
        /// </summary>
        private static void VerifyChatXaml(string xaml)
        {
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xaml)))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.ProcessingInstruction || reader.NodeType == XmlNodeType.DocumentType)
                        throw new XamlParseException("Unsupported chat content.");
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;
                    // Every element must be one of Section, Paragraph, Run, Hyperlink,
                    // InlineUIContainer or Image, in the presentation namespace.
                    if (reader.NamespaceURI != PresentationNamespace || !_chatElements.Contains(reader.LocalName))
                        throw new XamlParseException("Unsupported chat element: " + reader.Name);
                    string elementName = reader.LocalName;
                    while (reader.MoveToNextAttribute())
                    {
                        // Namespace declarations and xml: attributes such as xml:space are
                        // skipped, so they are never checked by the rules below.
                        if (reader.NamespaceURI == "http://www.w3.org/2000/xmlns/" || reader.NamespaceURI == "http://www.w3.org/XML/1998/namespace")
                            continue;
                        string value = reader.Value.TrimStart();
                        // Rejects attributes in any namespace, dotted names such as attached or
                        // property-element forms, and markup-extension values. For example,
                        // Text="{Binding}" throws, while the escaped form Text="{}{x}" passes.
                        if (reader.NamespaceURI.Length > 0 || reader.LocalName.Contains('.') || (value.StartsWith("{") && !value.StartsWith("{}")))
                            throw new XamlParseException("Unsupported chat attribute: " + reader.Name);
                        // Image sources must point inside the EVTARIA.IM component resources.
                        // "/EVTARIA.IM;component/Images/faces/1.png" passes, and a file path
                        // throws.
                        if (elementName == "Image" && reader.LocalName == "Source" && !value.StartsWith("/EVTARIA.IM;component/"))
                            throw new XamlParseException("Unsupported chat attribute: " + reader.Name);
                    }
                    // Moves the reader from the last attribute back to its element so the next
                    // Read continues from that element.
                    reader.MoveToElement();
                }
            }
        }

        /// <summary>
        /// Header for content sent by the current user, in green with the user's own name.
        /// </summary>
        private void AddSendNameTime(ChatMessage data)
        {
            var user = InstanceManager.User;
            string nameColor = "green";
            string displayName = user.Name;
            AddNameTime(nameColor, displayName, data);
        }

        private void AddReceiveNameTime(ChatMessage data)
        {
            var user = InstanceManager.User;
            AddNameTime("blue", GetContactorById(data.From).Name, data);
        }

        /// <summary>
        /// Appends a name/time header paragraph. When the message carries a TaskID, the form name
        /// is appended, as in "Li (14:05:09) (针对表单：X)".
        /// </summary>
        private void AddNameTime(string nameColor, string displayName, ChatMessage data)
        {
            string format = "<Paragraph xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" FontSize=\"11\" FontFamily=\"Portable User Interface\" Foreground=\"{0}\" FontWeight=\"Normal\" FontStyle=\"Normal\" FontStretch=\"Normal\" TextAlignment=\"Left\"><Run Text=\"{1} ({2}) {3}\" /></Paragraph>";
            string form = string.Empty;
            if (data.TaskID > 0)
                form = string.Format("(针对表单：{0})", data.FormName);
            // The name and form text are escaped because they sit inside an attribute value. A
            // name such as A"B becomes A&quot;B instead of breaking the XAML.
            rtbContent.Document.Blocks.Add((Paragraph)XamlReader.Parse(string.Format(format, nameColor, SecurityElement.Escape(displayName), data.SendTime.ToString("HH:mm:ss"), SecurityElement.Escape(form))));
        }

        /// <summary>
        /// Toggles bold for the whole input box, not just the selection. A mixed selection does not
        /// yield a FontWeight, so it falls through to Normal.
        /// </summary>
        private void btnBold_Click(object sender, RoutedEventArgs e)
        {
            if (rtb.Selection.GetPropertyValue(TextElement.FontWeightProperty) is FontWeight && (FontWeight)rtb.Selection.GetPropertyValue(TextElement.FontWeightProperty) == FontWeights.Normal)//文本支持加粗
                rtb.FontWeight = FontWeights.Bold;
            else
                rtb.FontWeight = FontWeights.Normal;
            rtb.Focus();
        }

        private void btnItalic_Click(object sender, RoutedEventArgs e)
        {
            if (rtb.Selection.GetPropertyValue(TextElement.FontStyleProperty) is FontStyle && (FontStyle)rtb.Selection.GetPropertyValue(TextElement.FontStyleProperty) == FontStyles.Normal)//文本支持斜体
                rtb.FontStyle = FontStyles.Italic;
            else
                rtb.FontStyle = FontStyles.Normal;
            rtb.Focus();
        }

        /// <summary>
        /// With send-on-Enter checked, Enter sends the message. Any other key release, or Enter
        /// without the check, sends one typing notice per key in one-to-one mode, unless the
        /// partner's state is 3.
        /// </summary>
        private void rtb_KeyUp(object sender, KeyEventArgs e)
        {
            if (chkEnter.IsChecked == true && e.Key == Key.Return)
            {
                SendMsg();
            }
            else if (_contactor != null && _contactor.State != 3)
            {
                SendTyping();
            }
        }

        private void cmbFontSizes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (rtb != null)
                rtb.FontSize = double.Parse(((ComboBoxItem)cmbFontSizes.SelectedItem).Content.ToString());
        }

        /// <summary>
        /// rtb.Tag keeps the color's name, which GetMessage writes as the Foreground attribute; the
        /// brush only colors the local input.
        /// </summary>
        private void cmbFontColors_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (rtb != null)
            {
                rtb.Foreground = ((Rectangle)((ComboBoxItem)cmbFontColors.SelectedItem).Content).Fill;
                rtb.Tag = ((ComboBoxItem)cmbFontColors.SelectedItem).Tag;//字体颜色
            }
        }

        private void cmbFonts_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (rtb != null)
                rtb.FontFamily = ((ComboBoxItem)cmbFonts.SelectedItem).FontFamily;//字体
        }

        /// <summary>
        /// Loads the stored conversation with the partner for the selected date and renders it in
        /// rtbRecord. The button is disabled while this runs.
        /// </summary>
        private void LoadChatRecord()
        {
            btnChatRecord.IsEnabled = false;
            var user = InstanceManager.User;
            // Needs _contactor and a selected date. The history button is collapsed in group mode,
            // and callers set or check the date first.
            var list = IMHelper.Instance.IMService.GetChatRecord(user.ID, _contactor.ID, dpDate.SelectedDate.Value);
            EmptyRtb(rtbRecord);
            var sb = new StringBuilder();
            foreach (var record in list)
            {
                string color = record.Sender == user.ID ? "green" : "blue";
                string name = SecurityElement.Escape(record.Sender == user.ID ? user.Name : _contactor.Name);
                // These headers have no xmlns, because ShowChatContent adds the namespace to every
                // "<Paragraph ". The stored content is appended after each header and is checked
                // by VerifyChatXaml like live messages.
                string str = "<Paragraph FontSize=\"11\" FontFamily=\"Portable User Interface\" Foreground=\"" + color + "\" FontWeight=\"Normal\" FontStyle=\"Normal\" FontStretch=\"Normal\" TextAlignment=\"Left\"><Run Text=\"" + name + " (" + record.SendTime.ToString("yyyy-MM-dd HH:mm:ss") + ")\" /></Paragraph>";
                sb.Append(str);
                sb.Append(record.Content);
            }
            ShowChatContent(rtbRecord, sb.ToString());
            btnChatRecord.IsEnabled = true;
        }

        /// <summary>
        /// Toggles the history panel: opening it loads today's record and widens the right column
        /// to 300, and closing it restores the user panels and a width of 160.
        /// </summary>
        private void btnChatRecord_Click(object sender, RoutedEventArgs e)
        {
            if (dgChatRecord.Visibility == Visibility.Collapsed)
            {
                dpDate.SelectedDate = DateTime.Today;
                LoadChatRecord();
                upMe.Visibility = upTo.Visibility = Visibility.Collapsed;
                dgChatRecord.Visibility = Visibility.Visible;
                lbMembers.Visibility = Visibility.Collapsed;
                btnChatRecord.Content = "<<聊天记录";
                gridRight.Width = 300;
            }
            else
            {
                upMe.Visibility = upTo.Visibility = Visibility.Visible;
                dgChatRecord.Visibility = Visibility.Collapsed;
                btnChatRecord.Content = "聊天记录>>";
                gridRight.Width = 160;
            }
        }

        internal void ClearContent()
        {
            EmptyRtb(rtb);
            EmptyRtb(rtbContent);
        }

        private void btnViewForm_Click(object sender, RoutedEventArgs e)
        {
            // Opens the selected form's page in Internet Explorer with the session token and task
            // ID. The button is enabled only for a real form.
            Process.Start("iexplore.exe", string.Format("{0}/FormDesign/BillForm.aspx?token={1}&taskId={2}", InstanceManager.Q5Site, InstanceManager.Token, ((FormChatInfo)ddlForms.SelectedItem).TaskID));
        }

        private void ddlForms_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnViewForm.IsEnabled = ddlForms.SelectedIndex > 0;
        }

        /// <summary>
        /// Reloads the history for a new date only while the history panel is shown.
        /// </summary>
        private void dpDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            //switch date
            if (dgChatRecord.Visibility == Visibility.Visible)
            {
                if (dpDate.SelectedDate.HasValue)
                    LoadChatRecord();
            }
        }

        private void lbNext_Click(object sender, RoutedEventArgs e)
        {
            // Moving the date a day forward triggers dpDate_SelectedDateChanged, which reloads the
            // record; an empty date jumps to today.
            dpDate.SelectedDate = dpDate.SelectedDate.HasValue ? dpDate.SelectedDate.Value.AddDays(1) : DateTime.Today;
        }

        private void lbPrerior_Click(object sender, RoutedEventArgs e)
        {
            dpDate.SelectedDate = dpDate.SelectedDate.HasValue ? dpDate.SelectedDate.Value.AddDays(-1) : DateTime.Today;
        }

        /// <summary>
        /// Sends each chosen picture through its own IMImageHelper, which has a new Guid identity
        /// and holds the file's bytes. Each picture is registered for later commands, then shown
        /// under a local header.
        /// </summary>
        private void btImageSend_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = "Image Files|*.png;*.jpg";
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var file in dialog.FileNames)
                {
                    byte[] imgArray;
                    try
                    {
                        imgArray = CommonHelper.ReadFile(file);
                        // This message is only used for the header's time and form; the helper's
                        // Send does the transfer.
                        ChatMessage data = BuildMessage("SendingImage");

                        var helper = new IMImageHelper(this, true, Guid.NewGuid().ToString(), new List<byte>(imgArray));
                        if (_images == null)
                            _images = new List<EVTARIA.BPMN.Helper.IMImageHelper>();
                        _images.Add(helper);
                        helper.Send();

                        AddSendNameTime(data);
                        CreateImage(helper);

                        AddRecentContactor();
                    }
                    catch (System.Exception ex)
                    {
                        // A failure is reported per file, and the loop goes on with the next file.
                        CueInfo.Show(this, "发送图片失败: " + ex.Message);
                    }
                }
            }
        }

        private void CreateImage(IMImageHelper helper)
        {
            ShowImage(rtbContent, helper.Image);
        }

        /// <summary>
        /// Places an image in its own new paragraph at the end of the given box. btCut_Click also
        /// uses it for the input box.
        /// </summary>
        private static void ShowImage(RichTextBox rtb, SysMediaImage image)
        {
            Paragraph p = new Paragraph();
            InlineUIContainer container = new InlineUIContainer();
            container.Child = image;
            p.Inlines.Add(container);
            rtb.Document.Blocks.Add(p);
            rtb.ScrollToEnd();
        }

        /// <summary>
        /// Turns the picture, file and capture buttons on or off, together with drag-and-drop of
        /// files onto the input box.
        /// </summary>
        internal void EnableFuncs(bool enable)
        {
            btImageSend.IsEnabled = enable;
            btFileSend.IsEnabled = enable;
            btCut.IsEnabled = enable;
            rtb.AllowDrop = enable;
        }

        private void btFileSend_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SendFiles(dialog.FileNames);
                AddRecentContactor();
            }
        }

        /// <summary>
        /// Only a one-to-one chat is added to the main window's recent list.
        /// </summary>
        private void AddRecentContactor()
        {
            if (_contactors.Count() == 1)
                InstanceManager.UserEx.AddRecentContactor(_contactors.First(), ((MainForm)InstanceManager.MainContent).lbRecent);
        }

        /// <summary>
        /// Offers each file to the recipients. The whole file is read into memory, a block is shown
        /// that keeps the bytes, and a "SendFile|name|identity|length" message is sent. For
        /// example, C:\docs\a.txt with 120 bytes gives "SendFile|a.txt|&lt;guid&gt;|120".
        /// </summary>
        private void SendFiles(string[] files)
        {
            foreach (string filename in files)
            {
                byte[] content = CommonHelper.ReadFile(filename);

                string identity = Guid.NewGuid().ToString();
                // The display name is the part after the last backslash.
                string[] arr = filename.Split('\\');
                ChatMessage data = BuildMessage(string.Format("{0}|{1}|{2}|{3}", "SendFile", arr[arr.Length - 1], identity, content.Length));

                AddSendNameTime(data);
                CreateFileBlock(arr[arr.Length - 1], identity, new List<byte>(content), content.Length, true);

                IMHelper.Instance.SendMessage(data);
            }
        }

        /// <summary>
        /// Dropped files go through the same path as the file button, but the chat is not added to
        /// the recent list.
        /// </summary>
        private void rtb_Drop(object sender, System.Windows.DragEventArgs e)
        {
            string[] files = e.Data.GetData(System.Windows.DataFormats.FileDrop) as string[];
            if (files == null || files.Count() == 0)
                return;
            SendFiles(files);
        }

        /// <summary>
        /// Clears the conversation view and forgets all transfers. Later file commands for old
        /// identities are then ignored, and image commands create new blocks.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            EmptyRtb(rtbContent);
            _files = null;
            _images = null;
        }

        private void btFace_Click(object sender, RoutedEventArgs e)
        {
            ppFace.IsOpen = true;
        }

        /// <summary>
        /// Replaces the selection with a marker string, then rebuilds every paragraph through
        /// FormatFace so the marker becomes the clicked face, taken from the button's Tag.
        /// </summary>
        private void Btn_InsertFace(object sender, RoutedEventArgs e)
        {
            rtb.Selection.Text = "AdE5H6r8B5v";
            // Inserting the new paragraph before the old one and then removing the old one keeps
            // the count, so index i moves on to the next original paragraph.
            for (int i = 0; i < rtb.Document.Blocks.Count; i++)
            {
                Block item = rtb.Document.Blocks.ElementAt(i);
                if (item is Paragraph)
                {
                    Paragraph p = FormatFace((Paragraph)item, ((Button)sender).Tag.ToString());
                    if (p != item)
                    {
                        rtb.Document.Blocks.InsertBefore(item, p);
                        rtb.Document.Blocks.Remove(item);
                    }
                }
            }
            rtb.Focus();
        }

        /// <summary>
        /// Re-serializes a paragraph's Run and InlineUIContainer inlines into XAML, turning each
        /// case-insensitive marker match into a face image and keeping existing containers as
        /// faces. The result is parsed into a new Paragraph that copies only paragraph-level font
        /// settings. For example, Run "hi&lt;marker&gt;yo" with face "3" becomes "hi", 3.png, "yo".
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
                        MatchCollection collection = regex.Matches(text);
                        int oldIndex = 0;
                        for (int i = 0; i < collection.Count; i++)
                        {
                            Match match = collection[i];

                            if (match.Index > oldIndex)
                            {
                                sb.Append(SecurityElement.Escape(text.Substring(oldIndex, match.Index - oldIndex)));
                            }
                            // The face name becomes both the resource file name and the Tag, and
                            // GetMessage later reads that Tag back.
                            sb.AppendFormat("<InlineUIContainer><Image Source=\"/EVTARIA.IM;component/Images/faces/{0}.png\" Tag=\"{0}\" Width=\"19\"/></InlineUIContainer>", image);
                            oldIndex = match.Index + match.Length;
                        }
                        if (oldIndex < text.Length)
                            sb.Append(SecurityElement.Escape(text.Substring(oldIndex)));
                    }
                    else if (inline is InlineUIContainer)
                    {
                        // Existing containers are written back as faces using their image's Tag.
                        InlineUIContainer faceContainer = (InlineUIContainer)inline;
                        sb.AppendFormat("<InlineUIContainer><Image Source=\"/EVTARIA.IM;component/Images/faces/{0}.png\" Tag=\"{0}\" Width=\"19\"/></InlineUIContainer>", ((SysMediaImage)faceContainer.Child).Tag);
                    }
                }
                Paragraph item = null;
                try
                {
                    item = (Paragraph)XamlReader.Parse(string.Format("<Paragraph xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">{0}</Paragraph>", sb));
                    item.FontFamily = p.FontFamily;
                    item.FontSize = p.FontSize;
                    item.Foreground = p.Foreground;
                    item.FontWeight = p.FontWeight;
                    item.FontStyle = p.FontStyle;
                    item.FontStretch = p.FontStretch;
                }
                catch (System.Exception)
                {
                    // On a parse failure the original paragraph is returned, and the caller's
                    // reference check then leaves it in place.
                    item = p;
                }
                return item;
            }
            return p;
        }

        /// <summary>
        /// Converts the input box to the chat XAML string. Paragraphs with no inlines, or only one
        /// empty Run, are skipped. notEmpty becomes true once any Run or container is written.
        /// Pasted pictures are numbered into imgs.
        /// </summary>
        private string GetMessage(out bool notEmpty, List<byte[]> imgs)
        {
            notEmpty = false;
            StringBuilder sb = new StringBuilder();
            foreach (Paragraph p in rtb.Document.Blocks.OfType<Paragraph>())
            {
                if (p.Inlines.Count > 0)
                {
                    if (p.Inlines.Count != 1 || !(p.Inlines.ElementAt(0) is Run && ((Run)p.Inlines.ElementAt(0)).Text == string.Empty))
                    {
                        // Size, family, weight, style and stretch come from the paragraph, while
                        // the color comes from rtb.Tag, the name picked in the color list.
                        sb.AppendFormat("<Paragraph FontSize=\"{0}\" FontFamily=\"{1}\" Foreground=\"{2}\" FontWeight=\"{3}\" FontStyle=\"{4}\" FontStretch=\"{5}\">", p.FontSize, p.FontFamily.Source, rtb.Tag, p.FontWeight, p.FontStyle, p.FontStretch);
                        foreach (var inline in p.Inlines)
                        {
                            if (inline is Run)
                            {
                                string text = ((Run)inline).Text;
                                MatchCollection collection = _rg.Matches(text);
                                int oldIndex = 0;
                                for (int i = 0; i < collection.Count; i++)
                                {
                                    Match match = collection[i];

                                    if (match.Index > oldIndex)
                                    {
                                        sb.Append(SecurityElement.Escape(text.Substring(oldIndex, match.Index - oldIndex)));
                                    }
                                    sb.AppendFormat("<Hyperlink NavigateUri=\"{0}{1}\" TargetName=\"_blank\">{1}</Hyperlink>", match.Value.ToLower().StartsWith("http://") ? string.Empty : "http://", SecurityElement.Escape(match.Value));
                                    oldIndex = match.Index + match.Length;
                                }
                                if (oldIndex < text.Length)
                                    sb.Append(SecurityElement.Escape(text.Substring(oldIndex)));

                                notEmpty = true;
                            }
                            else if (inline is InlineUIContainer)
                            {
                                SysMediaImage faceImage = (SysMediaImage)((InlineUIContainer)inline).Child;
                                // A picture without Tag came from a paste or a screen capture,
                                // while faces always carry their name in Tag.
                                if (faceImage.Tag == null)
                                {
                                    // The placeholder's Tag is "-" plus the index its bytes get in
                                    // imgs; "-0" is the first picture. ShowChatContent uses that
                                    // index to restore it.
                                    sb.AppendFormat("<InlineUIContainer><Image Source=\"/EVTARIA.IM;component/Images/getimg.png\" Tag=\"-{0}\" Stretch=\"None\"/></InlineUIContainer>", imgs.Count);
                                    imgs.Add(CommonHelper.BitmapSourceToArray((BitmapSource)faceImage.Source));
                                }
                                else
                                    sb.AppendFormat("<InlineUIContainer><Image Source=\"/EVTARIA.IM;component/Images/faces/{0}.png\" Tag=\"{0}\" Width=\"19\"/></InlineUIContainer>", faceImage.Tag);

                                notEmpty = true;
                            }
                        }
                        sb.Append("</Paragraph>");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Focusing the input box closes the face picker.
        /// </summary>
        private void rtb_GotFocus(object sender, RoutedEventArgs e)
        {
            ppFace.IsOpen = false;
        }

        /// <summary>
        /// Takes a screen capture and inserts it into the input box as an untagged image, so
        /// GetMessage later sends it as a pasted picture.
        /// </summary>
        private void btCut_Click(object sender, RoutedEventArgs e)
        {
            // Holding Ctrl hides this window while capturing so it does not appear in the shot.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                this.Hide();
            }
            FrmCapture capture = new FrmCapture();
            if (capture.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The capture result is read from the clipboard once the capture dialog returns
                // OK.
                BitmapSource img = SysClipboard.GetImage();
                ShowImage(rtb, new SysMediaImage()
                {
                    Source = img,
                    Stretch = SysMediaStretch.None
                });
            }
            // The window is shown again only if the Ctrl path hid it.
            if (this.Visibility == Visibility.Hidden)
            {
                this.Show();
            }
        }
    }
}
