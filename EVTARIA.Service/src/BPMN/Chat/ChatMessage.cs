/*
 * Turns a chat message into bytes and back with DataContractSerializer. Serialize writes the
 * message as XML into a memory stream and appends one extra byte of value 12. Deserialize hands
 * the whole buffer to the same serializer and returns the rebuilt message.
 */
using EVTARIA.BPMN.Web.Contract;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace EVTARIA.BPMN.Chat
{
    public class ChatMessage
    {
        /// <summary>
        /// 消息发送者
        /// </summary>
        public int From { get; set; }
        /// <summary>
        /// 消息接收者
        /// </summary>
        public int[] To { get; set; }
        /// <summary>
        /// 表单Id
        /// </summary>
        public int? FormID { get; set; }
        /// <summary>
        /// 业务Id
        /// </summary>
        public int? BizID { get; set; }
        /// <summary>
        /// 任务Id
        /// </summary>
        public int? TaskID { get; set; }
        /// <summary>
        /// 消息发送时间
        /// </summary>
        public DateTime SendTime { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 表单名称
        /// </summary>
        public string FormName { get; set; }
        /// <summary>
        /// 二进制数据，可存储文件
        /// </summary>
        public byte[] Blob { get; set; }
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // ChatMessage has no DataContract attribute, so the serializer includes every
                // public read/write property, Blob among them.
                DataContractSerializer formatter = new DataContractSerializer(typeof(ChatMessage));
                formatter.WriteObject(stream,this);
                // The stream bytes are copied into a list so that one more byte can be appended
                // after the XML.
                List<byte> digest=new List<byte>(stream.ToArray());
                // The byte value 12 is the same character IMService uses to separate the fields of
                // its packed strings.
                digest.Add((byte)12);
                return digest.ToArray();
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ChatMessage Deserialize(byte[] data)
        {
            using (MemoryStream steam = new MemoryStream(data))
            {
                DataContractSerializer formatter = new DataContractSerializer(typeof(ChatMessage));
                // The "as" cast yields null rather than throwing when the root object is not a
                // ChatMessage.
                return formatter.ReadObject(steam) as ChatMessage;
            }
        }
    }
}
