using System.IO;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The operations defined for a data, read from its file in the resources directory (see
    /// MetadataFilesReader). Most data define none: then there is no file and the result is null
    /// (DataOperationsDefinitionService makes an empty definition of it).
    /// </summary>
    public class DataOperationsRepository : IDataOperationsRepository
    {
        public string GetOperations(string dataName)
        {
            var path = MetadataFilesReader.GetFilePath(nameof(DataMetadataDefinitionRep.DataOperations), dataName);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
