using System;
using System.Collections.Generic;

namespace EVTARIA.BPMN.Chat
{
    /// <summary>
    /// The chat socket's frames, as the IM client, the web client and the service read them: each
    /// ChatMessage travels as its XML and one 0x0C byte (ChatMessage.Serialize writes both).
    /// </summary>
    public static class ChatFrame
    {
        public const byte End = 0x0C;

        /// <summary>
        /// Adds the first count bytes of buffer to the frame under way in pending and returns the
        /// frames they complete, each without its 0x0C (the serializer refuses it); the bytes after
        /// the last 0x0C stay in pending for the next read.
        /// </summary>
        public static List<byte[]> Split(List<byte> pending, byte[] buffer, int count)
        {
            List<byte[]> frames = new List<byte[]>();
            int start = 0;
            int end;
            while ((end = Array.IndexOf(buffer, End, start, count - start)) >= 0)
            {
                pending.AddRange(new ArraySegment<byte>(buffer, start, end - start));
                frames.Add(pending.ToArray());
                pending.Clear();
                start = end + 1;
            }
            pending.AddRange(new ArraySegment<byte>(buffer, start, count - start));
            return frames;
        }
    }
}
