/*
 * Holds one chat message (sender id, recipient ids, optional form, business and task ids, send
 * time, text, window title and a byte blob) and converts it to bytes and back with
 * DataContractSerializer. Serialize writes the XML form and appends a single ChatFrame.End byte.
 * Deserialize hands its whole input to the serializer and does not strip that byte itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;

namespace EVTARIA.BPMN.Chat
{
    public class ChatMessage
    {
        /// <summary>
        /// 发送人Id
        /// </summary>
        public int From { get; set; }

        public int[] To { get; set; }

        public int? FormID { get; set; }

        public int? BizID { get; set; }

        public int? TaskID { get; set; }

        public DateTime SendTime { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// 窗口标题
        /// </summary>
        public string FormName { get; set; }

        public byte[] Blob { get; set; }

        public byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                DataContractSerializer ser = new DataContractSerializer(typeof(ChatMessage));
                ser.WriteObject(ms, this);
                List<byte> rls = new List<byte>(ms.ToArray());
                rls.Add(ChatFrame.End);
                return rls.ToArray();
            }
        }

        public static ChatMessage Deserialize(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                DataContractSerializer ser = new DataContractSerializer(typeof(ChatMessage));
                // The as cast yields null instead of throwing if the object read is not a
                // ChatMessage.
                return ser.ReadObject(ms) as ChatMessage;
            }
        }
    }
}
