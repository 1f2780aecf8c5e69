/*
 * Wraps a GrandDog hardware key object to read the license data file. The static constructor loads
 * two Base64 resource strings and decodes them to text, which OpenDog passes to the key's OpenDog
 * and VerifyPassword calls. ReadDATAFile opens the key, reads the 20-byte data file and closes it.
 * A failed open gives an empty array, and a failed read throws an exception built from the key's
 * error table.
 */
using System;
using System.Resources;
using System.Text;

namespace EVTARIA.Common.WatchDog
{
    public static class Dog
    {
        private const ushort FOLDERID = 0x08;
        private const ushort DATAFILEID = 0x10;
        private const ushort ALGFILEID = 0x0C;
        /// <summary>
        /// 0x14 is 20 bytes, the exact length ReadDogUser in LicenseMan expects.
        /// </summary>
        private const uint DATALENGTH = 0x14;
        private static GrandDog _grandDog;
        private static string _nd;
        private static string _mk;

        static Dog()
        {
            // A missing resource makes GetString return null and FromBase64String throw, which
            // surfaces as a TypeInitializationException on the first use of Dog.
            var rm = new ResourceManager(typeof(Dog));
            _nd = Encoding.UTF8.GetString(Convert.FromBase64String(rm.GetString("nd")));
            _mk = Encoding.UTF8.GetString(Convert.FromBase64String(rm.GetString("mk")));
            _grandDog = new GrandDog();
        }

        /// <summary>
        /// 打开加密狗
        /// </summary>
        public static bool OpenDog()
        {
            //打开GrandDog授权服务器
            return (_grandDog.OpenDog(_nd) == 0) &&
                (_grandDog.VerifyPassword(2, _mk) == 0);
        }

        /// <summary>
        /// 关闭加密狗
        /// </summary>
        public static void CloseDog()
        {
            //关闭
            _grandDog.CloseDog();
        }

        /// <summary>
        /// 读取加密狗中的授权数据文件
        /// </summary>
        /// <returns>授权数据</returns>
        public static byte[] ReadDATAFile()
        {
            //授权码加密文件：Data.dog
            var dt = new byte[0];
            // A failed open keeps the empty array, so callers see length 0 rather than an
            // exception.
            if (OpenDog())
            {
                dt = ReadFile(FOLDERID, DATAFILEID, DATALENGTH);
                CloseDog();
            }
            return dt;
        }

        public static byte[] ReadFile(ushort folderId, ushort fileId, uint length)
        {
            byte[] dat;
            // Reads length bytes from offset 0 into dat, and a nonzero return code becomes an
            // exception.
            var ret = _grandDog.ReadFile(FOLDERID, fileId, 0, length, out dat);
            if (ret != 0)
            {
                ThrowException("读文件失败", ret);
            }
            return dat;
        }

        #region Private Methods

        private static void ThrowException(string err, uint errCode)
        {
            // The code is converted to uppercase hex to match the error table keys; for example,
            // 26 becomes 1A.
            var key = Convert.ToString((long)errCode, 16).ToUpper();

            var msg = (string)_grandDog.DogError[key];
            if (String.IsNullOrEmpty(msg))
            {
                msg = "未知错误";
            }
            throw new Exception(String.Format("{0}，错误码：{1}，错误描述：{2}", err, errCode, msg));
        }

        #endregion
    }
}
