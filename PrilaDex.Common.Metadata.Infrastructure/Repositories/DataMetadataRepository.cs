using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The data metadata (fields, types, relations) of a data, read from its file in the resources directory (see MetadataFilesReader).
    /// </summary>
    public class DataMetadataRepository : IDataMetadataRepository
    {
        public string GetDataMetadata(string dataName)
        {
            return MetadataFilesReader.Read(nameof(DataMetadataDefinitionRep.DataMetadata), dataName);
        }
    }
}
