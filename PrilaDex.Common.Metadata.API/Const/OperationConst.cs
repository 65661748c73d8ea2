namespace PrilaDex.Common.Metadata.API.Const
{
    public static class OperationConst
    {
        /// <summary>
        /// Tags that only the services that define operations set (built-in, custom, overriding).
        /// </summary>
        public static readonly string[] InternalTags = { "BuildIn", "Custom", "Override" };
    }
}
