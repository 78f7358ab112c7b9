using System;
using System.Security.Cryptography;
using System.Text;

namespace SoldeVex.PriveBex.Core.Security
{
    /// <summary>
    /// Reversible encryption of stored amounts: AES keyed by the SHA-256 of the key string,
    /// a random IV in front of the cipher text, all as Base64.
    /// </summary>
    public static class SQLUtil
    {
        #region encryption

        public static String SEN(String plain, String key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
                aes.GenerateIV();
                Byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plain), aes.IV);
                Byte[] result = new Byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static String SDE(String cipher, String key)
        {
            Byte[] data = Convert.FromBase64String(cipher);
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
                Byte[] iv = data.AsSpan(0, 16).ToArray();
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), iv));
            }
        }

        #endregion
    }
}
