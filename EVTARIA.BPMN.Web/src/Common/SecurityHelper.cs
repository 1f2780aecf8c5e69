/*
 * Hashes a string with MD5 after putting a fixed prefix in front of it and encoding it as UTF-16,
 * and compares two byte arrays element by element, so a stored hash can be checked against a fresh
 * one.
 */
using System.Text;
using System.Security.Cryptography;

namespace EVTARIA.BPMN.Web.Common
{
    public class SecurityHelper
    {
        public static byte[] EncryptString(string text)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            UnicodeEncoding encoding = new UnicodeEncoding();
            return md5.ComputeHash(encoding.GetBytes("EVTARIA-CW钢" + text));

        }

        public static bool CompareByteArray(byte[] array1, byte[] array2)
        {
            // Arrays of different lengths always differ, and two empty arrays compare equal.
            if (array1.Length != array2.Length)
            {
                return false;
            }
            for (int i = 0; i < array1.Length; i++)
            {
                if (array1[i] != array2[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
