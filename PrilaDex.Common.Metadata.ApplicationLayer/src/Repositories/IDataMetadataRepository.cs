/*
 * Returns metadata for a named data set as a string.
 */
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories
{
    public interface IDataMetadataRepository
    {
        string GetDataMetadata(string dataName);
    }
}
