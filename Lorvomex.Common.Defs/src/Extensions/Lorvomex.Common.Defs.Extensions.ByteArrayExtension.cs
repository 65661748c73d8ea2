namespace Lorvomex.Common.Defs.Extensions
{
    /// <summary>
    /// Element-by-element byte array comparison; neither argument may be null, because both Length
    /// reads would throw.
    /// </summary>
    public static class ByteArrayExtension
    {
        /// <summary>
        /// do porównywania danych binarnych, omija błąd Microsoft przy porównywaniu BLOB przez SQL
        /// </summary>
        public static bool ArrayEquals(this byte[] a1, byte[] a2)
        {
            // Arrays of different length are unequal without scanning; two empty arrays are equal.
            if (a1.Length != a2.Length)
            {
                return false;
            }
            for (int i = 0; i < a1.Length; i++)
            {
                if (a1[i] != a2[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
