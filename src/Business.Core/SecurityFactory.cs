/*
 * Gives a lazily created shared instance whose Hash runs SHA-256 over the text's UTF-8 bytes and
 * writes the result as 64 lower-case hex characters; equal inputs always give equal output.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SoldeVex.PriveBex.Business.Core
{
    public class SecurityFactory
    {
        #region variable

        private static SecurityFactory instance = null;

        public static SecurityFactory Instance
        {
            get
            {
                if (instance == null)
                    instance = new SecurityFactory();
                return instance;
            }
        }

        #endregion

        #region hash

        /// <summary>
        /// One-way password hash: SHA-256 of the UTF-8 text, lower-case hex.
        /// </summary>
        public String Hash(String plain)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(plain))).ToLowerInvariant();
        }

        #endregion
    }
}
