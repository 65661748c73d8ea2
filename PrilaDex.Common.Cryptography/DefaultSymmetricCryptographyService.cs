using System;
using System.IO;
using System.Text;
using PrilaDex.Common.Interfaces.Cryptography;
using Lorvomex.Security.Cryptography.Abstractions.Providers;
using Lorvomex.Security.Cryptography.Symmetric.Services;

namespace PrilaDex.Common.Cryptography
{
    /// <summary>
    /// Encrypts and decrypts with AES-256 under the one key its key provider gives (each cipher
    /// starts with its own IV). Texts are encrypted as their UTF-8 bytes and the cipher is given as
    /// Base64. The key itself is not part of this code: the provider of it has to be registered
    /// with the container for this service to be resolved.
    /// </summary>
    public class DefaultSymmetricCryptographyService : ISymmetricCryptographyService
    {
        private readonly ISymmetricCryptoStreamService streamService;

        public DefaultSymmetricCryptographyService(ICryptoKeyProvider keyProvider)
        {
            streamService = new DefaultAes256CryptoStreamService(keyProvider);
        }

        public string Decrypt(string cipherText)
        {
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(cipherText)));
        }

        public byte[] Decrypt(byte[] bytesToDecrypt)
        {
            using (var input = new MemoryStream(bytesToDecrypt))
            using (var output = new MemoryStream())
            {
                streamService.DecryptStream(input, output);
                return output.ToArray();
            }
        }

        public string Encrypt(string plainText)
        {
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(plainText)));
        }

        public byte[] Encrypt(byte[] bytesToEncrypt)
        {
            using (var input = new MemoryStream(bytesToEncrypt))
            using (var output = new MemoryStream())
            {
                streamService.EncryptStream(input, output);
                return output.ToArray();
            }
        }
    }
}
