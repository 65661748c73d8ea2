namespace PrilaDex.Common.Tools
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// ToString that takes null: null gives an empty string.
        /// </summary>
        public static string ToStringSafeNull(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
