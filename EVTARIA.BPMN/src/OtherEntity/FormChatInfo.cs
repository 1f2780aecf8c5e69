/*
 * Records which form a chat task belongs to. All records are kept in one static list shared by the
 * whole application and keyed by TaskID.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVTARIA.BPMN.OtherEntity{
    public class FormChatInfo
    {
        static List<FormChatInfo> _infos = new List<FormChatInfo>();

        public static List<FormChatInfo> Infos
        {
	        get { return _infos; }
        }
        public int TaskID
        {
            get;
            set;
        }

        public string FormName
        {
            get;
            set;
        }

        public int FormID
        {
            get;
            set;
        }

        public int BizID
        {
            get;
            set;
        }

        internal static void Add(FormChatInfo info)
        {
            // Duplicate TaskIDs are dropped, so the first info added for a task wins.
            if (!IsExist(info.TaskID))
                _infos.Add(info); 
        }

        internal static bool IsExist(int taskId)
        {
            return (from i in _infos
                    where i.TaskID == taskId
                    select i).Count() > 0;
        }

        public override string ToString()
        {
            // Lets the info appear as its form name wherever it is displayed as text.
            return FormName;
        }
    }
}
