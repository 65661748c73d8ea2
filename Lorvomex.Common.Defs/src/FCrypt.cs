using System;
using System.IO;
using System.Text;
using Lorvomex.Common.Defs.Security.Cryptography;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Szyfrowanie danych aplikacji (łańcuchy, strumienie w pamięci).
    /// </summary>
    public static class FCrypt
    {
        /// <summary>
        /// Szyfrowanie symetryczne kluczem aplikacji. Metody nie rzucają wyjątków: błąd trafia do rezultatu,
        /// a dane wejściowe pozostają wtedy bez zmian.
        /// </summary>
        public static class Symmetric
        {
            /// <summary>
            /// Szyfruje łańcuch w miejscu: wynikiem jest szyfrogram tekstu UTF-16 zapisany w Base64. Null pozostaje null.
            /// </summary>
            public static IResult EncryptString(ref string text)
            {
                CResult result = new CResult("FCrypt.Symmetric.EncryptString");
                try
                {
                    if (text != null)
                    {
                        using (MemoryStream input = new MemoryStream(Encoding.Unicode.GetBytes(text)))
                        using (MemoryStream output = new MemoryStream())
                        {
                            SymmetricCryptography.Service.EncryptStream(input, output);
                            text = Convert.ToBase64String(output.ToArray());
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                return result;
            }

            /// <summary>
            /// Odszyfrowuje w miejscu łańcuch zaszyfrowany przez <see cref="EncryptString"/>. Null pozostaje null.
            /// </summary>
            public static IResult DecryptString(ref string text)
            {
                CResult result = new CResult("FCrypt.Symmetric.DecryptString");
                try
                {
                    if (text != null)
                    {
                        using (MemoryStream input = new MemoryStream(Convert.FromBase64String(text)))
                        using (MemoryStream output = new MemoryStream())
                        {
                            SymmetricCryptography.Service.DecryptStream(input, output);
                            text = Encoding.Unicode.GetString(output.ToArray());
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                return result;
            }

            /// <summary>
            /// Szyfruje w miejscu zawartość strumienia od bieżącej pozycji do końca; po wywołaniu strumień
            /// zawiera wyłącznie szyfrogram, a pozycja jest ustawiona na początek.
            /// </summary>
            public static IResult Encrypt(MemoryStream stream)
            {
                CResult result = new CResult("FCrypt.Symmetric.Encrypt");
                try
                {
                    _Transform(stream, true);
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                return result;
            }

            /// <summary>
            /// Odszyfrowuje w miejscu zawartość strumienia od bieżącej pozycji do końca; po wywołaniu strumień
            /// zawiera wyłącznie dane jawne, a pozycja jest ustawiona na początek.
            /// </summary>
            public static IResult Decrypt(MemoryStream stream)
            {
                CResult result = new CResult("FCrypt.Symmetric.Decrypt");
                try
                {
                    _Transform(stream, false);
                }
                catch (Exception ex)
                {
                    result.Add(ex);
                }
                return result;
            }

            private static void _Transform(MemoryStream stream, bool encrypt)
            {
                if (stream == null)
                    throw new ArgumentNullException("stream");

                using (MemoryStream output = new MemoryStream())
                {
                    if (encrypt)
                        SymmetricCryptography.Service.EncryptStream(stream, output);
                    else
                        SymmetricCryptography.Service.DecryptStream(stream, output);

                    // Only after the transform has succeeded is the content replaced.
                    byte[] data = output.ToArray();
                    stream.SetLength(0);
                    stream.Write(data, 0, data.Length);
                    stream.Position = 0;
                }
            }
        }
    }
}
