namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// Marks a view that has zoom areas of its own (a metadata form, the report designer host); it has no members,
    /// and no code of the repository asks for it yet.
    /// </summary>
    public interface ICustomZoomAreas
    {
    }
}
