using System.Security.Cryptography;
using System.Text;
using Lorvomex.Common.Defs.Cryptography;
using Lorvomex.Security.Cryptography.Symmetric.Services;

namespace Lorvomex.Common.Defs.Security.Cryptography
{
    /// <summary>
    /// Klucze i usługi szyfrowania symetrycznego aplikacji: Rijndael ze stałym IV (format dawny,
    /// <see cref="FCrypt.Symmetric"/>) oraz AES-256 (konfiguracja od wersji 2025.2).
    /// </summary>
    /// <remarks>
    /// Materiał klucza aplikacji nie zachował się w źródłach; w jego miejscu stoją znaczniki
    /// KEY/IV_PLACEHOLDER (jak w PrilaDex.OnlineLicencing.Infrastructure.SymmetricAlgorithmKeyProvider),
    /// z których wyprowadzane są klucze. Danych zaszyfrowanych kluczem oryginalnym nie da się nimi odczytać.
    /// </remarks>
    internal static class SymmetricCryptography
    {
        private const string KEY_PLACEHOLDER = "SYMMETRIC_KEY_PLACEHOLDER";
        private const string IV_PLACEHOLDER = "SYMMETRIC_IV_PLACEHOLDER";

        private static readonly object sync = new object();
        private static ISymmetricCryptoStreamService service;
        private static ISymmetricCryptoStreamService aesService;

        /// <summary>
        /// Klucz 256-bitowy (AES)
        /// </summary>
        public static byte[] AesKey
        {
            get { return _Hash(KEY_PLACEHOLDER); }
        }

        /// <summary>
        /// Klucz 128-bitowy (Rijndael, format dawny)
        /// </summary>
        public static byte[] LegacyKey
        {
            get
            {
                byte[] key = new byte[16];
                System.Array.Copy(_Hash(KEY_PLACEHOLDER), key, key.Length);
                return key;
            }
        }

        /// <summary>
        /// Stały wektor IV 256-bitowy (Rijndael, format dawny)
        /// </summary>
        public static byte[] LegacyIV
        {
            get { return _Hash(IV_PLACEHOLDER); }
        }

        /// <summary>
        /// Współdzielona usługa Rijndael ze stałym IV (tworzona przy pierwszym użyciu)
        /// </summary>
        public static ISymmetricCryptoStreamService Service
        {
            get
            {
                lock (sync)
                {
                    if (service == null)
                        service = CryptoStreamServiceFactory.CreateRijndaelStreamService(LegacyKey, LegacyIV);
                    return service;
                }
            }
        }

        /// <summary>
        /// Współdzielona usługa AES-256 (tworzona przy pierwszym użyciu)
        /// </summary>
        public static ISymmetricCryptoStreamService AesService
        {
            get
            {
                lock (sync)
                {
                    if (aesService == null)
                        aesService = CryptoStreamServiceFactory.CreateAesStreamService(AesKey);
                    return aesService;
                }
            }
        }

        private static byte[] _Hash(string text)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
        }
    }
}
