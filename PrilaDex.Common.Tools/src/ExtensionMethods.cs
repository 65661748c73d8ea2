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

        /// <summary>
        /// The text as a read-only SecureString (the company lists keep the database passwords so); null gives an
        /// empty one.
        /// </summary>
        public static System.Security.SecureString ConvertToSecureString(this string value)
        {
            var secure = new System.Security.SecureString();
            if (value != null)
            {
                foreach (char c in value)
                    secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }
    }
}
