using System.Collections.Generic;
using EVTARIA.BPMN.Chat;
using EVTARIA.BPMN.Web.Contract;

namespace EVTARIA.IM.UtilClass
{
    /// <summary>
    /// Messages kept for a chat whose window is not open, with the people of that chat.
    /// </summary>
    public class ChatInfo
    {
        public List<Employee> Contactors { get; set; }
        public List<ChatMessage> Messages { get; set; }
    }
}
