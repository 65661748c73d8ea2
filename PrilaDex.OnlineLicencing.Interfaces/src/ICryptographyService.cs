/*
 * Encrypts and decrypts text or raw bytes, with a matching Encrypt and Decrypt pair for strings
 * and for byte arrays.
 */
namespace PrilaDex.OnlineLicencing.Interfaces
{
    public interface ICryptographyService
    {
        #region Public Methods

        string Decrypt(string cipherText);

        byte[] Decrypt(byte[] bytesToDecrypt);

        string Encrypt(string plainText);

        byte[] Encrypt(byte[] bytesToEncrypt);
        #endregion
    }
}
