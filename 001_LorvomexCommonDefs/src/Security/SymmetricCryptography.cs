using System.Security.Cryptography;
using System.Text;
using Lorvomex.Common.Defs.Cryptography;
using Lorvomex.Security.Cryptography.Symmetric.Services;

namespace Lorvomex.Common.Defs.Security.Cryptography
{
    /// <summary>
    /// Usługa szyfrowania symetrycznego używana przez <see cref="FCrypt.Symmetric"/> (Rijndael, stały IV).
    /// </summary>
    /// <remarks>
    /// Materiał klucza aplikacji nie zachował się w źródłach; w jego miejscu stoją znaczniki
    /// KEY/IV_PLACEHOLDER (jak w PrilaDex.OnlineLicencing.Infrastructure.SymmetricAlgorithmKeyProvider),
    /// z których wyprowadzany jest klucz 128-bitowy i wektor IV 256-bitowy. Dane zaszyfrowane kluczem
    /// oryginalnym nie dają się nim odczytać.
    /// </remarks>
    internal static class SymmetricCryptography
    {
        private const string KEY_PLACEHOLDER = "SYMMETRIC_KEY_PLACEHOLDER";
        private const string IV_PLACEHOLDER = "SYMMETRIC_IV_PLACEHOLDER";

        private static readonly object sync = new object();
        private static ISymmetricCryptoStreamService service;

        /// <summary>
        /// Współdzielona instancja usługi (tworzona przy pierwszym użyciu)
        /// </summary>
        public static ISymmetricCryptoStreamService Service
        {
            get
            {
                lock (sync)
                {
                    if (service == null)
                    {
                        byte[] key = new byte[16];
                        System.Array.Copy(_Hash(KEY_PLACEHOLDER), key, key.Length);
                        byte[] iv = _Hash(IV_PLACEHOLDER);
                        service = CryptoStreamServiceFactory.CreateRijndaelStreamService(key, iv);
                    }
                    return service;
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
