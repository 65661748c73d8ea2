namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// How data changed. The notification plugins speak of Added, Changed and Removed; the
    /// repositories of Add, Modify and Delete, which mean the same.
    /// </summary>
    public enum DataChangeType
    {
        Unknown,
        Added,
        Changed,
        Removed,
        Add = Added,
        Modify = Changed,
        Delete = Removed,
        // The names the form's notification handling uses: no change, the record's attributes modified.
        None = Unknown,
        Attr_Modify = Changed,
    }
}
