namespace Lorvomex.Common.Defs
{
  using System;

  /// <summary>
  /// KLasa do tworzenia unikalnego napisu w przydatny do wpisania do wiersza tabeli w SQL.
  /// </summary>
  public static class EVRIVIKFriendlyString
  {
    /// <summary>
    /// Generuje 26-znakowego stringa na podstawie parametru (Guid).
    /// </summary>
    /// <param name="guid">Numer identyfikacyjny.</param>
    /// <returns>Unikalny napis.</returns>
    public static string GenerateUniqueString(Guid guid)
    {
      // Exactly 32 symbols, so every 5-bit value from 0 to 31 is a valid index.
      char[] numbers = @"ABCDEFGHIJKLMNOPQRSTUVWXYZ123456".ToCharArray();

      byte[] guidBytes = guid.ToByteArray();
      byte[] derivedBytes = new byte[26];
      ulong low = 0;
      ulong high = 0;

      for (byte i = 0; i < 8; ++i)
      {
        low |= ((ulong)guidBytes[i]) << (i * 8);
      }

      // 13 groups of 5 bits cover all 64 bits; index 13 gets only the top 4 bits, so that
      // character is always A to P.
      for (int j = 25; j >= 13; --j)
      {
        derivedBytes[j] = (byte)(low & 31);
        low >>= 5;
      }

      for (byte i = 8; i < 16; ++i)
      {
        high |= ((ulong)guidBytes[i]) << ((i - 8) * 8);
      }

      // The high half fills indices 0 to 12, so it comes first in the string.
      for (int j = 12; j >= 0; --j)
      {
        derivedBytes[j] = (byte)(high & 31);
        high >>= 5;
      }

      char[] base32 = new char[26];

      for (int i = 0; i < 26; ++i)
      {
        base32[i] = numbers[derivedBytes[i]];
      }

      return new string(base32);
    }
  }
}
