namespace PrilaDex.Common.Metadata.API.Metadata.Common
{
    /// <summary>
    /// Names of the fields of dictionary elements, as filters refer to them.
    /// </summary>
    public static class DictionaryFieldNames
    {
        public const string Id = "Id";
        public const string Guid = "Guid";
        public const string Shortcut = "Shortcut";
        public const string Title = "Title";
        public const string IsActive = "IsActive";
    }
}
