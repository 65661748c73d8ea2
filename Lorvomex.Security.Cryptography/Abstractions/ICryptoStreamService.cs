using System.IO;

namespace Lorvomex.Security.Cryptography.Abstractions.Services
{
    /// <summary>
    /// Szyfrowanie strumieni: dane czytane są ze strumienia wejściowego od bieżącej pozycji
    /// do końca, wynik dopisywany jest do strumienia wyjściowego. Strumienie nie są zamykane.
    /// </summary>
    public interface ICryptoStreamService
    {
        void EncryptStream(Stream input, Stream output);

        void DecryptStream(Stream input, Stream output);
    }
}
