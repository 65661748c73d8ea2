/*
 * Builds symmetric crypto stream services from a raw key, in AES or Rijndael variants, and
 * optionally derives a per-user key first. The user variants wrap the key in
 * UserCryptoKeyProvider, which derives the key once in its constructor and returns it from GetKey.
 * That derivation copies the master key, hashes the user's GUID and login with MD5, and overwrites
 * up to the first half of the copy with the hash. The Rijndael services also take an IV that is
 * passed as staticIV.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Lorvomex.Security.Cryptography.Abstractions.Providers;
using Lorvomex.Security.Cryptography.Symmetric.Providers;
using Lorvomex.Security.Cryptography.Symmetric.Services;
using Lorvomex.Security.Cryptography.Symmetric.Services.Legacy;

namespace Lorvomex.Common.Defs.Cryptography
{
    public static class CryptoStreamServiceFactory
    {
        public static ISymmetricCryptoStreamService CreateAesStreamService( byte[] cryptoKey )
        {
            return new DefaultAes256CryptoStreamService(
                keyProvider: new CryptoKeyProvider( cryptoKey ) );
        }

        public static ISymmetricCryptoStreamService CreateRijndaelStreamService( byte[] cryptoKey, byte[] iv )
        {
            return new RijndaelCryptoStreamService(
                keyProvider: new CryptoKeyProvider( cryptoKey ),
                staticIV: iv,
                bufferSize: 0x14000 );
        }

        /// <summary>
        /// Same settings as CreateRijndaelStreamService, except the key comes from
        /// UserCryptoKeyProvider, so the key used depends on userGuid and loginName.
        /// </summary>
        public static ISymmetricCryptoStreamService CreateRijndaelUserStreamService( byte[] cryptoKey, byte[] iv, Guid userGuid, string loginName)
        {
            return new RijndaelCryptoStreamService(
                keyProvider: new UserCryptoKeyProvider( cryptoKey, userGuid, loginName ),
                staticIV: iv,
                bufferSize: 0x14000 );
        }

        public static ISymmetricCryptoStreamService CreateAesUserStreamService( byte[] cryptoKey, Guid userGuid, string loginName )
        {
            return new DefaultAes256CryptoStreamService(
                keyProvider: new UserCryptoKeyProvider( cryptoKey, userGuid, loginName ) );
        }
    }

    /// <summary>
    /// Supplies a key derived once from the master key and the user's identity, so the same inputs
    /// always give the same key.
    /// </summary>
    sealed class UserCryptoKeyProvider : ICryptoKeyProvider
    {
        private readonly byte[] _loginKey;

        public UserCryptoKeyProvider( byte[] encryptionKey, Guid userId, string userLoginName )
        {
            _loginKey = PrepareLoginKey( encryptionKey, userId, userLoginName );
        }

        /// <summary>
        /// Returns the stored array itself rather than a copy, so a caller that changes it changes
        /// the key for later calls.
        /// </summary>
        public byte[] GetKey()
        {
            return _loginKey;
        }

        /// <summary>
        /// Metoda zwraca klucz szyfrujący dla użytkownika.
        /// ---
        /// 1. Pierwszy krok - kopiowanie bajtów głównego klucza. Kopiowane są wszystkie i nie jest to problem z powodu wyjścia poza zakres tablicy.
        /// 2. Generujemy skrót binarny "hash" dla login-u i GUID. Skrót ma maksymalnie 16 bajtów.
        /// 3. Wyliczamy połowę z natualnego rozmiaru klucza.
        /// 4. Stosujemy, za pomocą pętli, na pierwszej połowie, hashowane wartości.
        /// </summary>
        /// <exception cref="ConfigGeneralException">Podnoszony, gdy wystąpi problem z generacją klucz
        /// lub rozmiar wygenerowanego hash-u przekracza rozmiar klucza.
        /// </exception>
        private static byte[] PrepareLoginKey( byte[] key, Guid guid, string loginName )
        {
            // Works on a copy so the caller's master key array is left unchanged.
            byte[] numArray = new byte[key.Length];
            for ( int index = 0; index < key.Length; ++index )
                numArray[index] = key[index];
            byte[] numArray2 = null;
            try
            {
                // Any failure here, including a null loginName rejected by Encoding.GetBytes, is
                // rethrown wrapped in ConfigGeneralException.
                numArray2 = ComputeMD5Hash( guid, loginName );
            }
            catch ( Exception ex )
            {
                throw new ConfigGeneralException( ex, "Błąd generatora hash-y" );
            }
            // An MD5 hash is 16 bytes, so a master key shorter than 16 bytes, including an empty
            // one, is rejected here.
            if ( numArray2 == null || numArray2.Length > numArray.Length )
                throw new ConfigGeneralException( "Wygenerowany hash jest nieprawidłowy" );
            // Example: a 32-byte key gives num1 = 16, so all 16 hash bytes replace bytes 0 to 15
            // and bytes 16 to 31 keep the master key. A 16-byte key gives num1 = 8, so only the
            // first 8 hash bytes are used.
            int num1 = key.Length / 2;
            int index1 = 0;
            while ( index1 < numArray2.Length && index1 < num1 )
            {
                numArray[index1] = numArray2[index1];
                ++index1;
            }
            return numArray;
        }

        /// <summary>
        /// Metoda produkuje klucz szyfrujący dla użytkownika w oparciu o skrót MD5.
        /// </summary>
        private static byte[] ComputeMD5Hash( Guid guid, string loginName )
        {
            MD5CryptoServiceProvider cryptoServiceProvider = new MD5CryptoServiceProvider();
            List<byte> byteList = new List<byte>();
            byteList.AddRange( guid.ToByteArray() );
            byteList.AddRange( Encoding.Unicode.GetBytes( loginName ) );
            // The hash input is the 16 GUID bytes followed by the login name in UTF-16
            // little-endian.
            return cryptoServiceProvider.ComputeHash( byteList.ToArray() );
        }
    }

    public sealed class RijndaelCryptoStreamService : StaticIvSymmetricCryptoStreamService
    {
        public RijndaelCryptoStreamService(
            ICryptoKeyProvider keyProvider,
            byte[] staticIV,
            int bufferSize = 0x14000 )
            : base(
                symmetricAlgorithm: CreateAlgorithm(),
                keyProvider: keyProvider,
                staticIV: staticIV,
                bufferSize: bufferSize )
        {
        }

        /// <summary>
        /// Configures CBC mode with ISO 10126 padding, where pad bytes are random and only the last
        /// byte gives the pad length, using the KEY_SIZE and BLOCK_SIZE constants below, which are
        /// in bits.
        /// </summary>
        static SymmetricAlgorithm CreateAlgorithm()
        {
            return new RijndaelManaged()
            {
                KeySize = KEY_SIZE,
                BlockSize = BLOCK_SIZE,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.ISO10126
            };
        }

        const Int32 KEY_SIZE = 128;
        const Int32 BLOCK_SIZE = 256;
    }
}
