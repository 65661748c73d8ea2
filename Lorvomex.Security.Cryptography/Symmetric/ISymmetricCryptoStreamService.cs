using Lorvomex.Security.Cryptography.Abstractions.Services;

namespace Lorvomex.Security.Cryptography.Symmetric.Services
{
    /// <summary>
    /// Szyfrowanie strumieni algorytmem symetrycznym
    /// </summary>
    public interface ISymmetricCryptoStreamService : ICryptoStreamService
    {
    }
}
