/*
 * Supplies one fixed key to its callers: the constructor refuses null and keeps the array it was
 * given.
 */
using System;
using Lorvomex.Security.Cryptography.Abstractions.Providers;

namespace Lorvomex.Security.Cryptography.Symmetric.Providers
{
    /// <summary>
    /// Dostawca stałego klucza podanego w konstruktorze
    /// </summary>
    public sealed class CryptoKeyProvider : ICryptoKeyProvider
    {
        private readonly byte[] key;

        public CryptoKeyProvider(byte[] key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            this.key = key;
        }

        public byte[] GetKey()
        {
            // Returns the stored array itself, so a caller's changes to it reach later callers.
            return key;
        }
    }
}
