namespace Lorvomex.Security.Cryptography.Abstractions.Providers
{
    /// <summary>
    /// Dostawca klucza szyfrującego
    /// </summary>
    public interface ICryptoKeyProvider
    {
        byte[] GetKey();
    }
}
