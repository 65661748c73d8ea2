/*
 * Encrypts and decrypts streams with a caller-supplied symmetric algorithm, key provider and fixed
 * IV, writing nothing but the transformed bytes. Both directions lock on the shared algorithm
 * object while creating the transform and copying, so concurrent calls on one instance run one at
 * a time.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Lorvomex.Security.Cryptography.Abstractions.Providers;

namespace Lorvomex.Security.Cryptography.Symmetric.Services.Legacy
{
    /// <summary>
    /// Szyfrowanie symetryczne ze stałym wektorem IV (format dawnych wersji): strumień wyjściowy
    /// zawiera wyłącznie szyfrogram.
    /// </summary>
    public class StaticIvSymmetricCryptoStreamService : ISymmetricCryptoStreamService
    {
        private readonly SymmetricAlgorithm symmetricAlgorithm;
        private readonly ICryptoKeyProvider keyProvider;
        private readonly byte[] staticIV;
        /// <summary>
        /// Passed on to the copy helper, which falls back to 4096 bytes when this is zero or
        /// negative.
        /// </summary>
        private readonly int bufferSize;

        public StaticIvSymmetricCryptoStreamService(SymmetricAlgorithm symmetricAlgorithm, ICryptoKeyProvider keyProvider, byte[] staticIV, int bufferSize)
        {
            if (symmetricAlgorithm == null)
                throw new ArgumentNullException(nameof(symmetricAlgorithm));
            if (keyProvider == null)
                throw new ArgumentNullException(nameof(keyProvider));
            if (staticIV == null)
                throw new ArgumentNullException(nameof(staticIV));
            this.symmetricAlgorithm = symmetricAlgorithm;
            this.keyProvider = keyProvider;
            this.staticIV = staticIV;
            this.bufferSize = bufferSize;
        }

        public void EncryptStream(Stream input, Stream output)
        {
            // The lock holds for the whole copy, not only while the transform is created, so a
            // long stream blocks every other call that uses the same algorithm object, from this
            // or any other instance.
            lock (symmetricAlgorithm)
            {
                using (ICryptoTransform transform = symmetricAlgorithm.CreateEncryptor(keyProvider.GetKey(), staticIV))
                    SymmetricCryptoStreamCopy.Copy(input, output, transform, bufferSize);
            }
        }

        public void DecryptStream(Stream input, Stream output)
        {
            lock (symmetricAlgorithm)
            {
                using (ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(keyProvider.GetKey(), staticIV))
                    SymmetricCryptoStreamCopy.Copy(input, output, transform, bufferSize);
            }
        }
    }
}
