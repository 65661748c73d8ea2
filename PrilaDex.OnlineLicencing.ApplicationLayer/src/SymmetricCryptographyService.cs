/*
 * Encrypts and decrypts bytes with AES, and text via UTF-8 and Base64. Each call builds and
 * disposes its own Aes object and transform, sharing only the key and IV parsed once.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using PrilaDex.OnlineLicencing.Interfaces;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    /// Encrypts with AES under the key and IV that the key provider gives as
    /// &lt;SymmetricAlgorithmKey&gt;&lt;IV&gt;Base64&lt;/IV&gt;&lt;Key&gt;Base64&lt;/Key&gt;&lt;/SymmetricAlgorithmKey&gt;.
    /// The key XML is read on first use; a provider whose IV or Key is not Base64 text makes every
    /// call fail.
    /// </summary>
    public class SymmetricCryptographyService : ICryptographyService
    {
        /// <summary>
        /// Item1 holds the key bytes and Item2 the IV; Lazy's default mode runs the parse once even
        /// when several first calls come at the same time.
        /// </summary>
        private readonly Lazy<Tuple<byte[], byte[]>> keyAndIV;

        public SymmetricCryptographyService(ICryptographyKeyProvider cryptographyKeyProvider)
        {
            keyAndIV = new Lazy<Tuple<byte[], byte[]>>(() =>
            {
                XElement keyElement = XDocument.Parse(cryptographyKeyProvider.KeyXmlString).Root;
                // Key and IV are found by element name, so their order in the XML does not matter.
                return Tuple.Create(
                    Convert.FromBase64String((string)keyElement.Element("Key")),
                    Convert.FromBase64String((string)keyElement.Element("IV")));
            });
        }

        public byte[] Decrypt(byte[] bytesToDecrypt)
        {
            if (bytesToDecrypt == null)
            {
                throw new ArgumentException("Nie podano danych do odszyfrowania.");
            }
            using (Aes aes = CreateAlgorithm())
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Transform(decryptor, bytesToDecrypt);
            }
        }

        /// <summary>
        /// The text is Base64 of the cipher bytes; the plain bytes are UTF-8, matching the string Encrypt.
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
            using (Aes aes = CreateAlgorithm())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                return Transform(encryptor, bytesToEncrypt);
            }
        }

        /// <summary>
        /// Empty text is accepted: it gives one padding block of 16 bytes, so 24 Base64 characters.
        /// </summary>
        public string Encrypt(string plainText)
            => plainText == null
                ? throw new ArgumentException("Nie podano tekstu do zaszyfrowania.")
                : Convert.ToBase64String(this.Encrypt(Encoding.UTF8.GetBytes(plainText)));

        private Aes CreateAlgorithm()
        {
            // Aes.Create defaults to CBC with PKCS7 padding, so the cipher length is the next
            // multiple of 16 above the plain length: 0 or 5 bytes give 16, 16 bytes give 32.
            Aes aes = Aes.Create();
            // The key must be 16, 24 or 32 bytes and the IV 16 bytes, or these setters throw.
            aes.Key = keyAndIV.Value.Item1;
            aes.IV = keyAndIV.Value.Item2;
            return aes;
        }

        private static byte[] Transform(ICryptoTransform transform, byte[] input)
        {
            using (var output = new MemoryStream())
            {
                // Disposing the CryptoStream writes the final padded block, so ToArray must come
                // after it; ToArray still works on the closed MemoryStream.
                using (var cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(input, 0, input.Length);
                }
                return output.ToArray();
            }
        }
    }
}
