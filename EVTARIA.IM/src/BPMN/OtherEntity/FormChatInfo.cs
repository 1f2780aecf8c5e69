/*
 * Keeps a process-wide static list of forms whose chat window is open, each identified by its
 * workflow task id, form name, form id and business id. Add skips an entry whose TaskID is already
 * listed, so the list holds at most one entry per task. ToString returns FormName for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVTARIA.BPMN.OtherEntity
{
    public class FormChatInfo
    {
        private static List<FormChatInfo> _infos = new List<FormChatInfo>();

        /// <summary>
        /// 已开启聊天窗口的单据
        /// </summary>
        public static List<FormChatInfo> Infos
        {
            get { return _infos; }
        }

        /// <summary>
        /// 所在流程任务的ID
        /// </summary>
        public int TaskID { get; set; }

        public string FormName { get; set; }

        public int FormID { get; set; }

        public int BizID { get; set; }

        internal static void Add(FormChatInfo info)
        {
            if (!IsExist(info.TaskID))
                _infos.Add(info);
        }

        /// <summary>
        /// Returns true if any listed entry has the given TaskID, and false on an empty list.
        /// </summary>
        internal static bool IsExist(int taskId)
        {
            return _infos.Where(i => i.TaskID == taskId).Count() > 0;
        }

        public override string ToString()
        {
            return this.FormName;
        }
    }
}
