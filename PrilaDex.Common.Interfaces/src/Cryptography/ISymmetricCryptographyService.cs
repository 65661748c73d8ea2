namespace PrilaDex.Common.Interfaces.Cryptography;

/// <summary>
/// Uses a single symmetric key held by the implementation, so Encrypt and Decrypt must use the same
/// key.
/// </summary>
public interface ISymmetricCryptographyService
{
  /// <summary>
  /// Deszyfruje wejściowy string używając zdefiniowanego klucza
  /// </summary>
  /// <param name="cipherText">zaszyfrowany string</param>
  /// <returns>odszyfrowany string</returns>
  string Decrypt(string cipherText);

  /// <summary>
  /// Deszyfruje wejściową tablicę bajtów używając zdefiniowanego klucza
  /// </summary>
  /// <param name="bytesToDecrypt">zaszyfrowana tablica bajtów</param>
  /// <returns>odszyfrowana tablica bajtów</returns>
  byte[] Decrypt(byte[] bytesToDecrypt);

  /// <summary>
  /// Szyfruje wejściowy string używając zdefiniowanego klucza
  /// </summary>
  /// <param name="plainText">string do zaszyfrowania</param>
  /// <returns>zaszyfrowany string</returns>
  string Encrypt(string plainText);

  /// <summary>
  /// Szyfruje wejściową tablicę bajtów używając zdefiniowanego klucza
  /// </summary>
  /// <param name="bytesToEncrypt">tablica bajtów do zaszyfrowania</param>
  /// <returns>zaszyfrowana tablica bajtów</returns>
  byte[] Encrypt(byte[] bytesToEncrypt);
}
