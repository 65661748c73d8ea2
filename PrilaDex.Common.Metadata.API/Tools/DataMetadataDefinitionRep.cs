namespace PrilaDex.Common.Metadata.API.Tools
{
    /// <summary>
    /// The kinds of metadata definitions kept in the repositories (their names are the kinds
    /// under which RI metadata and cache entries are stored).
    /// </summary>
    public enum DataMetadataDefinitionRep
    {
        DataMetadata,
        DataOperations,
        UIMetadata,
    }
}
