/*
 * Builds a DataMetadata object either from a data name or from metadata XML text.
 */
using PrilaDex.Common.Metadata.API.Metadata;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IDataMetadataObjectCreator
    {
        DataMetadata GetDataMetadata(string dataName);
        DataMetadata GetDataMetadataFromXml(string dataMetadata);
    }
}
