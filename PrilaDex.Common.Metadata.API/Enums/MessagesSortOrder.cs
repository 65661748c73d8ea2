namespace PrilaDex.Common.Metadata.API.Enums
{
    /// <summary>
    /// How validation messages are listed: as given, by the position of their field, or by text.
    /// </summary>
    public enum MessagesSortOrder
    {
        None,
        SortByIndex,
        SortByMessage,
    }
}
