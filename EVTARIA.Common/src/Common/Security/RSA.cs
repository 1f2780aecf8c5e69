/*
 * Encrypts and decrypts text with RSA keys stored as XML, and checks a signature appended to a
 * file. Text is encoded as UTF-16 and encrypted in 100-byte pieces with the public key using
 * PKCS#1 v1.5 padding, and the encrypted pieces are concatenated. Decryption cuts the input into
 * 128-byte pieces, decrypts each with the private key, and joins the plaintext before decoding.
 * CheckSign splits a file at a five-byte separator, hashes the leading part through RSAHandler and
 * verifies the remaining bytes as its signature.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EVTARIA.Common.Security
{
    /// <summary>
    /// RSA加密解密
    /// </summary>
    public static partial class RSA
    {
        /// <summary>
        /// Public key in the XML format that RSACryptoServiceProvider.FromXmlString accepts.
        /// </summary>
        private const string _publicKey = "<RSAKeyValue><Modulus>mgajb4nBQs5atzGqmre1kDzBu+IVyg0jY4+arvpzpHCvxBymIdsbwAMgmb6rJbzrfP9GqvmN6exQ+YpM2nIcWZ4C5kyke5/3AwNuVenYgpjxnzBS5MecSimDX+moDJKnvgL7OxYra4IymSRPIlkIRafiujNDlBQ3IbjPQmbF6GE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private const string _privateKey = "<RSAKeyValue>PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";

        public static byte[] Encrypt(string dataToEncrypt, bool doOAEPPadding)
        {
            return DoEncrypt(dataToEncrypt, doOAEPPadding);
        }

        public static string Decrypt(byte[] dataToDecrypt, bool doOAEPPadding)
        {
            return DoDecrypt(dataToDecrypt, doOAEPPadding);
        }

        /// <summary>
        /// 用公钥加密
        /// </summary>
        private static byte[] DoEncrypt(string dataToEncrypt, bool doOAEPPadding)
        {
            var ByteConverter = new UnicodeEncoding();
            var dataToEncryptByte = ByteConverter.GetBytes(dataToEncrypt);

            // A fresh provider is created per call, and with only the public key loaded it can
            // encrypt but not decrypt.
            var RSA = new RSACryptoServiceProvider();
            RSA.FromXmlString(_publicKey);

            var result = new List<byte>();

            var index = 0;
            var length = dataToEncryptByte.Length;

            // With a 1024-bit key, each 100-byte piece (under the 117-byte PKCS#1 v1.5 limit)
            // becomes 128 bytes, the piece size DoDecrypt reads back. A 250-byte input gives
            // pieces of 100, 100 and 50 bytes and 384 encrypted bytes.
            while (index < length)
            {
                // 单次加密数组
                byte[] data = CopyBytes(dataToEncryptByte, index);

                // 追加加密数组
                result.AddRange(RSA.Encrypt(data, false));

                // 指针后移读取数据
                index += data.Length;
            }

            return result.ToArray();
        }

        /// <summary>
        /// 从index起始位置拷贝count个数据到新的byte[]中，如果count不够则拷贝完index后的剩余数据。
        /// </summary>
        /// <param name="source">原数组</param>
        /// <param name="index">拷贝起始地址</param>
        /// <param name="count">拷贝数量</param>
        /// <returns>拷贝结果</returns>
        private static byte[] CopyBytes(byte[] source, int index, int count = 100)
        {
            // When fewer than count bytes remain, the array is sized to the remainder. A source of
            // 250 bytes read from index 200 gives 50 bytes.
            var bytes = source.Length >= index + count ?
                        new byte[count] :
                        new byte[source.Length - index];

            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = source[index + i];
            }

            return bytes;
        }

        /// <summary>
        /// 用私钥解密
        /// </summary>
        private static string DoDecrypt(byte[] dataToDecrypt, bool doOAEPPadding)
        {
            var RSA = new RSACryptoServiceProvider();
            RSA.FromXmlString(_privateKey);

            var result = new List<byte>();

            var index = 0;
            var length = dataToDecrypt.Length;

            byte[] data;
            // If the input length is not a multiple of 128, the short last piece is rejected by
            // Decrypt with a CryptographicException.
            while (index < length)
            {
                // 单次解密数组
                data = CopyBytes(dataToDecrypt, index, 128);

                // 追加解密数组
                result.AddRange(RSA.Decrypt(data, false));

                // 指针后移读取数据
                index += data.Length;
            }

            // Decoding must use the same UTF-16 encoding that DoEncrypt used.
            var ByteConverter = new UnicodeEncoding();
            return ByteConverter.GetString(result.ToArray());
        }

        public static bool CheckSign(string fileName, out byte[] origData)
        {
            return DoCheckSign(fileName, out origData);
        }

        private static bool DoCheckSign(string fileName, out byte[] origData)
        {
            // 创建RSA处理对象
            var handler = new RSAHandler();
            var def = handler.CreateRSADeformatter();
            // 读取文件并校验签名
            Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            var data = new byte[stream.Length];
            try
            {
                stream.Read(data, 0, (int)stream.Length);
            }
            finally
            {
                stream.Close();
            }

            // 搜索源和签名分割点
            var length = 0 ;
            // Finds the first occurrence of the five-byte separator. The loop stops before the
            // last five bytes, so a separator there is not found.
            for (var i = 0; i < data.Length - 5; i++) 
            {
                if (data[i] == 12
                    && data[i + 1] == 11
                    && data[i + 2] == 9
                    && data[i + 3] == 13
                    && data[i + 4] == 10)
                {
                    // 找到
                    length = i;
                    break;
                }
            }
            origData = new byte[length];
            // No separator, or one at offset 0, returns false with an empty origData.
            if (length == 0)
            {
                return false;
            }

            for (var j = 0; j < length; j++)
            {
                origData[j] = data[j];
            }

            var hashData = handler.GetHashData(origData);

            // Everything after the separator is the signature. A 300-byte file with the separator
            // at offset 100 gives 100 data bytes and 195 signature bytes.
            var singnlength = data.Length - length - 5; //去除5个分割字符   	
            var signByteArray = new byte[singnlength];	
            for (var j = 0; j < singnlength; j++)	
            {	
                signByteArray[j] = data[length + j + 5];	
            }

            //进行验证并返回
            return def.VerifySignature(hashData, signByteArray);
        }
    }
}
