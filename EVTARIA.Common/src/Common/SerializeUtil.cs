using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace EVTARIA.Common
{
    /// <summary>
    /// Binary serialization of [Serializable] objects: the IM client's per-user .qim file and the
    /// images of a chat message, the server's form, flow and entity exports.
    /// </summary>
    public static class SerializeUtil
    {
        public static byte[] Serialize<T>(T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static T Deserialize<T>(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                return (T)new BinaryFormatter().Deserialize(ms);
            }
        }
    }
}
