/*
 * Encrypts and decrypts data with Windows DPAPI through ProtectedData, tied to the current user
 * and a fixed entropy value. The string overloads wrap the byte ones: text is encoded as UTF-8,
 * and cipher bytes travel as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using PrilaDex.OnlineLicencing.Interfaces;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class ProtectedDataCryptographyService : ICryptographyService
    {
        public byte[] Decrypt(byte[] bytesToDecrypt)
        {
            if (bytesToDecrypt == null)
            {
                throw new ArgumentException("Nie podano danych do odszyfrowania.");
            }
            // With CurrentUser scope, only the same Windows user, supplying the same entropy
            // bytes, can unprotect the data.
            return ProtectedData.Unprotect(bytesToDecrypt, entropy, DataProtectionScope.CurrentUser);
        }

        /// <summary>
        /// Unlike Encrypt(string), this rejects empty text as well as null; invalid Base64 makes
        /// Convert.FromBase64String throw FormatException.
        /// </summary>
        public string Decrypt(string cipherText)
            => string.IsNullOrEmpty(cipherText)
                ? throw new ArgumentException("Nie podano tekstu do odszyfrowania.")
                : Encoding.UTF8.GetString(this.Decrypt(Convert.FromBase64String(cipherText)));

        public byte[] Encrypt(byte[] bytesToEncrypt)
        {
            if (bytesToEncrypt == null)
            {
                throw new ArgumentException("Nie podano danych do zaszyfrowania.");
            }
            return ProtectedData.Protect(bytesToEncrypt, entropy, DataProtectionScope.CurrentUser);
        }

        public string Encrypt(string plainText)
            => plainText == null
                ? throw new ArgumentException("Nie podano tekstu do zaszyfrowania.")
                : Convert.ToBase64String(this.Encrypt(Encoding.UTF8.GetBytes(plainText)));

        /// <summary>
        /// Changing these bytes leaves every value protected with the old ones undecryptable.
        /// </summary>
        private static readonly byte[] entropy = Convert.FromBase64String("ZWdTIdUBJ2Iw61arYSmrPsKpHXg=");
    }

}
