using System.Text;
using System.Windows.Controls;
using EVTARIA.BPMN.Helper;
using EVTARIA.BPMN.Web.DomainService;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Chat
{
    /// <summary>
    /// What was said in chats about one form (the host page opens it
    /// with target ViewChatRecord and the form's formid and bizid): the messages that carried the
    /// form, each under its sender's name and time, as the chat window's history shows them.
    /// </summary>
    public partial class ChatRecord : UserControl
    {
        public ChatRecord(int formId, int bizId)
        {
            InitializeComponent();
            EntityContext context = new EntityContext();
            context.Load(context.GetFormChatRecordQuery(formId, bizId), lo =>
            {
                if (lo.HasError)
                {
                    CommonHelper.ShowError(lo.Error.Message);
                    lo.MarkErrorAsHandled();
                    return;
                }
                const string PARAGRAPH_TEMPLATE = "<Paragraph FontSize=\"11\" Foreground=\"blue\"><Run Text=\"{0} ({1:yyyy-MM-dd HH:mm:ss})\" /></Paragraph>";
                StringBuilder sb = new StringBuilder();
                foreach (Sys_ChatRecord item in lo.Entities)
                {
                    // Only texts are kept as paragraphs; file and picture commands are not shown.
                    if (item.Content == null || !item.Content.StartsWith("<Paragraph ")) continue;
                    if (!string.IsNullOrEmpty(item.FormName))
                    {
                        lblTitle.Text = item.FormName;
                    }
                    Sys_User sender = item.Sys_User;
                    string name = sender == null ? item.Sender.ToString() : (sender.HR_Employee1 == null ? sender.Name : sender.HR_Employee1.Name);
                    sb.AppendFormat(PARAGRAPH_TEMPLATE, System.Security.SecurityElement.Escape(name), item.SendTime);
                    sb.Append(item.Content);
                }
                ChatWindow.ShowChatContent(rtbRecord, sb.ToString(), null);
            }, null);
        }
    }
}
