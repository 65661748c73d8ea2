namespace PrilaDex.Common.Metadata.API.Enums
{
    /// <summary>
    /// How an element differs between two versions of a data XML. The XML comparer marks elements
    /// added, modified and deleted; the renderer reads the same marks as Add, Edit and Del, and the
    /// operations as Modified, so those names stand for the same values. New and Updated are the
    /// modification status of a whole data object (no id yet or an existing one).
    /// </summary>
    public enum XmlElementChangeType
    {
        added,
        modified,
        deleted,
        New,
        Updated,
        Add = added,
        Edit = modified,
        Modified = modified,
        Del = deleted,
    }
}
