using System.Security.Cryptography;

namespace EVTARIA.Common.Security
{
    public static partial class RSA
    {
        /// <summary>
        /// Verifies licence signatures with the public key: the signature is PKCS#1 over the
        /// SHA1 hash of the signed data.
        /// </summary>
        private class RSAHandler
        {
            private const string HashAlgorithm = "SHA1";

            public AsymmetricSignatureDeformatter CreateRSADeformatter()
            {
                var provider = new RSACryptoServiceProvider();
                provider.FromXmlString(_publicKey);
                var deformatter = new RSAPKCS1SignatureDeformatter(provider);
                deformatter.SetHashAlgorithm(HashAlgorithm);
                return deformatter;
            }

            public byte[] GetHashData(byte[] data)
            {
                using (var sha = SHA1.Create())
                {
                    return sha.ComputeHash(data);
                }
            }
        }
    }
}
