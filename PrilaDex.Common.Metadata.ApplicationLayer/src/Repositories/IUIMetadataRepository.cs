/*
 * Returns UI metadata for a named data set as a string.
 */
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories
{
    public interface IUIMetadataRepository
    {
        string GetUIMetadata(string dataName);
    }
}
