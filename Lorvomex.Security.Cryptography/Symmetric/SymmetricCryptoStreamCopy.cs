using System.IO;
using System.Security.Cryptography;

namespace Lorvomex.Security.Cryptography.Symmetric.Services
{
    /// <summary>
    /// Przepisuje strumień przez transformację kryptograficzną.
    /// </summary>
    internal static class SymmetricCryptoStreamCopy
    {
        public static void Copy(Stream input, Stream output, ICryptoTransform transform, int bufferSize)
        {
            byte[] buffer = new byte[bufferSize > 0 ? bufferSize : 0x1000];
            // CryptoStream is not disposed, because disposing it would close the output stream;
            // FlushFinalBlock writes the padding.
            CryptoStream cs = new CryptoStream(output, transform, CryptoStreamMode.Write);
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                cs.Write(buffer, 0, read);
            cs.FlushFinalBlock();
            output.Flush();
        }
    }
}
