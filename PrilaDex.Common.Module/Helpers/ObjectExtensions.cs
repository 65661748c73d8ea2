namespace PrilaDex.Common.Module.Helpers
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// The object as T; null when it is not a T.
        /// </summary>
        public static T Ensure<T>(this object source) where T : class
        {
            return source as T;
        }
    }
}
