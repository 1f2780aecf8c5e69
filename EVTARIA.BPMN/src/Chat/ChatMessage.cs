/*
 * Chat message that travels as bytes. Serialize writes it with DataContractSerializer and appends
 * one extra byte of value 12. Deserialize reads a message back from a byte array with the same
 * serializer and returns null if the object read is not a ChatMessage.
 */
using System.Runtime.Serialization;
using System.IO;
using System;
using System.Collections.Generic;

namespace EVTARIA.BPMN.Chat
{
    public class ChatMessage
    {
        public int From { get; set; }
        public int[] To { get; set; }
        public int? FormID { get; set; }
        public int? BizID { get; set; }
        public int? TaskID { get; set; }
        public DateTime SendTime { get; set; }
        public string Text { get; set; }
        public string FormName { get; set; }
        public byte[] Blob { get; set; }
        
        public byte[] Serialize()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(ChatMessage));
                serializer.WriteObject(memoryStream, this);
                var buffer = new List<byte>(memoryStream.ToArray());
                // The extra byte follows the serializer output, so the returned array is one byte
                // longer than the serialized message.
                buffer.Add(12);
                return buffer.ToArray();
            }
        }

        public static ChatMessage Deserialize(byte[] data)
        {
            using (MemoryStream memoryStream = new MemoryStream(data))
            {
                var serializer = new DataContractSerializer(typeof(ChatMessage));
                return serializer.ReadObject(memoryStream) as ChatMessage;
            }
        }
    }
}
