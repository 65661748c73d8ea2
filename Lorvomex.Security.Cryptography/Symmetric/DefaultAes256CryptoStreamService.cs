/*
 * Encrypts and decrypts streams with AES through the shared copy helper. EncryptStream writes a
 * fresh IV ahead of the ciphertext, and DecryptStream reads those leading bytes back as the IV
 * before passing the rest through the decryptor. Each call builds and disposes its own Aes object,
 * so calls share only the key provider.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Lorvomex.Security.Cryptography.Abstractions.Providers;

namespace Lorvomex.Security.Cryptography.Symmetric.Services
{
    /// <summary>
    /// AES-256 (CBC, PKCS7) z losowym wektorem IV dla każdego szyfrowania: strumień wyjściowy
    /// zaczyna się od IV (16 bajtów), po nim następuje szyfrogram.
    /// </summary>
    public sealed class DefaultAes256CryptoStreamService : ISymmetricCryptoStreamService
    {
        private const int KEY_SIZE = 256;
        private const int IV_SIZE = 16;
        /// <summary>
        /// Read buffer of 81,920 bytes (0x14000) handed to the copy helper for each call.
        /// </summary>
        private const int BUFFER_SIZE = 0x14000;

        private readonly ICryptoKeyProvider keyProvider;

        public DefaultAes256CryptoStreamService(ICryptoKeyProvider keyProvider)
        {
            if (keyProvider == null)
                throw new ArgumentNullException(nameof(keyProvider));
            this.keyProvider = keyProvider;
        }

        public void EncryptStream(Stream input, Stream output)
        {
            using (Aes aes = CreateAlgorithm())
            {
                aes.GenerateIV();
                // The IV goes out before any ciphertext, which is the layout DecryptStream expects
                // to read first.
                output.Write(aes.IV, 0, aes.IV.Length);
                using (ICryptoTransform transform = aes.CreateEncryptor())
                    SymmetricCryptoStreamCopy.Copy(input, output, transform, BUFFER_SIZE);
            }
        }

        public void DecryptStream(Stream input, Stream output)
        {
            byte[] iv = new byte[IV_SIZE];
            int read = 0;
            // Read may return fewer bytes than asked, so this loops until all 16 are in; a stream
            // that ends sooner throws.
            while (read < IV_SIZE)
            {
                int n = input.Read(iv, read, IV_SIZE - read);
                if (n <= 0)
                    throw new CryptographicException("Strumień jest zbyt krótki: brak wektora IV.");
                read += n;
            }
            using (Aes aes = CreateAlgorithm())
            {
                aes.IV = iv;
                using (ICryptoTransform transform = aes.CreateDecryptor())
                    SymmetricCryptoStreamCopy.Copy(input, output, transform, BUFFER_SIZE);
            }
        }

        private Aes CreateAlgorithm()
        {
            Aes aes = new AesCryptoServiceProvider();
            aes.KeySize = KEY_SIZE;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = keyProvider.GetKey();
            return aes;
        }
    }
}
